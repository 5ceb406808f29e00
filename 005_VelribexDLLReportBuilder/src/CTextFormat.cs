using System;

namespace Velribex.DLL.ReportBuilder
{
    /// <summary>
    /// 
    /// This class contains method that format text string in order to give them a correct format given type of format represente a Latex Color. 
    /// 
    /// </summary>
    public class CTextFormat
    {
        //Define the Latex Color type
        public enum LatexColor{WHITE, BLACK, GRAY, MAGENTA, GREEN, RED, YELLOW, BLUE, CYAN}

        /// <summary>
        /// 
        /// Minor substitution in the string in order to comply to latex modification.
        /// 
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static String FormatString(string str)
        {
            string newString = str.Replace("#", "");
            newString = newString.Replace("_", " ");
            newString = newString.Replace("%", "");
            newString = newString.Replace("$", "");
            newString = newString.Replace("&", "");
            newString = newString.Replace("?", "");
            return newString;
        }

        /// <summary>
        /// 
        /// Method to color a text for the Latex Format. The colors are the one define in the proper enum above.
        /// 
        /// </summary>
        /// <param name="value">The text to format</param>
        /// <param name="color">The Color wanted</param>
        /// <returns></returns>
        public static String ColorText(string value, LatexColor color){
            string colorReturn = "";
            switch (color)
            {
                case LatexColor.BLACK:
                    colorReturn = "black";
                    break;
                case LatexColor.GRAY:
                    colorReturn = "gray";
                    break;
                case LatexColor.BLUE:
                    colorReturn = "blue";
                    break;
                case LatexColor.CYAN:
                    colorReturn = "cyan";
                    break;
                case LatexColor.GREEN:
                    colorReturn = "green";
                    break;
                case LatexColor.MAGENTA:
                    colorReturn = "magenta";
                    break;
                case LatexColor.RED:
                    colorReturn = "red";
                    break;
                case LatexColor.WHITE:
                    colorReturn = "white";
                    break;
                case LatexColor.YELLOW:
                    colorReturn = "yellow";
                    break;
            }
            return @"\textcolor{"+colorReturn+"}{"+value+"}";

        }
        
        /// <summary>
        /// 
        /// This method return a bolded version of a text
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String BoldText(string value)
        {
            return @"\textbf{"+value+"}";
        }

        /// <summary>
        /// 
        /// This method return an italic version of a text
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String ItalicText(string value)
        {
            return @"\textit{" + value + "}";
        }

        /// <summary>
        /// 
        /// Different font size support by Latex
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String HugeText(string value)
        {
            return @"{\Huge " + value + "}";
        }

        public static String LargeText(string value)
        {
            return @"{\Large " + value + "}";
        }

        public static String largeText(string value)
        {
            return @"{\large " + value + "}";
        }

        public static String tinyText(string value)
        {
            return @"{\tiny " + value + "}";
        }

        public static String scriptsizeText(string value)
        {
            return @"{\scriptsize " + value + "}";
        }

        public static String footnotesizeText(string value)
        {
            return @"{\footnotesize " + value + "}";
        }

        public static String smallText(string value)
        {
            return @"{\small " + value + "}";
        }

        public static String normalsizeText(string value)
        {
            return @"{\normalsize " + value + "}";
        }

        public static String LARGEText(string value)
        {
            return @"{\LARGE " + value + "}";
        }

        /// <summary>
        /// 
        /// This method return the string that represent the enum LatexColor in the proper syntax
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetStringValue(LatexColor value)
        {
            string output = "white"; // Default value
            switch (value)
            {
                case LatexColor.BLACK:
                    output = "black";
                    break;
                case LatexColor.GRAY:
                    output = "gray";
                    break;
                case LatexColor.BLUE:
                    output = "blue";
                    break;
                case LatexColor.CYAN:
                    output = "cyan";
                    break;
                case LatexColor.GREEN:
                    output = "green";
                    break;
                case LatexColor.MAGENTA:
                    output = "magenta";
                    break;
                case LatexColor.RED:
                    output = "red";
                    break;
                case LatexColor.WHITE:
                    output = "white";
                    break;
                case LatexColor.YELLOW:
                    output = "yellow";
                    break;
                default:
                    break;
            }
            return output;
        }

    }
}
