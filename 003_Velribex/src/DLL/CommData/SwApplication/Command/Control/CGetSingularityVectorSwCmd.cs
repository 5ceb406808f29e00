/*
 * Command object for GetSingularityVector that carries a CSingularityVector: two counts, two
 * distances and a repulsion vector split into three position and three rotation components. The
 * serializer and DeserializeSpecific share a fixed layout of ten 4-byte fields, two Int32 counts
 * followed by eight singles. Both overrides go through the SingularityVector property, so whatever
 * instance it holds is what gets written or filled.
 */
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;


namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    public class CGetSingularityVectorSwCmd : CTalviNiawareCommand
    {
        private CSingularityVector m_SingularityVector;

        public CGetSingularityVectorSwCmd()
        { 			
            m_Type = CDataType.SwCommandType.GetSingularityVector;
            m_SingularityVector = new CSingularityVector();
        }

        /// <summary>
        /// Field order is the wire layout: NbSingularity, NbSingularityTheta, the two distances,
        /// Position[0..2], Rotation[0..2]; changing it here without changing DeserializeSpecific
        /// misaligns every later value.
        /// </summary>
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];

            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(SingularityVector.NbSingularity));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(SingularityVector.NbSingularityTheta));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(SingularityVector.SingularityDistance));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(SingularityVector.SingularityThetaDistance));
            // Indexes 0 to 2 of both arrays are used, so RepulsionVector and its Position and
            // Rotation arrays must be non-null with at least three entries each.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(SingularityVector.RepulsionVector.Position[0]));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(SingularityVector.RepulsionVector.Position[1]));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(SingularityVector.RepulsionVector.Position[2]));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(SingularityVector.RepulsionVector.Rotation[0]));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(SingularityVector.RepulsionVector.Rotation[1]));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(SingularityVector.RepulsionVector.Rotation[2]));

            return rawData;
        }

        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // Reads 40 bytes from index; for example with index 8 the counts come from bytes 8 and
            // 12, the distances from 16 and 20, the position from 24 to 32 and the rotation from
            // 36 to 44, so rawData must be at least 48 bytes long.
            SingularityVector.NbSingularity = System.BitConverter.ToInt32(rawData,index); index +=4;
            SingularityVector.NbSingularityTheta = System.BitConverter.ToInt32(rawData,index); index +=4;
            SingularityVector.SingularityDistance = System.BitConverter.ToSingle(rawData,index); index +=4;
            SingularityVector.SingularityThetaDistance = System.BitConverter.ToSingle(rawData,index); index +=4;
            SingularityVector.RepulsionVector.Position[0] = System.BitConverter.ToSingle(rawData,index); index +=4;
            SingularityVector.RepulsionVector.Position[1] = System.BitConverter.ToSingle(rawData,index); index +=4;
            SingularityVector.RepulsionVector.Position[2] = System.BitConverter.ToSingle(rawData,index); index +=4;
            SingularityVector.RepulsionVector.Rotation[0] = System.BitConverter.ToSingle(rawData,index); index +=4;
            SingularityVector.RepulsionVector.Rotation[1] = System.BitConverter.ToSingle(rawData,index); index +=4;
            SingularityVector.RepulsionVector.Rotation[2] = System.BitConverter.ToSingle(rawData,index); index +=4;
        }

        public CSingularityVector SingularityVector
        {
            get { return m_SingularityVector; }
            set { m_SingularityVector = value; }
        }
    }
}
