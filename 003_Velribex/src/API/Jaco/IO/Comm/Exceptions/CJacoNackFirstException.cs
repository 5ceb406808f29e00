/*
 * Exception type for the communication layer that only carries a message and an optional inner
 * exception. Each constructor passes its arguments to the matching base Exception constructor, so
 * callers can catch it by type.
 */
using System;

namespace Velribex.API.Jaco.IO.Comm.Exceptions
{
    public class CJacoNackFirstException:Exception
    {
        private const string Copyright_en = 
            "Velribex inc -- Copyright 2006-2010 Velribex Incorporated. All rights reserved.";

        private const string Copyright_fr = 
            "Velribex inc -- Droits d'auteurs 2006-2010 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Private copy of the message. The parameterless constructor leaves it at this default
        /// text, while the base Message keeps the framework's own default.
        /// </summary>
        private string m_Message = "No message specified";

        public CJacoNackFirstException()
        { }

        public CJacoNackFirstException(string message)
            : base(message)
        {
            m_Message = message;
        }

        public CJacoNackFirstException(string message, Exception ex)
            : base(message, ex)
        {
            m_Message = message;
        }
    }
}
