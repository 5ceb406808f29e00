/*
 * Builds and parses the payload of the peripheral information command around one
 * CPeripheralInformation object. GetSpecificRawData writes six integer fields followed by the
 * serial number and part number strings. DeserializeSpecific reads them back in the same order,
 * taking each integer as 4 bytes and each string as 20 ASCII bytes, so a reply spans 64 bytes from
 * index.
 */
using System;
using System.Text;

using Velribex.DLL.CommData.General;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Tools.Data;


namespace Velribex.DLL.CommData.SwApplication.Command.Diagnostic
{
    /// <summary>
    /// Class contains commands to write in order to get peripheral informations.
    /// </summary>
    public class CGetPeripheralInfoSwCmd:CTalviNiawareCommand
    {
        /// <summary>
        /// Created in the constructor so serialization has an object to read. DeserializeSpecific
        /// overwrites its fields in place instead of replacing it, so a reference taken earlier
        /// through the property also sees the parsed values.
        /// </summary>
        private CPeripheralInformation m_PeripheralInformation;

        #region Constructors & Destructor
        /// <summary>
        /// Initializes a new instance of the 
        /// CGetPeripheralInfoSwCmd class.
        /// </summary>
        public CGetPeripheralInfoSwCmd()
        {
            m_Type = CDataType.SwCommandType.GetPeripheralInformations;
            m_PeripheralInformation = new CPeripheralInformation();
        }
        #endregion

        #region Private Methods
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PeripheralInformation.DeviceID));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PeripheralInformation.VersionCode));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PeripheralInformation.DeviceConnected));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PeripheralInformation.DeviceInUsed));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PeripheralInformation.Address));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PeripheralInformation.Expansion1));
            // Both strings pass through StringFormat before conversion. The reader takes exactly
            // 20 bytes for each, so the written form must have that width for the two sides to
            // stay aligned.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.StrToByteArray(CJacoStructures.StringFormat(m_PeripheralInformation.SerialNumber)));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.StrToByteArray(CJacoStructures.StringFormat(m_PeripheralInformation.PartNumber)));
            return rawData;
        }

        /// <summary>
        /// Reads in BitConverter's machine byte order. The buffer needs at least 64 bytes from
        /// index: 6 × 4 for the integers and 2 × 20 for the strings.
        /// </summary>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            ASCIIEncoding enc = new ASCIIEncoding();

            m_PeripheralInformation.DeviceID = BitConverter.ToInt32(rawData, index);
            index += 4;
            m_PeripheralInformation.VersionCode = BitConverter.ToInt32(rawData, index);
            index += 4;
            m_PeripheralInformation.DeviceConnected = BitConverter.ToInt32(rawData, index);
            index += 4;
            m_PeripheralInformation.DeviceInUsed = BitConverter.ToInt32(rawData, index);
            index += 4;
            m_PeripheralInformation.Address = BitConverter.ToInt32(rawData, index);
            index += 4;
            m_PeripheralInformation.Expansion1 = BitConverter.ToInt32(rawData, index);
            index += 4;
            // ASCII decoding of a fixed 20-byte field yields one character per byte, including any
            // trailing fill, so the resulting string is always 20 characters long.
            m_PeripheralInformation.SerialNumber = enc.GetString(rawData, index, 20);
            index += 20;
            m_PeripheralInformation.PartNumber = enc.GetString(rawData, index, 20);
            index += 20;
        }
        #endregion

        #region Properties
        public CPeripheralInformation PeripheralInformation
        {
            get { return m_PeripheralInformation; }
            set { m_PeripheralInformation = value; }
        }
        #endregion

    }
}
