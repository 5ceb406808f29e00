/*
 * Command object for GetInfoFIFOTrajectory that writes and reads back two values of a
 * CInfoFIFOTrajectory: a FIFO count and a usage percentage.
 */
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;


namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
	public class CGetInfoFIFOTrajectorySwCmd : CTalviNiawareCommand
	{
		private CInfoFIFOTrajectory m_InfoFIFOTrajectory;

		public CGetInfoFIFOTrajectorySwCmd()
		{ 			
			m_Type = CDataType.SwCommandType.GetInfoFIFOTrajectory;
			// Created in the constructor because both overrides reach it through the property.
			m_InfoFIFOTrajectory = new CInfoFIFOTrajectory();
		}

		protected override byte[] GetSpecificRawData()
		{
			byte[] rawData = new byte[0];

			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(InfoFIFOTrajectory.StillInFIFO));
			rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(InfoFIFOTrajectory.UsePercentage));

			return rawData;
		}

		protected override void DeserializeSpecific(byte[] rawData, int index)
		{
			// Reads an Int32 then a Single, 8 bytes from index; the writer's order and these types
			// must stay matched.
			InfoFIFOTrajectory.StillInFIFO = System.BitConverter.ToInt32(rawData, index); index += 4;
			InfoFIFOTrajectory.UsePercentage = System.BitConverter.ToSingle(rawData, index); index += 4;
		}


		public CInfoFIFOTrajectory InfoFIFOTrajectory
		{
			get { return m_InfoFIFOTrajectory; }
			set { m_InfoFIFOTrajectory = value; }
		}
	}
}
