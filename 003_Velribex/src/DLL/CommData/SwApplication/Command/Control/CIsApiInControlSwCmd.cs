using System;
using System.Linq;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    /// <summary>
    /// Command class to query if the API is controling the Jaco.
    /// </summary>
    public class CIsApiInControlSwCmd : CTalviNiawareCommand
    {
        //Fields
        private bool m_IsInControl;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>
        /// Class default Constructor.
        /// </remarks>
        public CIsApiInControlSwCmd()
        {
            m_Type = CDataType.SwCommandType.IsApiInControl;
            m_IsInControl = false;
        }

        /// <summary>
        /// Allow to get specific data of the command in raw byte format.
        /// </summary>
        /// <returns>Return the specific raw data.</returns>
        protected override byte[] GetSpecificRawData()
        {
            //We cannot pass a type we don't know the size yet to the serializer.
            byte[] rawData = new byte[0];
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(IsInControl ? (int)CDataType.VelribexControlMode.ApiMode : 0));
            return rawData; //We return the serialized data.
        }

        /// <summary>
        /// Allow to deserialize specific data of the command.
        /// </summary>
        /// <param name="rawData">Raw byte array containing the header information to deserialize.</param>
        /// <param name="index">Index from where to start reading the raw buffer.</param>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            int mode = BitConverter.ToInt32(rawData, index); index += 4;
            if (mode == (int)CDataType.VelribexControlMode.ApiMode)
                IsInControl = true;
            else
            	IsInControl = false;
        }

        //Properties
        /// <summary>
        /// True == Api is in control, false == Api is not in control.
        /// </summary>
        public bool IsInControl
        {
          get { return m_IsInControl; }
          set { m_IsInControl = value; }
        }
    }
}
