/*
 * Defines the board's processor state and the COM interfaces that automation clients see for the
 * DS1104 platform: the platform itself, its board details and memory info, and two empty
 * interfaces for settings and assignment. The board-details and memory-info members match those of
 * BaseBoardDetails and BaseMemoryInfo by name and type. Many platform members have same-named
 * counterparts in BasePlatformNGAutomation.
 */
using System;
using System.Runtime.InteropServices;
using torneTec.PlatformManagement.Automation;

namespace torneTec.PlatformManagement.Platforms.Automation
{
  /// <summary>
  /// Zustand eines Prozessors auf dem Board
  /// </summary>
  public enum ProcessorState
  {
    /// <summary>
    /// PhsDownloadManager.IsRunning treats only Running as running. Every other value, including
    /// Unknown, counts as not running.
    /// </summary>
    Unknown,
    PowerDown,
    Running,
    Reset,
    Conflict,
  }

  /// <summary>
  /// COM-Schnittstelle der DS1104-Plattform
  /// </summary>
  [ComVisible(true)]
  public interface IPmDS1104Platform
  {
    IPmDS1104MemoryInfo MemoryInfo { get; }
    IPmDS1104BoardDetails BoardDetails { get; }
    IPmDS1104GeneralSettings GeneralSettings { get; }
    IPmDS1104Assignment Assignment { get; }
    string Name { get; }
    string DisplayName { get; }
    /// <summary>
    /// BasePlatformNGAutomation builds this from type and board index, e.g. "DS1104_0".
    /// </summary>
    string UniqueName { get; }
    bool IsAssignable { get; }
    ConnectionState ConnectionState { get; }
    /// <summary>
    /// Bit flags: 1 without flash, 3 with flash.
    /// </summary>
    Capabilities Capabilities { get; }
    PlatformType Type { get; }
    PlatformCalibrationState CalibrationState { get; }
    PlatformProposedCalibrationState ProposedCalibrationState { get; }
    IPmInventoryInformation InventoryInformation { get; }
    MeasurementState MeasurementState { get; }
    /// <summary>
    /// BasePlatformNGAutomation returns the first loaded application, or null when there is none.
    /// </summary>
    IPmRealTimeApplication RealTimeApplication { get; }
    object VariableDescriptions { get; }
    object ActiveVariableDescription { get; }
    void StopRTP();
    bool CanStartMeasurement();
    bool CanStopMeasurement();
    void StartMeasurement();
    void StopMeasurement();
    void Connect();
    void Disconnect();
    /// <summary>
    /// BasePlatformNGAutomation casts the platform to IFlashSupportingPlatform here, so on a
    /// platform without flash both flash methods throw.
    /// </summary>
    void ClearCompleteFlash();
    void LoadRealTimeApplicationToFlash(String ApplicationFullPath);
    bool CanStartOnlineCalibration();
    bool CanStopOnlineCalibration();
    void StartOnlineCalibration();
    void StopOnlineCalibration();
    void LoadRealtimeApplication(String ApplicationFullPath);
  }

  [ComVisible(true)]
  public interface IPmDS1104BoardDetails
  {
    /// <summary>
    /// BaseBoardDetails leaves PortAddress abstract and reads the other seven members live from the
    /// board on every access.
    /// </summary>
    int PortAddress { get; }
    string ProcessorType { get; }
    ProcessorState ProcessorState { get; }
    ProcessorState SlaveProcessorState { get; }
    double ProcessorFrequency { get; }
    int SerialNumber { get; }
    string BoardVersion { get; }
    double BusFrequency { get; }
  }

  [ComVisible(true)]
  public interface IPmDS1104MemoryInfo
  {
    int FlashEPROMSize { get; }
    int GlobalRAMSize { get; }
  }

  /// <summary>
  /// Allgemeine Einstellungen; die DS1104 hat keine
  /// </summary>
  [ComVisible(true)]
  public interface IPmDS1104GeneralSettings
  {
  }

  /// <summary>
  /// Zuordnung; die DS1104 ist nicht zuordenbar
  /// </summary>
  [ComVisible(true)]
  public interface IPmDS1104Assignment
  {
  }
}
