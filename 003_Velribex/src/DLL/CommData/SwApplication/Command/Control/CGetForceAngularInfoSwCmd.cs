using Velribex.DLL.CommData.General;
using Velribex.DLL.Data.Util;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    /// <summary>
    /// Class that represent Jaco control command to get the forced force/angle info
    /// </summary>
    public class CGetForceAngularInfoSwCmd : CTalviNiawareCommand
    {
        #region Members

        /// <summary>
        /// Forced angle
        /// </summary>
        private CAngularInfo m_ForceAngular;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public CGetForceAngularInfoSwCmd()
            : base()
        {
            this.m_Type = CDataType.SwCommandType.GetForceAngularInfo;
            this.m_ForceAngular = new CAngularInfo();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Serialize a "SEND FORCE/ANGLE" command into raw data format
        /// </summary>
        /// Raw data format
        ///  4 bytes - Joint 1 angle
        ///  4 bytes - Joint 2 angle
        ///  4 bytes - Joint 3 angle
        ///  4 bytes - Joint 4 angle
        ///  4 bytes - Joint 5 angle
        ///  4 bytes - Joint 6 angle
        ///  4 bytes - Finger 1 angle
        ///  4 bytes - Finger 2 angle
        ///  4 bytes - Finger 3 angle
        /// <returns>Return the byte array that is the command in raw
        /// data format with specific data of the command</returns>
        protected override byte[] GetSpecificRawData()
        {
            byte[] buffer = new byte[0];

            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_ForceAngular.Joint1));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_ForceAngular.Joint2));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_ForceAngular.Joint3));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_ForceAngular.Joint4));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_ForceAngular.Joint5));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_ForceAngular.Joint6));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_ForceAngular.Finger1));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_ForceAngular.Finger2));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_ForceAngular.Finger3));
            
            return buffer;
        }

        /// <summary>
        /// Deserialize a "SEND FORCE/ANGLE"
        /// </summary> 
        /// Raw data format
        ///  4 bytes - Joint 1 angle
        ///  4 bytes - Joint 2 angle
        ///  4 bytes - Joint 3 angle
        ///  4 bytes - Joint 4 angle
        ///  4 bytes - Joint 5 angle
        ///  4 bytes - Joint 6 angle
        ///  4 bytes - Finger 1 angle
        ///  4 bytes - Finger 2 angle
        ///  4 bytes - Finger 3 angle
        /// <param name="rawData">Byte array that is to be deserialized</param>
        /// <param name="index">Index in the byte array where to start deserialization</param>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            this.m_ForceAngular.Joint1 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_ForceAngular.Joint2 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_ForceAngular.Joint3 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_ForceAngular.Joint4 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_ForceAngular.Joint5 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_ForceAngular.Joint6 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_ForceAngular.Finger1 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_ForceAngular.Finger2 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_ForceAngular.Finger3 = System.BitConverter.ToSingle(rawData, index);
            index += 4;
        }

        #endregion Methods
        #region IGetters/ISetters

        /// <summary>
        /// Getter/Setter to the ForceAngular property
        /// </summary>
        public CAngularInfo ForceAngular
        {
            get { return this.m_ForceAngular; }
            set { this.m_ForceAngular = value; }
        }

        #endregion
    }
}
