using System;

namespace Velribex.API.Jaco.IO.Comm.Exceptions
{
    /// <summary>
    /// This exception is thrown when a communication message is corrupted.
    /// </summary>

    public class CVelribexCommDataCorruptException : Exception
    {
        private string m_Message = "No message specified";

        public CVelribexCommDataCorruptException() : base() { }
        public CVelribexCommDataCorruptException(string message) : base(message)
        {
            m_Message = message;
        }
        public CVelribexCommDataCorruptException(string message, Exception ex) : base(message, ex)
        {
            m_Message = message;
        }
    }
}
