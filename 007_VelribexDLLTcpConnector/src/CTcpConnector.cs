using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using Velribex.DLL.CommData;
using Velribex.DLL.CommData.General;
using Velribex.DLL.CommData.Exceptions;
using Velribex.DLL.CommData.SwApplication.Command;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.TCP;

using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.TcpConnector
{
    /// <summary>
    /// Class that manage the TCP connection and communication with and CommunicationDriverDispatcherServer.<br></br>
    /// This class is a SINGLETON. To obtain an object of this class, you need to do:<br></br>
    /// <c>CTcpConnector m_CTcpConnector = CTcpConnector.GetInstance()</c><br></br>
    /// The default TCP communication port to the CommServer is defined by the CONNECTION_PORT value.
    /// </summary>
    public class CTcpConnector
    {
        /// <summary>
        /// Communication port to the CommServer
        /// </summary>
        public const int CONNECTION_PORT = 8888;
        /// <summary>
        /// CTcpConnector object that manages the connection with the CommServer
        /// </summary>
        private static CTcpConnector m_Instance = null;
        /// <summary>
        /// Flag that indicates if the CommServer is connected or not
        /// </summary>
        private bool m_IsConnected = false;
        /// <summary>
        /// Port to communicate with the product
        /// </summary>
        private uint m_ProductPort;
        /// <summary>
        /// CommServer IP address
        /// </summary>
        private IPAddress m_CommDispatcherAddress;
        /// <summary>
        /// TCP socket to the CommServer
        /// </summary>
        private TcpClient m_ConnectionSocket;
        /// <summary>
        /// TCP stream to the CommServer
        /// </summary>
        private NetworkStream m_ConnectionStream;
        /// <summary>
        /// TCP port to the CommServer
        /// </summary>
        private int m_ConnectionPort = CONNECTION_PORT;

        /// <summary>
        /// Construct a new privative instance of a TCP connector
        /// to be used in the SINGLETON implementation
        /// </summary>
        private CTcpConnector()
        {
        }
        /// <summary>
        /// Obtain the unique instance of the class
        /// </summary>
        /// <returns>An object of the CTcpConnector class</returns>
        public static CTcpConnector GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new CTcpConnector();
            }
            return m_Instance;
        }
        /// <summary>
        /// Connect to the CommServer.
        /// </summary>
        public void ConnectCommServer()
        {
            try
            {
                m_ConnectionSocket = new TcpClient();
                m_ConnectionSocket.Connect(m_CommDispatcherAddress, m_ConnectionPort);
                m_ConnectionStream = m_ConnectionSocket.GetStream();
                m_ConnectionStream.ReadTimeout = 10000;
                IsConnected = true;
            }
            catch (Exception ex)
            {
                IsConnected = false;
                throw new CTcpConnectionException("Cannot connect to communication server.", ex);
            }
        }
        /// <summary>
        /// Gets the port where the product is connected.
        /// </summary>
        /// <returns>Communication information</returns>
        public CGetCommInfoCmd GetCommunicationInfo()
        {
            CGetCommInfoCmd out_objCommInfoCmd = new CGetCommInfoCmd();
            CGetCommInfoCmd out_objCommInfoReplyCmd = new CGetCommInfoCmd();

            try
            {
                out_objCommInfoReplyCmd = (CGetCommInfoCmd)SendCommand(out_objCommInfoCmd);
            }
            catch (Exception ex)
            {
                throw new Exception("Error while collecting communication info.", ex);
            }
            return out_objCommInfoReplyCmd;
        }
        /// <summary>
        /// Initialize connection with communication server.
        /// </summary>
        /// <param name="ConnectionID">Selected connected device to open its communication.</param>
        /// <returns>Connection reply message command</returns>
        public CInitConnectionCmd InitConnection(int ConnectionID)
        {
            CInitConnectionCmd out_objInitConCmd = new CInitConnectionCmd();
            CInitConnectionCmd out_objInitConCmdReply = new CInitConnectionCmd();

            try
            {
                out_objInitConCmd.ConnectionID = ConnectionID;
                out_objInitConCmdReply = (CInitConnectionCmd)SendCommand(out_objInitConCmd);
                m_ProductPort = out_objInitConCmdReply.CommPort;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while Initializing a connection with a product", ex);
            }
            return out_objInitConCmdReply;
        }

        /// <summary>
        /// Close connection with communication server.
        /// </summary>
        /// <param name="jaco">Product jaco used with the API</param>
        public bool CloseConnection(CProductJaco jaco)
        {
            CEndConnectionCmd out_objEndConCmd = new CEndConnectionCmd();
            CEndConnectionCmd out_objEndConCmdReply = new CEndConnectionCmd();

            out_objEndConCmd.Product.HandleRead = jaco.HandleRead;
            out_objEndConCmd.Product.HandleWrite = jaco.HandleWrite;

            out_objEndConCmdReply = (CEndConnectionCmd)SendCommand(out_objEndConCmd);

            IsConnected = false;
            
            return out_objEndConCmdReply.CommandResult;
        }
        /// <summary>
        /// Send software command and wait for data reply.<br></br>
        /// This is a blocking method that also manages large volume of data (ie: flash)
        /// </summary>
        /// <param name="command">Software command that will be sent</param>
        /// <returns>Software command that was received from the CommServer</returns>
        public CSoftwareCommand SendCommand(CTalviNiawareCommand command)
        {
            List<CTcpPacket> out_objValidPacket = new List<CTcpPacket>();    

            try
            {
                out_objValidPacket = CTcpFactory.BuildTcpPackets(command);
                for (int i = 0; i < out_objValidPacket.Count; i++)
                {

                    //Send datas
                    m_ConnectionStream.Write(out_objValidPacket[i].Data, 0, (out_objValidPacket[i].Data.Length));

                }

                Byte[] bytes = new byte[CTcpPacket.PACKET_SIZE];
                Byte[] ExtractData = new byte[CTcpPacket.RAWDATA_SIZE];
                Byte[] ResultArray = new Byte[0] { };


                if (command.ReadingDelay != 0)
                {
                    System.Threading.Thread.Sleep(command.ReadingDelay);
                }


                if (m_ConnectionStream.ReadAtLeast(bytes, bytes.Length, false) < bytes.Length)
                {
                    throw new CTcpConnectionException("Connection closed by communication server.");
                }

                uint iNumPacket = BitConverter.ToUInt32(bytes, CTcpPacket.TCP_NB_PACKET);

                uint iSizeWithoutPadding = BitConverter.ToUInt32(bytes, CTcpPacket.TCP_NB_DATA);

                int length = 0;


                CDataType.SwCommandType commandType = (CDataType.SwCommandType)BitConverter.ToUInt32(bytes, CTcpPacket.TCP_COMMAND_TYPE);
                uint sourceId = BitConverter.ToUInt32(bytes, CTcpPacket.TCP_ID_SOURCE);
                uint destinationId = BitConverter.ToUInt32(bytes, CTcpPacket.TCP_ID_DESTINATION);

                if (iNumPacket > 1 && iNumPacket - 1 > iSizeWithoutPadding / (uint)ExtractData.Length)
                {
                    throw new CTcpConnectionException("Invalid packet count in reply.");
                }

                if (iNumPacket == 1)
                {
                    if (iSizeWithoutPadding > (uint)ExtractData.Length)
                    {
                        throw new CTcpConnectionException("Invalid data size in reply.");
                    }
                    length = (int)iSizeWithoutPadding;
                }
                else
                {
                    length = CTcpPacket.RAWDATA_SIZE;
                }

                Buffer.BlockCopy(bytes, CTcpPacket.HEADER_SIZE, ExtractData, 0, length);

                ResultArray = CDataManipulator.AppendArrays(ResultArray, ExtractData);

                //More than 1 packet

                for (int i = 1; i < iNumPacket; i++)
                {
                    int bytesRead = -1;
                    try
                    {
                        bytesRead = m_ConnectionStream.ReadAtLeast(bytes, bytes.Length, false);
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("ERROR TCPConnector");
                    }

                    if (bytesRead < bytes.Length)
                    {
                        throw new CTcpConnectionException("Connection closed by communication server.");
                    }

                    if (i == iNumPacket - 1)
                    {
                        length = (int)(iSizeWithoutPadding - CTcpPacket.RAWDATA_SIZE * (iNumPacket - 1));
                    }
                    else
                    {
                        length = CTcpPacket.RAWDATA_SIZE;
                    }

                    if (length < 0 || length > ExtractData.Length)
                    {
                        throw new CTcpConnectionException("Invalid data size in reply.");
                    }

                    Buffer.BlockCopy(bytes, CTcpPacket.HEADER_SIZE, ExtractData, 0, length);

                    ResultArray = CDataManipulator.AppendArrays(ResultArray, ExtractData);
                }

                return CTcpFactory.BuildSoftwareCommand(ResultArray, commandType, sourceId, destinationId);
                
            }
            catch (Exception)
            {
                throw new CTcpConnectionException("Problem while sending data. Command type = " + command.Type);
            }
        }
        /// <summary>
        /// Gets or sets the IsConnected value, that indicates whether the CommServer is connected or not
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return m_IsConnected;
            }
            set
            {
                m_IsConnected = value;
            }
        }
        /// <summary>
        /// Gets or sets the CommServer IP address
        /// </summary>
        public IPAddress CommDispatcherAddress
        {
            get
            {
                return m_CommDispatcherAddress;
            }
            set
            {
                m_CommDispatcherAddress = value;
            }


        }
        /// <summary>
        /// Gets or sets the CommServer IP connection port
        /// </summary>
        public int ConnectionPort
        {
            get
            {
                return m_ConnectionPort;
            }
            set
            {
                m_ConnectionPort = value;
            }
        }

    }
}
