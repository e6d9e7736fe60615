/*
 * Runs one example, chosen by the first command-line argument from a table mapping names to run
 * methods; a missing or unknown name prints the valid names and exits with code 1.
 */
using System;
using System.Collections.Generic;

namespace Examples
{
    // One example a library part: Examples.exe <part folder>
    static class Program
    {
        static readonly Dictionary<string, Action> examples = new Dictionary<string, Action>
        {
            { "DevExpressWebASPxTreeList", WebTreeListExample.Run },
            { "DevExpressXpo", XpoExample.Run },
            { "DevExpressXtraChartsNative", XtraChartsNativeExample.Run },
        };

        static int Main(string[] args)
        {
            Action run;
            // The lookup uses the dictionary's default, case-sensitive comparer, and arguments
            // after the first are ignored.
            if (args.Length == 0 || !examples.TryGetValue(args[0], out run))
            {
                Console.WriteLine("usage: Examples.exe <" + string.Join("|", examples.Keys) + ">");
                return 1;
            }
            run();
            return 0;
        }
    }
}
