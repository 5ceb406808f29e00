/*
 * Holds the six header fields of a command and converts them to and from a byte block; Init resets
 * them to zero, false and the Default type. SerializeCommonData writes the fields in a fixed
 * order, and DeserializeCommonData reads them back in that same order from the start of an array.
 * DeserializeCommonData returns 24, the offset where the header ends.
 */
using System;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command
{
    public abstract class CSoftwareCommand
    {

       
        //Command
        protected int m_ID;
        protected CDataType.SwCommandType m_Type;
        protected uint m_Source;
        protected uint m_Destination;
        protected bool m_CommandResult; 

        //error code
        protected int m_errorCode;

        /// <summary>
        /// Calling Init here means every new command starts with zeroed fields and the Default
        /// type.
        /// </summary>
        public CSoftwareCommand() {
            Init();
        }

        public void Init() {
            ID = 0;
            m_Type = CDataType.SwCommandType.Default;
            m_Source = 0;
            m_Destination = 0;
            m_CommandResult = false;
            m_errorCode = 0;

        }

        /// <summary>
        /// rawBytes must hold at least 24 bytes from index 0, or BitConverter throws. Values are
        /// read in the machine's byte order.
        /// </summary>
        protected int DeserializeCommonData(byte[] rawBytes) {
            int startIndex = 0;

            m_ID = BitConverter.ToInt32(rawBytes, startIndex);
            startIndex += 4;

            // The cast accepts any uint, including values with no named SwCommandType member.
            m_Type = (CDataType.SwCommandType)BitConverter.ToUInt32(rawBytes, startIndex);
            startIndex += 4;

            m_Source = BitConverter.ToUInt32(rawBytes, startIndex);
            startIndex += 4;

            m_Destination = BitConverter.ToUInt32(rawBytes, startIndex);
            startIndex += 4;

            // ToBoolean reads only the byte at offset 16, and any nonzero byte means true.
            // Advancing 4 keeps the error code at offset 20.
            m_CommandResult = BitConverter.ToBoolean(rawBytes, startIndex);
            startIndex += 4;

            m_errorCode = BitConverter.ToInt32(rawBytes, startIndex);
            startIndex += 4;

            return 6 * 4; // the first 6 fields are fixed length (32-bit [4 bytes]) each: 4x6 = 24 bytes
        }

        /// <summary>
        /// The field order here must match DeserializeCommonData, or values land in the wrong
        /// fields when read back.
        /// </summary>
        protected byte[] SerializeCommonData()
        {
            // Starts empty, and each append returns the array grown by one field.
            byte[] bytes = new byte[0];

            bytes = CDataManipulator.AppendArrays(bytes, CDataManipulator.RawSerialize(m_ID));
            bytes = CDataManipulator.AppendArrays(bytes, CDataManipulator.RawSerialize((uint)m_Type));
            bytes = CDataManipulator.AppendArrays(bytes, CDataManipulator.RawSerialize(m_Source));
            bytes = CDataManipulator.AppendArrays(bytes, CDataManipulator.RawSerialize(m_Destination));
            bytes = CDataManipulator.AppendArrays(bytes, CDataManipulator.RawSerialize(m_CommandResult));
            bytes = CDataManipulator.AppendArrays(bytes, CDataManipulator.RawSerialize(m_errorCode));
            
            return bytes;
        }

        public int ErrorCode {
            get { return m_errorCode; }
            set { m_errorCode = value; }
        }
        public int ID {
            get { return m_ID; }
            set { m_ID = value; }
        }
        public CDataType.SwCommandType Type {
            get { return m_Type; }
            set { m_Type = value; }
        }
        public uint Source
        {
            get { return m_Source; }
            set { m_Source = value; }
        }
        public uint Destination
        {
            get { return m_Destination; }
            set { m_Destination = value; }
        }
        public bool CommandResult
        {
            get { return m_CommandResult; }
            set { m_CommandResult = value; }
        }
    }
}
