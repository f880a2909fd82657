using System;

namespace torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess
{
  /// <summary>
  /// Was der Konsolentreiber über eine Plattform wissen muss
  /// </summary>
  public interface IClibPlatformInfo
  {
    int BoardIndex { get; }
  }

  /// <summary>
  /// Der geöffnete Konsolentreiber (Clib)
  /// </summary>
  public interface IClibAccessManagement
  {
    /// <summary>
    /// Zugriff auf das Board der Plattform, <see langword="null"/> wenn dort keines steckt
    /// </summary>
    IClibPlatformAccess CreatePlatformAccess(IClibPlatformInfo platformInfo);

    IntPtr DriverHandle { get; }
  }

  public interface IClibPlatformAccess
  {
    IClibAccess ClibAccess { get; }
  }

  /// <summary>
  /// Zugriff auf ein Board; Fehler des Boards als ClibAccessException
  /// </summary>
  public interface IClibAccess
  {
    void LockBoard();

    void UnlockBoard();

    void ResetDSP();

    T ReadBoardProperty<T>(string propertyName);
  }
}
