/*
 * Checks that the root node's ClearFlash menu command is enabled and empties the board's flash. A
 * source other than a hardware node gets the command neither enabled nor executed.
 */
using torneTec.PlatformManagement.Platforms;
using Xunit;
using static Tests.Host;

namespace Tests
{
  public class MenuTests
  {
    [Fact]
    public void ClearFlashFromTheMenuEmptiesTheFlash()
    {
      var (host, platform) = NewPlatform();
      host.Driver.Board.Flash = new byte[] { 1, 2, 3 };
      int clearFlash = platform.RootNode.MenuCommands["ClearFlash"];

      Assert.True(platform.GetMenuItemEnabled(platform.RootNode, clearFlash));
      platform.InvokeMenuCommand(platform.RootNode, clearFlash);

      Assert.Empty(host.Driver.Board.Flash);
    }

    [Fact]
    public void SourceThatIsNoHardwareNodeGetsNoCommand()
    {
      var (host, platform) = NewPlatform();
      host.Driver.Board.Flash = new byte[] { 1, 2, 3 };

      // A plain string is passed as the source, so the command is expected to be disabled and the
      // three flash bytes left in place.
      Assert.False(platform.GetMenuItemEnabled("platform", (int)DS1104CoreContextMenuCommands.ClearFlash));
      platform.InvokeMenuCommand("platform", (int)DS1104CoreContextMenuCommands.ClearFlash);

      Assert.Equal(3, host.Driver.Board.Flash.Length);
    }
  }
}
