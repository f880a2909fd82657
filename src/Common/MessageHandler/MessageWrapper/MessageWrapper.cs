using System;
using torneTec.Common.Automation;

namespace torneTec.Common.MessageHandler.MessageWrapper
{
  /// <summary>
  /// Sendet Meldungen unter der Teilbaumnummer des Moduls an den MessageService.
  /// In einem Automatisierungsaufruf erreichen Fehler den Aufrufer als Ausnahme.
  /// </summary>
  public class MessageWrapper
  {
    private readonly IMessageService messageService;
    private readonly int subModuleNumber;

    public MessageWrapper(IMessageService messageService, int subModuleNumber)
    {
      this.messageService = messageService;
      this.subModuleNumber = subModuleNumber;
    }

    public void Submit(BaseMessage message)
    {
      if (message.IsError && AutomationFlag.IsSet)
      {
        throw new InvalidOperationException(message.ToString());
      }

      messageService.Send(subModuleNumber, message);
    }
  }
}
