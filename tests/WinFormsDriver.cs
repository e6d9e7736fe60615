using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    // The WinForms tests share one thread's message loop and the programs' static state: they run one at a time.
    [CollectionDefinition("WinForms", DisableParallelization = true)]
    public class WinFormsCollection { }

    // Drives forms from code: finds controls by name, clicks buttons, and answers the dialogs that a click opens.
    static class WinFormsDriver
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
            Application.DoEvents();
        }

        // While the action runs, each dialog that opens (a form other than those open before) is given to answer.
        public static void WithDialogs(Action action, Action<Form> answer)
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Except(before).Where(f => f.Visible).ToArray())
                    answer(dialog);
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
        }

        public static void ClickButtonWithText(Control dialog, string text)
        {
            dialog.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }
    }
}
