/*
 * Turns command-line switches into a report path, an export mode, an ODBC connection string and an
 * SQL query, then passes them to a Form1 instance and to ReportEditorPluginEntry.LaunchEditor.
 * Main parses the arguments into the static fields and locals, then settles the export format.
 * When a table, a date column and a date choice are all given, it computes a begin/end range,
 * either from a dialog or from a preset number. The range is formatted as ODBC timestamp literals,
 * which either build a whole SELECT or are spliced into the user's query. PrintUsage runs instead
 * when there are no arguments.
 */
using System;
using System.Windows.Forms;

namespace ReportViewerNET {
    static class Program {
        /// <summary>
        /// Set by any argument whose first two characters match no switch; the last such argument
        /// wins, and the field stays null if none is given.
        /// </summary>
        private static string szReport;
        private static bool bPrint = false;
        private static string szQuery = "";
        private static string szConnection = "";
        private static string szUser = "";
        private static string szPwd = "";
        /// <summary>
        /// These defaults are UTC midnight today. They remain in effect when nDate falls outside 1
        /// to 13, or -i/-r is not followed by a number (0), which makes the range empty.
        /// </summary>
        private static DateTime dtDateBegin = DateTime.UtcNow.Date;
        private static DateTime dtDateEnd = DateTime.UtcNow.Date;
        /// <summary>
        /// -1 marks "not given"; after parsing it becomes 10 when -p is set, or 1 if it is still
        /// -1, so -p overrides both -e and -f.
        /// </summary>
        private static int nExportFormat = -1;

        [STAThread]
        static void Main(string[] args) {
            // -1 means no preset; -i and -r both write it, and the last one on the command line
            // wins.
            int nDate = -1;
            Boolean bDate = false;
            string szDateColumn = "";
            string szTable = "";
            string szDSN = "";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Form1 form1 = new Form1();
            if (args.Length < 1) {
                PrintUsage();
                return;
            }

            foreach (string str in args) {
                // Only the first two characters, lowercased, pick the switch, and the value
                // follows with no space, as in -qSELECT...; PadRight keeps a one-character
                // argument from throwing in Substring. Any argument that matches nothing, such as
                // a report path, falls to default.
                switch (str.PadRight(2).Substring(0, 2).ToLower()) {
                    // -x, -a and -d are accepted and ignored, so they are not taken as the report
                    // path.
                    case "-x":
                        break;
                    case "-a":
                        break;
                    case "-d":
                        break;
                    case "-p":
                        bPrint = true;
                        break;
                    case "-q":
                        szQuery = str.Substring(2);
                        break;
                    case "-c":
                        szDSN = str.Substring(2);
                        break;
                    case "-u":
                        szUser = str.Substring(2);
                        break;
                    case "-w":
                        szPwd = str.Substring(2);
                        break;
                    case "-i":
                        // TryParse sets nDate to 0 on failure, replacing any earlier value; 0
                        // matches no preset below.
                        int.TryParse(str.Substring(2), out nDate);
                        break;
                    case "-l":
                        szDateColumn = str.Substring(2);
                        break;
                    case "-m":
                        szTable = str.Substring(2);
                        break;
                    case "-h":
                        bDate = true;
                        break;
                    case "-r":
                        int.TryParse(str.Substring(2), out nDate);
                        break;
                    case "-e":
                        // A value that is empty (a bare -e), not an integer, or out of int range
                        // throws and is caught, giving 3.
                        try {
                            nExportFormat = Convert.ToInt32(str.Substring(2));
                        } catch {
                            nExportFormat = 3;
                        }
                        break;
                    case "-f":
                        nExportFormat = 0;
                        break;
                    default:
                        szReport = str;
                        break;
                }
            }

            if (bPrint) {
                nExportFormat = 10;
            } else if (nExportFormat == -1) {
                nExportFormat = 1;
            }
            // The range is applied only if both -m and -l are given; otherwise -i, -r and -h have
            // no effect and the query passes through unchanged.
            if ((nDate != -1 || bDate) && szTable.Length > 0 && szDateColumn.Length > 0) {
                if (bDate) {
                    AskDate melvizoAskDate = new AskDate();
                    var dtPair = melvizoAskDate.ShowAskDate();
                    // Cancelling the dialog ends the program without setting up the form or
                    // launching the editor.
                    if (!dtPair.bValid) {
                        return;
                    }
                    dtDateBegin = dtPair.dtFirst;
                    dtDateEnd = dtPair.dtSecond;
                } else {
                    // Presets use local time, unlike the UTC defaults of the fields.
                    switch (nDate) {
                        case 1:
                            //-i1 Daily
                            dtDateBegin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                            dtDateEnd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
                            break;
                        case 2:
                            //-i2 Yesterday
                            dtDateBegin = new DateTime(DateTime.Now.AddDays(-1).Year, DateTime.Now.AddDays(-1).Month, DateTime.Now.AddDays(-1).Day, 0, 0, 0);
                            dtDateEnd = new DateTime(DateTime.Now.AddDays(-1).Year, DateTime.Now.AddDays(-1).Month, DateTime.Now.AddDays(-1).Day, 23, 59, 59);
                            break;
                        case 3:
                            //-r3 Current Week
                            double nWeek = (double)DateTime.Now.DayOfWeek;
                            dtDateBegin = new DateTime(DateTime.Now.AddDays(-nWeek).Year, DateTime.Now.AddDays(-nWeek).Month, DateTime.Now.AddDays(-nWeek).Day, 0, 0, 0);
                            dtDateEnd = new DateTime(DateTime.Now.AddDays(6 - nWeek).Year, DateTime.Now.AddDays(6 - nWeek).Month, DateTime.Now.AddDays(6 - nWeek).Day, 23, 59, 59);
                            break;
                        case 4:
                            //-i4 Current Month
                            dtDateBegin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 0, 0, 0);
                            // End is midnight on the first of the next month; every filter below
                            // compares with <, so that instant itself is excluded.
                            dtDateEnd = dtDateBegin.AddMonths(1);
                            break;
                        case 5:
                            //-i5 Current Year
                            dtDateBegin = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
                            dtDateEnd = dtDateBegin.AddYears(1);
                            break;
                        case 6:
                            //-i6 Rolling 7 days
                            dtDateEnd = DateTime.Now;
                            dtDateBegin = dtDateEnd.AddDays(-7.0d);
                            break;
                        case 7:
                            //-i7 Rolling 30 days
                            dtDateEnd = DateTime.Now;
                            dtDateBegin = dtDateEnd.AddDays(-30.0d);
                            break;
                        case 8:
                            //-i8 Rolling 60 days
                            dtDateEnd = DateTime.Now;
                            dtDateBegin = dtDateEnd.AddDays(-60.0d);
                            break;
                        case 9:
                            //-i9 Rolling 90 days
                            dtDateEnd = DateTime.Now;
                            dtDateBegin = dtDateEnd.AddDays(-90.0d);
                            break;
                        case 10:
                            //-i10 Rolling Year
                            dtDateEnd = DateTime.Now;
                            dtDateBegin = dtDateEnd.AddYears(-1);
                            break;
                        case 11:
                            //-i11 Rolling 2 years
                            dtDateEnd = DateTime.Now;
                            dtDateBegin = dtDateEnd.AddYears(-2);
                            break;
                        case 12:
                            //-i12 Rolling 5 years
                            dtDateEnd = DateTime.Now;
                            dtDateBegin = dtDateEnd.AddYears(-5);
                            break;
                        case 13:
                            //-i13 Rolling 10 years
                            dtDateEnd = DateTime.Now;
                            dtDateBegin = dtDateEnd.AddYears(-10);
                            break;
                    }
                }

                // Builds an ODBC timestamp escape with zero-padded parts and fixed .000
                // milliseconds, so sub-second precision is dropped; a begin of 9:05:03 on the
                // first of a month yields a literal ending in -01 09:05:03.000' }.
                string szDateBegin = string.Format("{{ ts '{0}-{1}-{2} {3}:{4}:{5}.000' }}",
                                                    dtDateBegin.Year.ToString("0000"),
                                                    dtDateBegin.Month.ToString("00"),
                                                    dtDateBegin.Day.ToString("00"),
                                                    dtDateBegin.Hour.ToString("00"),
                                                    dtDateBegin.Minute.ToString("00"),
                                                    dtDateBegin.Second.ToString("00"));
                string szDateEnd = string.Format("{{ ts '{0}-{1}-{2} {3}:{4}:{5}.000' }}",
                                    dtDateEnd.Year.ToString("0000"),
                                    dtDateEnd.Month.ToString("00"),
                                    dtDateEnd.Day.ToString("00"),
                                    dtDateEnd.Hour.ToString("00"),
                                    dtDateEnd.Minute.ToString("00"),
                                    dtDateEnd.Second.ToString("00"));
                if (szQuery.Length == 0) {
                    // With no -q, the whole query is built here; begin is inclusive (>=) and end
                    // is exclusive (<).
                    szQuery = string.Format("SELECT * FROM {0} WHERE {1} < {2} AND {3} >= {4}", szTable, szDateColumn, szDateEnd, szDateColumn, szDateBegin);
                } else {
                    //Try find WHERE in Query
                    string szAddQuery;
                    // The search runs on a lowercased copy, and the positions found are used to
                    // cut the original query. Only the first occurrence of each keyword counts.
                    // The order of the checks below sets the priority: WHERE, then HAVING, then
                    // GROUP BY, then ORDER BY, as a WHERE must come before both.
                    int nWherePos = szQuery.ToLower().IndexOf(" where ");
                    // Each keyword is matched only with a single space on both sides, so one after
                    // a line break or tab, or at the very start or end of the query, is not found.
                    int nOrderPos = szQuery.ToLower().IndexOf(" order by ");
                    int nGroupPos = szQuery.ToLower().IndexOf(" group by ");
                    int nHavePos = szQuery.ToLower().IndexOf(" having ");
                    if (nWherePos != -1) {
                        // Inside an existing WHERE the lower bound is compared with >, not >=,
                        // unlike the built query.
                        szAddQuery = string.Format(" {0} < {1} AND {2} > {3} AND (", szDateColumn, szDateEnd, szDateColumn, szDateBegin);
                        // The existing condition runs up to the first GROUP BY, HAVING or ORDER BY
                        // after it, or to the end.
                        int nCondEnd = szQuery.Length;
                        foreach (int nPos in new int[] { nGroupPos, nHavePos, nOrderPos })
                            if (nPos > nWherePos && nPos < nCondEnd) nCondEnd = nPos;
                        // The cut keeps " where " and then resumes at its trailing space, so the
                        // range is ANDed in front of the existing condition, which is put in
                        // parentheses so that an OR in it cannot get around the range. For example,
                        // "... WHERE b=1 OR c=2" becomes "... WHERE  col < end AND col > begin AND ( b=1 OR c=2)".
                        szQuery = szQuery.Substring(0, nWherePos + 7) + szAddQuery + szQuery.Substring(nWherePos + 6, nCondEnd - nWherePos - 6) + ")" + szQuery.Substring(nCondEnd);
                    } else if (nHavePos != -1) {
                        szAddQuery = string.Format(" WHERE {0} < {1} AND {2} > {3}", szDateColumn, szDateEnd, szDateColumn, szDateBegin);
                        // The range filters rows, not groups, so a new WHERE goes before GROUP BY,
                        // or before HAVING when there is no GROUP BY.
                        int nClausePos = nGroupPos != -1 ? nGroupPos : nHavePos;
                        szQuery = szQuery.Substring(0, nClausePos) + szAddQuery + szQuery.Substring(nClausePos);
                    } else if (nGroupPos != -1) {
                        // With neither WHERE nor HAVING, the new WHERE goes directly before GROUP
                        // BY, and the leading space of the found keyword stays after it.
                        szAddQuery = string.Format(" WHERE {0} < {1} AND {2} > {3}", szDateColumn, szDateEnd, szDateColumn, szDateBegin);
                        szQuery = szQuery.Substring(0, nGroupPos) + szAddQuery + szQuery.Substring(nGroupPos);
                    } else if (nOrderPos != -1) {
                        szAddQuery = string.Format(" WHERE {0} < {1} AND {2} > {3}", szDateColumn, szDateEnd, szDateColumn, szDateBegin);
                        // With only ORDER BY present, the filter is inserted before it so the sort
                        // still comes last.
                        szQuery = szQuery.Substring(0, nOrderPos) + szAddQuery + szQuery.Substring(nOrderPos);
                    } else {
                        szAddQuery = string.Format(" WHERE {0} < {1} AND {2} > {3} ", szDateColumn, szDateEnd, szDateColumn, szDateBegin);
                        // With none of the keywords present, the filter is appended to the end of
                        // the query, followed by a trailing space.
                        szQuery += szAddQuery;
                    }
                }
            }

            // Built even when -c, -u or -w is absent; the missing parts are left empty, giving
            // DSN=;uid=;pwd= when none of them is given.
            szConnection = string.Format("DSN={0};uid={1};pwd={2}", szDSN, szUser, szPwd);
            form1.SetExportFormat(nExportFormat);
            form1.SetReport(szReport);
            form1.SetQuery(szQuery);
            form1.SetConnection(szConnection);

            // The same report, connection, query and export format go to the editor plugin along
            // with the table name; szReport is null here if no path argument was given.
            ReportEditorPlugin.ReportEditorPluginEntry.LaunchEditor(szReport, szConnection, szQuery, szTable, "", 0, 0, 0, 0, nExportFormat);
        }

        /// <summary>
        /// Shown only when Main gets no arguments; Main then returns without launching anything.
        /// </summary>
        private static void PrintUsage() {
            MessageBox.Show("usage: ReportViewerNET.exe [-p] [-f] [-c] [-u] [-w] [-e] report path\n" +
                        "-p to print directly\n" +
                        "-q query\n" +
                        "-c ODBC connection name\n" +
                        "-u username\n" +
                        "-w password\n" +
                        "-e export 2 (pdf), 3 (html), 4 (txt), 5 (csv), 6 (xls), 7 (Mht), 8 (rtf), 9 (Image)\n" +
                        "-f DesignEditor");
        }
    }

    /// <summary>
    /// Holds two dates and a flag; bValid defaults to false and both dates default to the local
    /// time at construction, so an instance counts as valid only once bValid is set.
    /// </summary>
    public class DTPair {
        public Boolean bValid;
        public DateTime dtFirst = DateTime.Now;
        public DateTime dtSecond = DateTime.Now;
    }
}
