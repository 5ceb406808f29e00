using System;

namespace Velribex.API.Jaco.ValidationTools.Exceptions
{
    /// <summary>
    /// Class used to record TCP issue encountered
    /// </summary>
    public class CTCPCommandErrorException : CAPIException
    {
#region Constants

        private const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

#endregion

#region Datas

        private string m_Message = "No message specified";

#endregion

#region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public CTCPCommandErrorException()
            : base() 
        {
        }
        /// <summary>
        /// Basic constructor that initialize the message in the parent.
        /// </summary>
        /// <param name="message"></param>
        public CTCPCommandErrorException(string message)
            : base(message)
        {
            m_Message = message;
        }
        /// <summary>
        /// Basic constructor that initialize the message in the parent.
        /// </summary>
        /// <param name="message"></param>
        public CTCPCommandErrorException(string message, Exception ex)
            : base(message, ex)
        { 
            m_Message = message;
        }
#endregion

    }
}
