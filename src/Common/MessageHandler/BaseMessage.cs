namespace torneTec.Common.MessageHandler
{
  /// <summary>
  /// Eine Meldung an den MessageService des Host-Tools
  /// </summary>
  public abstract class BaseMessage
  {
    protected BaseMessage(string text, bool isError)
    {
      Text = text;
      IsError = isError;
    }

    public string Text { get; private set; }

    public bool IsError { get; private set; }

    /// <summary>
    /// Das Modul (die Plattform), von dem die Meldung stammt
    /// </summary>
    public string ModuleName { get; set; }

    public override string ToString()
    {
      return ModuleName + ": " + Text;
    }
  }

  /// <summary>
  /// Der MessageService des Host-Tools (Feature "MessageService")
  /// </summary>
  public interface IMessageService
  {
    void Send(int subModuleNumber, BaseMessage message);
  }
}
