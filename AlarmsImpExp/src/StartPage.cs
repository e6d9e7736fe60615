/*
 * Chooses export or import, with export checked by default, and edits the separator settings held
 * in AppConfigurationManager.cSection.AppElement. Form1 reads Export to pick the mode and the
 * later pages' setup. The settings are loaded into the controls on Load and written back to the
 * shared element whenever the page is hidden. Form1 writes them to disk on Finish, and
 * SetStandardSeparator reads them to choose the separator for each file.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Wizard.UI;

namespace AlarmsImpExp
{
    /// <summary>
    /// First page: export or import, and the column separator settings.
    /// </summary>
    public class StartPage : ExternalWizardPage
    {
        const string sTab = "Tab";
        /// <summary>
        /// VisibleChanged can fire before Load has filled the controls, and this flag keeps that
        /// call from overwriting the settings.
        /// </summary>
        bool m_bLoaded;

        private System.Windows.Forms.RadioButton rbExport;
        private System.Windows.Forms.RadioButton rbImport;
        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.ComboBox cmbSeparator;
        private System.Windows.Forms.CheckBox chkStdSeparator;

        public StartPage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.rbExport = new System.Windows.Forms.RadioButton();
            this.rbImport = new System.Windows.Forms.RadioButton();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.cmbSeparator = new System.Windows.Forms.ComboBox();
            this.chkStdSeparator = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.rbExport.Location = new System.Drawing.Point(14, 20);
            this.rbExport.Name = "rbExport";
            this.rbExport.Size = new System.Drawing.Size(570, 24);
            this.rbExport.Checked = true;
            this.rbExport.Text = Properties.Resources.strLabelExport;
            this.rbImport.Location = new System.Drawing.Point(14, 50);
            this.rbImport.Name = "rbImport";
            this.rbImport.Size = new System.Drawing.Size(570, 24);
            this.rbImport.Text = Properties.Resources.strLabelImport;
            this.lblSeparator.Location = new System.Drawing.Point(14, 110);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(140, 21);
            this.lblSeparator.Text = "Column separator";
            this.cmbSeparator.Location = new System.Drawing.Point(160, 107);
            this.cmbSeparator.Name = "cmbSeparator";
            this.cmbSeparator.Size = new System.Drawing.Size(80, 21);
            this.cmbSeparator.Items.AddRange(new object[] { sTab, ";", ",", "|" });
            this.chkStdSeparator.Location = new System.Drawing.Point(14, 140);
            this.chkStdSeparator.Name = "chkStdSeparator";
            this.chkStdSeparator.Size = new System.Drawing.Size(570, 24);
            this.chkStdSeparator.Text = "Use the list separator of the regional settings";
            this.Controls.Add(this.rbExport);
            this.Controls.Add(this.rbImport);
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.cmbSeparator);
            this.Controls.Add(this.chkStdSeparator);
            this.Name = "StartPage";
            this.Size = new System.Drawing.Size(600, 250);
            this.Load += new System.EventHandler(this.StartPage_Load);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.StartPage_SetActive);
            this.VisibleChanged += new System.EventHandler(this.StartPage_VisibleChanged);
            this.ResumeLayout(false);
        }

        public bool Export { get { return rbExport.Checked; } }

        private void StartPage_Load(object sender, EventArgs e)
        {
            AppConfigElement settings = AppConfigurationManager.cSection.AppElement;
            // A tab is shown as the word Tab because the combo box cannot display the character.
            cmbSeparator.Text = settings.ColumnSeparator == '\t' ? sTab : settings.ColumnSeparator.ToString();
            chkStdSeparator.Checked = settings.UseStdSeparator;
            m_bLoaded = true;
        }

        private void StartPage_SetActive(object sender, CancelEventArgs e)
        {
            // Only Next is enabled on the first page.
            SetWizardButtons(WizardButtons.Next);
        }

        /// <summary>
        /// The settings are taken when the page is left; they are saved on Finish.
        /// </summary>
        private void StartPage_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible || !m_bLoaded)
                return;
            AppConfigElement settings = AppConfigurationManager.cSection.AppElement;
            if (cmbSeparator.Text == sTab)
                settings.ColumnSeparator = '\t';
            else if (cmbSeparator.Text.Length > 0)
                settings.ColumnSeparator = cmbSeparator.Text[0];
            settings.UseStdSeparator = chkStdSeparator.Checked;
        }
    }
}
