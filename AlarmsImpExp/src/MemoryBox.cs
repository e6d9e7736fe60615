/*
 * Shows a modal question with five buttons and returns the choice. Each button's position is cast
 * to a MemoryBoxResult, and the dialog closes on click. Closing it any other way returns Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AlarmsImpExp
{
    /// <summary>
    /// Asks a question about one item of a series; the "to all" answers let the caller remember
    /// the choice for the rest of the series.
    /// </summary>
    public class MemoryBox : Form
    {
        /// <summary>
        /// This value stays when the dialog is closed from the title bar or with Alt+F4.
        /// </summary>
        MemoryBoxResult m_Result = MemoryBoxResult.Cancel;

        public MemoryBox(string strText, string strCaption)
        {
            Text = strCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(470, 110);
            Label label = new Label();
            label.SetBounds(10, 10, 450, 50);
            label.Text = strText;
            Controls.Add(label);
            // The cast below relies on MemoryBoxResult numbering Yes, YesToAll, No, NoToAll and
            // Cancel from 0 to 4 in this order.
            string[] texts = { "Yes", "Yes to all", "No", "No to all", "Cancel" };
            for (int i = 0; i < texts.Length; i++)
            {
                Button button = new Button();
                button.SetBounds(10 + i * 92, 75, 86, 25);
                button.Text = texts[i];
                // This copy inside the loop gives each delegate its own value.
                MemoryBoxResult result = (MemoryBoxResult)i;
                button.Click += delegate { m_Result = result; Close(); };
                Controls.Add(button);
            }
        }

        public static MemoryBoxResult Show(IWin32Window owner, string strText, string strCaption)
        {
            // A form shown with ShowDialog is not disposed on Close, so m_Result can still be read
            // before the using block disposes it.
            using (MemoryBox box = new MemoryBox(strText, strCaption))
            {
                box.ShowDialog(owner);
                return box.m_Result;
            }
        }
    }
}
