namespace torneTec.Descriptors.TargetBase.Board
{
  /// <summary>
  /// Die Eigenschaften eines Boards, wie der Konsolentreiber (Clib) sie liefert
  /// </summary>
  public enum BoardProperty
  {
    BusFrequency,
    ProcessorType,
    ProcessorFrequency,
    ProcessorState,
    FlashEPROMSize,
    GlobalRAMSize,
    VcmModuleVersion,
    ProcessorName,
    SlaveProcessorState,
    ApplicationName,
    ApplicationFullPath,
    ApplicationBuildDate,
    SerialNumber,
    BoardVersion,
  }
}
