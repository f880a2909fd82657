/*
 * Represents a real-time application by its file path, exposed to COM through
 * IPmRealTimeApplication, and a plain list type that holds a platform's applications.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;

namespace torneTec.PlatformManagement.PlatformObjects
{
  /// <summary>
  /// Eine Real-Time Application, benannt nach ihrer Datei
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComVisible(true)]
  [ComDefaultInterface(typeof(IPmRealTimeApplication))]
  public class RealTimeApplication : IRealTimeApplication, IPmRealTimeApplication
  {
    public RealTimeApplication(string applicationFullPath)
    {
      // A relative path resolves against the current directory, and a null or empty path makes
      // GetFullPath throw. Name drops only the folder and the last extension, so "ctrl.v2.x86"
      // becomes "ctrl.v2".
      FullPath = Path.GetFullPath(applicationFullPath);
      Name = Path.GetFileNameWithoutExtension(FullPath);
    }

    public string Name { get; private set; }

    public string FullPath { get; private set; }
  }

  /// <summary>
  /// BasePlatformNGAutomation reports the first entry as the current application.
  /// </summary>
  public class RealTimeApplications : List<IRealTimeApplication>, IRealTimeApplications
  {
  }
}
