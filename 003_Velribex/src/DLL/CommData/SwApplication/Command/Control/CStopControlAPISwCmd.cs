/*
 * Command that carries only its type, StopControlAPI. Like CStartControlAPISwCmd, its specific
 * payload is empty when serialized, and deserialization leaves rawData unread.
 */
namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    /// <summary>
    /// This command stops the control API controller.
    /// </summary>
    public class CStopControlAPISwCmd : CTalviNiawareCommand
    {
        #region -- Constructors --
        public CStopControlAPISwCmd()
        {
            m_Type = Velribex.DLL.CommData.General.CDataType.SwCommandType.StopControlAPI;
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
