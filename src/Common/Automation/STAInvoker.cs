using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace torneTec.Common.Automation
{
  /// <summary>
  /// Führt Automatisierungsaufrufe auf dem einen Automatisierungs-Thread des Prozesses aus
  /// (STA, wo das Betriebssystem es erlaubt).
  /// </summary>
  public class STAInvoker
  {
    #region Delegates
    public delegate T STACallWrapper<T>();
    public delegate void STACallWrapperVoid();
    public delegate void STACallWrapperVoid<T>(T argument);
    #endregion

    #region Automation thread
    private static readonly BlockingCollection<Action> calls = new BlockingCollection<Action>();
    private static readonly Thread automationThread = StartAutomationThread();

    private static Thread StartAutomationThread()
    {
      var thread = new Thread(() =>
      {
        foreach (Action call in calls.GetConsumingEnumerable())
        {
          call();
        }
      });
      thread.IsBackground = true;
      thread.Name = "Automation";
      thread.TrySetApartmentState(ApartmentState.STA);
      thread.Start();
      return thread;
    }
    #endregion

    #region Calls
    /// <summary>
    /// Wahr auf jedem Thread außer dem Automatisierungs-Thread
    /// </summary>
    public bool InvokeRequired
    {
      get { return Thread.CurrentThread != automationThread; }
    }

    /// <summary>
    /// Führt den Aufruf auf dem Automatisierungs-Thread aus, wartet und gibt sein Ergebnis zurück
    /// (seine Ausnahme wird hier erneut geworfen)
    /// </summary>
    public T Call<T>(STACallWrapper<T> call)
    {
      var done = new TaskCompletionSource<T>();
      calls.Add(() =>
      {
        try
        {
          done.SetResult(call());
        }
        catch (Exception ex)
        {
          done.SetException(ex);
        }
      });
      return done.Task.GetAwaiter().GetResult();
    }

    public void Call(STACallWrapperVoid call)
    {
      Call<object>(() => { call(); return null; });
    }

    public void Call<T>(STACallWrapperVoid<T> call, T argument)
    {
      Call<object>(() => { call(argument); return null; });
    }
    #endregion
  }
}
