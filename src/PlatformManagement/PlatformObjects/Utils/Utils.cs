using System.Xml.Linq;

namespace torneTec.PlatformManagement.PlatformObjects.Utils
{
  /// <summary>
  /// Die Typnamen, unter denen die Objektfabrik des Host-Tools Treiber und Loader erzeugt
  /// </summary>
  public static class ObjectFactoryTypeNames
  {
    public const string ClibAccessManagement = "Stubs.Board.ClibAccessManagement, Stubs";
    public const string DS1104Loader = "Stubs.Board.DS1104Loader, Stubs";
  }

  /// <summary>
  /// Liest die XML-Beschreibungen der Plattformen
  /// </summary>
  public class XmlParser
  {
    public XElement Parse(string xml)
    {
      return XElement.Parse(xml);
    }
  }
}
