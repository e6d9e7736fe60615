/*
 * A modal dialog for a report's date and time range. Its pickers default to today at midnight and
 * tomorrow at midnight. ShowAskDate returns both values and whether OK was pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ReportViewerNET {
    /// <summary>
    /// Asks for the begin and end of the report's date range.
    /// </summary>
    public class AskDate : Form {
        private DateTimePicker dtpFirst;
        private DateTimePicker dtpSecond;
        private Label lblFirst;
        private Label lblSecond;
        private Button btnOK;
        private Button btnCancel;

        public AskDate() {
            InitializeComponent();
            dtpFirst.Value = DateTime.Today;
            // DateTime.Today is midnight, so the default range covers exactly one day.
            dtpSecond.Value = DateTime.Today.AddDays(1);
        }

        private void InitializeComponent() {
            this.dtpFirst = new DateTimePicker();
            this.dtpSecond = new DateTimePicker();
            this.lblFirst = new Label();
            this.lblSecond = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblFirst.Location = new Point(12, 15);
            this.lblFirst.Size = new Size(60, 20);
            this.lblFirst.Text = "From";
            this.dtpFirst.Location = new Point(80, 12);
            this.dtpFirst.Name = "dtpFirst";
            this.dtpFirst.Size = new Size(200, 20);
            this.dtpFirst.Format = DateTimePickerFormat.Custom;
            this.dtpFirst.CustomFormat = "yyyy-MM-dd HH:mm";
            this.lblSecond.Location = new Point(12, 45);
            this.lblSecond.Size = new Size(60, 20);
            this.lblSecond.Text = "To";
            this.dtpSecond.Location = new Point(80, 42);
            this.dtpSecond.Name = "dtpSecond";
            this.dtpSecond.Size = new Size(200, 20);
            this.dtpSecond.Format = DateTimePickerFormat.Custom;
            this.dtpSecond.CustomFormat = "yyyy-MM-dd HH:mm";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(124, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(205, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(292, 115);
            this.Controls.AddRange(new Control[] { this.lblFirst, this.dtpFirst, this.lblSecond, this.dtpSecond, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Report dates";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The chosen range; bValid is false when the dialog is cancelled.
        /// </summary>
        public DTPair ShowAskDate() {
            DTPair pair = new DTPair();
            pair.bValid = ShowDialog() == DialogResult.OK;
            // The values are copied even when the dialog is cancelled, so callers must check
            // bValid.
            pair.dtFirst = dtpFirst.Value;
            pair.dtSecond = dtpSecond.Value;
            return pair;
        }
    }
}
