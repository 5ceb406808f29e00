using System;
using Velribex.DLL.Tools.String;

namespace Velribex.DLL.Tools.String {
    /// <summary>
    /// Parser Class to turn a read string into usable Struct from MPU.
    /// </summary>
    public class CStringParser {

        #region Variables.

        /// <summary>
        /// English version of the Copyright.
        /// </summary>
        private const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

        /// <summary>
        /// French version of the Copyright.
        /// </summary>
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #endregion Variables.

        #region Methods.

        ///<summary>
        ///Search for the end of a string inside a byte array, between the indexStart and the length parameters.
        ///</summary>
        ///<param name="data">The array to search in.</param>
        ///<param name="indexStart">The index where the function can start.</param>
        ///<param name="length">The last index that the function can search.</param>
        ///<returns>The index of the zero(endofstring symbol), or -1 if not found.</returns>
        public static int GetEndStringIndex(byte[] data, int indexStart, int length) {
            //For each element of the array, while we havn't reach the end.
            for (int a = indexStart; a < length; a++) {
                //If this is the end of the string.
                if (data[a] == 0) {
                    return a; //Return the index were the end string symbol is.
                }
            }

            return -1; //Not found, return -1.
        }

        #region SubMethods.

        /// <summary>
        /// Get a string to corresponding to the integer of a Month.
        /// </summary>
        /// <param name="Month">The Month of the Year, from 1 to 12.</param>
        /// <returns>The trimmed string, or "WrongValueForMonth" if the passed value is not between 1-12.</returns>
        internal static string GetStringFromMonth(int Month) {
            if (Month == 1) {
                return "January";
            }
            else if (Month == 2) {
                return "February";
            }
            else if (Month == 3) {
                return "March";
            }
            else if (Month == 4) {
                return "April";
            }
            else if (Month == 5) {
                return "May";
            }
            else if (Month == 6) {
                return "June";
            }
            else if (Month == 7) {
                return "July";
            }
            else if (Month == 8) {
                return "August";
            }
            else if (Month == 9) {
                return "September";
            }
            else if (Month == 10) {
                return "October";
            }
            else if (Month == 11) {
                return "November";
            }
            else if (Month == 12) {
                return "December";
            }
            else {
                return "WrongValueForMonth";
            }
        }

        #endregion SubMethods.
        #endregion Methods.
    }

}
