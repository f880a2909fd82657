using System.Collections.Generic;
using torneTec.InterfaceDefinitions.PlatformManagement.Internal;
using torneTec.PlatformManagement.Automation;

namespace torneTec.InterfaceDefinitions.PlatformManagement
{
  /// <summary>
  /// Ein Plattformobjekt, wie Host-Tool und Automatisierung es sehen
  /// </summary>
  public interface IPlatformObject
  {
    string PoName { get; }

    string DisplayName { get; }

    /// <summary>
    /// Index des Boards am Konsolentreiber
    /// </summary>
    int BoardIndex { get; }

    PlatformType PlatformType { get; }

    ConnectionState ConnectionState { get; }

    IFeatureManager FeatureManager { get; }

    void Connect();

    void Disconnect();

    /// <summary>
    /// Liest eine Boardeigenschaft (<see cref="torneTec.Descriptors.TargetBase.Board.BoardProperty"/>) live vom Board
    /// </summary>
    T ReadBoardProperty<T>(string propertyName);
  }

  /// <summary>
  /// Die Konfiguration, mit der das Host-Tool eine Plattform erzeugt
  /// </summary>
  public interface IPlatformCreationInfo
  {
    int BoardIndex { get; }
  }

  /// <summary>
  /// Ein Knoten des Plattformbaums im Host-Tool, Quelle der Kontextmenübefehle
  /// </summary>
  public interface IHardwareNode
  {
    string Name { get; }

    /// <summary>
    /// Die Menübefehle des Knotens: Name und Befehlsnummer
    /// </summary>
    IDictionary<string, int> MenuCommands { get; }

    IEnumerable<IHardwareNode> Children { get; }
  }

  /// <summary>
  /// Eine Real-Time Application
  /// </summary>
  public interface IRealTimeApplication
  {
    string Name { get; }

    string FullPath { get; }
  }

  /// <summary>
  /// Die Real-Time Applications einer Plattform
  /// </summary>
  public interface IRealTimeApplications : IEnumerable<IRealTimeApplication>
  {
  }
}
