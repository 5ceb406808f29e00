/*
 * Command object for GetPositionCurrentActuators holding two CAngularInfo sets of six joint
 * values, one named Angles and one Current. The payload is the six Angles joints followed by the
 * six Current joints, and DeserializeSpecific reads twelve 4-byte singles back in that same order,
 * so the two blocks cannot be swapped on one side only. The constructor tags the instance with its
 * command code and creates both sets.
 */
using Velribex.DLL.Data.Util;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;


namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    public class CGetPositionCurrentActuatorsSwCmd : CTalviNiawareCommand
    {
        private CAngularInfo m_Angles;
        private CAngularInfo m_Current;

        public CGetPositionCurrentActuatorsSwCmd()
        {
            m_Type = CDataType.SwCommandType.GetPositionCurrentActuators;
            m_Angles = new CAngularInfo();
            // Both sets exist from construction on because each override dereferences them; the
            // setters store whatever is passed, so a null would make the overrides throw.
            m_Current = new CAngularInfo();

        }

        /// <summary>
        /// Writes Joint1 through Joint6 in ascending order for each set, which is the order the
        /// reader assumes.
        /// </summary>
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];

            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Angles.Joint1) );
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Angles.Joint2) );
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Angles.Joint3) );
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Angles.Joint4) );
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Angles.Joint5) );
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Angles.Joint6) );

            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Current.Joint1));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Current.Joint2));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Current.Joint3));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Current.Joint4));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Current.Joint5));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Current.Joint6));

            return rawData;
        }

        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // Needs index + 48 bytes in rawData (12 values of 4 bytes); a shorter buffer makes
            // BitConverter throw before all fields are filled, leaving the earlier joints already
            // updated.
            m_Angles.Joint1 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_Angles.Joint2 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_Angles.Joint3 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_Angles.Joint4 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_Angles.Joint5 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_Angles.Joint6 = System.BitConverter.ToSingle(rawData, index); index += 4;

            // Current values start 24 bytes after the original index, right after the six angles.
            m_Current.Joint1 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_Current.Joint2 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_Current.Joint3 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_Current.Joint4 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_Current.Joint5 = System.BitConverter.ToSingle(rawData, index); index += 4;
            m_Current.Joint6 = System.BitConverter.ToSingle(rawData, index); index += 4;


        }

        public CAngularInfo Current
        {
            get { return m_Current; }
            set { m_Current = value; }
        }

        public CAngularInfo Angles
        {
            get { return m_Angles; }
            set { m_Angles = value; }
        }
    }
}
