/*
 * Base for connection commands whose own payload is empty: GetSpecificRawData returns a
 * zero-length array and DeserializeSpecific reads nothing. Unlike its subclasses, this class sets
 * no m_Type.
 */
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command
{
    /// <summary>
    /// Base class for Connection related commands 
    /// </summary>
    public class CConnectionCommand : CTalviNiawareCommand
    {
        #region -- Constructors --
        public CConnectionCommand()
        {
        }
        #endregion

        #region -- Serialisation / Deserialisation --
        protected override byte[] GetSpecificRawData()
        {
            return new byte[0];
        }

        protected override void DeserializeSpecific(byte[] rawBytes, int index)
        {
        }
        #endregion

    }
}
