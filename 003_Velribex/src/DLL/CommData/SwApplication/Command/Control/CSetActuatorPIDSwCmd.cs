using System;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    /// <summary>
    /// Class that represent Jaco appplication command to set actuator PID (Proportional Integral Derivative)
    /// </summary>
    public class CSetActuatorPIDSwCmd : CTalviNiawareCommand
    {
        #region Members

        /// <summary>
        /// Address of actuator
        /// </summary>
        private UInt32 m_ActuatorAddress;
        /// <summary>
        /// Proportional component
        /// </summary>
        private float m_P;
        /// <summary>
        /// Integral component
        /// </summary>
        private float m_I;
        /// <summary>
        /// Derivative component
        /// </summary>
        private float m_D;
        
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public CSetActuatorPIDSwCmd()
            : base()
        {
            this.m_Type = CDataType.SwCommandType.SetActuatorPID;
            this.m_P = 0;   
            this.m_I = 0;
            this.m_D = 0;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Serialize a "SET ACTUATOR PID" command into raw data format
        /// </summary>
        /// Raw data format
        ///  4 bytes - Actuator address
        ///  4 bytes - Proportional component
        ///  4 bytes - Integral component
        ///  4 bytes - Derivative component
        /// <returns>Return the byte array that is the command in raw
        /// data format with specific data of the command</returns>
        protected override byte[] GetSpecificRawData()
        {
            byte[] buffer = new byte[0];

            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_ActuatorAddress));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_P));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_I));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_D));

            return buffer;
        }

        /// <summary>
        /// Deserialize a "SET ACTUATOR PID"
        /// </summary> 
        /// Raw data format
        ///  4 bytes - Actuator address
        ///  4 bytes - Proportional component
        ///  4 bytes - Integral component
        ///  4 bytes - Derivative component
        /// <param name="rawData">Byte array that is to be deserialized</param>
        /// <param name="index">Index in the byte array where to start deserialization</param>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {     
            this.m_ActuatorAddress = BitConverter.ToUInt32(rawData, index); 
            index += 4;

            this.m_P = BitConverter.ToSingle(rawData,index); 
            index += 4;
            this.m_I = BitConverter.ToSingle(rawData,index); 
            index += 4;
            this.m_D = BitConverter.ToSingle(rawData,index); 
            index += 4;
        }

        #endregion Methods
        #region IGetters/ISetters

        /// <summary>
        /// Getter/Setter of the P property
        /// </summary>
        public float P
        {
            get { return m_P; }
            set { m_P = value; }
        }

        /// <summary>
        /// Getter/Setter of the I property
        /// </summary>
        public float I
        {
            get { return m_I; }
            set { m_I = value; }
        }

        /// <summary>
        /// Getter/Setter of the D property
        /// </summary>
        public float D
        {
            get { return m_D; }
            set { m_D = value; }
        }
        /// <summary>
        /// Getter/Setter of the ActuatorAddress property
        /// </summary>
        public UInt32 ActuatorAddress
        {
            get { return m_ActuatorAddress; }
            set { m_ActuatorAddress = value; }
        }
        #endregion
    }
}
