/*
 * Declares the enums and COM-visible interfaces through which the automation layer reports a
 * platform's type, connection, capabilities, calibration and measurement state, together with its
 * real-time application and inventory data.
 */
using System;
using System.Runtime.InteropServices;

namespace torneTec.PlatformManagement.Automation
{
  public enum PlatformType
  {
    DS1104,
  }

  /// <summary>
  /// BaseAutomationObject blocks board reads only for Disconnected, so a platform in DownloadNeeded
  /// can still be read.
  /// </summary>
  public enum ConnectionState
  {
    Disconnected,
    Connected,
    /// <summary>
    /// Verbunden, aber das Board führt nicht die Real-Time Application des Host-Tools aus
    /// </summary>
    DownloadNeeded,
  }

  /// <summary>
  /// Bit flags: BasePlatformNGAutomation always sets RealTimeApplication (1) and adds Flash (2) for
  /// flash platforms, giving 3; None (0) is the empty set.
  /// </summary>
  [Flags]
  public enum Capabilities
  {
    None = 0,
    RealTimeApplication = 1,
    Flash = 2,
  }

  public enum PlatformCalibrationState
  {
    Offline,
    Online,
  }

  public enum PlatformProposedCalibrationState
  {
    Offline,
    Online,
  }

  public enum MeasurementState
  {
    Inactive,
    Running,
  }

  [ComVisible(true)]
  public interface IPmRealTimeApplication
  {
    string Name { get; }

    string FullPath { get; }
  }

  [ComVisible(true)]
  public interface IPmInventoryInformation
  {
    string ProductName { get; }

    int SerialNumber { get; }

    string BoardVersion { get; }
  }
}
