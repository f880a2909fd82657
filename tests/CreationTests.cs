/*
 * Checks what Create sets up before any connection: the host as feature manager, the names shown
 * for the platform and its root node, the plug state and the root node's ClearFlash menu command.
 */
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Platforms;
using Xunit;
using static Tests.Host;

namespace Tests
{
  public class CreationTests
  {
    [Fact]
    public void CreateKeepsTheHostAndShowsThePlatform()
    {
      var (host, platform) = NewPlatform();

      Assert.Same(host, platform.FeatureManager);
      // The expected name is the one given in Host.NewPlatform, followed by the platform type name
      // in brackets.
      Assert.Equal("ds1104 [DS1104]", platform.DisplayName);
      Assert.Equal("DS1104", platform.GetPlatformInformation(PlatformInformation.PlatformTypeName));
      Assert.True(platform.HasPlatformInformation(PlatformInformation.RealTimeApplicationState));
      Assert.Equal(PlugState.PlugIn, platform.PlugState);
      Assert.Equal("ds1104 [DS1104]", platform.RootNode.Name);
      Assert.Equal((int)DS1104CoreContextMenuCommands.ClearFlash, platform.RootNode.MenuCommands["ClearFlash"]);
    }
  }
}
