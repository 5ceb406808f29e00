using Velribex.DLL.CommData.General;

namespace Velribex.DLL.CommData.SwApplication.Command.Diagnostic
{
    /// <summary>
    /// Class contains commands to write in order to delete the error log
    /// </summary>
    public class CDeleteErrorLogSwCmd:CTalviNiawareCommand
    {
        #region Constructors & Destructor
        /// <summary>
        /// Initializes a new instance of the CDeleteErrorLogSwCmd class.
        /// </summary>
        public CDeleteErrorLogSwCmd()
        {
            m_Type = CDataType.SwCommandType.DeleteErrorLog;
        }
        #endregion

        #region Private Methods
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];
            return rawData;
        }

        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
        }
        #endregion

        #region Properties
        #endregion

    }
}
