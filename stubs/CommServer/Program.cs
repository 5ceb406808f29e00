/*
 * Stand-in for the communication server (CommServer): the host that commands the arm and that
 * CTcpConnector, CJacoArmRemote and the remote managers reach over TCP (port 8888). That server is
 * not rebuilt here; this small program takes its place for tries and tests.
 * Usage: CommServer [address] [port]   (default 127.0.0.1 8888)
 */
using System;
using System.Net;
using System.Threading;

namespace Velribex.Stubs.CommServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            IPAddress address = IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.1");
            int port = args.Length > 1 ? int.Parse(args[1]) : 8888;

            CCommServer server = new CCommServer();
            server.Start(address, port);
            Console.WriteLine("Communication server stand-in listening on " + address + ":" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
