using System;

namespace torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces
{
  /// <summary>
  /// Eine Plattform, die Real-Time Applications lädt und stoppt
  /// </summary>
  public interface IRTApplicationSupportingPlatform : IPlatformObject
  {
    IRealTimeApplication LoadRTApplication(string applicationFullPath, LoadOption options);

    IRealTimeApplications RTApplications { get; set; }

    /// <summary>
    /// Stoppt den Real-Time Prozessor
    /// </summary>
    bool StopRTApplication();
  }

  /// <summary>
  /// Eine Plattform mit Flash-Speicher
  /// </summary>
  public interface IFlashSupportingPlatform : IRTApplicationSupportingPlatform
  {
    FlashOption Options { get; }
  }

  [Flags]
  public enum FlashOption
  {
    Always = 1,
    DelayInSeconds = 2,
    InstanceId = 4,
  }

  /// <summary>
  /// Der Flash-Dienst des Host-Tools (Feature "FlashManagementProvider")
  /// </summary>
  public interface IFlashManagementProvider
  {
    void ClearFlash(IFlashSupportingPlatform platform);

    void LoadToFlash(IFlashSupportingPlatform platform, string applicationFullPath);
  }
}
