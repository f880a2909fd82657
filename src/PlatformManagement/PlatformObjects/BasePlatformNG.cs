/*
 * Platform base that connects to its host through the feature manager. Create opens the shared
 * console driver through the host's object factory, binds the message service, builds the node
 * tree and records once whether a board sits at the platform's index. The connected flag is kept
 * locally and is only set by Connect or a successful load. Loading and stopping go through a
 * download manager that the subclass creates on each call. Failures become messages through
 * MessageWrapper, which throws InvalidOperationException instead when the thread is inside an
 * automation call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.Common.MessageHandler;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.Descriptors.TargetBase.Board;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess;
using torneTec.InterfaceDefinitions.PlatformManagement.Internal;
using torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.Platforms.Automation;
using torneTec.PlatformManagement.PlatformObjects.DownloadManager;
using torneTec.PlatformManagement.PlatformObjects.ExceptionHandling;
using torneTec.PlatformManagement.PlatformObjects.Messages;
using torneTec.PlatformManagement.PlatformObjects.Utils;

namespace torneTec.PlatformManagement.PlatformObjects
{
  /// <summary>
  /// Basisklasse der Plattformen der neuen Generation: Erzeugung, Verbindung zum Board über den
  /// Konsolentreiber, Laden und Stoppen von Real-Time Applications, Knotenbaum und Kontextmenü
  /// </summary>
  public abstract class BasePlatformNG : IRTApplicationSupportingPlatform, IClibPlatformInfo
  {
    #region Felder
    /// <summary>
    /// Der geöffnete Konsolentreiber
    /// </summary>
    protected IClibAccessManagement clibAccessMgmt;
    /// <summary>
    /// Local flag with no board contact: Connect sets it only for a plugged-in board,
    /// LoadRTApplication sets it after a successful download, and Disconnect clears it.
    /// </summary>
    private bool connected;
    #endregion

    #region Konstruktor
    /// <summary>
    /// A null platformName falls back to the runtime type name, which then becomes PoName and the
    /// message module name. A null creationInfos leaves the index at 0 until Create's configuration
    /// supplies one.
    /// </summary>
    protected BasePlatformNG(IPlatformCreationInfo creationInfos, string platformName)
    {
      PlatformNameInternal = platformName ?? GetType().Name;
      if (creationInfos != null)
      {
        BoardIndexInternal = creationInfos.BoardIndex;
      }
      // Created here so that it already exists when Create asks the subclass for its node builder.
      XmlParserInternal = new XmlParser();
    }
    #endregion

    #region Erzeugung
    /// <summary>
    /// Übernimmt den featureManager und die Konfiguration, öffnet den Konsolentreiber, baut den Knotenbaum
    /// und stellt fest, ob das Board am Index steckt
    /// </summary>
    public virtual bool Create(object featureManager, object configuration)
    {
      FeatureManager = (IFeatureManager)featureManager;
      // A configuration that is not an IPlatformCreationInfo keeps the index from the constructor,
      // or 0.
      IPlatformCreationInfo creationInfo = configuration as IPlatformCreationInfo;
      if (creationInfo != null)
      {
        BoardIndexInternal = creationInfo.BoardIndex;
      }

      // Requested as a singleton, so every platform created through the same host shares one
      // driver object.
      clibAccessMgmt = (FeatureManager as IObjectFactory).CreateFromQualifiedName<IClibAccessManagement>(ObjectFactoryTypeNames.ClibAccessManagement, true, new object[0]);
      // Connect, LoadRTApplication and StopRTApplication report failures through this wrapper, so
      // Create must run before any of them.
      MessageWrapper = new MessageWrapper(FeatureManager.GetFeature("MessageService") as IMessageService, GetSubModuleNumber());
      RootNode = NewPlatformNodesBuilder().Build();
      PlugStateInternal = clibAccessMgmt.CreatePlatformAccess(GetClibPlatformInfo()) != null ? PlugState.PlugIn : PlugState.PlugOut;

      return true;
    }

    protected abstract int GetSubModuleNumber();

    protected abstract PlatformNodesBuilder NewPlatformNodesBuilder();

    protected abstract object NewAutomationFacade();

    protected abstract IPNGDownloadManager NewDownloadManager();
    #endregion

    #region Eigenschaften
    public IFeatureManager FeatureManager { get; private set; }

    public string PoName { get { return PlatformNameInternal; } }

    public string DisplayName { get { return DisplayNameInternal; } }

    public int BoardIndex { get { return BoardIndexInternal; } }

    public PlatformType PlatformType { get { return PlatformTypeInternal; } }

    public PlugState PlugState { get { return PlugStateInternal; } }

    public ConnectionState ConnectionState { get { return HardwareConnectionStateInternal; } }

    /// <summary>
    /// Der Wurzelknoten des Benutzerknotenbaums
    /// </summary>
    public IHardwareNode RootNode { get; private set; }

    /// <summary>
    /// Die Automatisierungsfassade der Plattform
    /// </summary>
    public object AutomationFacade { get { return NewAutomationFacade(); } }

    public abstract string PlatformNodes { get; }

    protected abstract PlatformType PlatformTypeInternal { get; }

    protected abstract string DisplayNameInternal { get; }

    protected string PlatformNameInternal { get; private set; }

    protected int BoardIndexInternal { get; set; }

    protected XmlParser XmlParserInternal { get; private set; }

    protected MessageWrapper MessageWrapper { get; private set; }

    protected PlugState PlugStateInternal { get; private set; }

    /// <summary>
    /// Verbunden; DownloadNeeded, wenn das Board nicht die Applikation in RTApplications ausführt
    /// </summary>
    protected ConnectionState HardwareConnectionStateInternal
    {
      get
      {
        if (!connected)
        {
          return ConnectionState.Disconnected;
        }

        // Only the first application counts. If it was loaded from path "a" and the board reports
        // "b", the state is DownloadNeeded; with no applications, or matching paths, it is
        // Connected.
        IRealTimeApplication application = RTApplications == null ? null : RTApplications.FirstOrDefault();
        return application == null || application.FullPath == ReadBoardProperty<string>(BoardProperty.ApplicationFullPath.ToString())
          ? ConnectionState.Connected : ConnectionState.DownloadNeeded;
      }
    }

    /// <summary>
    /// Zustand des Real-Time Prozessors, Unknown ohne Verbindung
    /// </summary>
    protected ProcessorState ProcessorStateInternal
    {
      // Reads the board live on every access while connected.
      get { return connected ? ReadBoardProperty<ProcessorState>(BoardProperty.ProcessorState.ToString()) : ProcessorState.Unknown; }
    }
    #endregion

    #region Boardeigenschaften
    protected abstract IEnumerable<string> BoardProperties { get; }

    /// <summary>
    /// Die Boardeigenschaften, die sich beim Laden oder Stoppen ändern
    /// </summary>
    public abstract IEnumerable<string> DynamicBoardProperties { get; }

    /// <summary>
    /// Die Boardeigenschaften mit ihren Werten, keine, wenn das Board nicht steckt
    /// </summary>
    public IDictionary<string, object> BoardPropertyValues
    {
      // When unplugged, a new empty dictionary is returned and the board is never touched.
      // Otherwise each property is read live, and a name listed twice in BoardProperties makes
      // ToDictionary throw ArgumentException.
      get { return PlugStateInternal == PlugState.PlugOut ? new Dictionary<string, object>() : BoardProperties.ToDictionary(name => name, name => ReadBoardProperty<object>(name)); }
    }

    public T ReadBoardProperty<T>(string propertyName)
    {
      // Precondition: the board must be plugged in, because CreatePlatformAccess returns null for
      // an empty index. A fresh access object is requested for every read.
      return clibAccessMgmt.CreatePlatformAccess(GetClibPlatformInfo()).ClibAccess.ReadBoardProperty<T>(propertyName);
    }

    protected IClibPlatformInfo GetClibPlatformInfo()
    {
      // The platform itself serves as the driver's platform info, so the driver always sees the
      // current BoardIndex.
      return this;
    }
    #endregion

    #region Plattforminformation
    public object GetPlatformInformation(PlatformInformation poInformation)
    {
      return GetPlatformInformationInternal(poInformation);
    }

    public bool HasPlatformInformation(PlatformInformation poInformation)
    {
      return HasPlatformInformationInternal(poInformation);
    }

    protected virtual object GetPlatformInformationInternal(PlatformInformation poInformation)
    {
      return null;
    }

    protected virtual bool HasPlatformInformationInternal(PlatformInformation poInformation)
    {
      return false;
    }
    #endregion

    #region Verbindung
    public virtual void Connect()
    {
      // Uses the plug state recorded by Create. Outside automation this only sends a message and
      // leaves the platform disconnected.
      if (PlugStateInternal == PlugState.PlugOut)
      {
        Submit(new PlatformNotPluggedIn(PoName));
      }
      else
      {
        connected = true;
      }
    }

    public virtual void Disconnect()
    {
      connected = false;
    }
    #endregion

    #region Real-Time Applications
    public virtual IRealTimeApplications RTApplications { get; set; }

    /// <summary>
    /// Fortschritt des Ladens einer Real-Time Application
    /// </summary>
    public event EventHandler<RtaLoadProgressEventArgs> DownloadProgressed;

    public virtual IRealTimeApplication LoadRTApplication(string applicationFullPath, LoadOption options)
    {
      // A missing file is reported before any download manager is created.
      if (!File.Exists(applicationFullPath))
      {
        Submit(new ApplicationNotFound(applicationFullPath));
        return null;
      }

      // RunDownloadManager has already reported the failure, so only null is returned here.
      if (!RunDownloadManager(downloadManager => downloadManager.Download(applicationFullPath)))
      {
        return null;
      }

      RealTimeApplication application = new RealTimeApplication(applicationFullPath);
      // Replaces any earlier list with this single application; the connection state compares the
      // board's running path against it.
      RTApplications = new RealTimeApplications { application };
      // A successful load counts as a connection even without a prior Connect.
      connected = true;
      return application;
    }

    public bool StopRTApplication()
    {
      // Leaves RTApplications and the connected flag unchanged.
      return RunDownloadManager(downloadManager => downloadManager.Stop());
    }

    /// <summary>
    /// Protected so that subclasses can subscribe it to their download manager; listeners receive
    /// the platform, not the manager, as sender.
    /// </summary>
    protected void DownloadManager_DownloadProgressed(object sender, RtaLoadProgressEventArgs e)
    {
      DownloadProgressed?.Invoke(this, e);
    }

    private bool RunDownloadManager(Func<IPNGDownloadManager, bool> job)
    {
      // A null manager is taken to mean that no board is present.
      IPNGDownloadManager downloadManager = NewDownloadManager();
      if (downloadManager == null)
      {
        Submit(new PlatformNotPluggedIn(PoName));
        return false;
      }

      try
      {
        return job(downloadManager);
      }
      catch (ClibAccessException ex)
      {
        // Only driver errors are turned into messages, carrying their DSP error code; any other
        // exception reaches the caller.
        Submit(new ClibError(ex.DspErrorCode));
        return false;
      }
    }
    #endregion

    #region Kontextmenü
    /// <summary>
    /// Befehle, die keine Plattform übernimmt: nichts zu tun
    /// </summary>
    public virtual object InvokeMenuCommand(object source, int commandId)
    {
      return null;
    }

    /// <summary>
    /// Befehle, die keine Plattform übernimmt: nicht erlaubt
    /// </summary>
    public virtual bool GetMenuItemEnabled(object source, int commandId)
    {
      return false;
    }
    #endregion

    #region Meldungen
    /// <summary>
    /// Setzt den Modulnamen der Meldung
    /// </summary>
    public static BaseMessage NewMessageWithModuleName(BaseMessage message, string moduleName)
    {
      // Modifies the given message in place and returns the same instance.
      message.ModuleName = moduleName;
      return message;
    }

    private void Submit(BaseMessage message)
    {
      // Tags the message with PoName before it goes to the wrapper, which either sends it or
      // throws.
      MessageWrapper.Submit(NewMessageWithModuleName(message, PoName));
    }
    #endregion
  }
}
