/*
 * Converts a trajectory command's payload to and from a flat byte sequence: a user position, a
 * limitation flag and nine zone-limitation values. GetSpecificRawData builds the payload, and
 * DeserializeSpecific reads it back starting at a given offset. Both walk the same field order and
 * place a 4-byte zero word at the same three spots, so any field that is added or moved must
 * change in both methods together. Deserialization writes into the existing m_TrajectoryInfo
 * rather than allocating a new one.
 */
using System;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    /// <summary>
    /// Class that represent Jaco control command to send's trajectory info
    /// </summary>
    public class CSendTrajectorySwCmd : CTalviNiawareCommand
    {
        #region Members
        /// <summary>
        /// Trajectory information
        /// </summary>
        private CTrajectoryInfo m_TrajectoryInfo;
        #endregion
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public CSendTrajectorySwCmd() : base()
        {
            // The type tag identifies this command. The trajectory object must exist before
            // DeserializeSpecific runs, because that method assigns into it instead of replacing
            // it.
            this.m_Type = CDataType.SwCommandType.SendTrajectory;
            this.m_TrajectoryInfo = new CTrajectoryInfo();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Serialize a "SEND TRAJECTORY" command into raw data format
        /// </summary>
        /// <returns>Return the byte array that is the command in raw
        /// data format with specific data of the command</returns>
        protected override byte[] GetSpecificRawData()
        {
            // Starts empty and grows by one serialized value per step, so the order of the steps
            // below is the byte order of the payload.
            byte[] buffer = new byte[0];
            // The enum goes out as its underlying int, which matches the 4-byte ToInt32 read in
            // DeserializeSpecific.
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize((int)this.m_TrajectoryInfo.UserPosition.PositionType));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.UserPosition.Delay));
            // The reader takes 8 bytes for this count, from offset 8 to 15 relative to the payload
            // start.
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.UserPosition.Position.NbPosition));
            for (uint i = 0; i < 3; i++)
                buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.UserPosition.Position.Position[i]));
            // Zero word after the three position values. On the read side it moves the next count
            // from offset 28 to offset 32, a multiple of 8.
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(0));   // Sent 4 bytes twice in Krang to respect the alignement
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.UserPosition.Position.NbRotation));
            for (uint i = 0; i < 3; i++)
                buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.UserPosition.Position.Rotation[i]));
            // Same padding for the rotation block: the reader skips offsets 52 to 55 before the
            // six joint angles at offset 56.
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(0));   // Sent 4 bytes twice in Krang to respect the alignement
            for (uint i = 0; i < 6; i++)
                buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[i]));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize((int)this.m_TrajectoryInfo.UserPosition.HandMode));
            for (int i = 0; i < 3; i++)
                buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.UserPosition.FingerPosition[i]));
            // The reader rebuilds this flag from a 4-byte integer, where any nonzero value means
            // true, and then skips the zero word that follows.
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.LimitationActive));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(0));   // Sent 4 bytes twice in Krang to respect the alignement
            // Nine limitation values close the payload: speeds, then forces, then accelerations,
            // each given for linear, angular and fingers.
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.ZoneLimitation.LinearSpeed));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.ZoneLimitation.AngularSpeed));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.ZoneLimitation.FingersSpeed));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.ZoneLimitation.LinearForce));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.ZoneLimitation.AngularForce));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.ZoneLimitation.FingersForce));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.ZoneLimitation.LinearAcceleration));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.ZoneLimitation.AngularAcceleration));
            buffer = CDataManipulator.AppendArrays(buffer, CDataManipulator.RawSerialize(this.m_TrajectoryInfo.ZoneLimitation.FingersAcceleration));
            return buffer;
        }

        /// <summary>
        /// Deserialize a "SEND TRAJECTORY"
        /// </summary> 
        /// <param name="rawData">Byte array that is to be deserialized</param>
        /// <param name="index">Index in the byte array where to start deserialization</param>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // Each BitConverter read uses the machine's byte order and throws if fewer bytes
            // remain than it needs. The whole read spans 140 bytes, so index 10 needs
            // rawData.Length of at least 150. Casting to the enum accepts any int, including
            // values the enum does not define.
            this.m_TrajectoryInfo.UserPosition.PositionType = (CJacoStructures.PositionType)BitConverter.ToInt32(rawData, index);
            index += 4;

            this.m_TrajectoryInfo.UserPosition.Delay = BitConverter.ToSingle(rawData, index);
            index += 4;

            // The 64-bit count sits at offset 8, and the 8-byte advance covers both of its 4-byte
            // halves.
            this.m_TrajectoryInfo.UserPosition.Position.NbPosition = BitConverter.ToUInt64(rawData, index);
            index += 8; // Sent 4 bytes twice in Krang to respect the alignement

            for (uint i = 0; i < 3; i++)
            {
                this.m_TrajectoryInfo.UserPosition.Position.Position[i] = BitConverter.ToSingle(rawData, index);
                index += 4;
            }

            // Skips the zero word written after the position triple, so the rotation count is read
            // at offset 32.
            index += 4; // Sent 4 bytes twice in Krang to respect the alignement

            this.m_TrajectoryInfo.UserPosition.Position.NbRotation = BitConverter.ToUInt64(rawData, index);
            index += 8; // Sent 4 bytes twice in Krang to respect the alignement

            for (uint i = 0; i < 3; i++)
            {
                this.m_TrajectoryInfo.UserPosition.Position.Rotation[i] = BitConverter.ToSingle(rawData, index);
                index += 4;
            }

            // Skips the zero word written after the rotation triple, which lands the joint angles
            // at offset 56.
            index += 4; // Sent 4 bytes twice in Krang to respect the alignement

            for (uint i = 0; i < 6; i++)
            {
                this.m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[i] = BitConverter.ToSingle(rawData, index);
                index += 4;
            }

            // The hand mode is at offset 80, followed by the three finger values at offsets 84 to
            // 95.
            this.m_TrajectoryInfo.UserPosition.HandMode = (CJacoStructures.HandMode)BitConverter.ToInt32(rawData, index);
            index += 4;

            for (int i = 0; i < 3; i++)
            {
                this.m_TrajectoryInfo.UserPosition.FingerPosition[i] = BitConverter.ToSingle(rawData, index);
                index += 4;
            }

            // Convert.ToBoolean yields true for any nonzero int; the second advance below skips
            // the padding word at offset 100.
            this.m_TrajectoryInfo.LimitationActive = System.Convert.ToBoolean(BitConverter.ToInt32(rawData, index));
            index += 4;
            index += 4;   // Sent 4 bytes twice in Krang to respect the alignement

            // These nine floats occupy the last 36 bytes, offsets 104 to 139, in the same order
            // the serializer writes them.
            this.m_TrajectoryInfo.ZoneLimitation.LinearSpeed = BitConverter.ToSingle(rawData, index);
            index += 4;
            this.m_TrajectoryInfo.ZoneLimitation.AngularSpeed = BitConverter.ToSingle(rawData, index);
            index += 4;
            this.m_TrajectoryInfo.ZoneLimitation.FingersSpeed = BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_TrajectoryInfo.ZoneLimitation.LinearForce = BitConverter.ToSingle(rawData, index);
            index += 4;
            this.m_TrajectoryInfo.ZoneLimitation.AngularForce = BitConverter.ToSingle(rawData, index);
            index += 4;
            this.m_TrajectoryInfo.ZoneLimitation.FingersForce = BitConverter.ToSingle(rawData, index);
            index += 4;

            this.m_TrajectoryInfo.ZoneLimitation.LinearAcceleration = BitConverter.ToSingle(rawData, index);
            index += 4;
            this.m_TrajectoryInfo.ZoneLimitation.AngularAcceleration = BitConverter.ToSingle(rawData, index);
            index += 4;
            this.m_TrajectoryInfo.ZoneLimitation.FingersAcceleration = BitConverter.ToSingle(rawData, index);
            index += 4;
        }

        #endregion Methods
        #region IGetters/ISetters

        /// <summary>
        /// Getter/Setter of the TrajectoryInfo property
        /// </summary>
        public CTrajectoryInfo TrajectoryInfo
        {
            get { return m_TrajectoryInfo; }
            // DeserializeSpecific fills whichever object is stored here at the time it runs, so an
            // object assigned through this setter is the one that receives the decoded values.
            set { m_TrajectoryInfo = value; }
        }   

        #endregion
    }
}
