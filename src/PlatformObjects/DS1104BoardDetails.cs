/*
 * Exposes DS1104 board details to COM clients through the IPmDS1104BoardDetails interface, on top
 * of BaseBoardDetails. Each explicit interface getter first asks the shared m_STAInvoker whether
 * invocation is required. If it is, the getter wraps a call back into the same interface member
 * and returns what m_STAInvoker.Call yields. Otherwise it reads the class's own property of the
 * same name inside an AutomationFlag scope. PortAddress is overridden so it is never available on
 * this board type.
 */
using System;
using torneTec.Common.Automation;

using System.Runtime.InteropServices;
using Automation = torneTec.PlatformManagement.Automation;
using Interfaces = torneTec.InterfaceDefinitions.PlatformManagement;
using MessageHandler = torneTec.Common.MessageHandler;
using Messages = torneTec.PlatformManagement.PlatformObjects.Messages;

namespace torneTec.PlatformManagement.Platforms.Automation
{
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(Automation.IPmDS1104BoardDetails))]
  public partial class DS1104BoardDetails : BaseBoardDetails, Automation.IPmDS1104BoardDetails
  {
    /// <summary>
    /// One invoker per instance, shared by every explicit getter below; each getter consults it
    /// before reading any property.
    /// </summary>
    private STAInvoker m_STAInvoker = new STAInvoker();

    /// <summary>
    /// All platform handling is left to BaseBoardDetails; this class adds no state beyond the
    /// invoker.
    /// </summary>
    public DS1104BoardDetails(Interfaces.IPlatformObject platform) : base(platform)
    {
    }

    #region General

    public override int PortAddress
    {
      get
      {
        // The accessibility check runs first, so a caller on an inaccessible board gets that
        // check's outcome instead of NotSupportedException; on an accessible board the getter
        // still always throws.
        ThrowIfNotAccessible();
        throw new NotSupportedException();
      }
    }

    #endregion

    #region Explicit implementation to comply with the COM interfaces

    string Automation.IPmDS1104BoardDetails.ProcessorType
    {
      get
      {
        // When invocation is required, the lambda reads this same explicit member again, so that
        // pass goes through this check once more before it reaches the class property.
        if (m_STAInvoker.InvokeRequired)
        {
          var stub = new STAInvoker.STACallWrapper<string>(() =>
                                                           ((Automation.IPmDS1104BoardDetails) this).ProcessorType);
          return m_STAInvoker.Call(stub);
        }
        // The using block disposes the AutomationFlag even when the class property throws, which
        // keeps the flag confined to this single read.
        using (new AutomationFlag(true))
        {
          return ProcessorType;
        }
      }
    }

    /// <summary>
    /// Same dispatch pattern as ProcessorType; only the return type and the property being read
    /// differ.
    /// </summary>
    Automation.ProcessorState Automation.IPmDS1104BoardDetails.ProcessorState
    {
      get
      {
        if (m_STAInvoker.InvokeRequired)
        {
          var stub = new STAInvoker.STACallWrapper<Automation.ProcessorState>(() =>
                                                                              ((
                                                                                 Automation.IPmDS1104BoardDetails)this).
                                                                                ProcessorState);
          return m_STAInvoker.Call(stub);
        }
        using (new AutomationFlag(true))
        {
          return ProcessorState;
        }
      }
    }

    /// <summary>
    /// Reports the slave processor through the same ProcessorState type that is used for the main
    /// processor.
    /// </summary>
    Automation.ProcessorState Automation.IPmDS1104BoardDetails.SlaveProcessorState
    {
      get
      {
        if (m_STAInvoker.InvokeRequired)
        {
          var stub = new STAInvoker.STACallWrapper<Automation.ProcessorState>(() =>
                                                                              ((
                                                                                 Automation.IPmDS1104BoardDetails)this).
                                                                                SlaveProcessorState);
          return m_STAInvoker.Call(stub);
        }
        using (new AutomationFlag(true))
        {
          return SlaveProcessorState;
        }
      }
    }


    double Automation.IPmDS1104BoardDetails.ProcessorFrequency
    {
      get
      {
        if (m_STAInvoker.InvokeRequired)
        {
          // The wrapper's generic argument is double to match this member, because the result of
          // Call is returned directly.
          var stub = new STAInvoker.STACallWrapper<double>(() =>
                                                           ((Automation.IPmDS1104BoardDetails) this).ProcessorFrequency
            );
          return m_STAInvoker.Call(stub);
        }
        using (new AutomationFlag(true))
        {
          return ProcessorFrequency;
        }
      }
    }

    int Automation.IPmDS1104BoardDetails.SerialNumber
    {
      get
      {
        if (m_STAInvoker.InvokeRequired)
        {
          var stub = new STAInvoker.STACallWrapper<int>(() => ((Automation.IPmDS1104BoardDetails) this).SerialNumber);
          return m_STAInvoker.Call(stub);
        }
        using (new AutomationFlag(true))
        {
          return SerialNumber;
        }
      }
    }

    string Automation.IPmDS1104BoardDetails.BoardVersion
    {
      get
      {
        if (m_STAInvoker.InvokeRequired)
        {
          var stub = new STAInvoker.STACallWrapper<string>(() => ((Automation.IPmDS1104BoardDetails) this).BoardVersion);
          return m_STAInvoker.Call(stub);
        }
        using (new AutomationFlag(true))
        {
          return BoardVersion;
        }
      }
    }

    /// <summary>
    /// Any new interface member needs the same invoker check and AutomationFlag scope to behave
    /// like the ones above.
    /// </summary>
    double Automation.IPmDS1104BoardDetails.BusFrequency
    {
      get
      {
        if (m_STAInvoker.InvokeRequired)
        {
          var stub = new STAInvoker.STACallWrapper<double>(() => ((Automation.IPmDS1104BoardDetails) this).BusFrequency);
          return m_STAInvoker.Call(stub);
        }
        using (new AutomationFlag(true))
        {
          return BusFrequency;
        }
      }
    }

    #endregion
  }
}
