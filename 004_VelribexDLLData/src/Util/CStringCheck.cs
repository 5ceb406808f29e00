using System;

namespace Velribex.DLL.Data.Util
{
    /************************************************************************
    *
    *   NAME:       CStringCheck.cs
    *
    *   PURPOSE:
    *       This class erase character with accent
    *
    *   LANGUAGE: C# .NET 2010.  Some constructs might not compile with
    *                            .NET 2008.  Source code not verified under
    *                            .NET 2008
    *
    ************************************************************************/
    /// <summary> 
    /// Various static methods to handle strings 
    /// </summary>
    public class CStringCheck
    {
        private const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Variables

        /// <summary>String of allowed accent characters</summary>
        public const string STRING_ACCENT = "ÀÁÂÃÄÅàáâãäåÒÓÔÕÖØòóôõöøÈÉÊËèéêëÌÍÎÏìíîïÙÚÛÜùúûüÿÑñÇç";

        /// <summary>String of allowed accent characters converted</summary>
        public const string STRING_WITHOUT_ACCENT = "AAAAAAaaaaaaOOOOOOooooooEEEEeeeeIIIIiiiiUUUUuuuuyNnCc";
		
        #endregion

        /// <summary>
        /// Convert a string containing illegal characters into one who only
        /// contains legal characters
        /// </summary>
        /// <param name="str">String to check</param>
        /// <returns>Converted string</returns>
        public static string ConvertRemoveAccentuation(string str)
        {
            try
            {
                STRING_ACCENT.ToCharArray();
                char[] charStrAccent = STRING_ACCENT.ToCharArray();
                for (int i = 0; i < STRING_ACCENT.Length; i++)
                {
                    str = str.Replace(charStrAccent[i].ToString(), STRING_WITHOUT_ACCENT[i].ToString());
                }
                return str;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
