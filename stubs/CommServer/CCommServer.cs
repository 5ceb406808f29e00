/*
 * Stand-in for the communication server that commands the arm (see Program.cs). It serves each client
 * connection on its own thread, many request/reply exchanges each, until the client closes it. Each request
 * is read as whole 5624-byte packets, decoded with CTcpFactory and answered with the same command:
 * session commands (communication info, connection with the product's handles, end of connection),
 * the data of a Set command remembered and given back by the matching Get command, and
 * CommandResult true with ErrorCode 0 for everything else. A Get command for which nothing was set
 * goes back with the plain values it arrived with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using Velribex.DLL.CommData.General;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic.Tool;
using Velribex.DLL.CommData.TCP;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Jaco.Control;

namespace Velribex.Stubs.CommServer
{
    public class CCommServer
    {
        private TcpListener m_Listener;
        private List<TcpClient> m_Clients = new List<TcpClient>();
        // Remembered data, under the type of the Get command that gives it back.
        private Dictionary<CDataType.SwCommandType, object> m_Remembered = new Dictionary<CDataType.SwCommandType, object>();
        // Trajectories sent and not erased, the first one being the actual trajectory.
        private List<CTrajectoryInfo> m_Trajectories = new List<CTrajectoryInfo>();

        /// <summary>
        /// Listens on the address and port (0: any free port, see Port) and serves clients on
        /// background threads.
        /// </summary>
        public void Start(IPAddress address, int port)
        {
            m_Listener = new TcpListener(address, port);
            m_Listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            m_Listener.Stop();
            lock (m_Clients)
            {
                foreach (TcpClient client in m_Clients)
                {
                    client.Close();
                }
            }
        }

        public int Port
        {
            get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
        }

        // A client that connects again (CTcpConnector.ConnectCommServer) leaves its former
        // connection open, so each connection is served on its own thread.
        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_Listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                lock (m_Clients)
                {
                    m_Clients.Add(client);
                }
                Thread thread = new Thread(() => ServeClient(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void ServeClient(TcpClient client)
        {
            try
            {
                ServeRequests(client.GetStream());
            }
            catch (IOException)
            {
                // the client went away
            }
            catch (Exception ex)
            {
                Console.WriteLine("Connection dropped: " + ex.Message);
            }
            client.Close();
        }

        private void ServeRequests(NetworkStream stream)
        {
            byte[] packet = new byte[CTcpPacket.PACKET_SIZE];
            while (stream.ReadAtLeast(packet, packet.Length, false) == packet.Length)
            {
                CDataType.SwCommandType type = (CDataType.SwCommandType)BitConverter.ToUInt32(packet, CTcpPacket.TCP_COMMAND_TYPE);
                uint source = BitConverter.ToUInt32(packet, CTcpPacket.TCP_ID_SOURCE);
                uint destination = BitConverter.ToUInt32(packet, CTcpPacket.TCP_ID_DESTINATION);
                int nbPacket = Math.Max(1, (int)BitConverter.ToUInt32(packet, CTcpPacket.TCP_NB_PACKET));

                // The data areas of all packets, zero padding kept.
                byte[] rawData = new byte[nbPacket * CTcpPacket.RAWDATA_SIZE];
                Buffer.BlockCopy(packet, CTcpPacket.HEADER_SIZE, rawData, 0, CTcpPacket.RAWDATA_SIZE);
                for (int i = 1; i < nbPacket; i++)
                {
                    if (stream.ReadAtLeast(packet, packet.Length, false) < packet.Length)
                    {
                        return;
                    }
                    Buffer.BlockCopy(packet, CTcpPacket.HEADER_SIZE, rawData, i * CTcpPacket.RAWDATA_SIZE, CTcpPacket.RAWDATA_SIZE);
                }

                CTalviNiawareCommand command = CTcpFactory.BuildSoftwareCommand(rawData, type, source, destination);
                lock (m_Remembered)
                {
                    Answer(command);
                }
                foreach (CTcpPacket reply in CTcpFactory.BuildTcpPackets(command))
                {
                    stream.Write(reply.Data, 0, reply.Data.Length);
                }
            }
        }

        /// <summary>
        /// Fills the reply fields of the decoded command, which goes back as the reply.
        /// </summary>
        private void Answer(CTalviNiawareCommand command)
        {
            command.CommandResult = true;
            command.ErrorCode = 0;
            object remembered;
            bool isRemembered = m_Remembered.TryGetValue(command.Type, out remembered);

            switch (command.Type)
            {
                case CDataType.SwCommandType.GetCommunicationInfo:
                    ((CGetCommInfoCmd)command).ProductCount = 1;
                    ((CGetCommInfoCmd)command).ProductAvailableJaco = 1;
                    break;
                case CDataType.SwCommandType.InitConnection:
                    command.Product.ID = ((CInitConnectionCmd)command).ConnectionID;
                    command.Product.HandleRead = new IntPtr(1);
                    command.Product.HandleWrite = new IntPtr(2);
                    break;

                case CDataType.SwCommandType.SetClientConfig:
                    m_Remembered[CDataType.SwCommandType.GetClientConfig] = ((CSetClientConfigSwCmd)command).ClientConfig;
                    break;
                case CDataType.SwCommandType.GetClientConfig:
                    if (isRemembered) ((CGetClientConfigSwCmd)command).ClientConfig = (CClientConfigurations)remembered;
                    break;

                case CDataType.SwCommandType.SetControlMappingCharts:
                    m_Remembered[CDataType.SwCommandType.GetControlMappingCharts] = ((CSetControlMappingChartsSwCmd)command).ControlMappingCharts;
                    break;
                case CDataType.SwCommandType.GetControlMappingCharts:
                    if (isRemembered) ((CGetControlMappingChartsSwCmd)command).ControlMappingCharts = (CControlMappingCharts)remembered;
                    break;

                case CDataType.SwCommandType.SetProtectionZoneList:
                    m_Remembered[CDataType.SwCommandType.GetProtectionZoneList] = ((CSetProtectionZonesSwCmd)command).Zones;
                    break;
                case CDataType.SwCommandType.DeleteProtectionZoneList:
                    m_Remembered.Remove(CDataType.SwCommandType.GetProtectionZoneList);
                    break;
                case CDataType.SwCommandType.GetProtectionZoneList:
                    if (isRemembered) ((CGetProtectionZonesSwCmd)command).Zones = (CZoneList)remembered;
                    break;

                case CDataType.SwCommandType.StartControlAPI:
                    m_Remembered[CDataType.SwCommandType.IsApiInControl] = true;
                    break;
                case CDataType.SwCommandType.StopControlAPI:
                    m_Remembered[CDataType.SwCommandType.IsApiInControl] = false;
                    break;
                case CDataType.SwCommandType.IsApiInControl:
                    ((CIsApiInControlSwCmd)command).IsInControl = isRemembered && (bool)remembered;
                    break;

                case CDataType.SwCommandType.SendTrajectory:
                    m_Trajectories.Add(((CSendTrajectorySwCmd)command).TrajectoryInfo);
                    break;
                case CDataType.SwCommandType.SendBasicTrajectory:
                    m_Trajectories.Add(((CSendBasicTrajectorySwCmd)command).TrajectoryInfo);
                    break;
                case CDataType.SwCommandType.EraseTrajectory:
                    m_Trajectories.Clear();
                    break;
                case CDataType.SwCommandType.GetActualTrajectoryInfo:
                    if (m_Trajectories.Count > 0) ((CGetActualTrajectoryInfoSwCmd)command).TrajectoryInfo = m_Trajectories[0];
                    break;
                case CDataType.SwCommandType.GetInfoFIFOTrajectory:
                    CInfoFIFOTrajectory fifo = ((CGetInfoFIFOTrajectorySwCmd)command).InfoFIFOTrajectory;
                    fifo.StillInFIFO = m_Trajectories.Count;
                    fifo.UsePercentage = 100f * m_Trajectories.Count / fifo.MaxSize;
                    break;

                case CDataType.SwCommandType.ReprogramJaco:
                    // The image is taken; the reply does not carry it back.
                    ((CReprogramJacoSwCmd)command).FlashData = new CJacoFlashData();
                    ((CReprogramJacoSwCmd)command).ErrorCode = 0;
                    break;
            }
        }
    }
}
