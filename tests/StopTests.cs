/*
 * Stops the real-time application with StopRTApplication and checks, for each outcome, the
 * messages posted, the resulting state and that the board lock is released.
 */
using System.Linq;
using Stubs.Board;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.PlatformObjects.Messages;
using torneTec.PlatformManagement.Platforms.Automation;
using Xunit;
using static Tests.Host;

namespace Tests
{
  public class StopTests
  {
    [Fact]
    public void StopResetsARunningApplication()
    {
      var (host, platform) = NewPlatform();
      // Loading leaves the stub board Running; with nothing loaded, the next test expects no reset
      // at all.
      platform.LoadRTApplication(NewApplication(), LoadOption.Default);

      Assert.True(platform.StopRTApplication());

      var message = Assert.IsType<InfoResetting>(Assert.Single(host.MessageService.Messages));
      Assert.Equal("ds1104", message.ModuleName);
      Assert.Equal(RealTimeApplicationState.Stopped, platform.GetPlatformInformation(PlatformInformation.RealTimeApplicationState));
      Assert.False(host.Driver.Board.Locked);
    }

    [Fact]
    public void StopWhenNothingRunsDoesNotReset()
    {
      var (host, platform) = NewPlatform();

      // A fresh board is in PowerDown, so stopping succeeds without an InfoResetting message.
      Assert.True(platform.StopRTApplication());

      Assert.Empty(host.MessageService.Messages);
    }

    [Fact]
    public void BoardErrorOnStopIsReportedAndTheBoardUnlocked()
    {
      var (host, platform) = NewPlatform();
      platform.LoadRTApplication(NewApplication(), LoadOption.Default);
      // Holding the lock makes any further LockBoard call on the stub throw ErrorBoardLocked,
      // which the assertions below expect as a ClibError whose text contains "33".
      host.Driver.Board.LockBoard();

      Assert.False(platform.StopRTApplication());

      var error = Assert.IsType<ClibError>(host.MessageService.Messages.Last());
      Assert.Contains(SimulatedDS1104.ErrorBoardLocked.ToString(), error.Text);
      Assert.Equal("ds1104", error.ModuleName);
      // The lock taken by the test is released anyway, while the processor stays Running because
      // no reset reached the board.
      Assert.False(host.Driver.Board.Locked);
      Assert.Equal(ProcessorState.Running, host.Driver.Board.ProcessorState);
    }
  }
}
