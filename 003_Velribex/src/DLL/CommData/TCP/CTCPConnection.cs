using System.Net.Sockets;

namespace Velribex.DLL.CommData.TCP
{
    /// <summary>
    /// Class to connect through the socket.
    /// </summary>
    public class CTCPConnection
    {
        private TcpClient m_Socket;
        private int m_CommPort;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public CTCPConnection()
        {
            m_Socket = new TcpClient();
            m_CommPort=0;
        }

        /// <summary>
        /// Port number for TCP communications.
        /// </summary>
        public int CommPort{  get { return  m_CommPort; } set {m_CommPort = value;} }
        /// <summary>
        /// Socket used for TCP communications.
        /// </summary>
        public TcpClient Socket{  get { return  m_Socket; } set {m_Socket = value;} }
    }
}
