using System;
using System.Runtime.InteropServices;
using torneTec.Common.Automation;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.PlatformObjects;

using torneTec.PlatformManagement.Platforms;
using torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces;

// Parent-namespace + ".Automation"
namespace torneTec.PlatformManagement.Platforms.Automation
{
  /// <summary>
  /// Speicherinformationen der <see cref="torneTec.Descriptors.TargetBase.Type.T1104.Board">torneTec DS1104</see>
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IPmDS1104MemoryInfo))]
  public partial class DS1104MemoryInfo : BaseMemoryInfo, IPmDS1104MemoryInfo
  {
    // Member to be thread safe in automation environment
    private STAInvoker m_STAInvoker = new STAInvoker();

    #region Defaultkonstruktor
    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="platform">Eine zugeordnete Plattform</param>
    public DS1104MemoryInfo(IPlatformObject platform) : 
      base(platform)
    {

    }
    #endregion

    #region IPmDS1104MemoryInfo Interface-Members

    /// <summary>
    /// Größe des FLASH-Speichers in Bytes
    /// </summary>
    int IPmDS1104MemoryInfo.FlashEPROMSize
    {
      get
      {
        // Off the STA thread, the read is marshalled there and re-enters this getter. There
        // InvokeRequired is false, so it ends in the normal branch.
        if (m_STAInvoker.InvokeRequired)
        {
          // Define delegate
          STAInvoker.STACallWrapper<int> caller = new STAInvoker.STACallWrapper<int>(() =>
          {
            // The cast calls this explicit member again instead of the inherited property, so the
            // automation flag is set on the STA thread.
            return ((IPmDS1104MemoryInfo)this).FlashEPROMSize;
          });

          // Execute call in STA-Thread
          return m_STAInvoker.Call<int>(caller);
        }

        // Execute normally
        using (new AutomationFlag(true))
        {
          // Resolves to the inherited property, because an explicit implementation cannot be named
          // without the cast. The flag is disposed on return or on an exception.
          return (FlashEPROMSize);
        }
      }
    }
    /// <summary>
    /// Größe des globalen RAM-Speichers in Bytes
    /// </summary>
    int IPmDS1104MemoryInfo.GlobalRAMSize
    {
      get
      {
        if (m_STAInvoker.InvokeRequired)
        {
          // Define delegate
          STAInvoker.STACallWrapper<int> caller = new STAInvoker.STACallWrapper<int>(() =>
          {
            return ((IPmDS1104MemoryInfo)this).GlobalRAMSize;
          });

          // Execute call in STA-Thread
          return m_STAInvoker.Call<int>(caller);
        }

        // Execute normally
        using (new AutomationFlag(true))
        {
          // Same pattern as FlashEPROMSize, resolving to the inherited GlobalRAMSize.
          return (GlobalRAMSize);
        }
      }
    }


    #endregion
  }
}
