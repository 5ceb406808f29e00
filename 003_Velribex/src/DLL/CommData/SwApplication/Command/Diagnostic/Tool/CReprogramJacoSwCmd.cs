using Velribex.DLL.CommData.General;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Tools.Data;
using System;

namespace Velribex.DLL.CommData.SwApplication.Command.Diagnostic.Tool 
{
    /// <summary>
    /// Class that represent Jaco diagnostic tool command to erase/program/verify the Flash of the Jaco
    /// </summary>
    public class CReprogramJacoSwCmd : CTalviNiawareCommand
    {
        #region Members

        /// <summary>
        /// Data to be integrated into Flash
        /// </summary>
        private CJacoFlashData m_FlashData;
        /// <summary>
        /// The error code of the command
        /// </summary>
        private Int32 m_ErrorCode;

        #endregion
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public CReprogramJacoSwCmd() 
            : base()
        {
            this.m_Type = CDataType.SwCommandType.ReprogramJaco;
            this.m_FlashData = new CJacoFlashData();
            this.m_ErrorCode = -1;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Serialize a "RE PROGRAM JACO" command into raw data format
        /// </summary>
        /// Raw data format
        ///  4 bytes - Data size
        ///  N bytes - Raw data array
        ///  4 bytes - Error code 
        /// <returns>Return the byte array that is the command in raw
        /// data format with specific data of the command</returns>
        protected override byte[] GetSpecificRawData()
        {
            byte[] buffer = new byte[0];

            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_FlashData.TailleData));
            buffer = CDataManipulator.AppendArrays(buffer, this.m_FlashData.RawData);
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_ErrorCode));

            return buffer;
        }

        /// <summary>
        /// Deserialize a "RE PROGRAM JACO"
        /// </summary> 
        /// Raw data format
        ///  4 bytes - Data size
        ///  N bytes - Raw data array
        ///  4 bytes - Error code 
        /// <param name="rawData">Byte array that is to be deserialized</param>
        /// <param name="index">Index in the byte array where to start deserialization</param>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            this.m_FlashData = new CJacoFlashData();
            this.m_FlashData.TailleData = BitConverter.ToInt32(rawData,index);
            index += 4;

            if (this.m_FlashData.TailleData < 0 || this.m_FlashData.TailleData > rawData.Length - index)
            {
                throw new ArgumentOutOfRangeException("rawData", "Data size does not fit in the received raw data.");
            }

            this.m_FlashData.RawData = new byte[this.m_FlashData.TailleData];
            try
            {
                if (this.m_FlashData.RawData.Length == this.m_FlashData.TailleData)
                {
                    Buffer.BlockCopy(rawData, index, this.m_FlashData.RawData, 0, this.m_FlashData.TailleData);
                    index += this.m_FlashData.TailleData;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex + "   i = " + index);
            }
            this.m_ErrorCode = BitConverter.ToInt32(rawData,index);
            index += 4;
        }
        #endregion Methods
        #region IGetters/ISetters

        /// <summary>
        /// Getter/Setter of the FlashData property
        /// </summary>
        public CJacoFlashData FlashData
        {
            get { return m_FlashData; }
            set { m_FlashData = value; }
        }   

        /// <summary>
        /// Getter/Setter of the ErrorCode property
        /// </summary>
        public Int32 ErrorCode
        {
            get { return m_ErrorCode; }
            set { m_ErrorCode = value; }
        }

        #endregion
    }
}
