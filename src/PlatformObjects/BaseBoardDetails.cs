/*
 * Supplies the board-details automation object by reading each property from the board on every
 * get, with no caching. Each read first checks that the platform is not Disconnected, then asks
 * the platform for the property by its BoardProperty name. PortAddress is left to the concrete
 * platform.
 */
using torneTec.Descriptors.TargetBase.Board;
using torneTec.InterfaceDefinitions.PlatformManagement;

namespace torneTec.PlatformManagement.Platforms.Automation
{
  /// <summary>
  /// Boarddetails, live vom Board gelesen
  /// </summary>
  public abstract class BaseBoardDetails : BaseAutomationObject
  {
    protected BaseBoardDetails(IPlatformObject platform) : base(platform)
    {
    }

    public abstract int PortAddress { get; }

    /// <summary>
    /// Nothing is cached, so two reads can differ (ProcessorState may change from Running to Reset
    /// between calls). Every getter throws InvalidOperationException once the platform is
    /// Disconnected.
    /// </summary>
    public string ProcessorType { get { return ReadBoardProperty<string>(BoardProperty.ProcessorType); } }

    public ProcessorState ProcessorState { get { return ReadBoardProperty<ProcessorState>(BoardProperty.ProcessorState); } }

    public ProcessorState SlaveProcessorState { get { return ReadBoardProperty<ProcessorState>(BoardProperty.SlaveProcessorState); } }

    public double ProcessorFrequency { get { return ReadBoardProperty<double>(BoardProperty.ProcessorFrequency); } }

    public int SerialNumber { get { return ReadBoardProperty<int>(BoardProperty.SerialNumber); } }

    public string BoardVersion { get { return ReadBoardProperty<string>(BoardProperty.BoardVersion); } }

    public double BusFrequency { get { return ReadBoardProperty<double>(BoardProperty.BusFrequency); } }
  }
}
