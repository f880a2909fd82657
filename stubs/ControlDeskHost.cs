// Stand-in for the host tool (ControlDesk), which cannot be had here: its feature manager, which is also its
// object factory (creates by type name through reflection, keeps singletons), its message service (keeps and
// prints what it is sent), its flash management provider (clears or programs the simulated board's flash)
// and the configuration it creates a platform with.
using System;
using System.Collections.Generic;
using System.IO;
using Stubs.Board;
using torneTec.Common.MessageHandler;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.InterfaceDefinitions.PlatformManagement.Internal;
using torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces;
using torneTec.PlatformManagement.PlatformObjects.Utils;

namespace Stubs.Host
{
  public sealed class ControlDeskHost : IFeatureManager, IObjectFactory
  {
    private readonly Dictionary<string, object> singletons = new Dictionary<string, object>();

    public ControlDeskHost()
    {
      FlashManagementProvider = new HostFlashManagementProvider(this);
    }

    public HostMessageService MessageService { get; } = new HostMessageService();

    public HostFlashManagementProvider FlashManagementProvider { get; }

    /// <summary>The driver the platforms opened (the object factory's singleton).</summary>
    public ClibAccessManagement Driver => CreateFromQualifiedName<ClibAccessManagement>(ObjectFactoryTypeNames.ClibAccessManagement, true, new object[0]);

    public object GetFeature(string featureName) => featureName switch
    {
      "MessageService" => MessageService,
      "FlashManagementProvider" => FlashManagementProvider,
      _ => null,
    };

    public T CreateFromQualifiedName<T>(string name, bool singleton, object[] args)
    {
      if (!singleton || !singletons.TryGetValue(name, out object created))
      {
        created = Activator.CreateInstance(Type.GetType(name, true), args);
        if (singleton)
        {
          singletons[name] = created;
        }
      }
      return (T)created;
    }
  }

  public sealed class HostMessageService : IMessageService
  {
    public List<BaseMessage> Messages { get; } = new List<BaseMessage>();

    public void Send(int subModuleNumber, BaseMessage message)
    {
      Messages.Add(message);
      Console.WriteLine($"message [{subModuleNumber}] {message}");
    }
  }

  public sealed class HostFlashManagementProvider : IFlashManagementProvider
  {
    private readonly ControlDeskHost host;

    public HostFlashManagementProvider(ControlDeskHost host)
    {
      this.host = host;
    }

    public void ClearFlash(IFlashSupportingPlatform platform) => host.Driver.BoardAt(platform.BoardIndex)?.Flash = new byte[0];

    public void LoadToFlash(IFlashSupportingPlatform platform, string applicationFullPath) =>
      host.Driver.BoardAt(platform.BoardIndex)?.Flash = File.ReadAllBytes(applicationFullPath);
  }

  public sealed class PlatformConfiguration : IPlatformCreationInfo
  {
    public PlatformConfiguration(int boardIndex)
    {
      BoardIndex = boardIndex;
    }

    public int BoardIndex { get; }
  }
}
