/*
 * Holds one error's description and a timestamp taken when the object is built. The second
 * constructor can append the details of a related exception to the description. GetDescription
 * returns the text alone, and GetTimeStamppedDescription puts the timestamp and " - " in front of
 * it.
 */
using System;

namespace Velribex.API.Jaco.ValidationTools.Errors
{
    /// <summary>
    /// Error related to internal process.
    /// </summary>
    internal class CInternalError
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        private Exception m_RelatedException;
        private String m_Description = "No Description";
        private String m_TimeStamp = "";

        /// <summary>
        /// Default Constructor responsible for the initialization.
        /// </summary>
        public CInternalError(String description)
        {
            // The timestamp is today's date in the current culture's short date pattern, then four
            // spaces, then the current time in the long time pattern "T". The date and the time
            // come from two separate clock reads.
            this.m_TimeStamp = System.DateTime.Today.ToShortDateString() + "    " + System.DateTime.Now.ToString("T");
            // The description replaces the "No Description" default as given, so a null argument
            // leaves a null description.
            this.m_Description = description;
        }

        /// <summary>
        /// Default Constructor responsible for the initialization.
        /// </summary>
        public CInternalError(String description, Exception ex)
        {

            // The timestamp is built the same way as in the single-argument constructor, before
            // any exception details are read.
            this.m_TimeStamp = System.DateTime.Today.ToShortDateString() + "    " + System.DateTime.Now.ToString("T");
            this.m_Description = description;
            this.m_RelatedException = ex;

            // Appends, each on its own line, the exception's type, message and stack trace, then a
            // blank line and a line of asterisks. A null exception makes these dereferences throw
            // NullReferenceException.
            this.m_Description += System.Environment.NewLine +
            "                Type :  " + this.m_RelatedException.GetType() + System.Environment.NewLine +
            "   Exception message :  " + this.m_RelatedException.Message + System.Environment.NewLine +
            "          Stacktrace :  " + this.m_RelatedException.StackTrace + System.Environment.NewLine + System.Environment.NewLine +
            "************************************************************************************************************************************************" + System.Environment.NewLine;

        }

        /// <summary>
        /// Get the description.
        /// </summary>
        /// <returns>The description.</returns>
        public String GetDescription()
        {
            return this.m_Description;
        }

        /// <summary>
        /// Get the description with the timestamp.
        /// </summary>
        /// <returns>The description with timestamp.</returns>
        public String GetTimeStamppedDescription()
        {
            // The result is the timestamp, then " - ", then the description, so multi-line
            // exception details follow the first line.
            String temp = this.m_TimeStamp + " - " + this.m_Description;
            return temp;
        }
    }
}
