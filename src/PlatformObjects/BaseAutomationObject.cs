using System;
using torneTec.Descriptors.TargetBase.Board;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;

namespace torneTec.PlatformManagement.Platforms.Automation
{
  /// <summary>
  /// Gemeinsame Basis der Automatisierungsobjekte einer Plattform
  /// </summary>
  public abstract class BaseAutomationObject
  {
    protected BaseAutomationObject(IPlatformObject platform)
    {
      Platform = platform;
    }

    protected IPlatformObject Platform { get; private set; }

    /// <summary>
    /// Wirft, wenn die Plattform nicht mit ihrem Board verbunden ist
    /// </summary>
    protected void ThrowIfNotAccessible()
    {
      if (Platform.ConnectionState == ConnectionState.Disconnected)
      {
        throw new InvalidOperationException("Platform '" + Platform.PoName + "' is not connected to its board.");
      }
    }

    /// <summary>
    /// Liest eine Boardeigenschaft über die Plattform
    /// </summary>
    protected T ReadBoardProperty<T>(BoardProperty property)
    {
      ThrowIfNotAccessible();
      return Platform.ReadBoardProperty<T>(property.ToString());
    }
  }
}
