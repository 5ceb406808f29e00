/*
 * Command of type DeleteProtectionZoneList that carries no payload of its own: it serializes to an
 * empty byte array and reads nothing back.
 */
namespace Velribex.DLL.CommData.SwApplication.Command.Configurations
{
    public class CDeleteAllProtectionZoneSwCmd : CTalviNiawareCommand
    {
        public CDeleteAllProtectionZoneSwCmd() : base()
        {
            m_Type = General.CDataType.SwCommandType.DeleteProtectionZoneList;
        }

        protected override byte[] GetSpecificRawData()
        {
            byte[] RawData = new byte[0];
            return RawData;
        }

        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
        }
    }
}
