using System;

namespace Velribex.API.Jaco.ValidationTools.Exceptions
{
    /// <summary>
    /// Base class of the exceptions thrown by the API
    /// </summary>
    public class CAPIException : Exception
    {
#region Constants

        private const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

#endregion

#region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public CAPIException()
            : base()
        {
        }
        /// <summary>
        /// Basic constructor that initialize the message in the parent.
        /// </summary>
        /// <param name="message"></param>
        public CAPIException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Basic constructor that initialize the message and the inner exception in the parent.
        /// </summary>
        /// <param name="message"></param>
        public CAPIException(string message, Exception ex)
            : base(message, ex)
        {
        }
#endregion

    }
}
