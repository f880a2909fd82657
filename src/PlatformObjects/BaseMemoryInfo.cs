/*
 * Exposes the board's flash and global RAM sizes. Each is read live as an int on every get after
 * the base class's connection check, so on a Disconnected platform either getter throws.
 */
using torneTec.Descriptors.TargetBase.Board;
using torneTec.InterfaceDefinitions.PlatformManagement;

namespace torneTec.PlatformManagement.Platforms.Automation
{
  /// <summary>
  /// Speicherinformationen, live vom Board gelesen
  /// </summary>
  public abstract class BaseMemoryInfo : BaseAutomationObject
  {
    protected BaseMemoryInfo(IPlatformObject platform) : base(platform)
    {
    }

    public int FlashEPROMSize { get { return ReadBoardProperty<int>(BoardProperty.FlashEPROMSize); } }

    public int GlobalRAMSize { get { return ReadBoardProperty<int>(BoardProperty.GlobalRAMSize); } }
  }
}
