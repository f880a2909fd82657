/*
 * Loads an application through DS1104Platform.LoadRTApplication and checks both outcomes. A
 * successful load leaves the application running and listed. Failures return null, leave
 * RTApplications null and report one message to the host instead of throwing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stubs.Board;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.PlatformObjects.Messages;
using Xunit;
using static Tests.Host;

namespace Tests
{
  public class LoadTests
  {
    [Fact]
    public void LoadedApplicationRunsOnTheBoard()
    {
      var (_, platform) = NewPlatform();
      var progress = new List<int>();
      // The expected progress comes from the stub loader, which copies the image in four quarters
      // and reports after each one. For the 100-byte file it copies bytes 0–25, 25–50, 50–75 and
      // 75–100 and reports 25, 50, 75 and 100.
      platform.DownloadProgressed += (sender, e) => progress.Add(e.Percent);
      string path = NewApplication();

      // No Connect call is made first, but the assertions expect the load to leave the platform
      // Connected anyway.
      IRealTimeApplication application = platform.LoadRTApplication(path, LoadOption.Default);

      Assert.Same(application, platform.RTApplications.Single());
      Assert.Equal(new[] { 25, 50, 75, 100 }, progress);
      Assert.Equal(ConnectionState.Connected, platform.ConnectionState);
      Assert.Equal(RealTimeApplicationState.Normal, platform.GetPlatformInformation(PlatformInformation.RealTimeApplicationState));
      var board = platform.BoardPropertyValues;
      // These values are what the stub loader stored on the board: the full path, the file's last
      // write time, and the name read back as the file name without extension.
      Assert.Equal(Path.GetFileNameWithoutExtension(path), board["ApplicationName"]);
      Assert.Equal(Path.GetFullPath(path), board["ApplicationFullPath"]);
      Assert.Equal(File.GetLastWriteTime(path), board["ApplicationBuildDate"]);
    }

    [Fact]
    public void ApplicationTooLargeForTheBoardFails()
    {
      var (host, platform) = NewPlatform();
      platform.Connect();

      // GlobalRAMSize is 32 MiB, so the file is 33,554,433 bytes. The loader rejects it on its
      // length, before reading it, with ErrorOutOfMemory.
      Assert.Null(platform.LoadRTApplication(NewApplication(host.Driver.Board.GlobalRAMSize + 1), LoadOption.Default));

      Assert.Null(platform.RTApplications);
      // The error number is matched in decimal, so 0x35 is looked for as "53" in the message text.
      Assert.Contains(SimulatedDS1104.ErrorOutOfMemory.ToString(), Assert.IsType<ClibError>(Assert.Single(host.MessageService.Messages)).Text);
      // The rejected load leaves the real-time application state Failed.
      Assert.Equal(RealTimeApplicationState.Failed, platform.GetPlatformInformation(PlatformInformation.RealTimeApplicationState));
    }

    [Fact]
    public void MissingFileAndUnpluggedBoardEndInAMessage()
    {
      var (host, platform) = NewPlatform();
      var (unpluggedHost, unplugged) = NewPlatform(1);

      // Each platform has its own host, so each failure must post exactly one message of its own
      // kind: a missing file for the first, no board at index 1 for the second.
      Assert.Null(platform.LoadRTApplication(Path.Combine(Path.GetTempPath(), "missing.ppc"), LoadOption.Default));
      Assert.Null(unplugged.LoadRTApplication(NewApplication(), LoadOption.Default));

      Assert.IsType<ApplicationNotFound>(Assert.Single(host.MessageService.Messages));
      Assert.IsType<PlatformNotPluggedIn>(Assert.Single(unpluggedHost.MessageService.Messages));
      Assert.Null(platform.RTApplications);
      Assert.Null(unplugged.RTApplications);
    }
  }
}
