using Velribex.DLL.CommData.General;
using Velribex.DLL.Data.Util;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    /// <summary>
    /// Class that represent Jaco control command to get the positioning angles of the actuators
    /// </summary>
    public class CGetPositioningAngularInfoSwCmd : CTalviNiawareCommand
    {
        #region Members

        /// <summary>
        /// Positionning angle
        /// </summary>
        private CAngularInfo m_PositionAngular;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public CGetPositioningAngularInfoSwCmd() 
            : base()
        {
            this.m_Type = CDataType.SwCommandType.GetPositioningAngularInfo;
            this.m_PositionAngular = new CAngularInfo();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Serialize a "SEND ANGLE" command into raw data format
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

            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_PositionAngular.Joint1));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_PositionAngular.Joint2));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_PositionAngular.Joint3));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_PositionAngular.Joint4));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_PositionAngular.Joint5));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_PositionAngular.Joint6));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_PositionAngular.Finger1));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_PositionAngular.Finger2));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_PositionAngular.Finger3));
            
            return buffer;
        }

        /// <summary>
        /// Deserialize a "SEND ANGLE"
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
            this.m_PositionAngular.Joint1 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_PositionAngular.Joint2 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_PositionAngular.Joint3 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_PositionAngular.Joint4 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_PositionAngular.Joint5 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_PositionAngular.Joint6 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_PositionAngular.Finger1 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_PositionAngular.Finger2 = System.BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_PositionAngular.Finger3 = System.BitConverter.ToSingle(rawData, index);
            index += 4;
        }

        #endregion Methods
        #region IGetters/ISetters

        /// <summary>
        /// Getter/Setter to the PositionAngular property
        /// </summary>
        public CAngularInfo PositionAngular
        {
            get { return this.m_PositionAngular; }
            set { this.m_PositionAngular = value; }
        }

        #endregion
    }
}
