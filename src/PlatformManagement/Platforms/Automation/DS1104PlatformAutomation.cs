/*
 * Exposes a DS1104 platform object to COM automation clients through the IPmDS1104Platform
 * interface, and moves each interface call onto the thread that the STAInvoker manages. Each
 * explicit interface member checks InvokeRequired. When it is true, the member wraps a delegate
 * that re-enters that same explicit member and passes it to the invoker. Otherwise it holds an
 * AutomationFlag while it calls the class-level member of the same name. Board details, memory
 * info and inventory information are built once in the constructor from the platform object, and
 * their properties call ThrowIfNotAccessible before returning them. Assignment, general settings,
 * measurement and online calibration members throw NotSupportedException, so the else branch of
 * their interface wrappers raises that exception.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using torneTec.Common.Automation;
using static torneTec.Common.Automation.STAInvoker;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.Platforms;

namespace torneTec.PlatformManagement.Platforms.Automation
{
    /// <summary>
    /// Automation container class for DS1104Platform
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch), ComDefaultInterface(typeof(IPmDS1104Platform))]

    public sealed class DS1104PlatformAutomation : BasePlatformNGAutomation, IPmDS1104Platform
    {
        #region Definitions
        /// <summary>
        /// Created in the constructor from the wrapped platform object and not reassigned anywhere
        /// in this class, so BoardDetails returns the same instance on every access.
        /// </summary>
        private DS1104BoardDetails boardDetails;
        /// <summary>
        /// Built once in the constructor from the same platform object as the other detail fields,
        /// and returned as-is by MemoryInfo.
        /// </summary>
        private DS1104MemoryInfo memoryInfo;
        /// <summary>
        /// Constructed alongside the other two detail objects. The public property and the explicit
        /// interface member both return this instance.
        /// </summary>
        private InventoryInformation inventoryInformation;

        /// <summary>
        /// Each automation object owns one invoker. Every explicit interface member asks it whether
        /// the current call must be handed over, and uses it to run the call when it must.
        /// </summary>
        private STAInvoker m_STAInvoker = new STAInvoker();
        #endregion Definitions

        #region IPmDS1104Platform Members

        /// <summary>
        /// This is the pattern that all explicit members below share. A call that arrives while
        /// InvokeRequired is true is forwarded. The forwarded delegate calls back into this same
        /// explicit member, which takes the else branch once it runs where no hand-over is needed.
        /// </summary>
        IPmDS1104MemoryInfo IPmDS1104Platform.MemoryInfo
        {
            get
            {
                // This is evaluated on each call, so the branch taken depends on the thread the
                // current call arrives on, not on an earlier call.
                if (m_STAInvoker.InvokeRequired)
                {
                    // The lambda casts to IPmDS1104Platform so that it reaches this explicit
                    // member, not the public MemoryInfo property. Calling the public property
                    // directly would run without the AutomationFlag that the else branch sets up.
                    STACallWrapper<IPmDS1104MemoryInfo> STAF_IPmDS1104Platform_MemoryInfo = new STACallWrapper<IPmDS1104MemoryInfo>(() => ((IPmDS1104Platform)this).MemoryInfo);
                    // The value produced by the delegate comes back from Call and is returned to
                    // the caller unchanged.
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_MemoryInfo);
                }
                else
                {
                    // The flag lives only for the using block. It is disposed as soon as the
                    // class-level member returns or throws, including when ThrowIfNotAccessible
                    // throws.
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        // Without the interface cast, this resolves to the public MemoryInfo
                        // property, which checks accessibility and then returns the instance built
                        // in the constructor.
                        return this.MemoryInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Same hand-over pattern. The else branch reaches the public BoardDetails property, so an
        /// inaccessible platform throws from ThrowIfNotAccessible inside the AutomationFlag scope.
        /// </summary>
        IPmDS1104BoardDetails IPmDS1104Platform.BoardDetails
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<IPmDS1104BoardDetails> STAF_IPmDS1104Platform_BoardDetails = new STACallWrapper<IPmDS1104BoardDetails>(() => ((IPmDS1104Platform)this).BoardDetails);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_BoardDetails);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.BoardDetails;
                    }
                }
            }
        }

        /// <summary>
        /// The public GeneralSettings getter that the else branch reaches throws
        /// NotSupportedException, so that branch never yields a settings object.
        /// </summary>
        IPmDS1104GeneralSettings IPmDS1104Platform.GeneralSettings
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<IPmDS1104GeneralSettings> STAF_IPmDS1104Platform_GeneralSettings = new STACallWrapper<IPmDS1104GeneralSettings>(() => ((IPmDS1104Platform)this).GeneralSettings);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_GeneralSettings);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.GeneralSettings;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to the public Assignment getter declared further down, which throws
        /// NotSupportedException on every call.
        /// </summary>
        IPmDS1104Assignment IPmDS1104Platform.Assignment
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<IPmDS1104Assignment> STAF_IPmDS1104Platform_Assignment = new STACallWrapper<IPmDS1104Assignment>(() => ((IPmDS1104Platform)this).Assignment);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_Assignment);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.Assignment;
                    }
                }
            }
        }

        /// <summary>
        /// Text members use STACallWrapper&lt;String&gt;. The else branch reads the Name member
        /// inherited from the base class.
        /// </summary>
        string IPmDS1104Platform.Name
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<String> STAF_IPmDS1104Platform_Name = new STACallWrapper<String>(() => ((IPmDS1104Platform)this).Name);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_Name);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as Name, forwarding to the inherited DisplayName.
        /// </summary>
        string IPmDS1104Platform.DisplayName
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<String> STAF_IPmDS1104Platform_DisplayName = new STACallWrapper<String>(() => ((IPmDS1104Platform)this).DisplayName);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_DisplayName);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.DisplayName;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as Name, forwarding to the inherited UniqueName.
        /// </summary>
        string IPmDS1104Platform.UniqueName
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<String> STAF_IPmDS1104Platform_UniqueName = new STACallWrapper<String>(() => ((IPmDS1104Platform)this).UniqueName);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_UniqueName);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.UniqueName;
                    }
                }
            }
        }

        /// <summary>
        /// Boolean results use STACallWrapper&lt;Boolean&gt;, and the value that Call returns is
        /// passed straight back.
        /// </summary>
        bool IPmDS1104Platform.IsAssignable
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<Boolean> STAF_IPmDS1104Platform_IsAssignable = new STACallWrapper<Boolean>(() => ((IPmDS1104Platform)this).IsAssignable);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_IsAssignable);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.IsAssignable;
                    }
                }
            }
        }

        /// <summary>
        /// The enum value read from the inherited ConnectionState is returned as-is, whichever
        /// branch runs.
        /// </summary>
        ConnectionState IPmDS1104Platform.ConnectionState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<ConnectionState> STAF_IPmDS1104Platform_ConnectionState = new STACallWrapper<ConnectionState>(() => ((IPmDS1104Platform)this).ConnectionState);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_ConnectionState);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.ConnectionState;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to the inherited Capabilities inside the same thread check and AutomationFlag
        /// scope.
        /// </summary>
        Capabilities IPmDS1104Platform.Capabilities
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<Capabilities> STAF_IPmDS1104Platform_Capabilities = new STACallWrapper<Capabilities>(() => ((IPmDS1104Platform)this).Capabilities);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_Capabilities);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.Capabilities;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to the inherited Type member. The wrapper is typed with PlatformType so that
        /// Call returns the enum directly.
        /// </summary>
        PlatformType IPmDS1104Platform.Type
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<PlatformType> STAF_IPmDS1104Platform_Type = new STACallWrapper<PlatformType>(() => ((IPmDS1104Platform)this).Type);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_Type);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.Type;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the inherited CalibrationState. Starting and stopping online calibration is
        /// unsupported further down, but this state can still be read.
        /// </summary>
        PlatformCalibrationState IPmDS1104Platform.CalibrationState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<PlatformCalibrationState> STAF_IPmDS1104Platform_CalibrationState = new STACallWrapper<PlatformCalibrationState>(() => ((IPmDS1104Platform)this).CalibrationState);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_CalibrationState);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.CalibrationState;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to the inherited ProposedCalibrationState using the same wrapper pattern as
        /// CalibrationState.
        /// </summary>
        PlatformProposedCalibrationState IPmDS1104Platform.ProposedCalibrationState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<PlatformProposedCalibrationState> STAF_IPmDS1104Platform_ProposedCalibrationState = new STACallWrapper<PlatformProposedCalibrationState>(() => ((IPmDS1104Platform)this).ProposedCalibrationState);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_ProposedCalibrationState);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.ProposedCalibrationState;
                    }
                }
            }
        }

        /// <summary>
        /// Reaches the public InventoryInformation property below, which checks accessibility
        /// before returning the instance created in the constructor.
        /// </summary>
        IPmInventoryInformation IPmDS1104Platform.InventoryInformation
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<IPmInventoryInformation> STAF_IPmDS1104Platform_InventoryInformation = new STACallWrapper<IPmInventoryInformation>(() => ((IPmDS1104Platform)this).InventoryInformation);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_InventoryInformation);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.InventoryInformation;
                    }
                }
            }
        }

        /// <summary>
        /// Reading the measurement state goes to the inherited member. The start, stop and
        /// can-start/can-stop measurement members in this class all throw NotSupportedException.
        /// </summary>
        MeasurementState IPmDS1104Platform.MeasurementState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<MeasurementState> STAF_IPmDS1104Platform_MeasurementState = new STACallWrapper<MeasurementState>(() => ((IPmDS1104Platform)this).MeasurementState);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_MeasurementState);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.MeasurementState;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to the inherited RealTimeApplication using
        /// STACallWrapper&lt;IPmRealTimeApplication&gt;.
        /// </summary>
        IPmRealTimeApplication IPmDS1104Platform.RealTimeApplication
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<IPmRealTimeApplication> STAF_IPmDS1104Platform_RealTimeApplication = new STACallWrapper<IPmRealTimeApplication>(() => ((IPmDS1104Platform)this).RealTimeApplication);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_RealTimeApplication);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.RealTimeApplication;
                    }
                }
            }
        }

        /// <summary>
        /// The value is typed as object, so the wrapper is STACallWrapper&lt;Object&gt; and the
        /// result passes through without conversion.
        /// </summary>
        object IPmDS1104Platform.VariableDescriptions
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<Object> STAF_IPmDS1104Platform_VariableDescriptions = new STACallWrapper<Object>(() => ((IPmDS1104Platform)this).VariableDescriptions);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_VariableDescriptions);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.VariableDescriptions;
                    }
                }
            }
        }

        /// <summary>
        /// Same object-typed pattern as VariableDescriptions, forwarding to the inherited
        /// ActiveVariableDescription.
        /// </summary>
        object IPmDS1104Platform.ActiveVariableDescription
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STACallWrapper<Object> STAF_IPmDS1104Platform_ActiveVariableDescription = new STACallWrapper<Object>(() => ((IPmDS1104Platform)this).ActiveVariableDescription);
                    return m_STAInvoker.Call(STAF_IPmDS1104Platform_ActiveVariableDescription);
                }
                else
                {
                    using (new torneTec.Common.Automation.AutomationFlag())
                    {
                        return this.ActiveVariableDescription;
                    }
                }
            }
        }

        /// <summary>
        /// Void members convert the explicit member's method group to STACallWrapperVoid, so the
        /// forwarded call re-enters this same method, and nothing is returned to the caller.
        /// </summary>
        void IPmDS1104Platform.StopRTP()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapperVoid STAF_IPmDS1104Platform_StopRTP = ((IPmDS1104Platform)this).StopRTP;
                m_STAInvoker.Call(STAF_IPmDS1104Platform_StopRTP);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    this.StopRTP();
                }
            }
        }

        /// <summary>
        /// Method-group form of the pattern. The public CanStartMeasurement below throws
        /// NotSupportedException, so the else branch never returns true or false.
        /// </summary>
        bool IPmDS1104Platform.CanStartMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapper<Boolean> STAF_IPmDS1104Platform_CanStartMeasurement = new STACallWrapper<Boolean>(((IPmDS1104Platform)this).CanStartMeasurement);
                return m_STAInvoker.Call(STAF_IPmDS1104Platform_CanStartMeasurement);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    return this.CanStartMeasurement();
                }
            }
        }

        /// <summary>
        /// Same as CanStartMeasurement. The public CanStopMeasurement throws NotSupportedException.
        /// </summary>
        bool IPmDS1104Platform.CanStopMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapper<Boolean> STAF_IPmDS1104Platform_CanStopMeasurement = new STACallWrapper<Boolean>(((IPmDS1104Platform)this).CanStopMeasurement);
                return m_STAInvoker.Call(STAF_IPmDS1104Platform_CanStopMeasurement);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    return this.CanStopMeasurement();
                }
            }
        }

        /// <summary>
        /// The else branch calls the public StartMeasurement below, which throws
        /// NotSupportedException inside the AutomationFlag scope.
        /// </summary>
        void IPmDS1104Platform.StartMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapperVoid STAF_IPmDS1104Platform_StartMeasurement = ((IPmDS1104Platform)this).StartMeasurement;
                m_STAInvoker.Call(STAF_IPmDS1104Platform_StartMeasurement);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    this.StartMeasurement();
                }
            }
        }

        /// <summary>
        /// Forwards to the public StopMeasurement below, which throws NotSupportedException.
        /// </summary>
        void IPmDS1104Platform.StopMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapperVoid STAF_IPmDS1104Platform_StopMeasurement = ((IPmDS1104Platform)this).StopMeasurement;
                m_STAInvoker.Call(STAF_IPmDS1104Platform_StopMeasurement);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    this.StopMeasurement();
                }
            }
        }

        /// <summary>
        /// Forwards to the inherited Connect. If Connect throws, the using block still disposes the
        /// flag before the exception leaves this method.
        /// </summary>
        void IPmDS1104Platform.Connect()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapperVoid STAF_IPmDS1104Platform_Connect = ((IPmDS1104Platform)this).Connect;
                m_STAInvoker.Call(STAF_IPmDS1104Platform_Connect);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    this.Connect();
                }
            }
        }

        /// <summary>
        /// Mirrors Connect, forwarding to the inherited Disconnect under the same thread check and
        /// flag.
        /// </summary>
        void IPmDS1104Platform.Disconnect()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapperVoid STAF_IPmDS1104Platform_Disconnect = ((IPmDS1104Platform)this).Disconnect;
                m_STAInvoker.Call(STAF_IPmDS1104Platform_Disconnect);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    this.Disconnect();
                }
            }
        }

        /// <summary>
        /// Forwards to the inherited ClearCompleteFlash, with no return value and no arguments.
        /// </summary>
        void IPmDS1104Platform.ClearCompleteFlash()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapperVoid STAF_IPmDS1104Platform_ClearCompleteFlash = ((IPmDS1104Platform)this).ClearCompleteFlash;
                m_STAInvoker.Call(STAF_IPmDS1104Platform_ClearCompleteFlash);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    this.ClearCompleteFlash();
                }
            }
        }

        /// <summary>
        /// The path is not checked here for null or empty. It is passed unchanged on both branches.
        /// </summary>
        void IPmDS1104Platform.LoadRealTimeApplicationToFlash(String ApplicationFullPath)
        {
            if (m_STAInvoker.InvokeRequired)
            {
                // The wrapper takes one String argument, so the path is not captured in a lambda
                // but passed separately to Call.
                STACallWrapperVoid<String> STAF_IPmDS1104Platform_LoadRealTimeApplicationToFlash = new STACallWrapperVoid<String>(((IPmDS1104Platform)this).LoadRealTimeApplicationToFlash);
                // Call receives the wrapper and the path together and hands the path to the
                // re-entered member, so the else branch sees the same string.
                m_STAInvoker.Call(STAF_IPmDS1104Platform_LoadRealTimeApplicationToFlash, ApplicationFullPath);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    this.LoadRealTimeApplicationToFlash(ApplicationFullPath);
                }
            }
        }

        /// <summary>
        /// The public CanStartOnlineCalibration below throws NotSupportedException, so this wrapper
        /// only ever raises that exception from the else branch.
        /// </summary>
        bool IPmDS1104Platform.CanStartOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapper<Boolean> STAF_IPmDS1104Platform_CanStartOnlineCalibration = new STACallWrapper<Boolean>(((IPmDS1104Platform)this).CanStartOnlineCalibration);
                return m_STAInvoker.Call(STAF_IPmDS1104Platform_CanStartOnlineCalibration);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    return this.CanStartOnlineCalibration();
                }
            }
        }

        /// <summary>
        /// Same as CanStartOnlineCalibration, forwarding to a public member that throws
        /// NotSupportedException.
        /// </summary>
        bool IPmDS1104Platform.CanStopOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapper<Boolean> STAF_IPmDS1104Platform_CanStopOnlineCalibration = new STACallWrapper<Boolean>(((IPmDS1104Platform)this).CanStopOnlineCalibration);
                return m_STAInvoker.Call(STAF_IPmDS1104Platform_CanStopOnlineCalibration);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    return this.CanStopOnlineCalibration();
                }
            }
        }

        /// <summary>
        /// Forwards to the public StartOnlineCalibration below, which throws NotSupportedException.
        /// </summary>
        void IPmDS1104Platform.StartOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapperVoid STAF_IPmDS1104Platform_StartOnlineCalibration = ((IPmDS1104Platform)this).StartOnlineCalibration;
                m_STAInvoker.Call(STAF_IPmDS1104Platform_StartOnlineCalibration);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    this.StartOnlineCalibration();
                }
            }
        }

        /// <summary>
        /// Forwards to the public StopOnlineCalibration below, which throws NotSupportedException.
        /// </summary>
        void IPmDS1104Platform.StopOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapperVoid STAF_IPmDS1104Platform_StopOnlineCalibration = ((IPmDS1104Platform)this).StopOnlineCalibration;
                m_STAInvoker.Call(STAF_IPmDS1104Platform_StopOnlineCalibration);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    this.StopOnlineCalibration();
                }
            }
        }

        /// <summary>
        /// This is a separate member from LoadRealTimeApplicationToFlash; note the lowercase t in
        /// Realtime, which must match the inherited member it calls. The path is forwarded
        /// unchanged, just as in the flash variant.
        /// </summary>
        void IPmDS1104Platform.LoadRealtimeApplication(String ApplicationFullPath)
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STACallWrapperVoid<String> STAF_IPmDS1104Platform_LoadRealtimeApplication = new STACallWrapperVoid<String>(((IPmDS1104Platform)this).LoadRealtimeApplication);
                m_STAInvoker.Call(STAF_IPmDS1104Platform_LoadRealtimeApplication, ApplicationFullPath);
            }
            else
            {
                using (new torneTec.Common.Automation.AutomationFlag())
                {
                    this.LoadRealtimeApplication(ApplicationFullPath);
                }
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Hands the platform object to the base class, then builds the three detail objects from
        /// that same object. Nothing here checks the argument for null.
        /// </summary>
        public DS1104PlatformAutomation(torneTec.InterfaceDefinitions.PlatformManagement.IPlatformObject ds1104Platform)
            : base(ds1104Platform)
        {
            // These three objects are created once per wrapper, so the matching properties return
            // these same instances on every access.
            this.boardDetails = new DS1104BoardDetails(ds1104Platform);
            this.memoryInfo = new DS1104MemoryInfo(ds1104Platform);
            this.inventoryInformation = new InventoryInformation(ds1104Platform);
        }
        #endregion

        #region Properties
        /// <summary>
        /// This is the class-level view, with no thread check. The explicit
        /// IPmDS1104Platform.BoardDetails member adds the hand-over and the AutomationFlag around
        /// it.
        /// </summary>
        public IPmDS1104BoardDetails BoardDetails
        {
            get
            {
                // Runs before the field is read, so an inaccessible platform throws instead of
                // returning the cached object.
                ThrowIfNotAccessible();
                return boardDetails;
            }
        }

        public IPmInventoryInformation InventoryInformation
        {
            get
            {
                // Same accessibility check as BoardDetails, placed before the cached inventory
                // object is returned.
                ThrowIfNotAccessible();
                return inventoryInformation;
            }
        }

        public IPmDS1104MemoryInfo MemoryInfo
        {
            get
            {
                // Checks accessibility first, then returns the memory info built in the
                // constructor.
                ThrowIfNotAccessible();
                return memoryInfo;
            }
        }
        #endregion Properties

        #region IPmDS1104Platform Not Supported Members
        /// <summary>
        /// Every member from here on throws NotSupportedException. The explicit interface members
        /// above forward to them, so their else branches raise this exception.
        /// </summary>
        public IPmDS1104Assignment Assignment
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Throws on every read, so IPmDS1104Platform.GeneralSettings cannot return a value through
        /// its else branch.
        /// </summary>
        public IPmDS1104GeneralSettings GeneralSettings
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// Throws instead of reporting whether a measurement can start.
        /// </summary>
        public bool CanStartMeasurement()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws instead of reporting whether online calibration can start.
        /// </summary>
        public bool CanStartOnlineCalibration()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws on every call, just like CanStartMeasurement.
        /// </summary>
        public bool CanStopMeasurement()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws on every call, just like CanStartOnlineCalibration.
        /// </summary>
        public bool CanStopOnlineCalibration()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws, so a measurement cannot be started through this class.
        /// </summary>
        public void StartMeasurement()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws, so online calibration cannot be started through this class.
        /// </summary>
        public void StartOnlineCalibration()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws on every call, matching StartMeasurement.
        /// </summary>
        public void StopMeasurement()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws on every call, matching StartOnlineCalibration.
        /// </summary>
        public void StopOnlineCalibration()
        {
            throw new NotSupportedException();
        }
        #endregion IPmDS1104Platform Not Supported Members
    }
}
