/*
 * Builds the packets sent to the device. Each CUSBPacket gets a header from BuildUsbHeader and a
 * data block, usually 56 bytes long. The get builders return a bare CUSBPacket, while the others
 * wrap their packets in a CPacketList. BuildSetCommand is the one builder that splits a payload
 * across several packets, numbering them from 1 and repeating the total size in every header. All
 * methods are static and keep no state.
 */
using System;
using System.Collections.Generic;
using static Velribex.DLL.Data.Jaco.CJacoStructures;
using Velribex.DLL.CommData.USB;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.USBManager.Utils
{
    public class CCommandFactory
    {
        #region Copyright
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        #endregion

        /// <summary>
        /// Builds a simple get command.
        /// </summary>
        /// <param name="command">command</param>
        /// <returns>CUSBPacket</returns>
        public static CUSBPacket BuildGetCommand(IDCommand command)
        {
            CUSBPacket packet = new CUSBPacket();
            // The header says packet 1 of 1 with a size field of 1, even though all 56 data bytes
            // are zero.
            byte[] usbHeader = BuildUsbHeader(1, 1, (short)command, 1);
            //DataValue data is blanked out :
            byte[] data = new byte[56];
            packet.UsbHeader = usbHeader;
            packet.Data = data;

            return packet;
        }

        /// <summary>
        /// Builds a calibrate command.
        /// </summary>
        /// <param name="val">value</param>
        /// <returns>CPacketList</returns>
        public static CPacketList SetZeroJointCommand(byte[] val)
        {
            CPacketList packetList = new CPacketList();
            CUSBPacket packet = new CUSBPacket();
            // The caller's array becomes the data as is, with no copy and no padding to 56 bytes;
            // the size field is its length cast to short.
            byte[] usbHeader = BuildUsbHeader(1, 1, (short)IDCommand.SetJointZero, (short)val.Length);
            byte[] data = val;
            packet.UsbHeader = usbHeader;
            packet.Data = data;

            packetList.List.Add(packet);
            return packetList;
        }

        public static CPacketList SetZeroTorqueSensorsCommand(byte[] val)
        {
            CPacketList packetList = new CPacketList();
            CUSBPacket packet = new CUSBPacket();
            // Same layout as SetZeroJointCommand: the caller's array is used unchanged as the
            // data, and its length goes in the size field.
            byte[] usbHeader = BuildUsbHeader(1, 1, (short)IDCommand.SetZeroTorqueSensor, (short)val.Length);
            byte[] data = val;
            packet.UsbHeader = usbHeader;
            packet.Data = data;

            packetList.List.Add(packet);
            return packetList;
        }

        public static CPacketList SetActuatorAddressCommand(byte[] val)
        {
            CPacketList packetList = new CPacketList();
            CUSBPacket packet = new CUSBPacket();
            // Same layout again; only the command id differs.
            byte[] usbHeader = BuildUsbHeader(1, 1, (short)IDCommand.SetActuatorAddress, (short)val.Length);
            byte[] data = val;
            packet.UsbHeader = usbHeader;
            packet.Data = data;

            packetList.List.Add(packet);
            return packetList;
        }

        /// <summary>
        /// Builds a get command.
        /// </summary>
        /// <param name="command">command</param>
        /// <param name="index">The index</param>
        /// <returns>CUSBPacket</returns>
        public static CUSBPacket BuildGetIndexedPositionCommand(IDCommand command, int index)
        {
            CUSBPacket packet = new CUSBPacket();
            // The size field stays 1 while the index fills the first four data bytes.
            byte[] usbHeader = BuildUsbHeader(1, 1, (short)command, 1);
            byte[] data = new byte[56];
            // Copies sizeof(int), which is 4 bytes; RawSerialize must return at least that many or
            // BlockCopy throws ArgumentException.
            Buffer.BlockCopy(CDataManipulator.RawSerialize(index), 0, data, 0, sizeof(int));
            packet.UsbHeader = usbHeader;
            packet.Data = data;

            return packet;
        }

        /// <summary>
        /// Builds a get command.
        /// </summary>
        /// <param name="command">command</param>
        /// <param name="index">The index</param>
        /// <returns>CUSBPacket</returns>
        public static CUSBPacket BuildGetIndexedErrorCommand(IDCommand command, int index)
        {
            CUSBPacket packet = new CUSBPacket();
            byte[] usbHeader = BuildUsbHeader(1, 1, (short)command, 1);
            byte[] data = new byte[56];
            // Built exactly as in BuildGetIndexedPositionCommand; only the command id passed in
            // differs.
            Buffer.BlockCopy(CDataManipulator.RawSerialize(index), 0, data, 0, sizeof(int));
            packet.UsbHeader = usbHeader;
            packet.Data = data;

            return packet;
        }

        /// <summary>
        /// Delete Protection Zone
        /// </summary>
        /// <returns>CPacketList</returns>
        public static CPacketList DeleteProtectionZoneCommand()
        {
            CPacketList packetList = new CPacketList();
            CUSBPacket packet = new CUSBPacket();
            // Commands without parameters carry a size field of 0 and 56 zero bytes.
            byte[] usbHeader = BuildUsbHeader(1, 1, (short)IDCommand.DeleteProtectionZoneList, 0);
            byte[] data = new byte[56];
            packet.UsbHeader = usbHeader;
            packet.Data = data;

            packetList.List.Add(packet);
            return packetList;
        }

        /// <summary>
        /// Delete the error log
        /// </summary>
        /// <returns>CPacketList</returns>
        public static CPacketList DeleteErrorLogCommand()
        {
            CPacketList packetList = new CPacketList();
            CUSBPacket packet = new CUSBPacket();
            byte[] usbHeader = BuildUsbHeader(1, 1, (short)IDCommand.DeleteLogError, 0);
            byte[] data = new byte[56];
            packet.UsbHeader = usbHeader;
            packet.Data = data;

            packetList.List.Add(packet);
            return packetList;
        }

        /// <summary>
        /// Erase the flash
        /// </summary>
        /// <param name="blockQuantity">The number of blocks</param>
        /// <returns>CPacketList</returns>
        public static CPacketList EraseFlash(int blockQuantity)
        {
            CPacketList packetList = new CPacketList();
            CUSBPacket packet = new CUSBPacket();
            // The size field is 0 even though the data carries the block count.
            byte[] usbHeader = BuildUsbHeader(1, 1, (short)IDCommand.EraseFlash, 0);
            byte[] data = new byte[56];
            // Copies the whole serialized int; blockQuantity is serialized twice, once for the
            // bytes and once for their length.
            Buffer.BlockCopy(CDataManipulator.RawSerialize(blockQuantity), 0, data, 0, CDataManipulator.RawSerialize(blockQuantity).Length);
            packet.UsbHeader = usbHeader;
            packet.Data = data;
            packetList.List.Add(packet);
            return packetList;
        }

        /// <summary>
        /// Erase trajctory
        /// </summary>
        /// <returns>CPacketList</returns>
        public static CPacketList EraseTrajectory()
        {
            CPacketList packetList = new CPacketList();
            CUSBPacket packet = new CUSBPacket();
            byte[] usbHeader = BuildUsbHeader(1, 1, (short)IDCommand.EraseTrajectory, 0);
            byte[] data = new byte[56];
            packet.UsbHeader = usbHeader;
            packet.Data = data;
            packetList.List.Add(packet);

            return packetList;
        }

        /// <summary>
        /// Builds the action command.
        /// </summary>
        /// <param name="command">The command</param>
        /// <param name="param">The param</param>
        public static CPacketList BuildActionCommand(IDCommand command, byte[] param)
        {
            CPacketList packetList = new CPacketList();
            CUSBPacket packet = new CUSBPacket();
            // param is copied to the start of a zeroed 56-byte block. A param longer than 56 bytes
            // makes BlockCopy throw ArgumentException, and a null param throws
            // ArgumentNullException.
            byte[] usbHeader = BuildUsbHeader(1, 1, (short)command, 0);
            byte[] data = new byte[56];
            Buffer.BlockCopy(param, 0, data, 0, param.Length);
            packet.UsbHeader = usbHeader;
            packet.Data = data;

            packetList.List.Add(packet);
            return packetList;
        }

        /// <summary>
        /// Builds a set command.
        /// </summary>
        /// <param name="idCommand">Command</param>
        /// <param name="data">Date</param>
        /// <returns>CPacketList</returns>
        public static CPacketList BuildSetCommand(
            bool speed, IDCommand idCommand, params byte[] data)
        {
            CPacketList packetList = new CPacketList();
            // Lengths are cast to short, so this arithmetic assumes at most 32767 bytes. For
            // example, 130 bytes give 2 full packets, 18 leftover bytes and a count of 3.
            short totalSize = (short)data.Length;
            short totalPacket = (short)(totalSize / 56);
            int incompletePacket = totalSize - (totalPacket * 56);
            short nbTotalPacket = totalPacket;
            if (incompletePacket > 0)
            {
                nbTotalPacket++;
            }
            // Full packets: packet n, counting from 1, carries bytes 56*(n-1) to 56*n-1, and every
            // header repeats the packet count and the total size.
            for (short idPacket = 0; idPacket < totalPacket; idPacket++)
            {
                CUSBPacket packet = new CUSBPacket();
                byte[] usbHeader = BuildUsbHeader((short)(idPacket + 1), nbTotalPacket, (short)idCommand, totalSize);
                byte[] sendData = new byte[56];
                Buffer.BlockCopy(data, (56 * idPacket), sendData, 0, 56);
                packet.UsbHeader = usbHeader;
                packet.Data = sendData;
                packetList.List.Add(packet);
            }
            if (incompletePacket > 0)
            {
                CUSBPacket packet = new CUSBPacket();
                // The last packet gets number totalPacket+1 (3 for 130 bytes) and carries the
                // leftover bytes, 112 to 129 in that example.
                byte[] usbHeader = BuildUsbHeader((short)(totalPacket + 1), nbTotalPacket, (short)idCommand, totalSize);
                byte[] sendData = new byte[incompletePacket];
                Buffer.BlockCopy(data, (56 * totalPacket), sendData, 0, incompletePacket);

                // Pads the block to 56 bytes by appending one zero byte per pass, 38 zeros in the
                // example.
                for (int i = 0; i < (56 - incompletePacket); ++i)
                {
                    byte[] array = new byte[] { 0 };
                    sendData = CDataManipulator.AppendArrays(sendData, array);
                }
                packet.UsbHeader = usbHeader;
                packet.Data = sendData;
                packetList.List.Add(packet);
            }
            // Empty data yields an empty list; a length that is a multiple of 56 produces no
            // padded packet.
            return packetList;
        }

        /// <summary>
        /// Builds the usb header.
        /// </summary>
        /// <param name="idPacket">Packet ID</param>
        /// <param name="nbTotalPacket">NbTotal packet</param>
        /// <param name="idCommand">Command ID</param>
        /// <param name="totalSize">Taille</param>
        /// <returns>Array of bytes contening Usb header</returns>
        public static byte[] BuildUsbHeader(
            short idPacket, 
            short nbTotalPacket, 
            short idCommand, 
            short totalSize)
        {
            // Serializes the four shorts with CDataManipulator and joins them in the order packet
            // number, packet count, command id, total size; the byte width of each part comes from
            // RawSerialize.
            byte[] result = new byte[0];
            result = CDataManipulator.AppendArrays(result, CDataManipulator.RawSerialize(idPacket));
            result = CDataManipulator.AppendArrays(result, CDataManipulator.RawSerialize(nbTotalPacket));
            result = CDataManipulator.AppendArrays(result, CDataManipulator.RawSerialize(idCommand));
            result = CDataManipulator.AppendArrays(result, CDataManipulator.RawSerialize(totalSize));
            return result;
        }
    }
}
