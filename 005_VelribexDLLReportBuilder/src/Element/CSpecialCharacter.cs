using System;

namespace Velribex.DLL.ReportBuilder.Element
{
    /// <summary>
    /// 
    /// This class describes the special character use in latex document
    /// 
    /// </summary>
    public class CSpecialCharacter
    {
        //Define the newline character for a Latex document
        public const String NEWLINE = @"\\";
        public const String SHARP = @"\#";
        public const String DOLLAR = @"\$";
        public const String PERCENT = @"\%";
        public const String AMPERSAND = @"\&";
        public const String UNDERSCORE = @"\_";
        public const String INTEROGATION = @"\?";
        public const string ALPHA = @"\alpha";
        public const String BETA = @"\beta";
        public const String ANGLE_SIGN = @"\angle";
    }
}
