using System.Windows.Forms;

namespace ReportViewerNET {
    /// <summary>
    /// The viewer's main form: holds what Main parsed for the report it hands to the plug-in.
    /// </summary>
    public class Form1 : Form {
        private int nExportFormat = 1;
        private string szReport = "";
        private string szQuery = "";
        private string szConnection = "";

        public Form1() {
            Text = "ReportViewerNET";
        }

        public void SetExportFormat(int nFormat) {
            nExportFormat = nFormat;
        }

        public void SetReport(string szReportPath) {
            szReport = szReportPath;
            Text = "ReportViewerNET - " + szReportPath;
        }

        public void SetQuery(string szNewQuery) {
            szQuery = szNewQuery;
        }

        public void SetConnection(string szNewConnection) {
            szConnection = szNewConnection;
        }
    }
}
