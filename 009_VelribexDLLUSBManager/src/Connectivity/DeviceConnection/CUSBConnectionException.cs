/*
 * Exception type thrown by the USB connector when a native call or a transfer fails; most throw
 * sites wrap the underlying exception as its inner exception.
 */
using System;

namespace Velribex.DLL.USBManager.Connectivity.DeviceConnection
{
    /// <summary>
    /// Generic responsability
    /// </summary>
    public class CUSBConnectionException : Exception
    {
        #region Copyright
        private const string Copyright_en = "Velribex inc -- Copyright 2006-2011 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2011 Velribex Incorpore. Tous droits reserves.";
        #endregion

        #region Members

        /// <summary>
        /// Private copy of the message. The parameterless constructor leaves this default in place,
        /// while the base Message property then holds the framework's own default text.
        /// </summary>
        private string m_Message = "No message specified";

        #endregion
        #region Constructors


        /// <summary>
        /// Constructor
        /// </summary>
        public CUSBConnectionException() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        public CUSBConnectionException(string message)
            : base(message)
        {
            m_Message = message;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="ex">Exception parameter</param>
        public CUSBConnectionException(string message, Exception ex)
            : base(message, ex)
        {
            m_Message = message;
        }
        #endregion
    }
}
