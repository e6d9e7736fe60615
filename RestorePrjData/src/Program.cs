/*
 * Restores tab-separated data files into ODBC database tables and deletes each file once all of
 * its rows are written. Main fills a RestoreMng with file-to-table mappings, first from
 * command-line switches and then from an XML mapping file named by one of them, and then calls
 * RestoreFiles. Each mapping is a six-slot array: table, DSN, user, encoded password, quote prefix
 * and quote suffix. XML entries always get empty quote slots, so table names from XML are never
 * quoted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.IO;
using System.Xml;


namespace RestorePrjData
{
    class Program
    {
        static string sXMLPref = "x";
        static string sFilePref = "r";

        static void Main(string[] args)
        {
            RestoreMng c = new RestoreMng();

            ReadCommandLineParam(args, c);
            c.Initialize();
            c.RestoreFiles();
        }

        /// <summary>
        /// Reads two switch forms. "-x" names the XML file, for example -xmap.xml gives map.xml.
        /// "-r" carries file|table|dsn|user|pwd with an optional prefix and suffix. An argument
        /// without '-' or with any other switch letter is skipped.
        /// </summary>
        static void ReadCommandLineParam(string[] args, RestoreMng rm)
        {
            if (args.Length == 0)
            {
               return;
            }

            int index = -1;

            foreach (string sParam in args)
            {
                index = sParam.IndexOf('-');
                if (index == -1)
                {
                    continue;
                }

                string sSwitch = sParam.Substring(index + 1, 1);
                if (sSwitch == sXMLPref)
                {
                    rm.m_sXMLFileName = sParam.Substring(index +2);
                }
                else
                {
                    if (sSwitch == sFilePref)
                    {
                        // Drops the first two characters, and a closing quote that the shell left
                        // at the end; this assumes the switch sits at the very start, e.g.
                        // -ra|b|c|d|e" and -ra|b|c|d|e both give a|b|c|d|e.
                        string sParamValue = sParam.Substring(2);
                        if (sParamValue.EndsWith("\""))
                        {
                            sParamValue = sParamValue.Substring(0, sParamValue.Length - 1);
                        }
                        string[] arrSplittedVal = sParamValue.Split(new char[] { '|' });
                        // Values with fewer than five parts are dropped. Missing quote parts stay
                        // "" so that RestoreFiles can test their Length. Dictionary.Add throws on
                        // a file named twice.
                        if (arrSplittedVal.Length >= 5)
                        {
                            string[] arrConnVal = new string[6] { arrSplittedVal[1], arrSplittedVal[2], arrSplittedVal[3], arrSplittedVal[4], "", "" };
                            if(arrSplittedVal.Length >= 6)
                            {
                                arrConnVal[4] = arrSplittedVal[5];
                            }
                            if (arrSplittedVal.Length >= 7)
                            {
                                arrConnVal[5] = arrSplittedVal[6];
                            }
                            rm.m_sMapFileToTableAndDSN.Add(arrSplittedVal[0], arrConnVal);
                        }
                    }
                }
            }
        }
    }

    class RestoreMng
    {
        public string m_sXMLFileName;
        public Dictionary<string, string[]> m_sMapFileToTableAndDSN = new Dictionary<string, string[]>();

        public RestoreMng()
        {
            m_sXMLFileName = "";
        }

        /// <summary>
        /// Runs after the command line is read, so a file already mapped by a -r switch keeps that
        /// mapping and the duplicate XML entry is dropped by the ArgumentException catch. Malformed
        /// XML ends the method without adding anything.
        /// </summary>
        public void Initialize()
        {
            if ((m_sXMLFileName != "") && (File.Exists(m_sXMLFileName)))
            {
                XElement xeRestoreMappings = null;
                try
                {
                    xeRestoreMappings = XElement.Load(m_sXMLFileName);
                }
                catch(XmlException xE)
                {
                    string sMessage = xE.Message;
                    return;
                }

                // Each FileName child element gives the data file path as its text. Table, DSN,
                // user and password come from attributes, and a missing attribute yields null.
                IEnumerable<string[]> results = from el in xeRestoreMappings.Elements("FileName")
                                               select new string[] { el.Value, (string)el.Attribute("TableName"), (string)el.Attribute("DSN"), (string)el.Attribute("User"), (string)el.Attribute("Pwd") };

                foreach (string[] sFileInfo in results)
                {
                    string[] sTableAndDSN = new string[6] { sFileInfo[1], sFileInfo[2], sFileInfo[3], sFileInfo[4], "", "" };
                    try
                    {
                        m_sMapFileToTableAndDSN.Add(sFileInfo[0], sTableAndDSN);
                    }
                    catch (ArgumentException aE)
                    {
                        string sMessage = aE.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Processes every mapping whose file exists and skips the rest. It returns false if any
        /// file failed, but the loop still goes on to the remaining mappings.
        /// </summary>
        public bool RestoreFiles()
        {
            bool bResult = true;
            string sTempFile = "";
            OdbcConnection oc;
            string sConnString;
            DataSet ds;

            foreach (KeyValuePair<string, string[]> kvp in m_sMapFileToTableAndDSN)
            {
                sTempFile = String.Empty;
                string sFileName = kvp.Key;
                string sTableName = kvp.Value[0];
                string sDSNName = kvp.Value[1];
                string sUSERName = kvp.Value[2];
                string sPassword = kvp.Value[3];
                string sPrefix = kvp.Value[4];
                string sSuffix = kvp.Value[5];

                // Only XML entries can have a null password. Command-line values are never null.
                if (sPassword != null)
                {
                    sPassword = SimpleDecrypt(kvp.Value[3]);
                }

                sConnString = "DSN=" + sDSNName;


                if (File.Exists(sFileName))
                {
                    // Credentials are added only when neither value is an empty string. A null
                    // user or password still passes this test.
                    if ((sUSERName != "") && (sPassword != ""))
                    {
                        sConnString += ";Uid=" + sUSERName + ";Pwd=" + sPassword;
                    }

                    // Quoting happens only when both prefix and suffix were given. With "[" and
                    // "]", dbo.tbl becomes dbo].[tbl, and the same string serves as the DataTable
                    // name and in the select.
                    if ((sPrefix.Length > 0) && (sSuffix.Length > 0))
                    {
                        string sNewTableName = sTableName;
                        int start = 0, index = sTableName.IndexOf('.');
                        while (index != -1)
                        {
                            // Keeps what is quoted so far and cuts off the unquoted rest, so
                            // every dot ends up quoted when the name has more than one.
                            sNewTableName = sNewTableName.Substring(0, sNewTableName.Length - sTableName.Length + index);
                            sNewTableName += sSuffix;
                            sNewTableName += ".";
                            sNewTableName += sPrefix;
                            sNewTableName += sTableName.Substring(index + 1);

                            start = index + 1;
                            index = sTableName.IndexOf('.', start);
                        }
                        sTableName = sNewTableName;
                    }

                    oc = new OdbcConnection(sConnString);
                    ds = new DataSet();
                    try
                    {
                        ds.Tables.Add(sTableName);

                        // Reads from a copy in the temp folder rather than the original, which is
                        // deleted or renamed later.
                        sTempFile = Path.GetRandomFileName();
                        sTempFile = Path.Combine(Path.GetTempPath(), sTempFile);
                        File.Copy(sFileName, sTempFile);

                        StreamReader sr= new StreamReader(sTempFile);
                        string sData = sr.ReadToEnd();
                        sr.Close();

                        string[] sRowDelimiter = { "\r\n" };
                        // Rows are split on CRLF and empty lines are discarded, so sRows.Count()
                        // is the number of data rows expected.
                        string[] sRows = sData.Split(sRowDelimiter, StringSplitOptions.RemoveEmptyEntries);

                        oc.Open();
                        OdbcDataAdapter da = new OdbcDataAdapter();
                        da.SelectCommand = new OdbcCommand("select * from " + sTableName, oc);
                        // The builder produces the insert command that Update needs, and uses the
                        // same quote characters as the table name.
                        OdbcCommandBuilder cb = new OdbcCommandBuilder(da);
                        cb.QuotePrefix = sPrefix;
                        cb.QuoteSuffix = sSuffix;

                        // Loads the table's columns from the database, so each cell is matched to
                        // a column by its position in the row.
                        da.FillSchema(ds.Tables[sTableName], SchemaType.Source);
                        foreach (string sRow in sRows)
                        {
                            string[] sCell = sRow.Split('\t');

                            for (int i = 0; i < sCell.Count(); i++)
                            {
                                // An empty cell is passed as null rather than an empty string.
                                if (sCell[i] == "")
                                {
                                    sCell[i] = null;
                                }
                            }
                            try
                            {
                                ds.Tables[sTableName].Rows.Add(sCell);
                            }
                            catch (ArgumentException aE)
                            {
                                string sMessage = aE.Message;
                                // A row that does not fit the schema keeps a copy of the data as
                                // "_oldformat" and stops parsing; no row of the file is written,
                                // and the original file stays because the count check below fails.
                                File.Move(sTempFile, sFileName + "_oldformat");
                                ds.Tables[sTableName].Clear();
                                break;
                            }
                        }
                        // Update sends the added rows and returns how many it wrote. For a file of
                        // 3 rows, the file is deleted only when 3 comes back, so a partial write
                        // leaves the file in place.
                        int retVal = da.Update(ds, sTableName);
                        if (retVal == sRows.Count())
                        {
                            File.Delete(sFileName);
                        }
                    }
                    catch (Exception xE)
                    {
                        string sMessage = xE.Message;
                        bResult = false;
                    }
                    finally
                    {
                        // Deletes the XML mapping file after the first processed data file. Later
                        // iterations call File.Delete on a path that is already gone, which does
                        // nothing.
                        if (m_sXMLFileName != "")
                        {
                            File.Delete(m_sXMLFileName);
                        }
                        // After a failed row, the temp file has already been moved to
                        // "_oldformat", so this delete finds nothing.
                        if (!string.IsNullOrEmpty(sTempFile))
                        {
                            File.Delete(sTempFile);
                        }
                        ds.Dispose();
                        oc.Close();
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Maps each character through 0x7D - b + 0x21, for example 'A' (0x41) to ']' (0x5D) and
        /// '!' to '}'. Applying it twice gives back any character below 0x100. Characters above
        /// that are truncated by the byte cast.
        /// </summary>
        public string SimpleDecrypt(string sData)
        {
            byte bFirstByteCh = 0x7D; //ASCII for }
            byte bFirstByteSp = 0x21; //ASCII for !

            StringBuilder sb = new StringBuilder(sData);

            for (int i = 0; i < sData.Length; i++)
            {
                byte b = (byte)sb[i]; //Convert to byte
                byte bRev = (byte)(bFirstByteCh - b + bFirstByteSp);
                sb[i] = (char)bRev; //Replace in the string
            }
            return sb.ToString(); //return the decrypted text
        }
    }
}
