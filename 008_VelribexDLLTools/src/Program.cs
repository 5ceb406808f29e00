/*
 * Runs a console check of the version comparison helpers in CStringCompare, printing one Boolean
 * per call. Each block compares a first version with a second one, in dotted and undotted forms.
 * Calls whose pair is equal, or whose first version is larger, are negated with "!", so a line
 * printing True matches what the method name implies for that pair.
 */
using Velribex.DLL.Tools.String;
using System;

namespace Velribex.DLL.Tools
{
    public class Program
    {
        static void Main(string[] args)
        {
            // Dotted form with a single-digit first part: a smaller, an equal and an all-zero
            // first version.
            System.Console.WriteLine(CStringCompare.IsVersionLesser("3.03.03", "3.03.04"));
            System.Console.WriteLine(!CStringCompare.IsVersionLesser("3.03.03", "3.03.03"));
            System.Console.WriteLine(CStringCompare.IsVersionLesser("0.00.00", "3.03.03"));
            // The same numbers without dots, compared as plain digit strings.
            System.Console.WriteLine(CStringCompare.IsVersionLesser("30303", "30304"));
            System.Console.WriteLine(!CStringCompare.IsVersionLesser("30303", "30303"));
            System.Console.WriteLine(CStringCompare.IsVersionLesser("00000", "30303"));

            // Two-digit first parts, then zero-padded ones such as "00.00.00" against "03.03.03".
            System.Console.WriteLine(CStringCompare.IsVersionLesser("13.03.03", "13.03.04"));
            System.Console.WriteLine(!CStringCompare.IsVersionLesser("13.03.03", "13.03.03"));
            System.Console.WriteLine(CStringCompare.IsVersionLesser("00.00.00", "03.03.03"));
            System.Console.WriteLine(CStringCompare.IsVersionLesser("130303", "130304"));
            System.Console.WriteLine(!CStringCompare.IsVersionLesser("130303", "130303"));
            System.Console.WriteLine(CStringCompare.IsVersionLesser("000000", "030303"));

            System.Console.WriteLine(CStringCompare.IsVersionLesser("3.03.03", "3.03.04"));
            System.Console.WriteLine(!CStringCompare.IsVersionLesser("3.03.03", "3.03.03"));
            System.Console.WriteLine(CStringCompare.IsVersionLesser("0.00.00", "3.03.03"));
            System.Console.WriteLine(CStringCompare.IsVersionLesser("30303", "30304"));
            System.Console.WriteLine(!CStringCompare.IsVersionLesser("30303", "30303"));
            System.Console.WriteLine(CStringCompare.IsVersionLesser("00000", "30303"));

            // Mixes "3" with "03" in the first part, so these lines show whether a leading zero
            // changes the comparison.
            System.Console.WriteLine(CStringCompare.IsVersionLesser("3.03.03", "03.03.04"));
            System.Console.WriteLine(!CStringCompare.IsVersionLesser("3.03.03", "03.03.03"));
            System.Console.WriteLine(CStringCompare.IsVersionLesser("0.00.00", "03.03.03"));
            System.Console.WriteLine(CStringCompare.IsVersionLesser("03.03.03", "3.03.04"));
            System.Console.WriteLine(!CStringCompare.IsVersionLesser("03.03.03", "3.03.03"));
            System.Console.WriteLine(CStringCompare.IsVersionLesser("00.00.00", "3.03.03"));

            // Compares an undotted string with a dotted one that drops the zero padding.
            System.Console.WriteLine(CStringCompare.IsVersionEqual("30201", "3.2.1"));

            // An equal pair is not negated here, since lesser-or-equal includes equality; only the
            // larger "5.00.00" is.
            System.Console.WriteLine(CStringCompare.IsVersionLesserEqual("3.03.03", "3.03.04"));
            System.Console.WriteLine(CStringCompare.IsVersionLesserEqual("3.03.04", "3.03.04"));
            System.Console.WriteLine(CStringCompare.IsVersionLesserEqual("0.00.00", "3.03.04"));
            System.Console.WriteLine(!CStringCompare.IsVersionLesserEqual("5.00.00", "3.03.04"));

            System.Console.WriteLine("Test done...");
            // Waits for console input so the output stays visible before Main returns.
            System.Console.Read();
        }
    }
}
