using System;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command
{
    /// <summary>
    /// Command to initiate the connection with the device.
    /// </summary>
    public class CInitConnectionCmd : CConnectionCommand
    {
        //Fields
        private uint m_CommPort; //Communication port of the device (0-3.)
        private int m_ConnectionID; //ID of the device to connect.

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>
        /// Class default Constructor.
        /// </remarks>
        public CInitConnectionCmd()
        {
            m_Type = CDataType.SwCommandType.InitConnection;
            m_CommPort = 0;
            m_ConnectionID = 0;
        }

        /// <summary>
        /// Allow to get specific data of the command in raw byte format.
        /// </summary>
        /// <returns>Return the specific raw data.</returns>
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];  //We cannot pass a type we don't know the size yet to the serializer.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(CommPort));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ConnectionID));
            return rawData; //We return the serialized data.
        }

        /// <summary>
        /// Allow to deserialize specific data of the command.
        /// </summary>
        /// <param name="rawData">Raw byte array containing the header information to deserialize.</param>
        /// <param name="index">Index from where to start reading the raw buffer.</param>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            CommPort = BitConverter.ToUInt32(rawData, index); index += 4;
            m_ConnectionID = BitConverter.ToInt32(rawData, index); index += 4;
        }

        /// <summary>
        /// ID of the device that has been connected to.
        /// </summary>
        public int ConnectionID
        {
            get { return m_ConnectionID; }
            set { m_ConnectionID = value; }
        }

        /// <summary>
        /// Communication port of the device (0-3.)
        /// </summary>
        public uint CommPort
        {
            get { return m_CommPort; }
            set { m_CommPort = value; }
        }
    }
}
