/*
 * Command that carries only its type, StartControlAPI. Its specific payload serializes to zero
 * bytes, and deserialization reads nothing, so any bytes after index are ignored.
 */
namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    /// <summary>
    /// This command starts the control API controller.
    /// </summary>
    public class CStartControlAPISwCmd : CTalviNiawareCommand
    {
        #region -- Constructors --
        public CStartControlAPISwCmd()
        {
            m_Type = Velribex.DLL.CommData.General.CDataType.SwCommandType.StartControlAPI;
        }
        #endregion

        #region -- Serialisation / Deserialisation --
        /// <summary>
        /// The command needs no parameters, so the empty array is its entire specific payload.
        /// </summary>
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
