namespace torneTec.InterfaceDefinitions.PlatformManagement.Internal
{
  /// <summary>
  /// Die Dienste (Features) des Host-Tools
  /// </summary>
  public interface IFeatureManager
  {
    object GetFeature(string featureName);
  }

  /// <summary>
  /// Erzeugt Objekte über ihren qualifizierten Typnamen
  /// </summary>
  public interface IObjectFactory
  {
    T CreateFromQualifiedName<T>(string name, bool singleton, object[] args);
  }
}
