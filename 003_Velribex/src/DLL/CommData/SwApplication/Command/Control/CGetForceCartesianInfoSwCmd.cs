/*
 * Command object for GetForceCartesianInfo that carries one CCartesianInfo: three linear values,
 * three angular values and three finger values. The serializer appends the nine fields in the
 * order X, Y, Z, ThetaX, ThetaY, ThetaZ, Finger1 to Finger3, and DeserializeSpecific reads nine
 * 4-byte singles in the same order. The constructor sets the command code and allocates the info
 * object.
 */
using Velribex.DLL.Data.Util;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    public class CGetForceCartesianInfoSwCmd : CTalviNiawareCommand
    {
        private CCartesianInfo m_ForceCartesian;

        public CGetForceCartesianInfoSwCmd()
        {
            m_Type = CDataType.SwCommandType.GetForceCartesianInfo;
            // Allocated here because both overrides read or write its fields without checking for
            // null.
            m_ForceCartesian = new CCartesianInfo();

        }

        /// <summary>
        /// Starts from an empty array and appends each field in turn, so the payload length is the
        /// sum of the serialized field sizes.
        /// </summary>
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];

            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ForceCartesian.X));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ForceCartesian.Y));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ForceCartesian.Z));

            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ForceCartesian.ThetaX));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ForceCartesian.ThetaY));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ForceCartesian.ThetaZ));

            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ForceCartesian.Finger1));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ForceCartesian.Finger2));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ForceCartesian.Finger3));

            return rawData;
        }

        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // Reads 36 bytes starting at index; for example with index 4 the values come from
            // bytes 4, 8, ... 36 and rawData must be at least 40 bytes long, otherwise
            // BitConverter throws partway through.
            m_ForceCartesian.X = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_ForceCartesian.Y = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_ForceCartesian.Z = System.BitConverter.ToSingle(rawData, index); index += 4;

            m_ForceCartesian.ThetaX = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_ForceCartesian.ThetaY = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_ForceCartesian.ThetaZ = System.BitConverter.ToSingle(rawData, index); index += 4;

            m_ForceCartesian.Finger1 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_ForceCartesian.Finger2 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_ForceCartesian.Finger3 = System.BitConverter.ToSingle(rawData, index); index += 4;
        }

        public CCartesianInfo ForceCartesian
        {
            get { return m_ForceCartesian; }
            set { m_ForceCartesian = value; }
        }
    }
}
