using System;
using System.Globalization;

namespace Velribex.DLL.Tools.CultureFormat
{
    /// <summary>
    /// Tools to read numbers typed by a user or read from a file in the current culture
    /// </summary>
    public class CGlobalizationTools
    {
        /// <summary>
        /// Returns the number text with the current culture's decimal separator, so that
        /// Convert.ToDouble or float.Parse reads it in the current culture.
        /// </summary>
        /// <param name="number">Number text, with '.' or ',' as its decimal separator</param>
        /// <returns>The number text with the current culture's decimal separator</returns>
        public static string FormatNumericNumberForLocalCulture(string number)
        {
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return number.Replace(".", separator).Replace(",", separator);
        }
    }
}
