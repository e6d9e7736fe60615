/*
 * Exports alarms from an XML alarm file to two CSV files, or imports them from those CSV files
 * back into the XML file, depending on the mode chosen on the start page. The CSV column headers
 * are localized resource strings whose keys start with str_Al or str_Th, and the matching XML
 * attribute names are those keys with the prefix removed. m_strSeparator is shared state between
 * ReadCSV and CSVLine, so SetStandardSeparator must run for each file before it is read or
 * written. Switching mode after the later pages exist rebuilds them, because they fill themselves
 * only once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Wizard.UI;

namespace AlarmsImpExp
{
    /// <summary>
    /// The wizard window: start page, file selection, alarm selection; Finish exports or imports
    /// the selected alarms.
    /// </summary>
    public class Form1 : WizardSheet
    {
        /// <summary>
        /// The XML layout is a root AlarmList holding Alarm elements, and each Alarm holds
        /// Threshold children.
        /// </summary>
        const string sAl = "Alarm", sAlList = "AlarmList", sTh = "Threshold";
        /// <summary>
        /// The length of these prefixes is cut off each resource key to get the XML attribute name,
        /// so str_AlName maps to the attribute Name.
        /// </summary>
        const string sAlPref = "str_Al", sThPref = "str_Th";

        /// <summary>
        /// RenewPages hands the five paths held here to each new FileSelPage, which is how the
        /// paths of both modes survive a rebuild.
        /// </summary>
        public string m_strExpAlarmFile = "";
        public string m_strExpCSVFile = "";
        public string m_strImpAlarmFile = "";
        public string m_strImpCSVFile = "";
        public string m_strImpCSVFile2 = "";
        /// <summary>
        /// Pixel width of the widest name from GetAlarmListFromFile plus a margin of 10. It is 0
        /// when the list is empty.
        /// </summary>
        public int m_nMaxLen;
        /// <summary>
        /// The separator may be longer than one character, for example a regional list separator,
        /// and ReadCSV and CSVLine both match it as a whole string.
        /// </summary>
        public string m_strSeparator = "\t";

        StartPage m_StartPage = new StartPage();
        FileSelPage m_FileSelPage = new FileSelPage();
        VarSelPage m_VarSelPage = new VarSelPage();

        public Form1()
        {
            Name = "Form1";
            Text = Properties.Resources.strAlarmImpExp;
            AppConfigurationManager.GetRoamingConfiguration();
            Pages.Add(m_StartPage);
            Pages.Add(m_FileSelPage);
            Pages.Add(m_VarSelPage);
            // Runs when the start page is hidden, which happens when the user moves on. If the
            // file page was already created for the other mode, both later pages are rebuilt. Then
            // the mode is copied onto whichever instances the fields now hold, so new pages get
            // the mode before their Load runs.
            m_StartPage.VisibleChanged += delegate
            {
                if (!m_StartPage.Visible && m_FileSelPage.Created && m_FileSelPage.m_bExport != m_StartPage.Export)
                    RenewPages();
                m_FileSelPage.m_bExport = m_VarSelPage.m_bExport = m_StartPage.Export;
            };
        }

        /// <summary>
        /// The file and alarm pages fill their labels, paths and list on Load from the mode they
        /// had then, so a change of mode takes fresh pages, given the remembered paths of both modes.
        /// </summary>
        void RenewPages()
        {
            // The parent is captured first because Dispose detaches the page from it.
            Control panel = m_FileSelPage.Parent;
            m_FileSelPage.Dispose();
            m_VarSelPage.Dispose();
            // The pages are replaced at the same indexes so the wizard order stays the same. Only
            // the paths carry over; the alarm selection starts empty.
            Pages[1] = m_FileSelPage = new FileSelPage { m_strExpAlarmFile = m_strExpAlarmFile, m_strExpCSVFile = m_strExpCSVFile,
                m_strImpAlarmFile = m_strImpAlarmFile, m_strImpCSVFile = m_strImpCSVFile, m_strImpCSVFile2 = m_strImpCSVFile2 };
            Pages[2] = m_VarSelPage = new VarSelPage();
            foreach (WizardPage page in new WizardPage[] { m_FileSelPage, m_VarSelPage })
            {
                // The new pages are docked into the panel the old ones occupied, the same way the
                // wizard placed the originals.
                page.Dock = DockStyle.Fill;
                panel.Controls.Add(page);
            }
        }

        /// <summary>
        /// Resource keys of the alarm (str_Al*) or threshold (str_Th*) columns, the name first;
        /// the XML attribute of each is its key without the prefix.
        /// </summary>
        static List<string> GetColumnKeys(string sPrefix)
        {
            // Keys come from the invariant (neutral) resource set and are sorted ordinally, so the
            // column order is fixed. The name key is then moved to the front: str_AlB, str_AlName,
            // str_AlA sort to str_AlA, str_AlB, str_AlName and end as str_AlName, str_AlA,
            // str_AlB.
            ResourceSet rs = Properties.Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true);
            List<string> keys = rs.Cast<System.Collections.DictionaryEntry>().Select(de => (string)de.Key)
                .Where(k => k.StartsWith(sPrefix, StringComparison.Ordinal)).OrderBy(k => k, StringComparer.Ordinal).ToList();
            // The name key is inserted at index 0 even if it was absent. Column 0 must be the
            // name, because the export and the import both look alarms up by it.
            keys.Remove(sPrefix + "Name");
            keys.Insert(0, sPrefix + "Name");
            return keys;
        }

        static string Header(string sKey)
        {
            // Header text uses Resources.Culture, so exported headers are in the UI language, and
            // an imported file must use headers in that same language for GetColumns to find them.
            return Properties.Resources.ResourceManager.GetString(sKey, Properties.Resources.Culture);
        }

        public static string GetThresholdsFile(string sCSVFile)
        {
            // The thresholds file sits beside the CSV file: alarms.csv becomes alarms_ + strThres
            // + .csv in the same folder. A relative path is resolved against the current
            // directory.
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(sCSVFile)),
                Path.GetFileNameWithoutExtension(sCSVFile) + "_" + Properties.Resources.strThres + Path.GetExtension(sCSVFile));
        }

        /// <summary>
        /// Tab for a Unicode file (as spreadsheets save "Unicode text"), else the regional list
        /// separator when chosen, else the configured column separator.
        /// </summary>
        public void SetStandardSeparator(string sFile)
        {
            AppConfigElement settings = AppConfigurationManager.cSection.AppElement;
            if (LibFunctions.IsFileUnicode(sFile))
                m_strSeparator = "\t";
            else if (settings.UseStdSeparator)
                m_strSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            else
                m_strSeparator = settings.ColumnSeparator.ToString();
        }

        /// <summary>
        /// Fills the list shown for selection. In an XML file, an Alarm without a Name adds a null
        /// entry. For a CSV file, the caller must have set m_strSeparator first.
        /// </summary>
        public void GetAlarmListFromFile(StringCollection list, string sFile, bool bAlarmFile)
        {
            list.Clear();
            if (bAlarmFile)
            {
                foreach (XElement al in XElement.Load(sFile).Elements(sAl))
                    list.Add((string)al.Attribute("Name"));
            }
            else
            {
                List<string[]> rows = ReadCSV(sFile);
                int[] cols = GetColumns(rows, GetColumnKeys(sAlPref));
                if (cols == null)
                    return;
                foreach (string[] row in rows.Skip(1))
                    list.Add(row.Length > cols[0] ? row[cols[0]] : "");
            }
            m_nMaxLen = 0;
            foreach (string name in list)
                m_nMaxLen = Math.Max(m_nMaxLen, TextRenderer.MeasureText(name, Font).Width + 10);
        }

        /// <summary>
        /// Index of each key's column in the header row; null, after telling the user, when a
        /// column is missing.
        /// </summary>
        int[] GetColumns(List<string[]> rows, List<string> keys)
        {
            // An empty file has no header, so every key is reported missing. Matching is exact and
            // case-sensitive, and a repeated header resolves to its first column.
            string[] header = rows.Count > 0 ? rows[0] : new string[0];
            // Example: header Name;X with the keys for Name and A gives [0, -1], and the message
            // lists the header of A.
            int[] cols = keys.Select(k => Array.IndexOf(header, Header(k))).ToArray();
            string missing = string.Join(", ", keys.Where((k, i) => cols[i] < 0).Select(Header));
            if (missing.Length == 0)
                return cols;
            MessageBox.Show(this, string.Format(Properties.Resources.strMissingCols, missing), Text);
            return null;
        }

        List<string[]> ReadCSV(string sFile)
        {
            List<string[]> rows = new List<string[]>();
            List<string> row = new List<string>();
            StringBuilder cell = new StringBuilder();
            string text;
            // A byte order mark selects its own encoding, such as UTF-16 from a spreadsheet's
            // Unicode text; without one the file is read as UTF-8.
            using (StreamReader sr = new StreamReader(sFile, Encoding.UTF8, true))
                text = sr.ReadToEnd();
            bool bQuoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // A quote opens a quoted run anywhere in a cell, not only at its start. Inside the
                // run, separators and line breaks are kept, and a doubled quote gives one quote:
                // a;"b;""c""" with ; gives the cells a and b;"c".
                if (bQuoted)
                {
                    if (c != '"')
                        cell.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                        cell.Append(text[++i]);
                    else
                        bQuoted = false;
                }
                else if (c == '"')
                    bQuoted = true;
                else if (string.CompareOrdinal(text, i, m_strSeparator, 0, m_strSeparator.Length) == 0)
                {
                    row.Add(cell.ToString());
                    cell.Length = 0;
                    i += m_strSeparator.Length - 1;
                }
                else if (c == '\r' || c == '\n')
                {
                    // CRLF counts as one break, and a lone CR or LF also ends a row. An empty line
                    // gives a row with one empty cell.
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;
                    row.Add(cell.ToString());
                    cell.Length = 0;
                    rows.Add(row.ToArray());
                    row.Clear();
                }
                else
                    cell.Append(c);
            }
            // A last row without a final line break is kept, while a trailing break adds no empty
            // row.
            if (cell.Length > 0 || row.Count > 0)
            {
                row.Add(cell.ToString());
                rows.Add(row.ToArray());
            }
            return rows;
        }

        string CSVLine(IEnumerable<string> cells)
        {
            // The reverse of ReadCSV: a cell is quoted, with its quotes doubled, only if it
            // contains the separator, a quote, CR or LF. With ; the cell a;b becomes "a;b". The
            // cells must not be null.
            return string.Join(m_strSeparator, cells.Select(v => v.Contains(m_strSeparator) || v.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0
                ? "\"" + v.Replace("\"", "\"\"") + "\"" : v));
        }

        protected override void OnWizardFinish(CancelEventArgs e)
        {
            // The settings are saved before the export or import runs, so they persist even if the
            // import is cancelled.
            AppConfigurationManager.SaveRoamingConfiguration();
            int nDone = m_StartPage.Export ? ExportAlarms() : ImportAlarms();
            if (nDone < 0)
            {
                // A negative count means the user cancelled or a column was missing, and
                // cancelling the event keeps the wizard open.
                e.Cancel = true;
                return;
            }
            MessageBox.Show(this, string.Format(m_StartPage.Export ? Properties.Resources.strLogExpTotDone : Properties.Resources.strLogImpTotDone, nDone), Text);
        }

        /// <summary>
        /// Writes the selected alarms to the CSV file and their thresholds to the thresholds file
        /// beside it; returns how many alarms were written.
        /// </summary>
        int ExportAlarms()
        {
            List<string> alKeys = GetColumnKeys(sAlPref), thKeys = GetColumnKeys(sThPref);
            SetStandardSeparator(m_strExpAlarmFile);
            // The thresholds header starts with the alarm name header because each threshold row
            // repeats its alarm's name, and the import joins the two files on it.
            List<string> alLines = new List<string> { CSVLine(alKeys.Select(Header)) };
            List<string> thLines = new List<string> { CSVLine(new[] { Header(alKeys[0]) }.Concat(thKeys.Select(Header))) };
            int nDone = 0;
            foreach (XElement al in XElement.Load(m_strExpAlarmFile).Elements(sAl))
            {
                string name = (string)al.Attribute("Name");
                // Only alarms chosen on the selection page are written. An alarm name that appears
                // twice in the XML is written twice.
                if (!m_VarSelPage.m_ExpAlarmList.Contains(name))
                    continue;
                // A missing attribute becomes an empty cell, which the import turns back into no
                // attribute.
                alLines.Add(CSVLine(alKeys.Select(k => (string)al.Attribute(k.Substring(sAlPref.Length)) ?? "")));
                foreach (XElement th in al.Elements(sTh))
                    thLines.Add(CSVLine(new[] { name }.Concat(thKeys.Select(k => (string)th.Attribute(k.Substring(sThPref.Length)) ?? ""))));
                // Counts alarms only, not their thresholds.
                nDone++;
            }
            // Both files are overwritten, and Encoding.UTF8 writes a byte order mark, which
            // ReadCSV uses on import.
            File.WriteAllLines(m_strExpCSVFile, alLines, Encoding.UTF8);
            File.WriteAllLines(GetThresholdsFile(m_strExpCSVFile), thLines, Encoding.UTF8);
            return nDone;
        }

        /// <summary>
        /// Writes the selected alarms of the CSV files into the alarm file, asking before one that
        /// exists is overwritten; returns how many were written, or -1 when the user cancels.
        /// </summary>
        int ImportAlarms()
        {
            List<string> alKeys = GetColumnKeys(sAlPref), thKeys = GetColumnKeys(sThPref);
            // Each file gets its own separator, set just before it is read.
            SetStandardSeparator(m_strImpCSVFile);
            List<string[]> alRows = ReadCSV(m_strImpCSVFile);
            SetStandardSeparator(m_strImpCSVFile2);
            List<string[]> thRows = ReadCSV(m_strImpCSVFile2);
            int[] alCols = GetColumns(alRows, alKeys);
            // The thresholds file has the name column first, so thCols[i + 1] belongs to
            // thKeys[i].
            int[] thCols = GetColumns(thRows, new[] { alKeys[0] }.Concat(thKeys).ToList());
            // Both GetColumns calls run before this check, so the user hears about missing columns
            // in both files at once.
            if (alCols == null || thCols == null)
                return -1;

            // A missing alarm file starts as an empty AlarmList root.
            XElement alarmList = File.Exists(m_strImpAlarmFile) ? XElement.Load(m_strImpAlarmFile) : new XElement(sAlList);
            // Cancel stands for no remembered answer. After YesToAll or NoToAll, the user is not
            // asked again.
            MemoryBoxResult answerToAll = MemoryBoxResult.Cancel;
            int nDone = 0;
            foreach (string[] row in alRows.Skip(1))
            {
                string name = Cell(row, alCols[0]);
                if (!m_VarSelPage.m_ImpAlarmList.Contains(name))
                    continue;
                // Only the first alarm with this name is replaced. A name repeated in the CSV is
                // asked about again, because the alarm added first is now found here.
                XElement old = alarmList.Elements(sAl).FirstOrDefault(al => (string)al.Attribute("Name") == name);
                if (old != null)
                {
                    MemoryBoxResult answer = answerToAll;
                    if (answer == MemoryBoxResult.Cancel)
                        answer = MemoryBox.Show(this, string.Format(Properties.Resources.strAlExist, name) + " " + Properties.Resources.strOverwrite, Text);
                    if (answer == MemoryBoxResult.Cancel)
                        return -1;
                    if (answer == MemoryBoxResult.YesToAll || answer == MemoryBoxResult.NoToAll)
                        answerToAll = answer;
                    if (answer == MemoryBoxResult.No || answer == MemoryBoxResult.NoToAll)
                        continue;
                }
                // Attr gives null for an empty cell, and XElement ignores null content, so empty
                // cells add no attribute.
                XElement alarm = new XElement(sAl, alKeys.Select((k, i) => Attr(k.Substring(sAlPref.Length), Cell(row, alCols[i]))));
                // Every thresholds row with this alarm's name becomes a Threshold child. A
                // replaced alarm loses its old thresholds.
                foreach (string[] thRow in thRows.Skip(1).Where(r => Cell(r, thCols[0]) == name))
                    alarm.Add(new XElement(sTh, thKeys.Select((k, i) => Attr(k.Substring(sThPref.Length), Cell(thRow, thCols[i + 1])))));
                if (old != null)
                    old.ReplaceWith(alarm);
                else
                    alarmList.Add(alarm);
                nDone++;
            }
            // The file is saved once, after all rows are handled.
            alarmList.Save(m_strImpAlarmFile);
            return nDone;
        }

        static string Cell(string[] row, int index)
        {
            // A short row yields empty cells, so its missing trailing columns become absent
            // attributes.
            return index < row.Length ? row[index] : "";
        }

        static XAttribute Attr(string name, string value)
        {
            return value.Length == 0 ? null : new XAttribute(name, value);
        }
    }
}
