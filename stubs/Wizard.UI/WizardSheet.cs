// Stand-in for the Wizard.UI library: a wizard sheet that shows one page at a time with Back, Next, Finish and Cancel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    [Flags]
    public enum WizardButtons
    {
        None = 0,
        Back = 1,
        Next = 2,
        Finish = 4
    }

    public class WizardPage : UserControl
    {
        public event CancelEventHandler SetActive;

        // A page stays hidden until the sheet shows it.
        public WizardPage()
        {
            Visible = false;
        }

        protected internal virtual void OnSetActive(CancelEventArgs e)
        {
            if (SetActive != null)
                SetActive(this, e);
        }

        public void SetWizardButtons(WizardButtons buttons)
        {
            WizardSheet sheet = FindForm() as WizardSheet;
            if (sheet != null)
                sheet.SetWizardButtons(buttons);
        }

        /// <summary>
        /// The body is empty in this stub, unlike the Wizard.UI library, where this method raises
        /// the page's WizardFinish event so that handlers can cancel the finish.
        /// </summary>
        public virtual void OnWizardFinish(CancelEventArgs e)
        {
        }
    }

    public class ExternalWizardPage : WizardPage
    {
    }

    public class WizardSheet : Form
    {
        readonly List<WizardPage> pages = new List<WizardPage>();
        readonly Panel pagePanel = new Panel();
        readonly Button backButton = new Button(), nextButton = new Button(), finishButton = new Button(), cancelButton = new Button();
        int activeIndex = -1;

        public WizardSheet()
        {
            ClientSize = new Size(620, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            pagePanel.SetBounds(10, 10, 600, 250);
            Controls.Add(pagePanel);
            int x = 250;
            foreach (Button button in new[] { backButton, nextButton, finishButton, cancelButton })
            {
                button.SetBounds(x, 268, 85, 25);
                Controls.Add(button);
                x += 90;
            }
            backButton.Name = "backButton";
            backButton.Text = "< Back";
            backButton.Click += delegate { ChangePage(backButton, -1); };
            nextButton.Name = "nextButton";
            nextButton.Text = "Next >";
            nextButton.Click += delegate { ChangePage(nextButton, 1); };
            finishButton.Name = "finishButton";
            finishButton.Text = "Finish";
            finishButton.Click += delegate { Finish(); };
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "Cancel";
            cancelButton.Click += delegate { DialogResult = DialogResult.Cancel; Close(); };
            CancelButton = cancelButton;
        }

        public IList<WizardPage> Pages { get { return pages; } }

        public WizardPage ActivePage { get { return activeIndex < 0 ? null : pages[activeIndex]; } }

        protected override void OnLoad(EventArgs e)
        {
            foreach (WizardPage page in pages)
            {
                page.Dock = DockStyle.Fill;
                pagePanel.Controls.Add(page);
            }
            base.OnLoad(e);
            if (pages.Count > 0)
                SetActivePage(0);
        }

        public void SetActivePage(int index)
        {
            if (activeIndex >= 0)
                pages[activeIndex].Visible = false;
            activeIndex = index;
            pages[index].Visible = true;
            pages[index].OnSetActive(new CancelEventArgs());
        }

        public void SetWizardButtons(WizardButtons buttons)
        {
            backButton.Enabled = (buttons & WizardButtons.Back) != 0;
            nextButton.Enabled = (buttons & WizardButtons.Next) != 0;
            finishButton.Enabled = (buttons & WizardButtons.Finish) != 0;
        }

        // Focus moves to the pressed button first, so the page it leaves gets its Leave event.
        void ChangePage(Button button, int step)
        {
            button.Focus();
            // This stub moves exactly one page back or forward and raises no event; the Wizard.UI
            // library first raises the leaving page's WizardBack or WizardNext event, whose
            // handler can pick another page or cancel the move.
            SetActivePage(activeIndex + step);
        }

        void Finish()
        {
            finishButton.Focus();
            CancelEventArgs e = new CancelEventArgs();
            foreach (WizardPage page in pages)
                page.OnWizardFinish(e);
            if (!e.Cancel)
                OnWizardFinish(e);
            if (e.Cancel)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected virtual void OnWizardFinish(CancelEventArgs e)
        {
        }
    }
}
