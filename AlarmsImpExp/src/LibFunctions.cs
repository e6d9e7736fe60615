/*
 * Two stateless helpers: case-insensitive wildcard matching, where * matches any run and ? one
 * character, and a check for a UTF-16 little-endian byte-order mark at a file's start.
 */
using System.Text.RegularExpressions;
using System.IO;
using System.Text;
using System;

namespace AlarmsImpExp
{
    public static class LibFunctions
    {
        public static bool MatchPattern(string content, string pattern)
        {
            // An empty pattern becomes "*", which matches any content.
            if (pattern == "")
            {
                pattern = "*";
            }
            pattern = pattern.ToUpper();
            // For example "A?C*" escapes to "A\?C\*" and becomes "^A.C.*$", matching "ABCXYZ".
            string str = ("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$");
            return Regex.IsMatch(content.ToUpper(), str);
        }


        public static bool IsFileUnicode(string sFileName)
        {
            FileInfo info = new FileInfo(sFileName);
            FileStream stream = null;
            bool bUnicode = false;
            try
            {
                byte[] preamble;
                stream = info.OpenRead();
                preamble = Encoding.Unicode.GetPreamble();
                foreach (byte preambleByte in preamble)
                {
                    // ReadByte returns -1 at end of file, so files shorter than the mark give
                    // false.
                    bUnicode = preambleByte == stream.ReadByte();
                    if (!bUnicode)
                    {
                        break;
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return bUnicode;
        }
    }
}
