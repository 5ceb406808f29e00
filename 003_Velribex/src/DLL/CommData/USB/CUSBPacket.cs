/*
 * Holds one packet as three byte arrays, a 16-byte leading header, a USB header and a data block,
 * and offers accessors for four 16-bit fields of the USB header. The constructor allocates only
 * the 16-byte header, so UsbHeader (at least 8 bytes) and Data must be assigned before the
 * raw-packet builder or any Set or Get accessor runs.
 */
using System;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.USB
{
	public class CUSBPacket
	{
		private const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
		private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";


		private byte[] m_UsbHeader;
		private byte[] m_VelribexHeader;
		private byte[] m_Data;

		public CUSBPacket()
		{
			m_VelribexHeader = new byte[16];
		}

		public byte[] GetRawVelribexPacket()
		{
			// Output order is the 16-byte header, then UsbHeader, then Data; with an 8-byte
			// UsbHeader and 20 data bytes the result is 44 bytes, the USB header at offset 16 and
			// the data at offset 24.
			byte[] b_ReturnedData = new byte[m_UsbHeader.Length + m_VelribexHeader.Length + m_Data.Length];

			//Copie l'entête de l'interface usb
			System.Buffer.BlockCopy(m_VelribexHeader, 0, b_ReturnedData, 0, m_VelribexHeader.Length);

			//Copie l'entête du JACO en utilisation usb
			System.Buffer.BlockCopy(m_UsbHeader, 0, b_ReturnedData, m_VelribexHeader.Length, m_UsbHeader.Length);

			//Copie les données envoyées au jaco
			System.Buffer.BlockCopy(m_Data, 0, b_ReturnedData, m_VelribexHeader.Length + m_UsbHeader.Length, m_Data.Length);

			return b_ReturnedData;
		}

		/*IdPacket - Numéro de l'ensemble du paquet complet dans le protocole USB*/
		public void SetIdPacket(UInt16 idPacket)
		{
			// USB header layout used by these accessors: offset 0 packet id, 2 packet quantity, 4
			// command id, 6 command size, two bytes each.
			System.Buffer.BlockCopy(CDataManipulator.RawSerialize((Int16)idPacket), 0, m_UsbHeader, 0, 2);
		}
		public UInt16 GetIdPacket()
		{
			UInt16 idPacket = System.BitConverter.ToUInt16(m_UsbHeader, 0);
			return idPacket;
		}

		/*IdCommand - Command quest demandée au JACO*/
		public void SetIdCommand(UInt16 idCommand)
		{
			System.Buffer.BlockCopy(Tools.Data.CDataManipulator.RawSerialize((Int16)idCommand), 0, m_UsbHeader, 4, 2);
		}
		public UInt16 GetIdCommand()
		{
			UInt16 idCommand = System.BitConverter.ToUInt16(m_UsbHeader, 4);
			return idCommand;
		}

		/// <summary>
		/// True only when both the packet id and the command id in UsbHeader equal the expected
		/// values; one mismatch is enough to return false.
		/// </summary>
		public bool ValidJacoHeader(UInt16 idPacket, UInt16 idCommand)
		{
			bool validHeader = true;

			if (idPacket != GetIdPacket())
			{
				validHeader = false;
			}

			if (idCommand != GetIdCommand())
			{
				validHeader = false;
			}

			return validHeader;
		}

		/*CommandSize - Taille en octets de la commande envoyée par le client*/
		public void SetCommandSize(UInt16 commandSize)
		{
			System.Buffer.BlockCopy(CDataManipulator.RawSerialize(commandSize), 0, m_UsbHeader, 6, 2);
		}
		public UInt16 GetCommandSize()
		{
			UInt16 commandSize = System.BitConverter.ToUInt16(m_UsbHeader, 6);
			return commandSize;
		}

		/*PacketQuantity - Nombre de paquets à envoyer avec cet IddPacket*/
		public void SetPacketQuantity(UInt16 packetQuantity)
		{
			System.Buffer.BlockCopy(CDataManipulator.RawSerialize((Int16)packetQuantity), 0, m_UsbHeader, 2, 2);
		}
		public UInt16 GetPacketQuantity()
		{
			UInt16 packetQuantity = System.BitConverter.ToUInt16(m_UsbHeader, 2);
			return packetQuantity;
		}


		public byte[] UsbHeader
		{
			get { return m_UsbHeader; }
			set { m_UsbHeader = value; }
		}
		public byte[] VelribexHeader
		{
			get { return m_VelribexHeader; }
			set { m_VelribexHeader = value; }
		}
		public byte[] Data
		{
			get { return m_Data; }
			set { m_Data = value; }
		}
	}
}
