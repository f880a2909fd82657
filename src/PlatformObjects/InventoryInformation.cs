/*
 * Reports a platform's inventory data to COM. The product name comes from the platform type
 * without touching the board, while the serial number and board version are read live behind the
 * connection check.
 */
using System.Runtime.InteropServices;
using torneTec.Descriptors.TargetBase.Board;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;

namespace torneTec.PlatformManagement.Platforms.Automation
{
  /// <summary>
  /// Inventarinformationen des Boards einer Plattform
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IPmInventoryInformation))]
  public class InventoryInformation : BaseAutomationObject, IPmInventoryInformation
  {
    public InventoryInformation(IPlatformObject platform) : base(platform)
    {
    }

    /// <summary>
    /// Works even when Disconnected, e.g. "DS1104" for PlatformType.DS1104.
    /// </summary>
    public string ProductName { get { return Platform.PlatformType.ToString(); } }

    /// <summary>
    /// The same live read as BaseBoardDetails.SerialNumber. It throws InvalidOperationException
    /// when the platform is Disconnected.
    /// </summary>
    public int SerialNumber { get { return ReadBoardProperty<int>(BoardProperty.SerialNumber); } }

    public string BoardVersion { get { return ReadBoardProperty<string>(BoardProperty.BoardVersion); } }
  }
}
