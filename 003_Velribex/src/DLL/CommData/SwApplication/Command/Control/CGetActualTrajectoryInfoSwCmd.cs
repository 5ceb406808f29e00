/*
 * Carries one trajectory record as the payload of a GetActualTrajectoryInfo command: a user
 * position with its hand and finger values, a limitation flag and nine zone limits.
 * GetSpecificRawData appends the fields in a fixed order with explicit 4-byte padding words, and
 * DeserializeSpecific walks the same 140-byte layout with a running index. Unlike the
 * client-configuration command, deserialization writes straight into the existing m_TrajectoryInfo
 * and its sub-objects instead of building a new record. A parse that fails partway therefore
 * leaves the record partly updated.
 */
using System;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    //
    // This request gets the coordinate of the actual command position.
    //
    // Response data :
    //  - CTrajectoryInfo TrajectoryInfo : the trajectory information description.
    //
    public class CGetActualTrajectoryInfoSwCmd : CTalviNiawareCommand
    {
        #region -- Member --
        /// <summary>
        /// Created by the constructor. Both methods dereference its UserPosition and ZoneLimitation
        /// sub-objects, so they must be non-null.
        /// </summary>
        private CTrajectoryInfo m_TrajectoryInfo;
        #endregion

        #region -- Constructors --
        public CGetActualTrajectoryInfoSwCmd()
        {
            m_Type = Velribex.DLL.CommData.General.CDataType.SwCommandType.GetActualTrajectoryInfo;

            m_TrajectoryInfo = new Velribex.DLL.Data.Jaco.Control.CTrajectoryInfo();
        }
        #endregion

        #region -- Serialisation / Deserialisation --
        /// <summary>
        /// Offsets: type 0, delay 4, position count 8, position values 16–27, pad 28, rotation
        /// count 32, rotation values 40–51, pad 52, six joint angles 56–79, hand mode 80, fingers
        /// 84–95, limitation flag 96, pad 100, nine limits 104–139.
        /// </summary>
        protected override byte[] GetSpecificRawData()
        {
            byte[] data = new byte[0];
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)m_TrajectoryInfo.UserPosition.PositionType));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Delay));
            // NbPosition is read back as a ulong, so this field takes 8 bytes.
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Position.NbPosition));
            for (uint i = 0; i < 3; i++)
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Position.Position[i]));
            // Since 8 + 8 + 12 = 28, this 4-byte pad moves the next 8-byte count to offset 32, a
            // multiple of 8.
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0));   // Padding
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Position.NbRotation));
            for (uint i = 0; i < 3; i++)
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Position.Rotation[i]));
            // This pad takes offsets 52 to 55, so the joint angles start at 56.
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0));   // Padding
            // No angle count is written here, unlike the retract slots of the client
            // configuration; the six angles follow the pad directly.
            for (uint i = 0; i < 6; i++)
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[i]));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)m_TrajectoryInfo.UserPosition.HandMode));
            for (int i = 0; i < 3; i++)
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.FingerPosition[i]));
            // DeserializeSpecific reads this flag as a 4-byte int and treats any nonzero value as
            // true.
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.LimitationActive));
            // The pad at offset 100 puts the nine limit floats at 104.
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0));   // Padding
            // Speed, force and acceleration each come as linear, angular and fingers, in that
            // order on both sides.
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.ZoneLimitation.LinearSpeed));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.ZoneLimitation.AngularSpeed));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.ZoneLimitation.FingersSpeed));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.ZoneLimitation.LinearForce));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.ZoneLimitation.AngularForce));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.ZoneLimitation.FingersForce));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.ZoneLimitation.LinearAcceleration));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.ZoneLimitation.AngularAcceleration));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(m_TrajectoryInfo.ZoneLimitation.FingersAcceleration));
            return data;
        }

        /// <summary>
        /// Reads from index and advances by each field's size. BitConverter uses the machine's byte
        /// order and throws when rawData is too short for a field; the fields assigned before that
        /// point stay changed.
        /// </summary>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // Trajectory
            m_TrajectoryInfo.UserPosition.PositionType = (Velribex.DLL.Data.Jaco.CJacoStructures.PositionType)System.BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_TrajectoryInfo.UserPosition.Delay = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);

            m_TrajectoryInfo.UserPosition.Position.NbPosition = System.BitConverter.ToUInt64(rawData, index);
            index += sizeof(ulong);
            for (ulong i = 0; i < 3; i++)
            {
                m_TrajectoryInfo.UserPosition.Position.Position[i] = System.BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            index += sizeof(float);                                                                 // Padding

            m_TrajectoryInfo.UserPosition.Position.NbRotation = System.BitConverter.ToUInt64(rawData, index);
            index += sizeof(ulong);
            for (ulong i = 0; i < 3; i++)
            {
                m_TrajectoryInfo.UserPosition.Position.Rotation[i] = System.BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            // Skips the pad that follows the rotation values.
            index += sizeof(float);

            for (ulong i = 0; i < 6; i++)
            {
                m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[i] = System.BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            m_TrajectoryInfo.UserPosition.HandMode = (Velribex.DLL.Data.Jaco.CJacoStructures.HandMode)System.BitConverter.ToInt32(rawData, index);
            index += sizeof(int);

            for (int i = 0; i < 3; i++)
            {
                m_TrajectoryInfo.UserPosition.FingerPosition[i] = System.BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }

            // Limitation
            m_TrajectoryInfo.LimitationActive = System.Convert.ToBoolean(System.BitConverter.ToInt32(rawData, index));
            index += sizeof(int);
            index += sizeof(int);                                                                   // Padding

            m_TrajectoryInfo.ZoneLimitation.LinearSpeed = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_TrajectoryInfo.ZoneLimitation.AngularSpeed = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_TrajectoryInfo.ZoneLimitation.FingersSpeed = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);

            m_TrajectoryInfo.ZoneLimitation.LinearForce = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_TrajectoryInfo.ZoneLimitation.AngularForce = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_TrajectoryInfo.ZoneLimitation.FingersForce = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);

            m_TrajectoryInfo.ZoneLimitation.LinearAcceleration = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_TrajectoryInfo.ZoneLimitation.AngularAcceleration = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_TrajectoryInfo.ZoneLimitation.FingersAcceleration = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            // Padding not required as previously everything is aligned on 32 bits boundaries.
        }

        #endregion
        #region -- Properties --
        /// <summary>
        /// The setter replaces the record whose sub-objects both methods dereference.
        /// </summary>
        public CTrajectoryInfo TrajectoryInfo
        {
            get { return m_TrajectoryInfo; }
            set { m_TrajectoryInfo = value; }
        }

        #endregion
    }
}
