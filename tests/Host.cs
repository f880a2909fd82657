using System.IO;
using Stubs.Host;
using torneTec.PlatformManagement.Platforms;

namespace Tests
{
  /// <summary>Does the host's part: creates the platform for a board index and an application file.</summary>
  internal static class Host
  {
    /// <summary>
    /// Index 0 is the default plugged-in board; tests pass 1 for an unplugged one. Each call gets
    /// its own host.
    /// </summary>
    public static (ControlDeskHost host, DS1104Platform platform) NewPlatform(int boardIndex = 0)
    {
      var host = new ControlDeskHost();
      var platform = new DS1104Platform(null, "ds1104");
      platform.Create(host, new PlatformConfiguration(boardIndex));
      return (host, platform);
    }

    /// <summary>
    /// Only the file's length is set; its contents carry nothing.
    /// </summary>
    public static string NewApplication(long size = 100)
    {
      string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ppc");
      using (var file = File.Create(path))
      {
        file.SetLength(size);
      }
      return path;
    }
  }
}
