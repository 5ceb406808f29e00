/*
 * Command identified only by its RestoreFactorySettings type. It contributes no payload bytes when
 * serialized and reads none when deserialized.
 */
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Diagnostic.Tool
{
    /// <summary>
    /// This command will restore factory settings
    /// </summary>
    public class CRestoreFactoryDefaultSwCmd : CTalviNiawareCommand
    {
        #region -- Constructors --
        public CRestoreFactoryDefaultSwCmd()
        {
            // Setting m_Type is the only step that separates this request from the other
            // payload-free commands.
            m_Type = Velribex.DLL.CommData.General.CDataType.SwCommandType.RestoreFactorySettings;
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
