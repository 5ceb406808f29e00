/*
 * Entry point that only waits for one console line, then exits.
 */
using System;

namespace Velribex.DLL.TcpConnector
{
    public class ConsoleLauncher
    {
        static void Main(string[] args)
        {
            Console.ReadLine();
        }
    }
}
