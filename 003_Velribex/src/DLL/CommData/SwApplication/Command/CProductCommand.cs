using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command
{
    /// <summary>
    /// Base class that defines the product Jaco commands (special commands).
    /// </summary>
    public class CProductCommand : CTalviNiawareCommand
    {
        #region -- Constructors --
        public CProductCommand()
        {
        }
        #endregion

        #region -- Serialisation / Deserialisation --
        protected override byte[] GetSpecificRawData() { return new byte[0]; }

        protected override void DeserializeSpecific(byte[] rawBytes, int index) { }
        #endregion
    
    }
}
