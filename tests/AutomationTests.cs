/*
 * Exercises the scripting facade of a DS1104 platform, reached by casting AutomationFacade to
 * IPmDS1104Platform, against the simulated board that Host.NewPlatform wires in. Reads are
 * compared with what the board itself reports. Failures are expected as exceptions rather than as
 * entries in the host's message service.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.Platforms.Automation;
using Xunit;
using static Tests.Host;

namespace Tests
{
  public class AutomationTests
  {
    [Fact]
    public async Task BoardDetailsAndMemoryInfoReadTheBoardFromAnotherThread()
    {
      var (host, platform) = NewPlatform();
      platform.Connect();
      var automation = (IPmDS1104Platform)platform.AutomationFacade;
      var board = host.Driver.Board;

      // Both properties are read on a thread-pool thread, so the test passes only if the facade
      // answers off the thread that connected the platform.
      var (details, memory) = await Task.Run(() => (automation.BoardDetails, automation.MemoryInfo));

      // ReadBoardProperty unboxes with a plain cast, so the type argument must match the stub's
      // boxed value: string, double and int here. Asking for ProcessorFrequency as int would throw
      // InvalidCastException.
      Assert.Equal(board.ReadBoardProperty<string>("ProcessorType"), details.ProcessorType);
      Assert.Equal(board.ReadBoardProperty<double>("ProcessorFrequency"), details.ProcessorFrequency);
      Assert.Equal(board.ReadBoardProperty<int>("SerialNumber"), details.SerialNumber);
      // Nothing has been loaded, so the board is still in its initial PowerDown state.
      Assert.Equal(ProcessorState.PowerDown, details.ProcessorState);
      Assert.Equal(board.GlobalRAMSize, memory.GlobalRAMSize);
      Assert.Equal(board.FlashEPROMSize, memory.FlashEPROMSize);
    }

    [Fact]
    public void BoardDetailsOfAPlatformNotConnectedThrow()
    {
      var (_, platform) = NewPlatform();
      var automation = (IPmDS1104Platform)platform.AutomationFacade;

      // Without Connect, the facade refuses board reads instead of returning empty details.
      Assert.Throws<InvalidOperationException>(() => automation.BoardDetails);
    }

    [Fact]
    public void LoadThroughTheFacadeReachesTheBoard()
    {
      var (host, platform) = NewPlatform();
      var automation = (IPmDS1104Platform)platform.AutomationFacade;
      string path = NewApplication();

      // No Connect call comes before the load, yet the assertions below expect the load itself to
      // leave the platform Connected.
      automation.LoadRealtimeApplication(path);

      Assert.Equal(Path.GetFullPath(path), host.Driver.Board.ApplicationFullPath);
      Assert.Equal(Path.GetFileNameWithoutExtension(path), automation.RealTimeApplication.Name);
      Assert.Equal(ConnectionState.Connected, automation.ConnectionState);
    }

    [Fact]
    public void ErrorsReachTheScriptAsExceptions()
    {
      var (host, platform) = NewPlatform();
      var automation = (IPmDS1104Platform)platform.AutomationFacade;

      // The platform's own LoadRTApplication reports a missing file as an ApplicationNotFound
      // message and returns null (see LoadTests), but the facade throws and posts nothing to the
      // message service.
      Assert.Throws<InvalidOperationException>(() => automation.LoadRealtimeApplication(Path.Combine(Path.GetTempPath(), "missing.ppc")));
      Assert.Empty(host.MessageService.Messages);
    }

    [Fact]
    public void MembersTheDS1104DoesNotSupportThrow()
    {
      var (_, platform) = NewPlatform();
      platform.Connect();
      var automation = (IPmDS1104Platform)platform.AutomationFacade;

      Assert.Throws<NotSupportedException>(() => automation.Assignment);
      Assert.Throws<NotSupportedException>(() => automation.GeneralSettings);
      Assert.Throws<NotSupportedException>(() => automation.CanStartMeasurement());
      Assert.Throws<NotSupportedException>(() => automation.StartOnlineCalibration());
      // Only the PortAddress read is expected to throw here; BoardDetails itself is read
      // successfully in the first test.
      Assert.Throws<NotSupportedException>(() => automation.BoardDetails.PortAddress);
    }
  }
}
