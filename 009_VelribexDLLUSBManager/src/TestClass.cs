/*
 * Console check that opens a connector on instance 0 for the given vid_pid and times 50
 * IsJacoReady calls with the wall clock. It prints the total seconds and the calls per second; for
 * example, 50 calls in 0.25 s print 200 Hz.
 */
using System;
using Velribex.DLL.USBManager.Connectivity.DeviceConnection;
using Velribex.DLL.USBManager.Utils;

namespace Velribex.DLL.USBManager
{
    public class TestClass
    {
        static void Main(string[] args)
        {
            CUsbConnector connector = new CUsbConnector(0, "vid_22cd&pid_0000");
            Console.WriteLine("IsJacoReady ...");
            DateTime b = DateTime.Now;
            for (int i = 0; i < 50; i++)
            {
                connector.IsJacoReady();
            }
            DateTime d = DateTime.Now;
            TimeSpan diff = d - b;

            Console.WriteLine("Time = " + diff.TotalSeconds + " seconds");
            Console.WriteLine("Result = " + 50 / diff.TotalSeconds + " Hz\n\n\n");
            Console.ReadKey();
        }

        /// <summary>
        /// Concatenates four serialized ints through CUtils in the order source, dest, 1, 0.
        /// </summary>
        static byte[] BuildHeader(int source, int dest)
        {
            byte[] _header = new byte[0];
            _header = CUtils.AppendArrays(_header, CUtils.RawSerialize(source));
            _header = CUtils.AppendArrays(_header, CUtils.RawSerialize(dest));
            _header = CUtils.AppendArrays(_header, CUtils.RawSerialize(1));
            _header = CUtils.AppendArrays(_header, CUtils.RawSerialize(0));

            return _header;
        }
    }

}
