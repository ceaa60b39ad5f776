using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DraraTix;

/// <summary>
/// Base of the tests: pumps the message loop, finds controls, answers message boxes, and closes
/// every form a test left open.
/// </summary>
public abstract class UiTest : IDisposable
{
    protected static void Pump(int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(5);
        }
    }

    protected static T Find<T>(Control root, Func<T, bool> match) where T : Control
    {
        foreach (Control child in root.Controls)
        {
            T found = child is T && match((T)child) ? (T)child : Find(child, match);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>Runs show with answer called on the box once it is shown.</summary>
    protected static TResult WithBox<TResult>(Action<Form> answer, Func<TResult> show)
    {
        EventHandler onShown = delegate { answer(Application.OpenForms.Cast<Form>().Last()); };
        cMessages.OnMsgShown += onShown;
        try { return show(); }
        finally { cMessages.OnMsgShown -= onShown; }
    }

    protected static void Click(Form box, string button)
    {
        Find<Button>(box, b => b.Text == button).PerformClick();
    }

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            form.Dispose();
        Pump(20);
    }
}
