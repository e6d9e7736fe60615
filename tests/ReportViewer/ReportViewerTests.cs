/*
 * Runs the ReportViewerNET program with command-line arguments against the OdbcTestDb database,
 * then checks what it writes beside the .repx layout or shows in its windows. In these tests, -e
 * numbers pick the output (2 pdf, 3 html, 4 tab-separated txt, 5 csv, 6 xls, 7 mht, 8 rtf, 9 jpg).
 * -i1 and -i2 keep today or yesterday on the -l column of the -m table, -h asks for a date range,
 * -p prints and -f opens the layout designer; with none of these a preview opens. Each test
 * creates its own table, since all tests share one database.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static Tests.WinFormsDriver;

namespace Tests.ReportViewer
{
    [Collection("WinForms")]
    public class ReportViewerTests
    {
        // Runs ReportViewerNET's Main as a new start of the program: its static settings begin afresh.
        static void Run(params string[] args)
        {
            // Invoking TypeInitializer runs Program's static initialization again, so settings
            // left by an earlier run are reset. Program must have a static initializer, because
            // otherwise TypeInitializer is null.
            Type program = typeof(global::ReportViewerNET.Form1).Assembly.GetType("ReportViewerNET.Program");
            program.TypeInitializer.Invoke(null, null);
            program.Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        static string Report(string name)
        {
            return Path.Combine(OdbcTestDb.Dir, name + ".repx");
        }

        static string Day(int days, int hour)
        {
            // Day(-1, 12) is yesterday at 12:00:00, written as "yyyy-MM-dd HH:mm:ss"; the stamps
            // are stored as TEXT in this form.
            return DateTime.Today.AddDays(days).AddHours(hour).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        [Fact]
        public void CsvExportWritesQueryRowsInUnicodeWithListSeparator()
        {
            OdbcTestDb.Execute("CREATE TABLE Rep1 (name TEXT, amount INTEGER)");
            OdbcTestDb.Execute("INSERT INTO Rep1 VALUES (?, ?), (?, ?)", "pump", 3, "valve", 5);

            Run("-e5", "-c" + OdbcTestDb.Dsn, "-qSELECT name, amount FROM Rep1 ORDER BY name", Report("rep1"));

            byte[] bytes = File.ReadAllBytes(Path.Combine(OdbcTestDb.Dir, "rep1.csv"));
            // A UTF-16 little-endian byte-order mark opens the file. The rest is decoded after it:
            // a header of column names first, with columns joined by the culture's list separator.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2));
            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            Assert.Equal(new[] { "name" + sep + "amount", "pump" + sep + "3", "valve" + sep + "5" },
                Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void DailyAndYesterdayPresetsKeepOnlyTheirDaysRows()
        {
            OdbcTestDb.Execute("CREATE TABLE Rep2 (name TEXT, stamp TEXT)");
            OdbcTestDb.Execute("INSERT INTO Rep2 VALUES (?, ?), (?, ?), (?, ?)", "yesterday", Day(-1, 12), "today", Day(0, 12), "tomorrow", Day(1, 12));

            Run("-i1", "-mRep2", "-lstamp", "-e4", "-c" + OdbcTestDb.Dsn, Report("rep2"));
            Run("-i2", "-mRep2", "-lstamp", "-e4", "-c" + OdbcTestDb.Dsn, Report("rep2y"));

            string[] lines = File.ReadAllLines(Path.Combine(OdbcTestDb.Dir, "rep2.txt"));
            // Tomorrow's row falls outside both presets; -i1 keeps only today's row and -i2 only
            // yesterday's.
            Assert.Equal(new[] { "name\tstamp", "today\t" + Day(0, 12) }, lines);
            Assert.Equal(new[] { "name\tstamp", "yesterday\t" + Day(-1, 12) }, File.ReadAllLines(Path.Combine(OdbcTestDb.Dir, "rep2y.txt")));
        }

        [Fact]
        public void DailyPresetKeepsTodaysRowsOfQueriesWithOrGroupByHavingAndOrderBy()
        {
            OdbcTestDb.Execute("CREATE TABLE Rep7 (name TEXT, stamp TEXT)");
            OdbcTestDb.Execute("INSERT INTO Rep7 VALUES (?, ?), (?, ?), (?, ?), (?, ?), (?, ?)", "pump", Day(-1, 12), "valve", Day(-1, 9), "valve", Day(0, 10), "pump", Day(0, 11), "pump", Day(0, 12));
            // Only today's rows count: pump at 11 and 12 gives 2, and valve at 10 gives 1.
            // Yesterday's pump and valve rows are left out.
            string[] groups = { "name\tn", "pump\t2", "valve\t1" };

            Run("-i1", "-mRep7", "-lstamp", "-e4", "-c" + OdbcTestDb.Dsn, "-qSELECT name, count(*) AS n FROM Rep7 GROUP BY name ORDER BY name", Report("rep7"));
            Assert.Equal(groups, File.ReadAllLines(Path.Combine(OdbcTestDb.Dir, "rep7.txt")));
            Run("-i1", "-mRep7", "-lstamp", "-e4", "-c" + OdbcTestDb.Dsn, "-qSELECT name, count(*) AS n FROM Rep7 GROUP BY name HAVING count(*) > 0 ORDER BY name", Report("rep7"));
            Assert.Equal(groups, File.ReadAllLines(Path.Combine(OdbcTestDb.Dir, "rep7.txt")));
            // If the date filter bound only to the last OR term, yesterday's pump would also come
            // back. The expected rows are today's, ordered by stamp: valve at 10, then pump at 11
            // and 12.
            Run("-i1", "-mRep7", "-lstamp", "-e4", "-c" + OdbcTestDb.Dsn, "-qSELECT name FROM Rep7 WHERE name = 'pump' OR name = 'valve' ORDER BY stamp", Report("rep7"));
            Assert.Equal(new[] { "name", "valve", "pump", "pump" }, File.ReadAllLines(Path.Combine(OdbcTestDb.Dir, "rep7.txt")));
        }

        [Fact]
        public void AskedRangeIsAndedIntoGivenWhereAndCancelOpensNothing()
        {
            OdbcTestDb.Execute("CREATE TABLE Rep3 (name TEXT, stamp TEXT, kind INTEGER)");
            OdbcTestDb.Execute("INSERT INTO Rep3 VALUES (?, ?, ?), (?, ?, ?), (?, ?, ?)", "old", Day(-10, 1), 1, "in range", Day(-3, 1), 1, "other kind", Day(-3, 2), 2);
            // "old" lies before the range asked for below, and "other kind" fails the query's own
            // WHERE kind = 1, so only "in range" should remain.
            string[] args = { "-h", "-mRep3", "-lstamp", "-e4", "-c" + OdbcTestDb.Dsn, "-qSELECT name FROM Rep3 WHERE kind = 1", Report("rep3") };

            WithDialogs(() => Run(args), dialog =>
            {
                // The range runs from 5 days ago to today, which covers the rows that are 3 days
                // old.
                Find<DateTimePicker>(dialog, "dtpFirst").Value = DateTime.Today.AddDays(-5);
                Find<DateTimePicker>(dialog, "dtpSecond").Value = DateTime.Today;
                Click(dialog, "btnOK");
            });
            Assert.Equal(new[] { "name", "in range" }, File.ReadAllLines(Path.Combine(OdbcTestDb.Dir, "rep3.txt")));

            File.Delete(Path.Combine(OdbcTestDb.Dir, "rep3.txt"));
            // Cancelling the range dialog must leave no rep3.txt, which is why the file from the
            // first run is deleted beforehand.
            WithDialogs(() => Run(args), dialog => Click(dialog, "btnCancel"));
            Assert.False(File.Exists(Path.Combine(OdbcTestDb.Dir, "rep3.txt")));
        }

        [Fact]
        public void FailingQueryIsShownToTheUser()
        {
            int shown = 0;

            // The table Missing is never created, so the query fails; every dialog that opens is
            // counted and closed.
            WithDialogs(() => Run("-e4", "-c" + OdbcTestDb.Dsn, "-qSELECT name FROM Missing", Report("rep8")), dialog =>
            {
                shown++;
                dialog.Close();
            });

            Assert.Equal(1, shown);
        }

        [Fact]
        public void LayoutWithOverlappingOptionsIsRewrittenAndExported()
        {
            OdbcTestDb.Execute("CREATE TABLE Rep4 (name TEXT)");
            OdbcTestDb.Execute("INSERT INTO Rep4 VALUES (?)", "a < b");
            // The layout carries an OverlappingOptions element. The run must rewrite the file
            // without it, and the HTML export must encode the "<" in the row value.
            File.WriteAllText(Report("rep4"), "<XtraReport>\n  <OverlappingOptions Mode=\"Shift\" />\n  <Bands>\n    <DetailBand Height=\"80\" />\n  </Bands>\n</XtraReport>\n");

            Run("-e3", "-c" + OdbcTestDb.Dsn, "-qSELECT name FROM Rep4", Report("rep4"));

            Assert.DoesNotContain("OverlappingOptions", File.ReadAllText(Report("rep4")));
            Assert.Contains("<tr><td>a &lt; b</td></tr>", File.ReadAllText(Path.Combine(OdbcTestDb.Dir, "rep4.html")));
        }

        [Fact]
        public void PreviewShowsQueryRowsAndPrintWithoutPrinterDoesNotFail()
        {
            OdbcTestDb.Execute("CREATE TABLE Rep5 (name TEXT)");
            OdbcTestDb.Execute("INSERT INTO Rep5 VALUES (?), (?)", "first", "second");
            int shownRows = -1;

            WithDialogs(() => Run("-c" + OdbcTestDb.Dsn, "-qSELECT name FROM Rep5", Report("rep5")), preview =>
            {
                shownRows = preview.Controls.OfType<DataGridView>().Single().Rows.Count;
                preview.Close();
            });
            // Printing with -p must end without an exception even where no printer is present;
            // only the preview's row count is asserted.
            Run("-p", "-c" + OdbcTestDb.Dsn, "-qSELECT name FROM Rep5", Report("rep5"));

            Assert.Equal(2, shownRows);
        }

        [Fact]
        public void OtherExportModesWriteBesideTheLayout()
        {
            OdbcTestDb.Execute("CREATE TABLE Rep6 (name TEXT)");
            OdbcTestDb.Execute("INSERT INTO Rep6 VALUES (?)", "row");
            string[] extensions = { "pdf", "xls", "mht", "rtf", "jpg" };
            int[] modes = { 2, 6, 7, 8, 9 };

            // modes[i] and extensions[i] belong together: 2 pdf, 6 xls, 7 mht, 8 rtf and 9 jpg.
            for (int i = 0; i < modes.Length; i++)
                Run("-e" + modes[i], "-c" + OdbcTestDb.Dsn, "-qSELECT name FROM Rep6", Report("rep6"));

            foreach (string extension in extensions.Take(4))
                Assert.Equal(new[] { "name", "row" }, File.ReadAllLines(Path.Combine(OdbcTestDb.Dir, "rep6." + extension)));
            // The jpg is checked only for the JPEG start marker, while the other four outputs are
            // read as text lines.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(Path.Combine(OdbcTestDb.Dir, "rep6.jpg")).Take(2));
        }

        [Fact]
        public void EditModeOpensTheLayoutOfTheFile()
        {
            File.WriteAllText(Report("edit"), "<XtraReport><Bands><DetailBand Height=\"80\" /></Bands></XtraReport>");
            string[] shown = null;

            WithDialogs(() => Run("-f", "-c" + OdbcTestDb.Dsn, "-qSELECT 1", Report("edit")), designer =>
            {
                shown = Find<ListBox>(designer, "lstBands").Items.Cast<string>().ToArray();
                designer.Close();
            });

            // The designer lists each band of the loaded layout by its name and height.
            Assert.Equal(new[] { "DetailBand (Height 80)" }, shown);
        }

        [Fact]
        public void MissingReportOpensEmptyReportWithThreeBandsInDesigner()
        {
            string report = Report("new");

            WithDialogs(() => Run("-f", "-c" + OdbcTestDb.Dsn, "-qSELECT 1", report), designer =>
            {
                Click(designer, "btnSave");
                designer.Close();
            });

            XElement[] bands = XElement.Load(report).Element("Bands").Elements().ToArray();
            Assert.Equal(new[] { "PageHeaderBand", "DetailBand", "PageFooterBand" }, bands.Select(b => b.Name.LocalName));
            // Saving the new report writes a page header 30 high, a detail band 100 high and a
            // page footer 30 high.
            Assert.Equal(new[] { 30, 100, 30 }, bands.Select(b => (int)b.Attribute("Height")));
        }
    }
}
