/*
 * Exception type for data-layer code that carries a message and an optional inner exception. The
 * constructors hand both directly to the base Exception, so catch blocks can single out this case
 * by type alone.
 */
using System;

namespace Velribex.DLL.CommData.Exceptions
{
    public class CPacketCreationException:Exception
    {
        private const string Copyright_en = 
            "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

        private const string Copyright_fr = 
            "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Copy of the message passed in. The parameterless constructor keeps this default, which
        /// is never passed to the base class.
        /// </summary>
        private string m_Message = "No message specified";

        public CPacketCreationException()
        { }

        public CPacketCreationException(string message)
            : base(message)
        {
            m_Message = message;
        }

        public CPacketCreationException(string message, Exception ex)
            : base(message, ex)
        {
            m_Message = message;
        }
    }
}
