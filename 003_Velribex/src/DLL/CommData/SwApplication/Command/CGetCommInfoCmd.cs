using System;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command
{
    /// <summary>
    /// Command to get the information of the device.
    /// </summary>
    public class CGetCommInfoCmd : CConnectionCommand
    {
        //Fields
        private uint m_ProductAvailableJaco; //Number of Jaco available.
        private uint m_ProductCount; //Number of Product connected.
        private int m_NextAvailableJacoID; //ID of the first detected available Jaco.

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>
        /// Class default Constructor.
        /// </remarks>
        public CGetCommInfoCmd()
        {
            m_Type = CDataType.SwCommandType.GetCommunicationInfo;
            m_ProductAvailableJaco = 0;
            m_NextAvailableJacoID = 0;
        }

        /// <summary>
        /// Allow to get specific data of the command in raw byte format.
        /// </summary>
        /// <returns>Return the specific raw data.</returns>
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ProductAvailableJaco));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(ProductCount));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_NextAvailableJacoID));
            return rawData; //We return the serialized data.
        }

        /// <summary>
        /// Allow to deserialize specific data of the command.
        /// </summary>
        /// <param name="rawBytes">Raw byte array containing the header information to deserialize.</param>
        /// <param name="index">Index from where to start reading the raw buffer.</param>
        protected override void DeserializeSpecific(byte[] rawBytes, int index)
        {
            m_ProductAvailableJaco = BitConverter.ToUInt32(rawBytes, index);
            index += 4;
            m_ProductCount = BitConverter.ToUInt32(rawBytes, index);
            index += 4;

            m_NextAvailableJacoID = (int)(m_ProductCount - m_ProductAvailableJaco);
            if (m_NextAvailableJacoID >= m_ProductCount)
                m_NextAvailableJacoID = -1;
        }

        /// <summary>
        /// Number of products connected.
        /// </summary>
        public uint ProductCount
        {
            get { return m_ProductCount; }
            set { m_ProductCount = value; }
        }

        /// <summary>
        /// Number of available arm for control.
        /// </summary>
        public uint ProductAvailableJaco
        {
            get { return m_ProductAvailableJaco; }
            set { m_ProductAvailableJaco = value; }
        }

        /// <summary>
        /// ID of the first detected arm.
        /// </summary>
        public int NextAvailableJacoID
        {
            get { return m_NextAvailableJacoID; }
            set { m_NextAvailableJacoID = value; }
        }
    }
}
