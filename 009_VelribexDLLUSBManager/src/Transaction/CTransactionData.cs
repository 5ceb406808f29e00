/*
 * Defines the USB enums and a header object, and converts the header to and from a 16-byte packet.
 * The RawPacket getter joins four 4-byte ints with CUtils.RawSerialize and CUtils.AppendArrays,
 * then writes the speed option into byte 9. Its setter, which the byte-array constructor also
 * uses, reads the fields back from fixed positions. The integer layout follows the machine's
 * native byte order.
 */
using System;
using Velribex.DLL.USBManager.Utils;

namespace Velribex.DLL.USBManager.Transaction
{
    public static class CTransactionData
    {
        const string Copyright_en = "Velribex inc -- Copyright 2006-2011 Velribex Incorporated. All rights reserved.";
        const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2011 Velribex Incorpore. Tous droits reserves.";

        public enum UsbAcknoledgement
        {
            Ack,
            Nack
        };

        public enum UsbErrorCode
        {
            NoError,
            TimeOut,
            DataCorrupt,
            ConnectionBreak,
            WrongDestination

        };

        /// <summary>
        /// The explicit 0 and 1 are the exact byte values that RawPacket writes to and reads from
        /// byte 9.
        /// </summary>
        public enum UsbOption
        {
            LowSpeed        = 0x00,
            HighSpeed       = 0x01
        };

        public class CVelribexHeader
        {
            const string Copyright_en = "Velribex inc -- Copyright 2006-2011 Velribex Incorporated. All rights reserved.";
            const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2011 Velribex Incorpore. Tous droits reserves.";

            private int m_SourceID;
            private int m_DestinationID;
            private UsbAcknoledgement m_Acknowledgement;
            private UsbOption m_Option;
            private UsbErrorCode m_ErrorCode;

            /// <summary>
            /// Defaults are -1 for both ids, Nack, low speed and no error.
            /// </summary>
            public CVelribexHeader()
            {
                m_SourceID = -1;
                m_DestinationID = -1;
                m_Acknowledgement = UsbAcknoledgement.Nack;
                m_Option = UsbOption.LowSpeed;
                m_ErrorCode = UsbErrorCode.NoError;
            }

            /// <summary>
            /// Every field comes from the RawPacket setter, so rawData needs at least 16 bytes.
            /// </summary>
            public CVelribexHeader(byte[] rawData)
            {
                RawPacket = rawData;
            }

            public CVelribexHeader(int sourceID, int destinationID, UsbAcknoledgement acknowledgement, UsbOption option, UsbErrorCode errorCode)
            {
                m_SourceID = sourceID;
                m_DestinationID = destinationID;
                m_Acknowledgement = acknowledgement;
                m_Option = option;
                m_ErrorCode = errorCode;
            }

            public int SourceID
            {
                get
                {
                    return m_SourceID;
                }

                set
                {
                     m_SourceID = value;
                }
            }

            public int DestinationID
            {
                get
                {
                    return m_DestinationID;
                }
                set
                {
                    m_DestinationID = value;
                }

            }

            public UsbAcknoledgement Acknowledgement
            {
                get
                {
                    return m_Acknowledgement;
                }

                set
                {
                    m_Acknowledgement = value;
                }
            }

            public UsbOption Option
            {
                get
                {
                    return m_Option;
                }

                set
                {
                    m_Option = value;
                }
            }

            public UsbErrorCode ErrorCode
            {
                get
                {
                    return m_ErrorCode;
                }

                set
                {
                    m_ErrorCode = value;
                }
            }

            public byte[] RawPacket
            {
                get
                {
                    // Layout built here is bytes 0-3 source id, 4-7 destination id, 8-11
                    // acknowledgement and 12-15 error code. Each field takes 4 bytes because
                    // Marshal.SizeOf of a boxed int is 4.
                    byte[] array = new byte[0];
                    array = CUtils.AppendArrays(array, CUtils.RawSerialize(m_SourceID));
                    array = CUtils.AppendArrays(array, CUtils.RawSerialize(m_DestinationID));
                    array = CUtils.AppendArrays(array, CUtils.RawSerialize((int)m_Acknowledgement));
                    array = CUtils.AppendArrays(array, CUtils.RawSerialize((int)m_ErrorCode));                   
                        
                    // Byte 9 lies inside the acknowledgement int, so the option overwrites that
                    // int's second byte. For Nack with HighSpeed on a little-endian machine, bytes
                    // 8-11 change from 01 00 00 00 to 01 01 00 00.
                    if(m_Option == UsbOption.LowSpeed)
                    {
                        array[9] = 0; // UsbOption.LowSpeed
                    }
                    else
                    {
                        array[9] = 1; // UsbOption.HighSpeed
                    }                        
                    return array;
                    
                }
                set
                {
                    byte[] array = value;
                    // BitConverter.ToInt32 needs 4 bytes from each offset, so a packet shorter
                    // than 16 bytes throws ArgumentException and a null packet throws
                    // ArgumentNullException.
                    m_SourceID = BitConverter.ToInt32(array, 0);
                    m_DestinationID = BitConverter.ToInt32(array, 4);
                    // Only byte 8 is read for the acknowledgement and only byte 9 for the option.
                    // On a little-endian machine this matches what the getter leaves there, so in
                    // the example above 01 01 reads back as Nack and HighSpeed.
                    m_Acknowledgement = (UsbAcknoledgement)array[8];
                    m_Option = (UsbOption)array[9];
                    m_ErrorCode = (UsbErrorCode)BitConverter.ToInt32(array, 12);

                }
            }
        }
    }
}
