/*
 * Wizard page that collects an alarm file path and a CSV file path, plus a second CSV path in
 * import mode, with m_bExport choosing the mode. Load fills the labels and text boxes from the
 * public path fields, and SetActive picks the working paths and shows the second CSV row only for
 * import. Each text edit or dialog pick reruns CheckWizardButtons, which enables navigation only
 * when the files the mode needs exist. When the page hides or the wizard finishes, the text box
 * values are copied back into the public fields and into the open form named "Form1". m_bExport
 * and the path fields must be set before the page loads.
 */
using System;
using System.Windows.Forms;
using Wizard.UI;
using System.IO;

namespace AlarmsImpExp
{
    public partial class FileSelPage : ExternalWizardPage
    {
        /// <summary>
        /// Per-mode path fields, seeded by the owner before Load and overwritten from the text
        /// boxes on hide or finish.
        /// </summary>
        public string m_strExpAlarmFile;
        public string m_strExpCSVFile;
        public string m_strImpAlarmFile;
        public string m_strImpCSVFile;
        public string m_strImpCSVFile2;
        /// <summary>
        /// Working copies of the active mode's paths, used to prefill the browse dialogs.
        /// </summary>
        string _strAlarmFile;
        string _strCSVFile;
        public bool m_bExport;

        public FileSelPage()
        {
           
            InitializeComponent();

        
        }

        /// <summary>
        /// Back and Next are enabled only when both top boxes are non-empty and the mode's required
        /// files exist: the alarm file for export, both CSV files for import. Any other case turns
        /// all buttons off. Example: in import mode with an existing CSV file but an empty second
        /// box, File.Exists("") is false, so the buttons go to None.
        /// </summary>
        private void CheckWizardButtons() 
        {
            if (txtAlarmFile.Text != "" && txtCSVFile.Text != "" )                                                               
            {
                if (m_bExport && File.Exists(txtAlarmFile.Text))
                {
                    SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
                }
                else if (!m_bExport)
                {
                    if(File.Exists(txtCSVFile.Text) && File.Exists(txtCSVFile2.Text))
                    {
                        SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
                    }
                    else
                    {
                        SetWizardButtons(WizardButtons.None);
                    }
                    
                }
                else
                {
                    SetWizardButtons(WizardButtons.None);
                }
            }
            else
            {
                SetWizardButtons(WizardButtons.None);
            }

          
        }

        /// <summary>
        /// Runs each time the page becomes active and resets the working paths from the public
        /// fields for the current mode.
        /// </summary>
        private void FileSelPage_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
			if (m_bExport) 
			{
				_strAlarmFile = m_strExpAlarmFile;
				_strCSVFile = m_strExpCSVFile;
                txtCSVFile2.Visible = false;
                btnCSVFile2.Visible = false;
			}
			else 
			{
				_strAlarmFile = m_strImpAlarmFile;
				_strCSVFile =  m_strImpCSVFile;
                txtCSVFile2.Visible = true;
                btnCSVFile2.Visible = true;
			}
                       
            CheckWizardButtons();
		            
        }

		/// <summary>
		/// Setting the text boxes here raises TextChanged, which refreshes the working fields and
		/// the button state.
		/// </summary>
		private void FileSelPage_Load(object sender, EventArgs e)
		{
			if (m_bExport == true) 
			{
				lblAlarmFile.Text = Properties.Resources.strLabelAlarmFile;
				lblCSVFile.Text = Properties.Resources.strLabelCSVFile;
				txtAlarmFile.Text = m_strExpAlarmFile;
				txtCSVFile.Text = m_strExpCSVFile;
			}
			else 
			{
				lblAlarmFile.Text = Properties.Resources.strImpLabelAlarmFile;
				lblCSVFile.Text = Properties.Resources.strImpLabelCSVFile;
				txtAlarmFile.Text = m_strImpAlarmFile;
				txtCSVFile.Text = m_strImpCSVFile;
                txtCSVFile2.Text = m_strImpCSVFile2;
			}
		}

        /// <summary>
        /// In export mode the alarm file is chosen with an open dialog that accepts names not yet
        /// on disk. In import mode a save dialog that prompts before overwriting is used. Both
        /// dialogs take their filter from the AlmExt app setting.
        /// </summary>
        private void btnAlarmFile_Click(object sender, EventArgs e)
        {
            if (m_bExport)
            {
                openFileDialog1.CheckFileExists = false;
                openFileDialog1.FileName = _strAlarmFile;
                openFileDialog1.Filter = System.Configuration.ConfigurationSettings.AppSettings["AlmExt"];
                openFileDialog1.Title = Properties.Resources.strExpWizardTitle;

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    _strAlarmFile = openFileDialog1.FileName;
                    txtAlarmFile.Text = _strAlarmFile;
                    CheckWizardButtons();
                }
            }
            else
            {
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.FileName = _strAlarmFile;
                saveFileDialog1.Filter = System.Configuration.ConfigurationSettings.AppSettings["AlmExt"];
                saveFileDialog1.Title = Properties.Resources.strImpWizardTitle;

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    _strAlarmFile = saveFileDialog1.FileName;
                    txtAlarmFile.Text = _strAlarmFile;
                    CheckWizardButtons();
                }
            }
        }

        /// <summary>
        /// Both modes share openFileDialog1, so its CheckFileExists value carries over between
        /// calls.
        /// </summary>
        private void btnCSVFile_Click(object sender, EventArgs e)
        {
			if (m_bExport) 
			{
                openFileDialog1.CheckFileExists = false;
			}

                openFileDialog1.FileName = _strCSVFile;
                openFileDialog1.Filter = Properties.Resources.strCSVExt;

			    if (openFileDialog1.ShowDialog() == DialogResult.OK)
			    {
				    _strCSVFile = openFileDialog1.FileName;
				    txtCSVFile.Text = _strCSVFile;
				    CheckWizardButtons();
			    }
		}

         /// <summary>
         /// Writes the pick straight into m_strImpCSVFile2, since that value has no working copy.
         /// </summary>
         private void btnCSVFile2_Click(object sender, EventArgs e)
        {
                
                openFileDialog1.FileName = m_strImpCSVFile2;
                openFileDialog1.Filter = Properties.Resources.strCSVExt;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    m_strImpCSVFile2 = openFileDialog1.FileName;
                    txtCSVFile2.Text = m_strImpCSVFile2;
                    CheckWizardButtons();
                }
        }

        private void txtAlarmFile_TextChanged(object sender, EventArgs e)
        {
            _strAlarmFile = txtAlarmFile.Text;
            CheckWizardButtons();
        }

        /// <summary>
        /// The designer also wires txtCSVFile2 to this handler, so an edit there reads txtCSVFile,
        /// not txtCSVFile2, before the buttons are rechecked.
        /// </summary>
        private void txtCSVFile_TextChanged(object sender, EventArgs e)
        {
            _strCSVFile = txtCSVFile.Text;
            CheckWizardButtons();
        }

        /// <summary>
        /// Only the hide transition saves anything. The cast assumes a form named "Form1" is open;
        /// that form receives the same values as this page's fields.
        /// </summary>
        private void FileSelPage_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == false)
            {
                Form1 wiz = (Form1)(Application.OpenForms["Form1"]);
                if (m_bExport)
                {
                    wiz.m_strExpAlarmFile = m_strExpAlarmFile = txtAlarmFile.Text;
                    wiz.m_strExpCSVFile = m_strExpCSVFile = txtCSVFile.Text;
                }
                else
                {
                    wiz.m_strImpAlarmFile = m_strImpAlarmFile = txtAlarmFile.Text;
                    wiz.m_strImpCSVFile = m_strImpCSVFile = txtCSVFile.Text;
                    wiz.m_strImpCSVFile2 = m_strImpCSVFile2 = txtCSVFile2.Text;
                }
            }
        }

        /// <summary>
        /// Repeats the hide-time copy so the form holds current paths before the base finish logic
        /// runs.
        /// </summary>
        public override void OnWizardFinish(System.ComponentModel.CancelEventArgs e)
        {
            Form1 wiz = (Form1)(Application.OpenForms["Form1"]);
            if (m_bExport)
            {
                wiz.m_strExpAlarmFile = m_strExpAlarmFile = txtAlarmFile.Text;
                wiz.m_strExpCSVFile = m_strExpCSVFile = txtCSVFile.Text;
            }
            else
            {
                wiz.m_strImpAlarmFile = m_strImpAlarmFile = txtAlarmFile.Text;
                wiz.m_strImpCSVFile = m_strImpCSVFile = txtCSVFile.Text;
                wiz.m_strImpCSVFile2 = m_strImpCSVFile2 = txtCSVFile2.Text;
            }
            base.OnWizardFinish(e);
        }
    }
}
