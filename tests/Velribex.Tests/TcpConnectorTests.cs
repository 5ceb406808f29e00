using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Velribex.DLL.CommData.Exceptions;
using Velribex.DLL.CommData.General;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic.Tool;
using Velribex.DLL.CommData.TCP;
using Velribex.DLL.TcpConnector;
using Xunit;

namespace Velribex.Tests
{
    /// <summary>CTcpConnector is a singleton, shared with the remote arm's tests.</summary>
    [Collection("Arm")]
    public class TcpConnectorTests
    {
        /// <summary>
        /// A listener of one exchange: it reads the request's packets and replies with the same command, written
        /// in pieces of 1000 bytes so that a single read gets part of a packet; with cut set, it closes the
        /// connection after that many bytes of the reply.
        /// </summary>
        private static Task Reply(TcpListener listener, int cut = int.MaxValue)
        {
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    byte[] packet = new byte[5624];
                    List<byte> data = new List<byte>();
                    for (int i = 0, count = 1; i < count; i++)
                    {
                        stream.ReadExactly(packet);
                        count = BitConverter.ToInt32(packet, 20);
                        data.AddRange(packet.Skip(24));
                    }
                    byte[] reply = CTcpFactory.BuildTcpPackets(CTcpFactory.BuildSoftwareCommand(data.ToArray(),
                        (CDataType.SwCommandType)BitConverter.ToUInt32(packet, 4), 0, 0)).SelectMany(p => p.Data).Take(cut).ToArray();
                    for (int i = 0; i < reply.Length; i += 1000)
                    {
                        stream.Write(reply, i, Math.Min(1000, reply.Length - i));
                        Thread.Sleep(2);
                    }
                }
            });
        }

        [Fact]
        public async Task SendCommand_ReadsAReplyOfSeveralPacketsWhole()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                CTcpConnector connector = CTcpConnector.GetInstance();
                connector.CommDispatcherAddress = IPAddress.Loopback;
                connector.ConnectionPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                // 20056 serialized bytes: four packets, the last one partly filled
                CReprogramJacoSwCmd request = new CReprogramJacoSwCmd();
                request.FlashData.RawData = Enumerable.Range(0, 20000).Select(i => (byte)(i * 7 + i / 256)).ToArray();
                request.FlashData.TailleData = 20000;

                Task server = Reply(listener);
                connector.ConnectCommServer();
                CReprogramJacoSwCmd reply = (CReprogramJacoSwCmd)connector.SendCommand(request);
                await server;
                Assert.Equal(request.FlashData.RawData, reply.FlashData.RawData);

                // the server closes the connection in the middle of the second packet
                server = Reply(listener, 5624 + 3000);
                connector.ConnectCommServer();
                Assert.Throws<CTcpConnectionException>(() => connector.SendCommand(request));
                await server;
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
