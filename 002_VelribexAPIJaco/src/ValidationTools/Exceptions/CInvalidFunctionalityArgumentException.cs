/*
 * Exception derived from CAPIException, thrown by the functionality classes when a parameter list
 * has the wrong count. Each constructor forwards its message, and any inner exception, to the
 * base.
 */
using System;

namespace Velribex.API.Jaco.ValidationTools.Exceptions
{
    /// <summary>
    /// Exception that indicates the argument of a functionality is incorrect
    /// </summary>

    public class CInvalidFunctionalityArgumentException : CAPIException
    {
        private const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
         
        /// <summary>
        /// Holds the placeholder text when the parameterless constructor is used. The two other
        /// constructors overwrite it with the given message.
        /// </summary>
        string m_Message = "No message specified";

        public CInvalidFunctionalityArgumentException()
        { }

        public CInvalidFunctionalityArgumentException(string message)
            : base(message)
        {
            m_Message = message;
        }

        public CInvalidFunctionalityArgumentException(string message, Exception ex)
            : base(message, ex)
        {
            m_Message = message;
        }
    }
}
