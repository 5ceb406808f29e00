using System;

namespace Velribex.DLL.CommData.Exceptions
{
    /// <summary>
    /// CTcpConnectionException
    /// This class is used when error occur while connecting of the communication.
    /// </summary>
    public class CTcpConnectionException : Exception
    {
        private string m_Message = "No message specified";

        public CTcpConnectionException()
        {

        }
        public CTcpConnectionException(string message) : base(message)
        {
            this.m_Message = message;
        }
        public CTcpConnectionException(string message, Exception ex) : base(message, ex)
        {
            this.m_Message = message;
        }

    }
}
