/*
 * Downloads a real-time application through a board loader. Download first has the subclass's
 * StopRtp stop the real-time processor, then initializes the loader with the driver handle and a
 * delegate that yields the board access, and only then loads the file while reporting progress to
 * the stored handler. The platform access, driver handle and progress handler are fixed at
 * construction and shared by Download and Stop. A false result from stopping or initializing ends
 * the download before any load, while board errors arrive as exceptions, not as false.
 */
using System;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.Descriptors.TargetBase.Board;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess;
using torneTec.PlatformManagement.Platforms.Automation;

namespace torneTec.PlatformManagement.PlatformObjects.DownloadManager
{
  /// <summary>
  /// Der Loader des Boards (PNG-Loader); Fehler des Boards als ClibAccessException
  /// </summary>
  public interface IPNGLoader
  {
    /// <summary>
    /// The Func does not read platformAccess.ClibAccess until the loader invokes it.
    /// </summary>
    bool InitLoader(IntPtr driverHandle, Func<IClibAccess> clibAccess);

    void Load(string applicationFullPath, EventHandler<RtaLoadProgressEventArgs> progressEventHandler);
  }

  /// <summary>
  /// Lädt und stoppt die Real-Time Application einer Plattform
  /// </summary>
  public interface IPNGDownloadManager
  {
    bool Download(string applicationFullPath);

    bool Stop();
  }

  public class RtaLoadProgressEventArgs : EventArgs
  {
    public RtaLoadProgressEventArgs(int percent)
    {
      Percent = percent;
    }

    public int Percent { get; private set; }
  }

  /// <summary>
  /// Download über den PNG-Loader: stoppt, was läuft, initialisiert den Loader und lädt die Datei
  /// </summary>
  public abstract class PhsDownloadManager : IPNGDownloadManager
  {
    private readonly EventHandler<RtaLoadProgressEventArgs> progressEventHandler;
    private readonly IClibPlatformAccess platformAccess;
    private readonly IntPtr driverHandle;

    protected PhsDownloadManager(IPNGLoader source, IPlatformObject platform, MessageWrapper msgWrapper, EventHandler<RtaLoadProgressEventArgs> progressEventHandler, IClibPlatformAccess platformAccess, IntPtr driverHandle)
    {
      Loader = source;
      OwnerPlatform = platform;
      MessageWrapper = msgWrapper;
      this.progressEventHandler = progressEventHandler;
      this.platformAccess = platformAccess;
      this.driverHandle = driverHandle;
    }

    protected IPNGLoader Loader { get; private set; }

    protected IPlatformObject OwnerPlatform { get; private set; }

    protected MessageWrapper MessageWrapper { get; private set; }

    /// <summary>
    /// Stoppt den Real-Time Prozessor, falls er läuft
    /// </summary>
    public abstract bool StopRtp(IClibPlatformAccess platformAccess, IntPtr driverHandle);

    /// <summary>
    /// Reads ProcessorState by its enum name. Only Running yields true, so Reset, PowerDown,
    /// Unknown and Conflict all count as not running for StopRtp.
    /// </summary>
    protected bool IsRunning(IClibPlatformAccess platformAccess)
    {
      return platformAccess.ClibAccess.ReadBoardProperty<ProcessorState>(BoardProperty.ProcessorState.ToString()) == ProcessorState.Running;
    }

    public bool Download(string applicationFullPath)
    {
      // The || short-circuits: when StopRtp returns false, InitLoader is never called. Either
      // false leaves Load unreached.
      if (!StopRtp(platformAccess, driverHandle) || !Loader.InitLoader(driverHandle, () => platformAccess.ClibAccess))
      {
        return false;
      }

      Loader.Load(applicationFullPath, progressEventHandler);
      // True means only that stopping, initializing and loading all completed without an
      // exception.
      return true;
    }

    public bool Stop()
    {
      // Uses the same stored access and handle as Download, but leaves the loader untouched.
      return StopRtp(platformAccess, driverHandle);
    }
  }
}
