/*
 * Maps the automation surface of a platform onto its platform object. Identity and state come
 * straight from the platform. Loading and stopping go through the platform's real-time interface,
 * and flash operations go through the host's FlashManagementProvider feature, looked up on each
 * call. The interface casts happen at each use, so a platform lacking an interface fails only when
 * the matching member is used.
 */
using System.Linq;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces;
using torneTec.PlatformManagement.Automation;

namespace torneTec.PlatformManagement.Platforms.Automation
{
  /// <summary>
  /// Automatisierungsfassade einer Plattform: bildet jedes Mitglied auf die Plattform ab.
  /// Zuordnung, Messung und Online-Kalibrierung bieten diese Plattformen nicht.
  /// </summary>
  public abstract class BasePlatformNGAutomation : BaseAutomationObject
  {
    protected BasePlatformNGAutomation(IPlatformObject platform) : base(platform)
    {
    }

    #region Properties
    public string Name { get { return Platform.PoName; } }

    public string DisplayName { get { return Platform.DisplayName; } }

    /// <summary>
    /// Combines the enum name and board index, e.g. DS1104 at index 2 gives "DS1104_2". It is
    /// unique only while no two platforms of a type share an index.
    /// </summary>
    public string UniqueName { get { return Platform.PlatformType + "_" + Platform.BoardIndex; } }

    public bool IsAssignable { get { return false; } }

    public ConnectionState ConnectionState { get { return Platform.ConnectionState; } }

    public Capabilities Capabilities
    {
      // RealTimeApplication is always present; Flash is added only when the platform implements
      // IFlashSupportingPlatform.
      get { return Capabilities.RealTimeApplication | (Platform is IFlashSupportingPlatform ? Capabilities.Flash : Capabilities.None); }
    }

    public PlatformType Type { get { return Platform.PlatformType; } }

    /// <summary>
    /// Constant, independent of connection or board state.
    /// </summary>
    public PlatformCalibrationState CalibrationState { get { return PlatformCalibrationState.Offline; } }

    public PlatformProposedCalibrationState ProposedCalibrationState { get { return PlatformProposedCalibrationState.Offline; } }

    public MeasurementState MeasurementState { get { return MeasurementState.Inactive; } }

    public IPmRealTimeApplication RealTimeApplication
    {
      // Null when RTApplications is unset. Otherwise it returns the first entry if that entry
      // implements IPmRealTimeApplication (RealTimeApplication does), and null for an empty list
      // or any other type.
      get { return RTPlatform.RTApplications == null ? null : RTPlatform.RTApplications.FirstOrDefault() as IPmRealTimeApplication; }
    }

    /// <summary>
    /// Variablenbeschreibungen verwaltet das Experiment des Host-Tools, nicht die Plattform
    /// </summary>
    public object VariableDescriptions { get { return new object[0]; } }

    public object ActiveVariableDescription { get { return null; } }
    #endregion

    #region Methods
    public void Connect()
    {
      Platform.Connect();
    }

    public void Disconnect()
    {
      Platform.Disconnect();
    }

    public void LoadRealtimeApplication(string applicationFullPath)
    {
      // Calls the platform directly without ThrowIfNotAccessible. LoadOption.Default is the only
      // option defined.
      RTPlatform.LoadRTApplication(applicationFullPath, LoadOption.Default);
    }

    public void StopRTP()
    {
      // The check comes first, so a Disconnected platform fails with an InvalidOperationException
      // naming it before any board call. The void COM method does not pass on StopRTApplication's
      // bool.
      ThrowIfNotAccessible();
      RTPlatform.StopRTApplication();
    }

    public void ClearCompleteFlash()
    {
      ThrowIfNotAccessible();
      // The cast throws InvalidCastException on a platform without flash. Capabilities lacks Flash
      // in exactly that case, so a client can check it first.
      FlashManagementProvider.ClearFlash((IFlashSupportingPlatform)Platform);
    }

    public void LoadRealTimeApplicationToFlash(string applicationFullPath)
    {
      ThrowIfNotAccessible();
      FlashManagementProvider.LoadToFlash((IFlashSupportingPlatform)Platform, applicationFullPath);
    }
    #endregion

    private IRTApplicationSupportingPlatform RTPlatform
    {
      // An explicit cast that throws InvalidCastException when the platform lacks the real-time
      // interface. RealTimeApplication, LoadRealtimeApplication and StopRTP all depend on it.
      get { return (IRTApplicationSupportingPlatform)Platform; }
    }

    private IFlashManagementProvider FlashManagementProvider
    {
      // A null feature passes the cast and then fails at the ClearFlash or LoadToFlash call. Any
      // other type throws InvalidCastException.
      get { return (IFlashManagementProvider)Platform.FeatureManager.GetFeature("FlashManagementProvider"); }
    }
  }
}
