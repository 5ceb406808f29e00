using System;

namespace Velribex.API.Jaco.IO.Comm.Exceptions
{
    /// <summary>
    /// This exception is raised when an error occurs while trying to access a method of the CJacoComm class.
    /// </summary>
	public class CJacoCommFailedException : Exception
	{
		#region -- Copyright --
		private const string Copyright_en = "Velribex inc -- Copyright 2006-2012 Velribex Incorporated. All rights reserved.";
		private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2012 Velribex Incorpore. Tous droits reserves.";
		#endregion // -- Copyright --

		#region -- Member --
		private string m_Message = "No message specified";
		#endregion // -- Member --

		#region -- Constructors --
		public CJacoCommFailedException()
		{
		}
		/// <summary>
		/// This constructor creates a CJacoCommFailedException instance with no InnerException. The given message will be reachable by the Message property.
		/// </summary>
		/// <param name="message">The given message to be reached by the Message property.</param>
		public CJacoCommFailedException(string message)
			: base(message)
		{
			m_Message = message;
		}

		/// <summary>
		/// This constructor creates a CJacoCommFailedException with the given message and with the given InnerException. The given message will be reachable by the Message property.
		/// </summary>
		/// <param name="message">The given message to be reached by the Message property.</param>
		/// <param name="ex">A given InnerException.</param>
		public CJacoCommFailedException(string message, Exception ex)
			: base(message, ex)
		{
			m_Message = message;
		}
		#endregion // -- Constructors --
	}
}
