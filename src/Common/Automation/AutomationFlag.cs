using System;

namespace torneTec.Common.Automation
{
  /// <summary>
  /// Markiert den laufenden Thread für seine Lebensdauer als Automatisierungsaufruf;
  /// Dispose stellt den vorigen Wert wieder her.
  /// </summary>
  public sealed class AutomationFlag : IDisposable
  {
    [ThreadStatic]
    private static bool isSet;
    private readonly bool previous = isSet;

    public AutomationFlag(bool value = true)
    {
      isSet = value;
    }

    /// <summary>
    /// Läuft der Thread gerade in einem Automatisierungsaufruf?
    /// </summary>
    public static bool IsSet
    {
      get { return isSet; }
    }

    public void Dispose()
    {
      isSet = previous;
    }
  }
}
