/*
 * Checks how connecting the platform to its board index shows up in the synchronization,
 * connection and real-time application states. Board index 1 stands for an unplugged board, since
 * the driver stub returns a board only for index 0.
 */
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.PlatformObjects;
using torneTec.PlatformManagement.PlatformObjects.Messages;
using torneTec.PlatformManagement.Platforms.Automation;
using Xunit;
using static Tests.Host;

namespace Tests
{
  public class ConnectionTests
  {
    [Fact]
    public void SynchronizationFollowsPlugAndDownloadState()
    {
      var (_, unplugged) = NewPlatform(1);
      var (_, platform) = NewPlatform();
      platform.Connect();

      // The unplugged platform reports NotSynchronized even though Connect was never called on it.
      Assert.Equal(SynchronizationState.NotSynchronized, unplugged.GetPlatformInformation(PlatformInformation.SynchronizationState));
      Assert.Equal(SynchronizationState.Synchronized, platform.GetPlatformInformation(PlatformInformation.SynchronizationState));

      // Assigning an application list without loading it is expected to drop the connected
      // platform to DownloadNeeded and lose synchronization.
      platform.RTApplications = new RealTimeApplications { new RealTimeApplication(NewApplication()) };
      Assert.Equal(ConnectionState.DownloadNeeded, platform.ConnectionState);
      Assert.Equal(SynchronizationState.NotSynchronized, platform.GetPlatformInformation(PlatformInformation.SynchronizationState));
    }

    [Fact]
    public void RealTimeApplicationStateIsUnknownUntilConnected()
    {
      var (_, platform) = NewPlatform();
      Assert.Equal(RealTimeApplicationState.Unknown, platform.GetPlatformInformation(PlatformInformation.RealTimeApplicationState));

      platform.Connect();
      // After Connect the state comes from the board: with no application running it is Stopped,
      // and the stubbed processor is still in its initial PowerDown.
      Assert.Equal(RealTimeApplicationState.Stopped, platform.GetPlatformInformation(PlatformInformation.RealTimeApplicationState));
      Assert.Equal(ProcessorState.PowerDown, platform.BoardPropertyValues["ProcessorState"]);
    }

    [Fact]
    public void ConnectingAnUnpluggedBoardSaysSo()
    {
      var (host, platform) = NewPlatform(1);

      platform.Connect();

      Assert.Equal(ConnectionState.Disconnected, platform.ConnectionState);
      // A failed connect leaves BoardPropertyValues empty and posts exactly one
      // PlatformNotPluggedIn message, which carries the module name given in Host.NewPlatform.
      Assert.Empty(platform.BoardPropertyValues);
      var message = Assert.IsType<PlatformNotPluggedIn>(Assert.Single(host.MessageService.Messages));
      Assert.Equal("ds1104", message.ModuleName);
    }
  }
}
