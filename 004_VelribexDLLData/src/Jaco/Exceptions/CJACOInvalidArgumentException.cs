using System;

namespace Velribex.DLL.Data.Jaco.Exceptions
{
    /************************************************************************
     *
     *   NAME:       CJACOInvalidArgumentException.cs
     *
     *   PURPOSE:
     *      An invalid argument was passed as a parameter. It's mainly used
     *      for assertions
     *      
     *   LANGUAGE: C# .NET 2010.  Some constructs might not compile with
     *                            .NET 2008.  Source code not verified under
     *                            .NET 2008
     *
     ************************************************************************/

    /// <summary>
	/// An invalid argument was passed as a parameter. 
    /// </summary>
    /// <remarks>Mainly used for assertions</remarks>
	public class CJACOInvalidArgumentException :Exception
    {
        private const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        private string m_Message;

        /// <summary>
        /// Construct
        /// </summary>
        public CJACOInvalidArgumentException()
        {
            this.m_Message = "No message specified";
        }
        /// <summary>
        /// Construct with message
        /// </summary>
        /// <param name="message"></param>
        public CJACOInvalidArgumentException(string message)
            :base(message)
        {
            this.m_Message = message;
        }
        /// <summary>
        /// Construct with message
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="ex">Exception</param>
        public CJACOInvalidArgumentException(string message, Exception ex)
            : base(message, ex)
        {
            this.m_Message = message;
        }
    }
}
