/*
 * Command object for the GetCommandCartesianInfo request, carrying one CCartesianInfo made of
 * three position values, three angles and three finger values. GetSpecificRawData writes those
 * nine fields in a fixed order, and DeserializeSpecific reads them back in that same order as
 * 4-byte singles, so the two overrides must be changed together. The constructor tags the instance
 * with its command code and creates the info object both overrides use.
 */
using Velribex.DLL.Data.Util;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;


namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
	public class CGetCommandCartesianInfoSwCmd : CTalviNiawareCommand
	{
		private CCartesianInfo m_CommandCartesian;

		public CGetCommandCartesianInfoSwCmd()
		{ 			
			m_Type = CDataType.SwCommandType.GetCommandCartesianInfo;
			// Created up front because both overrides dereference it; the CommandCartesian setter
			// stores whatever it gets, so a null there makes either override throw.
			m_CommandCartesian = new CCartesianInfo();
		}

		protected override byte[] GetSpecificRawData()
		{
			byte[] rawData = new byte[0];

			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CommandCartesian.X));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CommandCartesian.Y));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CommandCartesian.Z));

			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CommandCartesian.ThetaX));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CommandCartesian.ThetaY));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CommandCartesian.ThetaZ));

			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CommandCartesian.Finger1));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CommandCartesian.Finger2));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CommandCartesian.Finger3));

			return rawData;
		}

		protected override void DeserializeSpecific(byte[] rawData, int index)
		{
			// Consumes 36 bytes from index (9 values of 4 bytes); rawData must hold at least index
			// + 36 bytes or BitConverter throws, and the advanced index stays local to this
			// method.
			m_CommandCartesian.X = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_CommandCartesian.Y = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_CommandCartesian.Z = System.BitConverter.ToSingle(rawData, index); index += 4;

			m_CommandCartesian.ThetaX = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_CommandCartesian.ThetaY = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_CommandCartesian.ThetaZ = System.BitConverter.ToSingle(rawData, index); index += 4;

			m_CommandCartesian.Finger1 = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_CommandCartesian.Finger2 = System.BitConverter.ToSingle(rawData, index); index += 4;
			m_CommandCartesian.Finger3 = System.BitConverter.ToSingle(rawData, index); index += 4;
		}

		public CCartesianInfo CommandCartesian
		{
			get { return m_CommandCartesian; }
			set { m_CommandCartesian = value; }
		}
	}
}
