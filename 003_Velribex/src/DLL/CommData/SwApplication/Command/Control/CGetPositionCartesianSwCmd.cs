/*
 * Command object for GetPositioningCartesianInfo, holding a CCartesianInfo for position,
 * orientation and the three fingers. Writing and reading share one nine-field layout of 4-byte
 * singles, position first, then the three angles, then the fingers. The constructor sets m_Type to
 * the command code and builds the info object the overrides work on.
 */
using Velribex.DLL.Data.Util;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
	public class CGetPositionCartesianSwCmd : CTalviNiawareCommand
	{
		private CCartesianInfo m_PositionCartesian;

		public CGetPositionCartesianSwCmd()
		{
			m_Type = CDataType.SwCommandType.GetPositioningCartesianInfo;
			// Must exist before either override runs; replacing it through PositionCartesian with
			// null would make both dereferences throw.
			m_PositionCartesian = new CCartesianInfo();
		}

		protected override byte[] GetSpecificRawData()
		{
			byte[] rawData = new byte[0];

			// Field order here is the wire order and has to match the reads in DeserializeSpecific
			// one for one.
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PositionCartesian.X));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PositionCartesian.Y));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PositionCartesian.Z));

			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PositionCartesian.ThetaX));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PositionCartesian.ThetaY));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PositionCartesian.ThetaZ));

			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PositionCartesian.Finger1));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PositionCartesian.Finger2));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PositionCartesian.Finger3));

			return rawData;
		}

		protected override void DeserializeSpecific(byte[] rawData, int index)
		{
			// Needs index + 36 bytes in rawData; if the buffer is shorter, BitConverter throws
			// after the earlier fields have already been overwritten.
			m_PositionCartesian.X = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_PositionCartesian.Y = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_PositionCartesian.Z = System.BitConverter.ToSingle(rawData, index); index += 4;

			m_PositionCartesian.ThetaX = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_PositionCartesian.ThetaY = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_PositionCartesian.ThetaZ = System.BitConverter.ToSingle(rawData, index); index += 4;

			m_PositionCartesian.Finger1 = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_PositionCartesian.Finger2 = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_PositionCartesian.Finger3 = System.BitConverter.ToSingle(rawData, index); index += 4;
		}


		public CCartesianInfo PositionCartesian
		{
			get { return m_PositionCartesian; }
			set { m_PositionCartesian = value; }
		}
	}
}
