/*
 * Static helpers shared by the pages: input checks for numeric text boxes, accent replacement for
 * free text, conversion of packed firmware version integers into dotted strings, parsing of
 * functionality names, and a call stack dump for error dialogs. None of the methods keep state, so
 * they can be called in any order.
 */
using System;
using System.Linq;

using System.Globalization;

using Velribex.DLL.Data.Jaco;
using System.Diagnostics;

using Velribex.DLL.Data.Jaco.Config;
using System.Windows;

namespace Velribex.GUI.Jaco
{
    public class CUtils
    {
        #region Constant attributes

        public const int POSITION_RETRACTE = 0;
        public const int POSITION_1 = 1;
        public const int POSITION_2 = 2;
        public const int POSITION_3 = 3;
        public const int POSITION_4 = 4;
        public const int POSITION_5 = 5;
        public const int POSITION_6 = 6;

        public const byte ROBOTTYPE_JACO = 0;
        public const byte ROBOTTYPE_MICO = 1;

        public const byte FRAME_FIXED = 0;
        public const byte FRAME_ACTUATOR_1 = 1;
        #endregion
        #region Static method(s)

        public static string ConvertRemoveAccentuation(string str)
        {
            // The two strings pair up by position: the Nth accented letter becomes the Nth plain
            // letter, so both strings must keep the same length and order. For example, "École"
            // becomes "Ecole", and letters not in the list are kept.
            string accentedChars = "ÀÁÂÃÄÅàáâãäåÒÓÔÕÖØòóôõöøÈÉÊËèéêëÌÍÎÏìíîïÙÚÛÜùúûüÿÑñÇç";
            string changeToChars = "AAAAAAaaaaaaOOOOOOooooooEEEEeeeeIIIIiiiiUUUUuuuuyNnCc";
            char[] changeTo = changeToChars.ToCharArray();

            char[] accentedCharsArray = accentedChars.ToCharArray();

            for (int i = 0; i < accentedChars.Length; i++)
                str = str.Replace(accentedCharsArray[i].ToString(), changeTo[i].ToString());

            return str;
        }

        static public bool AreAllValidNumericDecimalCharsNOTnegative(string str)
        {
            bool ret = true;

            // Dots are treated as commas, so "12.5" is checked as "12,5"; after this step the
            // method looks only for commas.
            str = str.Replace('.', ',');

            if (str.Length <= 0)
            {
                return false;
            }
            // A string that is exactly one of the current culture's symbols counts as valid, so a
            // lone "-" or "+" returns true; the dot-to-comma swap has already been applied at this
            // point.
            if (str == NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator
                || str == NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator
                || str == NumberFormatInfo.CurrentInfo.CurrencySymbol
                || str == NumberFormatInfo.CurrentInfo.NegativeInfinitySymbol
                || str == NumberFormatInfo.CurrentInfo.NegativeSign
                || str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator
                || str == NumberFormatInfo.CurrentInfo.NumberGroupSeparator
                || str == NumberFormatInfo.CurrentInfo.PercentDecimalSeparator
                || str == NumberFormatInfo.CurrentInfo.PercentGroupSeparator
                || str == NumberFormatInfo.CurrentInfo.PercentSymbol
                || str == NumberFormatInfo.CurrentInfo.PerMilleSymbol
                || str == NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol
                || str == NumberFormatInfo.CurrentInfo.PositiveSign)
            {
                return ret;
            }

            // A leading separator fails, e.g. ".5" becomes ",5" and returns false.
            if (str[0] == ',')
            {
                return false;
            }
            int count = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == ',')
                    count++;
            }
            // A second separator fails, e.g. "1.2.3".
            if (count > 1)
            {
                return false;
            }
            int aa = str.Length;
            for (int u = 0; u < aa; u++)
            {
                // Every other character must be a digit, so this method returns false for any
                // minus sign that is not the whole string.
                if (str[u] != ',')
                    ret = ret && Char.IsDigit(str[u]);
            }

            return ret;
        }

        static public bool AreAllValidNumericDecimalChars(string str)
        {
            bool ret=true;

            str = str.Replace('.', ',');

            if (str.Length <= 0)
            {
                return false;
            }
            if (str == NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator
                || str == NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator
                || str == NumberFormatInfo.CurrentInfo.CurrencySymbol
                || str == NumberFormatInfo.CurrentInfo.NegativeInfinitySymbol
                || str == NumberFormatInfo.CurrentInfo.NegativeSign
                || str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator
                || str == NumberFormatInfo.CurrentInfo.NumberGroupSeparator
                || str == NumberFormatInfo.CurrentInfo.PercentDecimalSeparator
                || str == NumberFormatInfo.CurrentInfo.PercentGroupSeparator
                || str == NumberFormatInfo.CurrentInfo.PercentSymbol
                || str == NumberFormatInfo.CurrentInfo.PerMilleSymbol
                || str == NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol
                || str == NumberFormatInfo.CurrentInfo.PositiveSign)
            {
                return ret;
            }
            
            if (str[0] == ',')
            {
                return false;
            }
            int count=0;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == ',')
                    count++;
            }
            if (count > 1)
            {
                return false;
            }
            int aa = str.Length;
            for (int u = 0; u < aa; u++)
            {
                // Unlike the method above, a leading minus sign is skipped, so "-12,5" returns
                // true while "1-2" returns false.
                if (str[u] != ',' && !(str[u] == '-' && u == 0))
                    ret = ret && Char.IsDigit(str[u]);
            }
			
            return ret;
        }

        static public string FormatNumericNumberForCAN(string str)
        {
            // Only swaps dots for commas; nothing else is checked or changed.
            return str.Replace('.', ',');
        }

        static public bool IsNumeric(object numberString)
        {
            // A null argument throws at this ToString call. Each character must be a number in the
            // char.IsNumber sense or a dot, and dots are not counted, so "1.2.3" passes.
            char[] numArray = numberString.ToString().ToCharArray();
            for (int i = 0; i < numArray.Length; i++)
            {
                if (!char.IsNumber(numArray[i]) && !(numArray[i] == '.'))
                {
                    return false;
                }
            }
            // Only the empty string can reach false here, because any whitespace character already
            // fails the loop above.
            if (numberString.ToString().Trim() == "")
            {
                return false;
            }
            return true;
        }

        static public bool IsNumericNotDecimal(object numberString)
        {
            // Same checks as IsNumeric but without the dot, so "12" passes and "1.2" fails.
            char[] numArray = numberString.ToString().ToCharArray();
            for (int i = 0; i < numArray.Length; i++)
            {
                if (!char.IsNumber(numArray[i]))
                {
                    return false;
                }
            }
            if (numberString.ToString().Trim() == "")
            {
                return false;
            }
            return true;
        }

        public static string GetCallStackInfos()
        {
            string info = "";

            // Frame 0 is this method itself, and each frame adds a line such as "[0 - module -
            // GetCallStackInfos]".
            StackTrace trace = new StackTrace();
            StackFrame[] frames = trace.GetFrames();
            int cpt = 0;
            foreach (StackFrame it in frames)
            {
                info += "\n[" + cpt + " - " + it.GetMethod().Module + " - " + it.GetMethod().Name + "]";
                cpt++;
            }
            return info;
        }

        public static string FormatSoftVersionStr(int version)
        {
            // Lowercase hex padded to six digits. Digits are read in pairs, each pair parsed as
            // decimal text: 0x50302 gives "050302", ver1 from "05" is 5, ver2 from "03" is 3,
            // ver3 from "02" is 2, giving "5.3.2". With six digits, 0x123456 gives "12.34.56".
            string hex = version.ToString("x6");

            // Fewer than five hex digits, as when the version could not be read, returns "0".
            if (version < 0x10000)
                return "0";

            try
            {
                int ver1 = Convert.ToInt32(hex[0].ToString() + hex[1].ToString());
                int ver2 = Convert.ToInt32(hex[2].ToString() + hex[3].ToString());
                int ver3;

                if (hex.Length == 5)
                    ver3 = Convert.ToInt32(hex[4].ToString());
                else
                    ver3 = Convert.ToInt32(hex[4].ToString() + hex[5].ToString());

                hex = ver1.ToString() + "." + ver2.ToString() + "." + ver3.ToString();
            }
            catch (Exception)
            {
                // A letter a to f in a parsed digit throws and returns "0"; digits after the
                // sixth are ignored.
                return "0";
            }

            return hex;
        }

        public static string FormatSoftVersionStrDSP(int version, int rev)
        {
            string hex = version.ToString("x6");
            string hex2 = rev.ToString("x1");

            if (version < 0x10000)
                return "0";

            if (rev < 9999)
            {
                if (hex2.Count() < 4)
                {
                    do
                    {
                        hex2 = hex2.Insert(0, "0");
                    } while (hex2.Count() != 4);
                }
            }
            else
            {
                hex2 = "0000";
            }

            // Padding runs before the try, so the "0" fallback depends only on the version digits,
            // which are parsed as in FormatSoftVersionStr.
            try
            {
                int ver1 = Convert.ToInt32(hex[0].ToString() + hex[1].ToString());
                int ver2 = Convert.ToInt32(hex[2].ToString() + hex[3].ToString());
                int ver3;

                if (hex.Length == 5)
                    ver3 = Convert.ToInt32(hex[4].ToString());
                else
                    ver3 = Convert.ToInt32(hex[4].ToString() + hex[5].ToString());

                hex = ver1.ToString() + "." + ver2.ToString() + "." + ver3.ToString() + "." + hex2;
            }
            catch (Exception)
            {
                return "0";
            }

            return hex;
        }


        public static CJacoStructures.ControlFunctionnalityValues StringToControlFunctionality(string input)
        {
            // Enum.Parse is case-sensitive here and throws on a null or unknown name, so input
            // should come from the enum's own names, such as those in the functionality combo box.
            return (CJacoStructures.ControlFunctionnalityValues)Enum.Parse(typeof(CJacoStructures.ControlFunctionnalityValues), input);
        }

        #endregion
    }

    /// <summary>
    /// Robot types as GetRobotType returns them (the ROBOTTYPE_* values above).
    /// </summary>
    public enum OptionRobot : byte
    {
        JACO = CUtils.ROBOTTYPE_JACO,
        MICO = CUtils.ROBOTTYPE_MICO
    }
}
