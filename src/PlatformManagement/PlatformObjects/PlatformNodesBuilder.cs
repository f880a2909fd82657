using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.InterfaceDefinitions.PlatformManagement.Internal;
using torneTec.PlatformManagement.PlatformObjects.Utils;

namespace torneTec.PlatformManagement.PlatformObjects
{
  /// <summary>
  /// Baut den Benutzerknotenbaum einer Plattform aus seiner XML-Beschreibung:
  /// &lt;Node Name=".."&gt; mit &lt;Command Name=".." Id=".."/&gt; und Unterknoten &lt;Node&gt;.
  /// Ein Knoten ohne Name trägt den DisplayName der Plattform.
  /// </summary>
  public class PlatformNodesBuilder
  {
    private readonly IPlatformObject platform;
    private readonly XmlParser xmlParser;
    private readonly string platformNodes;

    /// <param name="featureManager">Dienste des Host-Tools (die Knoten dieser Plattformen brauchen keine)</param>
    public PlatformNodesBuilder(IPlatformObject platform, IFeatureManager featureManager, XmlParser xmlParser, string platformNodes)
    {
      this.platform = platform;
      this.xmlParser = xmlParser;
      this.platformNodes = platformNodes;
    }

    public IHardwareNode Build()
    {
      return Build(xmlParser.Parse(platformNodes));
    }

    private IHardwareNode Build(XElement node)
    {
      return new HardwareNode(
        (string)node.Attribute("Name") ?? platform.DisplayName,
        node.Elements("Command").ToDictionary(command => (string)command.Attribute("Name"), command => (int)command.Attribute("Id")),
        node.Elements("Node").Select(Build).ToList());
    }
  }

  /// <summary>
  /// Ein Knoten des Benutzerknotenbaums
  /// </summary>
  public class HardwareNode : IHardwareNode
  {
    public HardwareNode(string name, IDictionary<string, int> menuCommands, IEnumerable<IHardwareNode> children)
    {
      Name = name;
      MenuCommands = menuCommands;
      Children = children;
    }

    public string Name { get; private set; }

    public IDictionary<string, int> MenuCommands { get; private set; }

    public IEnumerable<IHardwareNode> Children { get; private set; }
  }
}
