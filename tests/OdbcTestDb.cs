using System;
using System.Data;
using System.Data.Odbc;
using System.IO;

namespace Tests
{
    // A SQLite database file of the tests' own, reached through the SQLite3 ODBC driver and the DSN "TestDb"
    // of an odbc.ini that ODBCINI names.
    static class OdbcTestDb
    {
        public const string Dsn = "TestDb";
        public static readonly string Dir;

        static OdbcTestDb()
        {
            Dir = Path.Combine(Path.GetTempPath(), "tests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            string ini = Path.Combine(Dir, "odbc.ini");
            File.WriteAllText(ini, "[" + Dsn + "]\nDriver=SQLite3\nDatabase=" + Path.Combine(Dir, "test.db") + "\n");
            Environment.SetEnvironmentVariable("ODBCINI", ini);
        }

        public static string NewFile(string name, string content)
        {
            string path = Path.Combine(Dir, Guid.NewGuid().ToString("N") + "_" + name);
            File.WriteAllText(path, content);
            return path;
        }

        // The values go in as ODBC parameters, one for each "?" of the statement.
        public static void Execute(string sql, params object[] values)
        {
            using (OdbcConnection oc = new OdbcConnection("DSN=" + Dsn))
            {
                oc.Open();
                OdbcCommand command = new OdbcCommand(sql, oc);
                foreach (object value in values)
                    command.Parameters.AddWithValue("?", value);
                command.ExecuteNonQuery();
            }
        }

        public static DataTable Query(string sql)
        {
            DataTable dt = new DataTable();
            new OdbcDataAdapter(sql, "DSN=" + Dsn).Fill(dt);
            return dt;
        }
    }
}
