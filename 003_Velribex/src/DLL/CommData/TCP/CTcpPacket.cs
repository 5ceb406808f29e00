/*
 * Wraps one fixed-length byte buffer holding a network packet: a 24-byte header of six 32-bit
 * unsigned fields, then 5600 raw data bytes, 5624 bytes in all. Each getter reads four bytes at
 * its field's offset with BitConverter, in the machine's byte order. Each setter copies four bytes
 * of RawSerialize output to the same offset. The data area is reached only through Data.
 */
using System;

using Velribex.DLL.Tools;
using Velribex.DLL.Tools.Data;


namespace Velribex.DLL.CommData.TCP
{
    public class CTcpPacket
    {
        #region Constante

        /// <summary>
        /// The six four-byte header fields, at offsets 0 to 20, fill exactly these 24 bytes, so
        /// adding a field needs a larger header size.
        /// </summary>
        public const int HEADER_SIZE = 24;
        public const int PACKET_SIZE = HEADER_SIZE + RAWDATA_SIZE;
        public const int RAWDATA_SIZE = 5600;

        public const int TCP_ID_PACKET = 0;
        public const int TCP_COMMAND_TYPE = 4;
        public const int TCP_ID_SOURCE = 8;
        public const int TCP_ID_DESTINATION = 12;
        public const int TCP_NB_DATA = 16;
        public const int TCP_NB_PACKET = 20;

        #endregion

        #region Attributes

        private byte[] m_data;

        #endregion

        #region Constructors
        public CTcpPacket()
        {
            Init();
        }
        #endregion Constructors

        #region Methods

        private void Init()
        {
            m_data = new byte[PACKET_SIZE];
        }

        public UInt32 GetIdPacket()
        {
            // The literal offsets 0 here and 4 in GetCommandType equal TCP_ID_PACKET and
            // TCP_COMMAND_TYPE and must change together with them.
            return System.BitConverter.ToUInt32(m_data, 0);
        }

        public UInt32 GetCommandType()
        {
            return System.BitConverter.ToUInt32(m_data, 4);
        }

        public UInt32 GetIdSource()
        {
            return System.BitConverter.ToUInt32(m_data, TCP_ID_SOURCE);
        }

        public UInt32 GetIdDestination()
        {
            return System.BitConverter.ToUInt32(m_data, TCP_ID_DESTINATION);
        }

        public UInt32 GetNbData()
        {
            return System.BitConverter.ToUInt32(m_data, TCP_NB_DATA);
        }

        public UInt32 GetNbPacket()
        {
            return System.BitConverter.ToUInt32(m_data, TCP_NB_PACKET);
        }

        public void SetIdPacket(UInt32 id)
        {
            // Buffer.BlockCopy throws if the serialized result holds fewer than four bytes, and
            // any bytes beyond four are ignored.
            System.Buffer.BlockCopy(CDataManipulator.RawSerialize(id), 0, m_data, TCP_ID_PACKET, 4);
        }

        public void SetCommandType(UInt32 type)
        {
            System.Buffer.BlockCopy(CDataManipulator.RawSerialize(type), 0, m_data, TCP_COMMAND_TYPE, 4);
        }

        public void SetIdSource(UInt32 id)
        {
            System.Buffer.BlockCopy(CDataManipulator.RawSerialize(id), 0, m_data, TCP_ID_SOURCE, 4);
        }

        public void SetIdDestination(UInt32 id)
        {
            System.Buffer.BlockCopy(CDataManipulator.RawSerialize(id), 0, m_data, TCP_ID_DESTINATION, 4);
        }

        public void SetNbData(UInt32 nbData)
        {
            System.Buffer.BlockCopy(CDataManipulator.RawSerialize(nbData), 0, m_data, TCP_NB_DATA, 4);
        }

        public void SetNbPacket(UInt32 nbPacket)
        {
            System.Buffer.BlockCopy(CDataManipulator.RawSerialize(nbPacket), 0, m_data, TCP_NB_PACKET, 4);
        }
        #endregion Methods

        #region Methods_Properties
        public byte[] Data
        {
            get
            {
                // The internal array itself is returned, so writes into it change this packet
                // directly.
                return m_data;
            }
            set
            {
                // Any array is accepted without a length check. A null or shorter array makes a
                // getter throw once its offset plus four passes the end.
                m_data = value;
            }
        }

        #endregion Methods_Properties
    }
}
