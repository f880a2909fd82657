namespace torneTec.InterfaceDefinitions.PlatformManagement
{
  /// <summary>
  /// Die Informationen, die das Host-Tool von einer Plattform abfragt
  /// </summary>
  public enum PlatformInformation
  {
    SynchronizationState,
    RealTimeApplicationState,
    PlatformTypeName,
  }

  public enum SynchronizationState
  {
    NotSynchronized,
    Synchronized,
  }

  public enum RealTimeApplicationState
  {
    Unknown,
    Stopped,
    Normal,
    Failed,
  }

  /// <summary>
  /// Steckt das Board am Index der Plattform?
  /// </summary>
  public enum PlugState
  {
    PlugOut,
    PlugIn,
  }

  public enum LoadOption
  {
    Default,
  }
}
