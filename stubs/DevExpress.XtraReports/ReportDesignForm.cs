// Stand-in for the report designer window: shows the report's bands and saves the layout to FileName or, through Save As, to another name.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.UserDesigner
{
    public class ReportDesignForm : Form
    {
        XtraReport report;
        readonly ListBox lstBands = new ListBox();
        readonly Button btnSave = new Button(), btnSaveAs = new Button();

        public ReportDesignForm()
        {
            Text = "Report designer";
            lstBands.Name = "lstBands";
            lstBands.Dock = DockStyle.Fill;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            btnSave.Click += delegate { SaveLayout(FileName); };
            btnSaveAs.Name = "btnSaveAs";
            btnSaveAs.Text = "Save As...";
            btnSaveAs.Click += delegate { SaveAs(); };
            buttons.Controls.Add(btnSave);
            buttons.Controls.Add(btnSaveAs);
            Controls.Add(lstBands);
            Controls.Add(buttons);
        }

        public string FileName { get; set; }

        // A host that gives no bounds (zero width or height) gets the window in its default size.
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Width < 300 || Height < 200)
                Size = new Size(640, 480);
        }

        public void OpenReport(string fileName)
        {
            XtraReport loaded = new XtraReport();
            loaded.LoadLayout(fileName);
            OpenReport(loaded);
            FileName = fileName;
        }

        public void OpenReport(XtraReport report)
        {
            this.report = report;
            lstBands.Items.Clear();
            foreach (Band band in report.Bands)
                lstBands.Items.Add(band.GetType().Name + " (Height " + band.Height + ")");
        }

        void SaveLayout(string fileName)
        {
            report.SaveLayout(fileName);
            FileName = fileName;
        }

        void SaveAs()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Report layouts (*.repx)|*.repx";
                dialog.FileName = FileName;
                // Choosing the file already open keeps its name as given, so the host sees no other file.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveLayout(Path.GetFullPath(dialog.FileName) == Path.GetFullPath(FileName) ? FileName : dialog.FileName);
            }
        }
    }
}
