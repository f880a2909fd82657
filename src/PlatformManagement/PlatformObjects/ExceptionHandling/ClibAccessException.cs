using System;

namespace torneTec.PlatformManagement.PlatformObjects.ExceptionHandling
{
  /// <summary>
  /// Ein Fehler des Konsolentreibers beim Zugriff auf ein Board
  /// </summary>
  public class ClibAccessException : Exception
  {
    public ClibAccessException(int dspErrorCode, string message)
      : base(message)
    {
      DspErrorCode = dspErrorCode;
    }

    public int DspErrorCode { get; private set; }
  }
}
