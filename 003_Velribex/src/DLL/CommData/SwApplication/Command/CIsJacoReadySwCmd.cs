/*
 * Defines the IsJacoReady software command, which carries only its type: serializing adds no
 * payload bytes, and deserializing reads none.
 */
using Velribex.DLL.CommData.General;

namespace Velribex.DLL.CommData.SwApplication.Command
{
    public class CIsJacoReadySwCmd : CTalviNiawareCommand
    {
        public CIsJacoReadySwCmd()
        {
            m_Type = CDataType.SwCommandType.IsJacoReady;
        }

        protected override byte[] GetSpecificRawData()
        {
            byte[] data = new byte[0];
 
            return data;
        }

        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
           
        }
    }
}
