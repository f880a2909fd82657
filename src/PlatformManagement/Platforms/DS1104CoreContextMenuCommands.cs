namespace torneTec.PlatformManagement.Platforms
{
  /// <summary>
  /// Die Kontextmenübefehle der DS1104 (Id im Knotenbaum, Resources.PlatformNodes)
  /// </summary>
  public enum DS1104CoreContextMenuCommands
  {
    /// <summary>
    /// Must match the command id in Resources.PlatformNodes, because the menu handlers cast
    /// commandId to this enum.
    /// </summary>
    ClearFlash = 1,
  }
}
