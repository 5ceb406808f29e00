using System;

namespace Velribex.API.Jaco.ValidationTools.Exceptions
{
    /// <summary>
    /// Exception that indicates the encrypted password given to the API was refused
    /// </summary>
    public class CAccessDeniedException : CAPIException
    {
        private const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        string m_Message = "No message specified";

        public CAccessDeniedException()
        { }

        public CAccessDeniedException(string message)
            : base(message)
        {
            m_Message = message;
        }
    }
}
