/*
 * Stops a running real-time application on a DS1104 board by resetting its DSP, and otherwise
 * keeps the inherited download behavior. StopRtp posts a resetting info message and initializes
 * the loader with the given driver handle. It then calls ResetDSP inside a LockBoard/UnlockBoard
 * pair whose unlock runs in a finally block. A ClibAccessException is reported as a message
 * carrying its DSP error code and leaves the result false.
 */
using System;

using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess;
using torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces;
using torneTec.PlatformManagement.Platforms.Properties;
using torneTec.PlatformManagement.PlatformObjects;
using torneTec.PlatformManagement.PlatformObjects.DownloadManager;
using torneTec.PlatformManagement.PlatformObjects.ExceptionHandling;
using torneTec.PlatformManagement.PlatformObjects.Messages;
using torneTec.Common.MessageHandler.MessageWrapper;

namespace torneTec.PlatformManagement.Platforms 
{
  public sealed class DS1104DownloadManager : PhsDownloadManager  
  {
    #region Constructor/Destructor/Initialisierung

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="source">Der Quellprovider</param>
    /// <param name="platform">Die Plattform</param>
    /// <param name="msgWrapper"><see cref="torneTec.Common.MessageHandler.MessageWrapper.MessageWrapper"/> um Ereignisse an den MessageService zu senden</param>
    /// <param name="progressEventHandler">Handler für Downloadereignisse</param>
    /// <param name="platformAccess">Referenz auf das <see cref="IClibPlatformAccess"/> Objekt</param>
    /// <param name="driverHandle">Handle auf den geöffneten Konsolentreiber</param>
    public DS1104DownloadManager(IPNGLoader source, IPlatformObject platform, MessageWrapper msgWrapper, EventHandler<RtaLoadProgressEventArgs> progressEventHandler, IClibPlatformAccess platformAccess, System.IntPtr driverHandle) :
      base(source, platform, msgWrapper, progressEventHandler, platformAccess, driverHandle)
    { }

    #endregion

    #region Überschreiben von PhsDownloadManager
    /// <inheritdoc/>
    public override bool StopRtp(IClibPlatformAccess platformAccess, IntPtr driverHandle)
    {
      bool result = false;

      // With nothing running there is nothing to stop, so that branch counts as success.
      if (IsRunning(platformAccess))
      {
        MessageWrapper.Submit(BasePlatformNG.NewMessageWithModuleName(new InfoResetting(base.OwnerPlatform.PoName), base.OwnerPlatform.PoName));

        // The lambda lets the loader fetch ClibAccess on demand; if initialization fails, no reset
        // is attempted and false is returned.
        if (Loader.InitLoader(driverHandle, () => { return platformAccess.ClibAccess; } ))
        {
          try
          {
            // If LockBoard itself throws, the finally block still calls UnlockBoard.
            platformAccess.ClibAccess.LockBoard();
            platformAccess.ClibAccess.ResetDSP();

            // Reached only when both calls returned without throwing.
            result = true;
          }
          catch (ClibAccessException ex)
          {
            // Only ClibAccessException is caught here; any other exception propagates once the
            // finally block has run.
            MessageWrapper.Submit(BasePlatformNG.NewMessageWithModuleName(new ClibError(ex.DspErrorCode), base.OwnerPlatform.PoName));
          }
          finally
          {
            platformAccess.ClibAccess.UnlockBoard();
          }
        }
      }
      else
      {
        result = true;
      }

      // true means the DSP was reset or nothing was running; false means loader initialization or
      // the reset failed.
      return result;
    }
    #endregion
  }
}
