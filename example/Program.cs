// The start: does the host tool's part with the stand-ins in stubs/. Creates the DS1104 platform for
// the board at --board N (default 0), prints what the host shows of it, then runs the commands given.
using System;
using System.Collections.Generic;
using System.Linq;
using Stubs.Host;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Platforms;
using torneTec.PlatformManagement.Platforms.Automation;

var host = new ControlDeskHost();
var commands = new Queue<string>(args);
int boardIndex = 0;
// Both the flag and its value are required: if "--board" is the only argument, Count is 1, so it
// stays in the queue, is later rejected as an unknown command, and the exit code becomes 1.
if (commands.Count > 1 && commands.Peek() == "--board")
{
  commands.Dequeue();
  boardIndex = int.Parse(commands.Dequeue());
}

// No creation info is given, so the board index reaches the platform only through the
// configuration passed to Create.
var platform = new DS1104Platform(null, "ds1104");
// Create must come first, because it opens the driver, builds RootNode, sets PlugState and binds
// the message wrapper that every later command relies on.
platform.Create(host, new PlatformConfiguration(boardIndex));
platform.DownloadProgressed += (sender, e) => Console.WriteLine($"progress {e.Percent}%");
Console.WriteLine($"platform: {platform.DisplayName}");
Console.WriteLine($"type: {platform.GetPlatformInformation(PlatformInformation.PlatformTypeName)}");
Console.WriteLine($"plug state: {platform.PlugState}");
Console.WriteLine($"flash options: {platform.Options}");
PrintNode(platform.RootNode, "");

// The getter calls NewAutomationFacade on every read, so it is read once here and reused by each
// automation command.
var automation = (IPmDS1104Platform)platform.AutomationFacade;
int exitCode = 0;
while (commands.Count > 0)
{
  string command = commands.Dequeue();
  Console.WriteLine($"> {command}");
  // A command that needs an argument but comes last (for example "load") hits Dequeue on an empty
  // queue, which throws InvalidOperationException and is reported here.
  try
  {
    switch (command)
    {
      case "connect": platform.Connect(); break;
      case "disconnect": platform.Disconnect(); break;
      case "properties":
        foreach (var property in platform.BoardPropertyValues)
        {
          Console.WriteLine($"  {property.Key} = {property.Value}");
        }
        break;
      case "load":
        var application = platform.LoadRTApplication(commands.Dequeue(), LoadOption.Default);
        Console.WriteLine($"loaded: {(application == null ? "none" : application.Name + " (" + application.FullPath + ")")}");
        PrintDynamicBoardProperties();
        break;
      case "stop":
        Console.WriteLine($"stopped: {platform.StopRTApplication()}");
        PrintDynamicBoardProperties();
        break;
      case "clearflash":
        // The root node's table maps the command name to its id, and both menu calls take that id.
        var clearFlash = platform.RootNode.MenuCommands["ClearFlash"];
        Console.WriteLine($"flash before: {FlashSize()}; enabled: {platform.GetMenuItemEnabled(platform.RootNode, clearFlash)}");
        platform.InvokeMenuCommand(platform.RootNode, clearFlash);
        Console.WriteLine($"flash after: {FlashSize()}");
        break;
      case "automation":
        Console.WriteLine($"  {automation.Name} / {automation.DisplayName} / {automation.UniqueName}: {automation.Type}, {automation.ConnectionState}, {automation.Capabilities}");
        Console.WriteLine($"  application: {automation.RealTimeApplication?.Name ?? "none"}");
        var board = automation.BoardDetails;
        Console.WriteLine($"  board: {board.ProcessorType} {board.ProcessorFrequency} MHz, {board.ProcessorState}, slave {board.SlaveProcessorState}, bus {board.BusFrequency} MHz, #{board.SerialNumber} {board.BoardVersion}");
        Console.WriteLine($"  memory: flash {automation.MemoryInfo.FlashEPROMSize}, global RAM {automation.MemoryInfo.GlobalRAMSize} bytes");
        break;
      case "auto-load": automation.LoadRealtimeApplication(commands.Dequeue()); break;
      case "auto-flash":
        automation.LoadRealTimeApplicationToFlash(commands.Dequeue());
        Console.WriteLine($"flash: {FlashSize()}");
        break;
      case "auto-stop": automation.StopRTP(); break;
      default: throw new ArgumentException($"unknown command '{command}'");
    }
  }
  catch (Exception ex) when (ex is InvalidOperationException || ex is ArgumentException)
  {
    Console.WriteLine($"error: {ex.Message}");
    // Once set, the exit code stays 1, and the remaining commands still run.
    exitCode = 1;
  }
  // Printed after every command, including one that failed.
  Console.WriteLine($"  connection {platform.ConnectionState}, synchronization {platform.GetPlatformInformation(PlatformInformation.SynchronizationState)}, " +
    $"application {platform.GetPlatformInformation(PlatformInformation.RealTimeApplicationState)}");
}
return exitCode;

void PrintDynamicBoardProperties()
{
  // Reads go to the board only when it is plugged in, because the platform's property reads need a
  // board at its index.
  if (platform.PlugState == PlugState.PlugIn)
  {
    Console.WriteLine("  " + string.Join(", ", platform.DynamicBoardProperties.Select(name => $"{name} = {platform.ReadBoardProperty<object>(name)}")));
  }
}

// Reads the flash contents straight from the driver's board; the host returns the same singleton
// driver that the platform opened. BoardAt returning null gives "no board".
string FlashSize() => host.Driver.BoardAt(boardIndex) is { } board ? $"{board.Flash.Length} bytes" : "no board";

// Recursive, indenting each level of the tree by two more spaces.
static void PrintNode(IHardwareNode node, string indent)
{
  Console.WriteLine($"{indent}node {node.Name}: {string.Join(", ", node.MenuCommands.Keys)}");
  foreach (var child in node.Children)
  {
    PrintNode(child, indent + "  ");
  }
}
