using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Configurations
{
    /// <summary>
    /// Class that represent Product configurations command to get code version information
    /// </summary>
    public class CGetCodeVersionSwCmd : CProductCommand
    {
        #region Constantes
        /// <summary>
        /// Number of integer in code version
        /// </summary>
        public const int CODE_VERSION_QUANTITY = 13;
        #endregion
        #region Members
        /// <summary>
        /// Code version
        /// </summary>
        private int[] m_CodeVersion;

        #endregion
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public CGetCodeVersionSwCmd()
            : base()
        {
            this.m_Type = CDataType.SwCommandType.GetCodeVersion;
            this.m_CodeVersion = new int[CODE_VERSION_QUANTITY];
            for (int i = 0; i < CODE_VERSION_QUANTITY; i++)
            {
                this.m_CodeVersion[i] = 0;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Serialize a "GET CODE VERSION" command into raw data format
        /// </summary>
        /// <returns>Return the byte array that is the command in raw
        /// data format with specific data of the command</returns>
        protected override byte[] GetSpecificRawData()
        {
            byte[] buffer = new byte[0];
            for (int i = 0; i < CODE_VERSION_QUANTITY; i++)
            {
                buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_CodeVersion[i]));
            }
            return buffer;
        }

        /// <summary>
        /// Deserialize a "GET CODE VERSION"
        /// </summary> 
        /// <param name="rawData">Byte array that is to be deserialized</param>
        /// <param name="index">Index in the byte array where to start deserialization</param>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            for (int i = 0; i < CODE_VERSION_QUANTITY; i++)
            {
                this.m_CodeVersion[i] = System.BitConverter.ToInt32(rawData, index);
                index += 4;
            }
        }

        #endregion Methods
        #region IGetters/ISetters

        /// <summary>
        /// Getter/Setter of the CodeVersion property
        /// </summary>
        public int[] CodeVersion
        {
            get { return m_CodeVersion; }
            set { m_CodeVersion = value; }
        }
        
        #endregion
    }
}
