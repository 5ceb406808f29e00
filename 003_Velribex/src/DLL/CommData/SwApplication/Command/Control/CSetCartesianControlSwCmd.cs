/*
 * Command for SetArmCartesianControl with an empty payload; serialization yields zero bytes and
 * deserialization leaves the object unchanged.
 */
using Velribex.DLL.CommData.General;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
	public class CSetCartesianControlSwCmd : CTalviNiawareCommand
	{
		public CSetCartesianControlSwCmd()
		{
			m_Type = CDataType.SwCommandType.SetArmCartesianControl;
		}

		protected override byte[] GetSpecificRawData()
		{
			byte[] rawData = new byte[0];
			
			return rawData;
		}

		protected override void DeserializeSpecific(byte[] rawData, int index)
		{
		}
	}
}
