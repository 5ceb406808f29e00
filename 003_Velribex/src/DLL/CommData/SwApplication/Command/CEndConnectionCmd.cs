/*
 * Connection command that only sets its m_Type to EndConnection. Its specific payload serializes
 * to zero bytes, and deserialization consumes nothing from rawData.
 */
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command
{
    /// <summary>
    /// This requests disconnects the ethernet link between switch and the talviniaware 
    /// </summary>
    public class CEndConnectionCmd : CConnectionCommand
    {
        #region -- Constructors --
        public CEndConnectionCmd()
        {
            // The type is the only thing that sets this request apart from a plain
            // CConnectionCommand.
            m_Type = Velribex.DLL.CommData.General.CDataType.SwCommandType.EndConnection;
        }
        #endregion

        #region -- Serialisation / Deserialisation --
        protected override byte[] GetSpecificRawData()
        {
            byte[] data = new byte[0];
            return data;
        }

        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
        }
        #endregion
    }
}
