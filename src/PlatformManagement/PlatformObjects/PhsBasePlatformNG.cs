using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.PlatformObjects.DownloadManager;

namespace torneTec.PlatformManagement.PlatformObjects
{
  /// <summary>
  /// Basisklasse der PHS-Plattformen, deren Applikationen der PNG-Loader lädt
  /// </summary>
  public abstract class PhsBasePlatformNG : BasePlatformNG
  {
    /// <summary>
    /// Passes both arguments on unchanged; the base constructor handles null creation info and a
    /// null name.
    /// </summary>
    protected PhsBasePlatformNG(IPlatformCreationInfo creationInfos, string platformName)
      : base(creationInfos, platformName)
    {
    }

    /// <summary>
    /// Erstellt den Loader für das Board der Plattform
    /// </summary>
    protected abstract IPNGLoader CreateLoaderWrapper();
  }
}
