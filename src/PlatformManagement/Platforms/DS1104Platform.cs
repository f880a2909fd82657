using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using torneTec.Descriptors.TargetBase.Board;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess;
using torneTec.InterfaceDefinitions.PlatformManagement.Internal;
using torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.Platforms.Automation;
using torneTec.PlatformManagement.Platforms.Properties;
using torneTec.PlatformManagement.PlatformObjects;
using torneTec.PlatformManagement.PlatformObjects.Utils;
using torneTec.PlatformManagement.PlatformObjects.DownloadManager;
using static torneTec.PlatformManagement.Platforms.Automation.DS1104PlatformAutomation;

namespace torneTec.PlatformManagement.Platforms 
{
  #region Interface Definition
  /// <summary>
  /// Interface der Plattform
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComDefaultInterface(typeof(IRTApplicationSupportingPlatform))]
  public sealed class DS1104Platform : PhsBasePlatformNG, IFlashSupportingPlatform
  {
    #region Platform
    /// <summary>
    /// Created lazily by NewAutomationFacade and then reused, so every caller gets the same facade
    /// instance.
    /// </summary>
    private DS1104PlatformAutomation automationFacade;
    #endregion

    #region Defaultkonstruktor/Destruktor

    /// <summary>
    /// Konstruktor
    /// </summary>
    public DS1104Platform()
      : this(null, null)
    {
    }

    /// <summary>
    /// Konstruktor zum Erzeugen eines neuen Plattformobjektes
    /// </summary>
    /// <param name="creationInfos">Bei Erzeugung angegebene Qualifier (normalerweise wird dieser vom Handler verwaltet)</param>
    /// <param name="platformName">Plattformname</param>
    public DS1104Platform(IPlatformCreationInfo creationInfos, string platformName)
      : base(creationInfos, platformName)
    {

    }

    #endregion

    #region Interne Implementation
    /// <summary>
    /// Der interne Plattformtyp
    /// </summary>
    protected override PlatformType PlatformTypeInternal
    {
      get { return PlatformType.DS1104; }
    }

    /// <summary>
    /// Der definierte Benutzerknotenbaum zur Darstellung der Plattform im Host-Tool ControlDesk
    /// </summary>
    public override string PlatformNodes
    {
      get { return torneTec.PlatformManagement.Platforms.Properties.Resources.PlatformNodes; }
    }

    /// <summary>
    /// Teilbaumnummer im ModuleHierarchiy
    /// </summary>
    /// <returns></returns>
    protected override int GetSubModuleNumber()
    {
      // Int32.Parse throws FormatException if the DS_SUBMODUL resource is not an integer, and it
      // is parsed again on every call.
      return Int32.Parse(Resources.DS_SUBMODUL);
    }

    /// <summary>
    /// Erstellt ein neues DS- Plattformobjekt
    /// </summary>
    /// <param name="featureManager">Der bei der Erstellung zugewiesene featureManager (via IObjectFactory)</param>
    /// <param name="configuration">Die bei der Erstellung zugewiesenen Qualifier (normalerweise via ConfigurationMgmt verwaltet)</param>
    /// <returns></returns>
    public override bool Create(object featureManager, object configuration)
    {
      return base.Create(featureManager, configuration);
    }

    /// <summary>
    /// * Erstellt das genutzte PnGLoader wrapper Object.
    /// </summary>
    /// <returns></returns>
    protected override IPNGLoader CreateLoaderWrapper()
    {
      // The loader is created by type name, with the board index as its only constructor argument.
      // If FeatureManager is not an IObjectFactory, the as-cast gives null and this throws
      // NullReferenceException.
      return (FeatureManager as IObjectFactory).CreateFromQualifiedName<IPNGLoader>(ObjectFactoryTypeNames.DS1104Loader, false, new object[] { this.BoardIndexInternal });
    }

    /// <summary>
    /// Erstellt einen neuen Builder
    /// </summary>
    /// <returns>Builder</returns>
    protected override PlatformNodesBuilder NewPlatformNodesBuilder()
    {
      // Uses the same resource as PlatformNodes, so the built tree and the advertised tree cannot
      // drift apart.
      return new PlatformNodesBuilder(this, FeatureManager, XmlParserInternal, Resources.PlatformNodes);
    }

    /// <summary>
    /// Boardeigenschaften = Eigenschaften des Konsolentreibers
    /// </summary>
    protected override IEnumerable<string> BoardProperties
    {
      get
      {
        // These strings are the BoardProperty member names, so renaming an enum member changes the
        // key consumers see. Every entry of DynamicBoardProperties must also appear here.
        return new[]{ 
				BoardProperty.BusFrequency.ToString(),
				BoardProperty.ProcessorType.ToString(),
				BoardProperty.ProcessorFrequency.ToString(),
				BoardProperty.ProcessorState.ToString(),
				BoardProperty.FlashEPROMSize.ToString(),
				BoardProperty.GlobalRAMSize.ToString(),
				BoardProperty.VcmModuleVersion.ToString(),
				BoardProperty.ProcessorName.ToString(),
				BoardProperty.SlaveProcessorState.ToString(),
                BoardProperty.ApplicationName.ToString(),
                BoardProperty.ApplicationFullPath.ToString(),
                BoardProperty.ApplicationBuildDate.ToString(),
            };
      }
    }

    /// <inheritdoc/>
    public override IEnumerable<string> DynamicBoardProperties
    {
      get
      {
        // A subset of BoardProperties; keep both lists in step when adding an application or state
        // property.
        return new[] {
          BoardProperty.ApplicationName.ToString(),
          BoardProperty.ApplicationFullPath.ToString(),
          BoardProperty.ApplicationBuildDate.ToString(),
          BoardProperty.ProcessorState.ToString(),
        };
      }
    }

    #endregion

    #region Überschreiben von BasePlatformNG

    /// <summary>
    /// Erzeugt die Automatisierungskomponente
    /// </summary>
    /// <returns>Die Automatisierungskomponente</returns>
    protected override object NewAutomationFacade()
    {
      // Only the first call creates the facade; later calls return the same object.
      if (automationFacade == null)
      {
        automationFacade = new DS1104PlatformAutomation(this);
      }

      return automationFacade;
    }

    /// <summary>
    /// Frage Plattforminformation ab
    /// </summary>
    ///<param name="poInformation">Die Information die von Außen angefragt wird</param>
    ///<returns>Die angefragte Information</returns>
    protected override object GetPlatformInformationInternal(PlatformInformation poInformation)
    {
      object result = null;

      switch (poInformation)
      {
        case PlatformInformation.SynchronizationState:
          // Only an unplugged board or a pending download counts as not synchronized. Every other
          // combination of plug and connection state reports Synchronized.
          if ((PlugStateInternal == PlugState.PlugOut) ||
              (HardwareConnectionStateInternal == ConnectionState.DownloadNeeded))
          {
            result = SynchronizationState.NotSynchronized;
          }
          else
          {
            result = SynchronizationState.Synchronized;
          }

          break;
        case PlatformInformation.RealTimeApplicationState:
          // PowerDown maps to Stopped, Unknown to Unknown, and Reset or Conflict to Failed. Any
          // other processor state, including ones added later to ProcessorState, falls through to
          // Normal.
          if (this.ProcessorStateInternal == ProcessorState.PowerDown)
          {
            result = RealTimeApplicationState.Stopped;
          }
          else if (this.ProcessorStateInternal == ProcessorState.Unknown)
          {
            result = RealTimeApplicationState.Unknown;
          }
          else if ((this.ProcessorStateInternal == ProcessorState.Reset) ||
                   (this.ProcessorStateInternal == ProcessorState.Conflict))
          {
            result = RealTimeApplicationState.Failed;
          }
          else
          {
            result = RealTimeApplicationState.Normal;
          }

          break;
        case PlatformInformation.PlatformTypeName:
          // This is the same resource string that DisplayNameInternal puts in brackets.
          result = Resources.PlatformTypeString;
          break;
        default:
          result = base.GetPlatformInformationInternal(poInformation);
          break;
      }

      return result;
    }

    /// <summary>
    /// Den DisplayName des Objektes abfragen.
    /// </summary>
    protected override string DisplayNameInternal
    {
      // For example, a platform named "Board1" gives "Board1 [" + PlatformTypeString + "]".
      get { return (this.PlatformNameInternal + " [" + Resources.PlatformTypeString + "]"); }
    }

    /// <summary>
    /// Hat die Platform ausgewählte `PlatformInformation`?
    /// </summary>
    /// <param name="poInformation">Die gewünschte `PlatformInformation`</param>
    /// <returns><see langword="True"/> wenn Information verfügbar, sonst <see langword="False"/></returns>
    protected override bool HasPlatformInformationInternal(PlatformInformation poInformation)
    {
      bool result = false;

      switch (poInformation)
      {
        // Must list exactly the cases that GetPlatformInformationInternal answers itself. A case
        // missing here would be hidden from callers that check availability first.
        case PlatformInformation.SynchronizationState:
        case PlatformInformation.RealTimeApplicationState:
        case PlatformInformation.PlatformTypeName:
          result = true;
          break;
        default:
          result = base.HasPlatformInformationInternal(poInformation);
          break;
      }

      return result;
    }
    #endregion

    #region Implementierung von IRTPlatformBase

    /// <summary>
    /// Laden einer neuen Real-Time Application
    /// </summary>
    /// <param name="applicationFullPath">Der Pfad der Real-Time Application</param>
    /// <param name="options">Die zu benutzenden Optionen</param>
    /// <returns>Die neu angelegte Real-Time Application</returns>
    public override IRealTimeApplication LoadRTApplication(string applicationFullPath, LoadOption options)
    {
      return base.LoadRTApplication(applicationFullPath, options);
    }

    /// <summary>
    /// Die angeschlossenen RTApplicationen
    /// </summary>
    public override IRealTimeApplications RTApplications
    {
      get
      {
        return base.RTApplications;
      }
      set
      {
        base.RTApplications = value;
      }
    }
    #endregion
    
    #region Ersetzen der Methoden des IPhsCoreContextMenuCommands via MergeMenu
    /// <summary>
    /// Aktion die bei der Auswahl eines Menüpunktes ausgeführt wird
    /// </summary>
    /// <param name="source">Der Auslöser</param>
    /// <param name="commandId">Der ausgewählte Menüpunkt</param>
    /// <returns>Das Ergebnis, in der Regel <see langword="null"/></returns>
    public override object InvokeMenuCommand(object source, int commandId)
    {
      object result = null;

      // A command only runs when the source is an IHardwareNode. For any other source, null is
      // returned and the base class is never asked.
      IHardwareNode hardwareNode = source as IHardwareNode;
      if (hardwareNode != null)
      {
        // Casting an int to an enum does not validate it, so ids not defined in
        // DS1104CoreContextMenuCommands reach the default branch and go to the base class.
        switch ((DS1104CoreContextMenuCommands)commandId)
        {
          case DS1104CoreContextMenuCommands.ClearFlash:
            // If the host has no such feature, or it is not an IFlashManagementProvider, the
            // command does nothing and still returns null.
            IFlashManagementProvider flashProvider = this.FeatureManager.GetFeature("FlashManagementProvider") as IFlashManagementProvider;
            if (flashProvider != null)
            {
              flashProvider.ClearFlash(this);
            }
            break;
          default:
            // an die Basisklasse weiterleiten
            result = base.InvokeMenuCommand(source, commandId);
            break;
        }
      }

      return result;
    }

    /// <summary>
    /// Ist der ausgewählt MenuItem erlaubt ausgwählt zu werden
    /// </summary>
    /// <param name="source">Der Auslöser</param>
    /// <param name="commandId">Der ausgewählte Menüpunkt</param>
    /// <returns>Ob erlaubt oder nicht</returns>
    public override bool GetMenuItemEnabled(object source, int commandId)
    {
      bool result = false;

      IHardwareNode hardwareNode = source as IHardwareNode;
      // For a source that is not an IHardwareNode, every item is disabled, including the base
      // class's own commands.
      if (hardwareNode != null)
      {
        switch ((DS1104CoreContextMenuCommands)commandId)
        {
          // immer erlauben
          case DS1104CoreContextMenuCommands.ClearFlash:
            // Enabled regardless of processor state or whether a flash provider exists.
            result = true;
            break;
          default:
            // an die Basisklasse weiterleiten
            result = base.GetMenuItemEnabled(source, commandId);
            break;
        }
      }

      return result;
    }

    #endregion


    #endregion


    #region IFlash Supporting Platform

    /// <summary>
    /// Die möglichen Optionen
    /// </summary>
    public FlashOption Options
    {
      get
      {
        // These flags are combined bitwise; flash options outside these three are not offered for
        // this platform.
        return FlashOption.Always | FlashOption.DelayInSeconds | FlashOption.InstanceId;
      }
    }
    #endregion

    /// <inheritdoc/>
    protected override IPNGDownloadManager NewDownloadManager()
    {
      IPNGDownloadManager result = null;

      IClibPlatformInfo clibInfo = GetClibPlatformInfo();
      // Returns null without creating a loader when no platform access can be opened for this
      // board.
      IClibPlatformAccess platformAccess = base.clibAccessMgmt.CreatePlatformAccess(clibInfo);
      if (platformAccess != null)
      {
        IPNGLoader loaderWrapper = CreateLoaderWrapper();
        if (loaderWrapper != null)
        {
          // The loader, the platform access and the driver handle all come from the same
          // clibAccessMgmt, so the download manager works on one driver session.
          result = new DS1104DownloadManager(loaderWrapper, this, MessageWrapper, this.DownloadManager_DownloadProgressed, platformAccess, base.clibAccessMgmt.DriverHandle);
        }
      }

      return result;
    }
  }
}
