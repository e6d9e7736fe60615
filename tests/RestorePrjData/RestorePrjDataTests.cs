/*
 * Runs the RestorePrjData program's entry point and checks the rows it loads into tables through
 * ODBC. With -r it gets one file, table and DSN joined by "|"; with -x it gets an XML list of such
 * files. A loaded file, and a used list, are deleted afterwards, while a file holding a row that
 * does not fit is kept.
 */
using System.Data;
using System.IO;
using Xunit;

namespace Tests.RestorePrjData
{
    public class RestorePrjDataTests
    {
        static void Run(params string[] args)
        {
            typeof(global::RestorePrjData.RestoreMng).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void RestoresTabSeparatedFileIntoTableAndDeletesIt()
        {
            OdbcTestDb.Execute("CREATE TABLE Restore1 (id INTEGER, name TEXT)");
            // The second row's empty name cell is restored as NULL, not as an empty string.
            string file = OdbcTestDb.NewFile("r1.txt", "1\tone\r\n2\t\r\n");

            // Fields run file, table and DSN, then two empty fields. After them come the prefix
            // and, when present, the suffix put around name parts, as the later test with "[" and
            // "]" shows; here only '"' is given.
            Run("-r" + file + "|Restore1|" + OdbcTestDb.Dsn + "|||\"");

            DataTable dt = OdbcTestDb.Query("SELECT id, name FROM Restore1 ORDER BY id");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("one", dt.Rows[0]["name"]);
            Assert.Equal(System.DBNull.Value, dt.Rows[1]["name"]);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void RestoresMappingOfXmlListAndDeletesList()
        {
            OdbcTestDb.Execute("CREATE TABLE Restore2 (id INTEGER, name TEXT)");
            string file = OdbcTestDb.NewFile("r2.txt", "7\tseven\r\n");
            // Each FileName element names a data file and carries the TableName, DSN, User and Pwd
            // used to load it.
            string list = OdbcTestDb.NewFile("list.xml", "<Files><FileName TableName=\"Restore2\" DSN=\"" + OdbcTestDb.Dsn
                + "\" User=\"\" Pwd=\"\">" + file + "</FileName></Files>");

            Run("-x" + list);

            Assert.Equal(1, OdbcTestDb.Query("SELECT * FROM Restore2 WHERE name = 'seven'").Rows.Count);
            Assert.False(File.Exists(file));
            Assert.False(File.Exists(list));
        }

        [Fact]
        public void RowWithTooManyCellsKeepsFileWritesNoRowAndLeavesOldFormatCopy()
        {
            OdbcTestDb.Execute("CREATE TABLE Restore3 (id INTEGER, name TEXT)");
            string file = OdbcTestDb.NewFile("r3.txt", "1\tone\r\n2\ttwo\textra\r\n");

            // Row 2 has three cells for a two-column table. As a result, even row 1 is not
            // written, the file stays, and a copy ending in "_oldformat" appears beside it.
            Run("-r" + file + "|Restore3|" + OdbcTestDb.Dsn + "|||\"");

            Assert.True(File.Exists(file));
            Assert.True(File.Exists(file + "_oldformat"));
            Assert.Equal(0, OdbcTestDb.Query("SELECT * FROM Restore3").Rows.Count);
        }

        [Fact]
        public void PrefixAndSuffixWithoutClosingQuoteQuoteEachPartOfTableName()
        {
            OdbcTestDb.Execute("CREATE TABLE [Restore 4] ([the id] INTEGER, [the name] TEXT)");
            string file = OdbcTestDb.NewFile("r4.txt", "4\tfour\r\n");

            // The prefix "[" and suffix "]" wrap each dot-separated part, so "main.Restore 4" must
            // reach the table [Restore 4] with its space intact.
            Run("-r" + file + "|[main.Restore 4]|" + OdbcTestDb.Dsn + "|||[|]");

            Assert.Equal(1, OdbcTestDb.Query("SELECT * FROM [Restore 4] WHERE [the name] = 'four'").Rows.Count);
            Assert.False(File.Exists(file));
        }
    }
}
