/*
 * Drives a USB device through the native mpusbapi library. The constructor opens a read handle and
 * a write handle on each of four endpoint pipes, and every transfer afterwards goes through the
 * pair at index 1. SendPacket is the main entry point: it splits off a header with CUtils, and
 * when that header asks for an acknowledgement it calls SendCommand for a 64-byte write followed
 * by a 64-byte read, retrying up to five times with RepairConnection between attempts. SendCommand
 * transfers nothing unless InitUSBConnection found all eight handles valid; ReleaseUSBConnection
 * and the finalizer clear that state by closing the handles. Exceptions from Open, Close,
 * SendCommand and the version and count queries resurface as CUSBConnectionException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Velribex.DLL.CommData.USB;
using Velribex.DLL.USBManager.Transaction;
using System.Diagnostics;
using Velribex.DLL.USBManager.Utils;

namespace Velribex.DLL.USBManager.Connectivity.DeviceConnection
{
    public class CUsbConnector
    {
        #region Copyright
        private const string Copyright_en = "Velribex inc -- Copyright 2006-2011 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2011 Velribex Incorpore. Tous droits reserves.";
        #endregion

        #region Constants
        /// <summary>
        /// Compared against IntPtr.ToInt32() of the read and write results; a write counts as
        /// successful only when the result is exactly 1.
        /// </summary>
        private const int MPUSB_FAIL = 0x00000000; 
        private const int MPUSB_SUCCESS = 0x00000001; 
        /// <summary>
        /// Direction argument for _MPUSBOpen: 1 opens a pipe for reading, 0 for writing.
        /// </summary>
        private const int MPUSB_WRITE = 0x00000000;
        private const int MPUSB_READ = 0x00000001;
        /// <summary>
        /// Every buffer and transfer length in this class uses the 64-byte size.
        /// </summary>
        public const int PACKETSIZE_LOWSPEED = 64;
        public const int PACKETSIZE_HIGHSPEED = 512;
        /// <summary>
        /// Timeout in milliseconds passed to every native read and write.
        /// </summary>
        private const int COMMUNICATION_TIME_OUT = 50;
        #endregion

        #region Members
        /// <summary>
        /// Handles in pipe order: entry i of each list belongs to pipe i, so index 1 is the second
        /// pipe, which carries all traffic.
        /// </summary>
        List<IntPtr> m_USBEndpointsIn;
        List<IntPtr> m_USBEndpointsOut;
        /// <summary>
        /// Pipe names passed to _MPUSBOpen; both directions are opened from this list, whose
        /// entries match m_OUT_pipes.
        /// </summary>
        List<string> m_IN_pipes;
        List<string> m_OUT_pipes;
        string m_vid_pid;
        Int32 m_id;
        /// <summary>
        /// Set only by InitUSBConnection and cleared by ReleaseUSBConnection; SendCommand checks it
        /// before touching the handles.
        /// </summary>
        private bool m_ConnectionEstablished = false;
        #endregion

        #region DLL Imports
        [DllImport("External_DLL/mpusbapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 _MPUSBGetDLLVersion();

        /// <summary>
        /// Returns a native handle; InitUSBConnection treats -1 as a failed open.
        /// </summary>
        [DllImport("External_DLL/mpusbapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr _MPUSBOpen(
            Int32 instance,
            [MarshalAs(UnmanagedType.LPStr)] String vid_pid,
            [MarshalAs(UnmanagedType.LPStr)] String pEP,
            Int32 dwDir,
            Int32 dwReserved
            );

        [DllImport("External_DLL/mpusbapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 _MPUSBGetDeviceCount(
            [MarshalAs(UnmanagedType.LPStr)] String pVID_PID
            );

        /// <summary>
        /// pLength carries the transferred byte count back through ref; dwMilliseconds bounds the
        /// wait.
        /// </summary>
        [DllImport("External_DLL/mpusbapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr _MPUSBRead(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pData,
            Int32 dwLen, 
            ref Int32 pLength, 
            Int32 dwMilliseconds);

        [DllImport("External_DLL/mpusbapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr _MPUSBWrite(
            IntPtr handle, 
            [MarshalAs(UnmanagedType.LPArray)]byte[] pData, 
            Int32 dwLen, 
            ref Int32 pLength, 
            Int32 dwMilliseconds);

        [DllImport("External_DLL/mpusbapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr _MPUSBReadInt(
            IntPtr handle, 
            byte[] pData, 
            Int32 dwLen, 
            Int32[] pLength, 
            Int32 dwMilliseconds);

        [DllImport("External_DLL/mpusbapi.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Boolean _MPUSBClose(IntPtr handle);
        #endregion

        #region Constructor & destructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">USB id</param>
        /// <param name="vid_pid">Arm's vid_pid</param>
        public CUsbConnector(Int32 id, String vid_pid)
        {
            m_id = id;
            m_vid_pid = vid_pid;
            m_USBEndpointsIn = new List<IntPtr>();
            m_USBEndpointsOut = new List<IntPtr>();
            m_IN_pipes = new List<string>();
            m_IN_pipes.Add(@"\MCHP_EP1");
            m_IN_pipes.Add(@"\MCHP_EP2");
            m_IN_pipes.Add(@"\MCHP_EP3");
            m_IN_pipes.Add(@"\MCHP_EP4");

            m_OUT_pipes = new List<string>();
            m_OUT_pipes.Add(@"\MCHP_EP1");
            m_OUT_pipes.Add(@"\MCHP_EP2");
            m_OUT_pipes.Add(@"\MCHP_EP3");
            m_OUT_pipes.Add(@"\MCHP_EP4");
            // Opening happens here, so a new instance already holds eight handles, some possibly
            // -1; check ConnectionEstablished afterwards.
            InitUSBConnection();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CUsbConnector()
        {
            // Runs on the finalizer thread at an unpredictable time. ReleaseUSBConnection skips
            // closing when the lists are already empty, so an earlier explicit release leaves
            // nothing to close here.
            ReleaseUSBConnection();
        }

        #endregion

        #region Connectivity methods

        /// <summary>
        /// Appends a read handle and a write handle for each of the four pipes, in pipe order.
        /// After a fresh start or a ReleaseUSBConnection, indices 0 to 3 therefore line up with the
        /// pipes. Returns true only if none of the eight handles is -1.
        /// </summary>
        public bool InitUSBConnection()
        {
            m_USBEndpointsIn.Add(Open(m_id, m_vid_pid, m_IN_pipes[0], MPUSB_READ, 0));
            m_USBEndpointsOut.Add(Open(m_id, m_vid_pid, m_IN_pipes[0], MPUSB_WRITE, 0));
            m_USBEndpointsIn.Add(Open(m_id, m_vid_pid, m_IN_pipes[1], MPUSB_READ, 0));
            m_USBEndpointsOut.Add(Open(m_id, m_vid_pid, m_IN_pipes[1], MPUSB_WRITE, 0));
            m_USBEndpointsIn.Add(Open(m_id, m_vid_pid, m_IN_pipes[2], MPUSB_READ, 0));
            m_USBEndpointsOut.Add(Open(m_id, m_vid_pid, m_IN_pipes[2], MPUSB_WRITE, 0));
            m_USBEndpointsIn.Add(Open(m_id, m_vid_pid, m_IN_pipes[3], MPUSB_READ, 0));
            m_USBEndpointsOut.Add(Open(m_id, m_vid_pid, m_IN_pipes[3], MPUSB_WRITE, 0));

            // A single -1 handle in either list leaves the connection marked as not established,
            // and SendCommand then returns false without any transfer.
            m_ConnectionEstablished = !m_USBEndpointsIn.Contains(new IntPtr(-1)) && !m_USBEndpointsOut.Contains(new IntPtr(-1));
            return m_ConnectionEstablished;
        }

        /// <summary>
        /// Closes the eight handles from pipe 4 down to pipe 1, then replaces both lists with empty
        /// ones so a later InitUSBConnection fills indices 0 to 3 again.
        /// </summary>
        public bool ReleaseUSBConnection()
        {
            // Expects four entries in each list whenever the in-list is non-empty, as
            // InitUSBConnection leaves them.
            if (m_USBEndpointsIn.Count > 0)
            {
                Close(m_USBEndpointsIn[3]);
                Close(m_USBEndpointsOut[3]);
                Close(m_USBEndpointsIn[2]);
                Close(m_USBEndpointsOut[2]);
                Close(m_USBEndpointsIn[1]);
                Close(m_USBEndpointsOut[1]);
                Close(m_USBEndpointsIn[0]);
                Close(m_USBEndpointsOut[0]);
                m_USBEndpointsIn = new List<IntPtr>();
                m_USBEndpointsOut = new List<IntPtr>();

                m_ConnectionEstablished = false;
            }
            // True after a close; with nothing to close it simply reflects whatever the flag
            // already held.
            return !m_ConnectionEstablished;
        }

        /// <summary>
        /// Gets the DLL version information
        /// </summary>
        internal Int32 GetDLLVersion()
        {
            try
            {
                return _MPUSBGetDLLVersion();
            }
            catch (Exception ex)
            {
                throw new CUSBConnectionException("Getting the dll version failed.", ex);
            }
        }

        /// <summary>
        /// allow to break the connection between the Jaco and the computer
        /// </summary>
        public void BreakConnection()
        {
            // Sends five zero-filled 64-byte packets on pipe index 1, then does one read. The
            // results of all six calls are ignored, and bytesTransferred is overwritten by each
            // call. Must run while the handles are held: after ReleaseUSBConnection the empty
            // lists make the index access throw ArgumentOutOfRangeException.
            IntPtr lpRetVal;
            byte[] dataOut = new byte[PACKETSIZE_LOWSPEED];
            byte[] dataIn = new byte[PACKETSIZE_LOWSPEED];
            Int32 bytesTransferred = PACKETSIZE_LOWSPEED;

            lpRetVal = _MPUSBWrite(m_USBEndpointsOut[1], dataOut, PACKETSIZE_LOWSPEED, ref bytesTransferred, COMMUNICATION_TIME_OUT);
            lpRetVal = _MPUSBWrite(m_USBEndpointsOut[1], dataOut, PACKETSIZE_LOWSPEED, ref bytesTransferred, COMMUNICATION_TIME_OUT);
            lpRetVal = _MPUSBWrite(m_USBEndpointsOut[1], dataOut, PACKETSIZE_LOWSPEED, ref bytesTransferred, COMMUNICATION_TIME_OUT);
            lpRetVal = _MPUSBWrite(m_USBEndpointsOut[1], dataOut, PACKETSIZE_LOWSPEED, ref bytesTransferred, COMMUNICATION_TIME_OUT);
            lpRetVal = _MPUSBWrite(m_USBEndpointsOut[1], dataOut, PACKETSIZE_LOWSPEED, ref bytesTransferred, COMMUNICATION_TIME_OUT);
            lpRetVal = _MPUSBRead(m_USBEndpointsIn[1], dataIn, PACKETSIZE_LOWSPEED, ref bytesTransferred, COMMUNICATION_TIME_OUT);
        }

        /// <summary>
        /// Does a fake getcommand to mesure time to message
        /// </summary>
        public double RealSpeedTest()
        {
            bool comlinked = true;
            Int32 bytesTransferred;
            IntPtr lpRetVal;
            byte[] dataOut = new byte[PACKETSIZE_LOWSPEED];
            dataOut[0] = 0x01;
            dataOut[1] = 0x00;
            dataOut[2] = 0x01;
            dataOut[3] = 0x00;
            dataOut[4] = 0x23;
            dataOut[5] = 0x00;
            dataOut[6] = 0x34;
            dataOut[7] = 0x00;

            byte[] dataIn = new byte[PACKETSIZE_LOWSPEED];
            Int32 bytesTransferredIn = PACKETSIZE_LOWSPEED;
            bytesTransferred = PACKETSIZE_LOWSPEED;

            // Times 2000 write-then-read round trips of the same 64-byte packet, of which only the
            // first eight bytes are set. The result is the total elapsed milliseconds, not a
            // per-message figure: 2000 round trips taking 4000 ms return 4000.
            Stopwatch watch = new Stopwatch();
            watch.Start();
            for (int x = 0; x < 2000; x++)
            {
                lpRetVal = _MPUSBWrite(m_USBEndpointsOut[1], dataOut, bytesTransferred, ref bytesTransferredIn, COMMUNICATION_TIME_OUT);
                // Only the write result is checked; read results are ignored. A failed write sets
                // x to 2000 to end the loop and marks the run as failed.
                if (lpRetVal.ToInt32() == MPUSB_SUCCESS)
                {
                    lpRetVal = _MPUSBRead(m_USBEndpointsIn[1], dataIn, bytesTransferred, ref bytesTransferredIn, COMMUNICATION_TIME_OUT);
                }
                else
                {
                    x = 2000;
                    comlinked = false;
                }
            }
            watch.Stop();

            if (!comlinked)
            {
                // A failed write yields 0 rather than the partial time.
                return 0;
            }

            return watch.ElapsedMilliseconds;
        }

        /// <summary>
        /// Determines if Jaco is ready
        /// </summary>
        public bool IsJacoReady()
        {
            // True only for exactly one matching device; 0 or two or more devices give false.
            // Unlike GetDeviceCount, exceptions from the native call are not wrapped here.
            int deviceCount = _MPUSBGetDeviceCount(m_vid_pid);
            if (deviceCount == 1)
            {   
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Static, so it can be called before any connector opens handles; exceptions from the
        /// native call are rewrapped.
        /// </summary>
        internal static Int32 GetDeviceCount(string vid_pid)
        {
            try
            {
                return _MPUSBGetDeviceCount(vid_pid);
            }
            catch (Exception ex)
            {
                throw new CUSBConnectionException("Getting the device count failed.", ex);
            }
        }

        /// <summary>
        /// If connection timeout, try to reinitialize the communication
        /// </summary>
        public bool RepairConnection()
        {
            bool linkSucceeded = true;

            IntPtr lpRetVal;
            byte[] dataOut = new byte[PACKETSIZE_LOWSPEED];
            dataOut[0] = 0x01;
            dataOut[1] = 0x00;
            dataOut[2] = 0x01;
            dataOut[3] = 0x00;
            dataOut[4] = 0x23;
            dataOut[5] = 0x00;
            dataOut[6] = 0x34;
            dataOut[7] = 0x00;

            byte[] dataIn = new byte[PACKETSIZE_LOWSPEED];
            Int32 bytesTransferred = PACKETSIZE_LOWSPEED;
            // Drains pending input from pipe index 1. The loop ends only when a read reports zero
            // bytes, because each read updates bytesTransferred through ref.
            do
            {
                lpRetVal = _MPUSBRead(m_USBEndpointsIn[1], dataIn, PACKETSIZE_LOWSPEED, ref bytesTransferred, COMMUNICATION_TIME_OUT);
            } while (bytesTransferred != 0);

            // Then sends the fixed packet five times through SendCommand and ignores the results;
            // a failing write still throws out of SendCommand.
            for (int i = 0; i < 5; i++)
            {
                SendCommand(dataOut, dataIn);
            }
            // Always true; failures surface only as exceptions.
            return linkSucceeded;
        }

        /// <summary>
        /// Get packet
        /// </summary>
        /// <param name="packet">packet</param>
        public byte[] SendPacket(byte[] packet)
        {
            // The header part is taken through CUtils with a length of 16. Its Acknowledgement
            // field decides whether any USB transfer happens at all.
            CTransactionData.CVelribexHeader velribexHeader = new CTransactionData.CVelribexHeader(CUtils.GetHeader(packet, 16));
            byte[] tmpPacket = CUtils.RemoveHeader(packet, 16);

            byte[] dataIn = new byte[PACKETSIZE_LOWSPEED];
            int attemps = 0;
            // Ack case, with up to five attempts. A true SendCommand returns the header's raw
            // bytes followed by the 64-byte response. A false result triggers RepairConnection and
            // another try. Five false results end in a CUSBConnectionException with no message.
            if (velribexHeader.Acknowledgement == CTransactionData.UsbAcknoledgement.Ack)
            {
                do
                {
                    try
                    {
                        bool done = SendCommand(tmpPacket, dataIn);

                        if (done)
                        {
                            return CUtils.AppendArrays(velribexHeader.RawPacket, dataIn);
                        }
                        RepairConnection();
                    }
                    catch (CUSBConnectionException ex)
                    {
                        // Connection exceptions from SendCommand or RepairConnection leave at
                        // once, without further attempts.
                        throw ex;
                    }
                    attemps++;
                } while (attemps < 5);
                throw new CUSBConnectionException();
            }

            // Without an acknowledgement request nothing is sent; the caller gets the header and
            // its own payload back, joined together.
            return CUtils.AppendArrays(velribexHeader.RawPacket, tmpPacket);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes 64 bytes from dataOut to pipe index 1, then reads 64 bytes into dataIn. Both
        /// arrays are expected to hold at least 64 bytes, since that is the length the native calls
        /// receive. Returns false without any I/O when no connection is established, false when the
        /// read fails, and true otherwise, including short reads.
        /// </summary>
        internal bool SendCommand(byte[] dataOut, byte[] dataIn)
        {
            try
            {
                Int32 bytesTransferred = 0;
                Int32 bytesTransferredIn;
                bytesTransferred = PACKETSIZE_LOWSPEED;
                bytesTransferredIn = bytesTransferred;
                IntPtr lpRetVal;

                if (m_ConnectionEstablished)
                {
                    lpRetVal = _MPUSBWrite(m_USBEndpointsOut[1], dataOut, bytesTransferred, ref bytesTransferredIn, COMMUNICATION_TIME_OUT);
                    if (lpRetVal.ToInt32() == MPUSB_SUCCESS)
                    {
                        // The write overwrote the count through ref, so it is reset to 64 before
                        // the read.
                        bytesTransferredIn = bytesTransferred;
                        lpRetVal = _MPUSBRead(m_USBEndpointsIn[1], dataIn, bytesTransferred, ref bytesTransferredIn, COMMUNICATION_TIME_OUT);
                        if (lpRetVal.ToInt32() == MPUSB_FAIL)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Caught by the catch below, so callers see "Sending command failed."
                        // wrapping this exception.
                        throw new CUSBConnectionException();
                    }
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new CUSBConnectionException("Sending command failed.", ex);
            }
        }

        /// <summary>
        /// Opens the port
        /// </summary>
        private IntPtr Open(Int32 instance, String vid_pid, String pEP, Int32 dwDir, Int32 dwReserved)
        {
            try
            {
                // A -1 handle is returned as is; only InitUSBConnection checks for it.
                return _MPUSBOpen(instance, vid_pid, pEP, dwDir, dwReserved);
            }
            catch (Exception ex)
            {
                throw new CUSBConnectionException("the opening of the port failed.", ex);
            }
        }

        /// <summary>
        /// Closes the port
        /// </summary>
        private Boolean Close(IntPtr handle)
        {
            try
            {
                // The native result is passed straight through; ReleaseUSBConnection does not look
                // at it.
                return _MPUSBClose(handle);
            }
            catch (Exception ex)
            {
                throw new CUSBConnectionException("the closing of the handle : " + handle.ToString() + " failed.", ex);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Is the connection valid
        /// </summary>
        public bool ConnectionEstablished
        {
            get { return m_ConnectionEstablished; }
        }
        #endregion
    }
}
