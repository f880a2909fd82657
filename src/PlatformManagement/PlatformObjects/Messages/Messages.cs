/*
 * Defines the fixed-text messages the platform objects send through MessageWrapper; each one sets
 * its text and error flag in the base constructor. Raised inside an automation call, an error
 * message becomes an InvalidOperationException instead of being sent.
 */
using torneTec.Common.MessageHandler;

namespace torneTec.PlatformManagement.PlatformObjects.Messages
{
  /// <summary>
  /// IsError is false, so this message is sent even during automation.
  /// </summary>
  public class InfoResetting : BaseMessage
  {
    public InfoResetting(string platformName)
      : base("Resetting the real-time processor of platform '" + platformName + "'.", false)
    {
    }
  }

  public class ClibError : BaseMessage
  {
    /// <summary>
    /// The code is appended in decimal, e.g. -5 gives "Board access failed with error code -5.".
    /// </summary>
    public ClibError(int errorCode)
      : base("Board access failed with error code " + errorCode + ".", true)
    {
    }
  }

  public class PlatformNotPluggedIn : BaseMessage
  {
    public PlatformNotPluggedIn(string platformName)
      : base("No board is plugged in for platform '" + platformName + "'.", true)
    {
    }
  }

  public class ApplicationNotFound : BaseMessage
  {
    public ApplicationNotFound(string applicationFullPath)
      : base("Real-time application '" + applicationFullPath + "' not found.", true)
    {
    }
  }
}
