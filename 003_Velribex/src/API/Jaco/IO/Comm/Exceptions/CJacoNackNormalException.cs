using System;
using System.Net.Sockets;

namespace Velribex.API.Jaco.IO.Comm.Exceptions
{
    /// <summary>
    /// This exception is used when the communication layer receive a nack normal.
    /// </summary>
    public class CJacoNackNormalException : Exception
    {
        private const string Copyright_en = "Velribex inc -- Copyright 2006-2012 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2012 Velribex Incorpore. Tous droits reserves."; 

        //Field
        private string m_Message = "No message specified";

        //Constructor.
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public CJacoNackNormalException() { }

        /// <summary>
        /// Constructor with message.
        /// </summary>
        /// <param name="message">New message associated with this exception.</param>
        public CJacoNackNormalException(string message) : base(message) { m_Message = message; }

        /// <summary>
        /// Constructor with message and exception.
        /// </summary>
        /// <param name="message">New message associated with this exception.</param>
        /// <param name="ex">New exception associated with this exception.</param>
        public CJacoNackNormalException(string message, Exception ex) : base(message, ex) { m_Message = message; }
    }
}
