/*
 * Command for SetJointZero whose payload is a raw byte buffer, ParamData, sized PARAMDATA_SIZE (4)
 * at construction and sent unchanged.
 */
using System;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Diagnostic.Tool
{
    public class CSetJointZeroSwCmd : CTalviNiawareCommand
    {
        public const int PARAMDATA_SIZE = 4;

        private Byte[] m_ParamData;

        public CSetJointZeroSwCmd()
        {
            m_Type = CDataType.SwCommandType.SetJointZero;
            m_ParamData = new byte[PARAMDATA_SIZE];
        }
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];

            rawData = CDataManipulator.AppendArrays(rawData, ParamData);

            return rawData;
        }

        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // Copies exactly 4 bytes from index into the existing ParamData array, so ParamData
            // must be at least 4 bytes long and rawData must hold index + 4 bytes.
            Buffer.BlockCopy(rawData, index, ParamData, 0, PARAMDATA_SIZE);
            index += PARAMDATA_SIZE;
        }

        public byte[] ParamData
        {
            get { return m_ParamData; }
            set { m_ParamData = value; }
        }


    }
}
