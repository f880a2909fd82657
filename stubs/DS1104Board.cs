// Stand-in for the DS1104 board, its driver library (Clib) and its program loader, which cannot be had here:
// a simulated board that keeps its own state (processor, loaded application, flash, lock). The fixed facts
// of the board (processor, frequencies, serial number, version, memory sizes) are this stand-in's own answers.
using System;
using System.IO;
using torneTec.Descriptors.TargetBase.Board;
using torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess;
using torneTec.PlatformManagement.PlatformObjects.DownloadManager;
using torneTec.PlatformManagement.PlatformObjects.ExceptionHandling;
using torneTec.PlatformManagement.Platforms.Automation;

namespace Stubs.Board
{
  /// <summary>The opened driver: one simulated DS1104 at board index 0, none elsewhere.</summary>
  public sealed class ClibAccessManagement : IClibAccessManagement
  {
    public SimulatedDS1104 Board { get; } = new SimulatedDS1104();

    public IntPtr DriverHandle { get; } = new IntPtr(1);

    public SimulatedDS1104 BoardAt(int boardIndex) => boardIndex == 0 ? Board : null;

    public IClibPlatformAccess CreatePlatformAccess(IClibPlatformInfo platformInfo) => BoardAt(platformInfo.BoardIndex);
  }

  /// <summary>A simulated DS1104 board.</summary>
  public sealed class SimulatedDS1104 : IClibPlatformAccess, IClibAccess
  {
    public const int ErrorBoardLocked = 0x21;
    public const int ErrorOutOfMemory = 0x35;

    public ProcessorState ProcessorState { get; set; } = ProcessorState.PowerDown;
    public string ApplicationFullPath { get; set; }
    public DateTime? ApplicationBuildDate { get; set; }
    public byte[] Memory { get; set; } = new byte[0];
    public byte[] Flash { get; set; } = new byte[0];
    public bool Locked { get; private set; }
    public int GlobalRAMSize => 32 * 1024 * 1024;
    public int FlashEPROMSize => 8 * 1024 * 1024;

    public IClibAccess ClibAccess => this;

    public void LockBoard()
    {
      if (Locked)
      {
        throw new ClibAccessException(ErrorBoardLocked, "The board is locked by another client.");
      }
      Locked = true;
    }

    public void UnlockBoard() => Locked = false;

    public void ResetDSP() => ProcessorState = ProcessorState.PowerDown;

    public T ReadBoardProperty<T>(string propertyName) => (T)Read(Enum.Parse<BoardProperty>(propertyName));

    private object Read(BoardProperty property) => property switch
    {
      BoardProperty.BusFrequency => 33.0,
      BoardProperty.ProcessorType => "MPC8240",
      BoardProperty.ProcessorFrequency => 250.0,
      BoardProperty.ProcessorState => ProcessorState,
      BoardProperty.FlashEPROMSize => FlashEPROMSize,
      BoardProperty.GlobalRAMSize => GlobalRAMSize,
      BoardProperty.VcmModuleVersion => "1.4.2",
      BoardProperty.ProcessorName => "PowerPC 603e",
      BoardProperty.SlaveProcessorState => ProcessorState == ProcessorState.Running ? ProcessorState.Running : ProcessorState.PowerDown,
      BoardProperty.ApplicationName => Path.GetFileNameWithoutExtension(ApplicationFullPath),
      BoardProperty.ApplicationFullPath => ApplicationFullPath,
      BoardProperty.ApplicationBuildDate => ApplicationBuildDate,
      BoardProperty.SerialNumber => 470112,
      BoardProperty.BoardVersion => "DS1104 Rev. 6",
      _ => throw new ArgumentOutOfRangeException(nameof(property)),
    };
  }

  /// <summary>The loader: copies an application file into the board's RAM and starts it.</summary>
  public sealed class DS1104Loader : IPNGLoader
  {
    private Func<IClibAccess> clibAccess;

    /// <param name="boardIndex">The board is reached through the Clib access that InitLoader hands in.</param>
    public DS1104Loader(int boardIndex)
    {
    }

    public bool InitLoader(IntPtr driverHandle, Func<IClibAccess> clibAccess)
    {
      this.clibAccess = clibAccess;
      return driverHandle != IntPtr.Zero;
    }

    public void Load(string applicationFullPath, EventHandler<RtaLoadProgressEventArgs> progressEventHandler)
    {
      var board = (SimulatedDS1104)clibAccess();
      board.ProcessorState = ProcessorState.Reset;
      board.ApplicationFullPath = null;
      board.ApplicationBuildDate = null;
      if (new FileInfo(applicationFullPath).Length > board.GlobalRAMSize)
      {
        throw new ClibAccessException(SimulatedDS1104.ErrorOutOfMemory, "The application does not fit into the board's global RAM.");
      }

      byte[] image = File.ReadAllBytes(applicationFullPath);
      board.Memory = new byte[image.Length];
      for (int part = 1; part <= 4; part++)
      {
        int from = image.Length * (part - 1) / 4;
        Array.Copy(image, from, board.Memory, from, image.Length * part / 4 - from);
        progressEventHandler?.Invoke(this, new RtaLoadProgressEventArgs(part * 25));
      }

      board.ApplicationFullPath = Path.GetFullPath(applicationFullPath);
      board.ApplicationBuildDate = File.GetLastWriteTime(applicationFullPath);
      board.ProcessorState = ProcessorState.Running;
    }
  }
}
