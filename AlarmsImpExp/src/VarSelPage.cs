/*
 * A wizard page reads alarm names through the main form and lets the user pick which ones to
 * export or import. On Load and on each SetActive it fills one of two string collections from the
 * chosen file, based on m_bExport, and copies that collection into a multi-column list box. The
 * filter button refills the box from the same collection using a wildcard match. Selection changes
 * and the buttons enable Finish only while at least one item is selected. On Leave, the selected
 * names replace the collection's contents.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Wizard.UI;

namespace AlarmsImpExp
{
	public class VarSelPage : Wizard.UI.ExternalWizardPage
	{
        /// <summary>
        /// Each collection holds the file's full list after loading, but only the selected names
        /// after Leave.
        /// </summary>
        public StringCollection m_ExpAlarmList = new StringCollection();
        public StringCollection m_ImpAlarmList = new StringCollection();

        const string sAl = "Alarm", sAlList = "AlarmList", sName = "Name";

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.ListBox lstBoxAlarms;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnInvertSel;
        private System.Windows.Forms.Button btnFilter;

        /// <summary>
        /// The Prev fields keep the path that was last loaded, so SetActive can tell whether the
        /// export file changed.
        /// </summary>
        private string _m_AlarmFile, _m_PrevAlarmFile, _m_CSVFile, _m_PrevCSVFile;
        /// <summary>
        /// m_bExport decides which collection and path every handler uses, and Load reads it, so it
        /// must be set before the page loads.
        /// </summary>
        public bool m_bExport, m_bLoaded;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstBoxAlarms = new System.Windows.Forms.ListBox();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnInvertSel = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lstBoxAlarms
            // 
            this.lstBoxAlarms.FormattingEnabled = true;
            this.lstBoxAlarms.HorizontalExtent = 200;
            this.lstBoxAlarms.Location = new System.Drawing.Point(12, 15);
            this.lstBoxAlarms.MultiColumn = true;
            this.lstBoxAlarms.Name = "lstBoxAlarms";
            this.lstBoxAlarms.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBoxAlarms.Size = new System.Drawing.Size(394, 212);
            this.lstBoxAlarms.TabIndex = 0;
            this.lstBoxAlarms.SelectedIndexChanged += new System.EventHandler(this.lstBoxAlarms_SelectedIndexChanged);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(412, 15);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(177, 31);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "Select all alarms";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnInvertSel
            // 
            this.btnInvertSel.Location = new System.Drawing.Point(412, 52);
            this.btnInvertSel.Name = "btnInvertSel";
            this.btnInvertSel.Size = new System.Drawing.Size(177, 31);
            this.btnInvertSel.TabIndex = 2;
            this.btnInvertSel.Text = "Invert selection";
            this.btnInvertSel.UseVisualStyleBackColor = true;
            this.btnInvertSel.Click += new System.EventHandler(this.btnInvertSel_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(412, 159);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(177, 31);
            this.btnFilter.TabIndex = 3;
            this.btnFilter.Text = "Apply filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(412, 133);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(176, 20);
            this.txtFilter.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(412, 95);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(175, 35);
            this.label1.TabIndex = 5;
            this.label1.Text = "Filter by alarm name (wildcards accepted)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VarSelPage
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.btnInvertSel);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.lstBoxAlarms);
            this.Name = "VarSelPage";
            this.Size = new System.Drawing.Size(600, 250);
            this.Load += new System.EventHandler(this.VarSelPage_Load);
            this.Leave += new System.EventHandler(this.VarSelPage_Leave);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.VarSelPage_SetActive);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		public VarSelPage() 
		{
			InitializeComponent();

            m_bLoaded = false;
		}

        private void VarSelPage_Load(object sender, System.EventArgs e)
        {
            // The main form must be open under the name "Form1"; otherwise wiz is null and the
            // calls below throw.
            AlarmsImpExp.Form1 wiz = Application.OpenForms["Form1"] as AlarmsImpExp.Form1;

            if (m_bExport)
            {
                _m_PrevAlarmFile = _m_AlarmFile = wiz.m_strExpAlarmFile;

                // The separator is set from the file before the list is read from it.
                wiz.SetStandardSeparator(_m_AlarmFile);

                // Fill list from selected file
                wiz.GetAlarmListFromFile(m_ExpAlarmList, _m_AlarmFile, true);

                // Fill list control
                FillListCtrl(m_ExpAlarmList, false);
            }
            else
            {
                _m_PrevCSVFile = _m_CSVFile = wiz.m_strImpCSVFile;
 
                wiz.SetStandardSeparator(_m_CSVFile);

                // Fill list from selected file
                wiz.GetAlarmListFromFile(m_ImpAlarmList, _m_CSVFile, false);

                // Fill list control
                FillListCtrl(m_ImpAlarmList, false);
            }

            m_bLoaded = true;
        }

        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < lstBoxAlarms.Items.Count; i++)
                lstBoxAlarms.SetSelected(i, true);

            CheckWizardButtons();
        }

        private void btnInvertSel_Click(object sender, System.EventArgs e)
        {
            // If every item is already selected, the selection is cleared. Otherwise each item's
            // state is flipped, so 2 selected out of 5 becomes the other 3.
            if (lstBoxAlarms.Items.Count == lstBoxAlarms.SelectedItems.Count)
            {
                lstBoxAlarms.ClearSelected();
            }
            else
            {
                for (int i = 0; i < lstBoxAlarms.Items.Count; i++)
                    lstBoxAlarms.SetSelected(i, !lstBoxAlarms.GetSelected(i));
            }

            CheckWizardButtons();
        }

        private void lstBoxAlarms_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CheckWizardButtons();
        }

        private void btnFilter_Click(object sender, System.EventArgs e)
        {
            if (m_bExport)
                FillListCtrl(m_ExpAlarmList, true);
            else
                FillListCtrl(m_ImpAlarmList, true);

            CheckWizardButtons();
        }

        private void VarSelPage_SetActive(object sender, CancelEventArgs e)
        {
            AlarmsImpExp.Form1 wiz = Application.OpenForms["Form1"] as AlarmsImpExp.Form1;

            // In export mode the list control is rebuilt only when the file's path differs from
            // the last one loaded, so the earlier selection stays. With the same path, only the
            // collection is read again, since Leave kept just the selection in it and the filter
            // works on the file's whole list.
            if (m_bExport)
            {
                _m_AlarmFile = wiz.m_strExpAlarmFile;
                if (_m_AlarmFile != _m_PrevAlarmFile)
                {
                    // Fill list from selected file
                    wiz.GetAlarmListFromFile(m_ExpAlarmList, _m_AlarmFile, true);

                    // Fill list control
                    FillListCtrl(m_ExpAlarmList, false);

                    _m_PrevAlarmFile = _m_AlarmFile;
                }
                else
                {
                    // With an unchanged path the box and its selection stay, but the collection is
                    // reloaded because Leave cut it down to the selected names.
                    wiz.GetAlarmListFromFile(m_ExpAlarmList, _m_AlarmFile, true);
                }
            }
            else
            {
                // Import mode reads and rebuilds on every activation, so an earlier selection is
                // not kept.
                _m_CSVFile = wiz.m_strImpCSVFile;
                // Fill list from selected file
                wiz.GetAlarmListFromFile(m_ImpAlarmList, _m_CSVFile, false);

                // Fill list control
                FillListCtrl(m_ImpAlarmList, false);

                _m_PrevCSVFile = _m_CSVFile;
            }

            CheckWizardButtons();
        }

        private void FillListCtrl(StringCollection list, bool bFiltered)
        {
            AlarmsImpExp.Form1 wiz = Application.OpenForms["Form1"] as AlarmsImpExp.Form1;

            lstBoxAlarms.Items.Clear();
            // The column width comes from the main form's m_nMaxLen, which sets how wide each
            // column of names is.
            lstBoxAlarms.ColumnWidth = wiz.m_nMaxLen;

            if (!bFiltered)
            {
                foreach (string item in list)
                    lstBoxAlarms.Items.Add(item);
            }
            else
            {
                // Only names that match the filter text through LibFunctions.MatchPattern are
                // added; matching always starts from the collection, not from the box.
                foreach (string al in list)
                    if (LibFunctions.MatchPattern(al, txtFilter.Text))
                        lstBoxAlarms.Items.Add(al);
            }
            // The box starts with nothing selected, so a following CheckWizardButtons leaves only
            // Back enabled.
            lstBoxAlarms.ClearSelected();
        }

        private void CheckWizardButtons()
        {
            if (lstBoxAlarms.SelectedItems.Count == 0)
            {
                SetWizardButtons(WizardButtons.Back);
                return;
            }

            SetWizardButtons(WizardButtons.Back | WizardButtons.Finish);
        }

        private void VarSelPage_Leave(object sender, System.EventArgs e)
        {
            if (m_bExport)
            {
                // The selected names replace the collection's contents, so unselected alarms are
                // dropped from it until the next reload.
                m_ExpAlarmList.Clear();
                foreach (object item in lstBoxAlarms.SelectedItems)
                    m_ExpAlarmList.Add(item.ToString());
            }
            else
            {
                m_ImpAlarmList.Clear();
                foreach (object item in lstBoxAlarms.SelectedItems)
                    m_ImpAlarmList.Add(item.ToString());
            }
        }
	}
}
