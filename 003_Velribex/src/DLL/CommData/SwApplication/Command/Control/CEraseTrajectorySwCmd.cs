using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    public class CEraseTrajectorySwCmd : CTalviNiawareCommand
    {

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>
        /// Class default Constructor.
        /// </remarks>
        public CEraseTrajectorySwCmd()
        {
            m_Type = CDataType.SwCommandType.EraseTrajectory;
        }

        /// <summary>
        /// Allow to get specific data of the command in raw byte format.
        /// </summary>
        /// <returns>Return the specific raw data.</returns>
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];
            return rawData; //We return the serialized data.
        }

        /// <summary>
        /// Allow to deserialize specific data of the command.
        /// </summary>
        /// <param name="rawData">Raw byte array containing the header information to deserialize.</param>
        /// <param name="index">Index from where to start reading the raw buffer.</param>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
        }
    }
}
