/*
 * Carries one trajectory point as a command and converts it to and from a flat byte payload.
 * GetSpecificRawData writes fields in a fixed order: a position-type code, six floats chosen by
 * that code, three finger values, a delay and a hand-mode code. DeserializeSpecific reads the same
 * fields back, in the same order, starting at a given index. The two methods must stay in
 * lockstep. The position type written first decides which six-value branch both sides take, so
 * changing a field in one method but not the other shifts every later field. The command type set
 * in the constructor is the value CTcpFactory.BuildSoftwareCommand switches on to pick this class
 * when decoding.
 */
using System;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    /// <summary>
    /// This swCmd requests the addition of a trajectory point to the robotic arm current trajectory.
    /// </summary>
    public class CSendBasicTrajectorySwCmd : CTalviNiawareCommand
    {
        /// <summary>
        /// The TrajectoryInfo structure has all the variable to create a new trajectory point.
        /// </summary>
        private CTrajectoryInfo m_TrajectoryInfo;

        /// <summary>
        /// Constucts a CSendBasicTrajectorySwCmd.
        /// </summary>
        public CSendBasicTrajectorySwCmd()
            : base()
        {
            // SendBasicTrajectory is the enum value that CTcpFactory.BuildSoftwareCommand maps
            // back to this class, so the two must agree for a received payload to be decoded as a
            // trajectory point.
            m_Type = CDataType.SwCommandType.SendBasicTrajectory;
            // Both serialization methods write into or read from the members of this object rather
            // than creating a new one, so it must exist before either runs; assigning null through
            // the TrajectoryInfo property makes both throw.
            m_TrajectoryInfo = new CTrajectoryInfo();
        }

        /// <summary>
        /// Get the command specific data.
        /// </summary>
        /// <returns>A array of byte that contains the specific data.</returns>
        protected override byte[] GetSpecificRawData()
        {
            // Starts empty and grows by one field at a time. With 4-byte fields as marked, the
            // finished payload is 4 + 6×4 + 3×4 + 4 + 4 = 48 bytes, whichever branch is taken.
            byte[] RawData = new byte[0];
            // The position type goes first because the reader needs it before it can tell whether
            // the next six values are joint angles or a Cartesian pose.
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize((int)m_TrajectoryInfo.UserPosition.PositionType)); //4

            // Angular position and angular speed both send the six joint angles; every other
            // position-type value falls to the Cartesian branch below.
            if (m_TrajectoryInfo.UserPosition.PositionType == CJacoStructures.PositionType.AngularPosition || m_TrajectoryInfo.UserPosition.PositionType == CJacoStructures.PositionType.AngularSpeed)
            {
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[0])); //4
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[1])); //4
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[2])); //4
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[3])); //4
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[4])); //4
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[5])); //4
            }
            else
            {
                // Cartesian branch: three position values, then three rotation values, in the same
                // order DeserializeSpecific reads them.
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Position.Position[0])); //4
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Position.Position[1])); //4
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Position.Position[2])); //4
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Position.Rotation[0])); //4
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Position.Rotation[1])); //4
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Position.Rotation[2])); //4
            }
            // Finger values, delay and hand mode are sent for every position type, after whichever
            // six values were written above.
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.FingerPosition[0])); //4
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.FingerPosition[1])); //4
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.FingerPosition[2])); //4
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(m_TrajectoryInfo.UserPosition.Delay)); //4
            // Hand mode is cast to Int32 so it fills an integer slot, which the reader decodes
            // with BitConverter.ToInt32 and casts back to the enum.
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize((Int32)m_TrajectoryInfo.UserPosition.HandMode)); //4

            return RawData;
        }

        /// <summary>
        /// Retreive and set the command specific members from an array of byte.
        /// </summary>
        /// <param name="rawData">The byte array containing the raw data.</param>
        /// <param name="index">The index of the specific data in the rawData array.</param>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // Reads the position type from the slot GetSpecificRawData fills first. If rawData has
            // fewer bytes than needed from index, BitConverter throws partway through, and the
            // fields read before that point are already overwritten.
            m_TrajectoryInfo.UserPosition.PositionType = (CJacoStructures.PositionType)BitConverter.ToInt32(rawData, index);
            index += CDataManipulator.INT_LENGTH;

            // Must test exactly the same position types as the writer's branch; otherwise the six
            // floats would land in the wrong fields.
            if (m_TrajectoryInfo.UserPosition.PositionType == CJacoStructures.PositionType.AngularPosition || m_TrajectoryInfo.UserPosition.PositionType == CJacoStructures.PositionType.AngularSpeed)
            {
                // Each read is followed by advancing index by the field size. For example, with
                // 4-byte values the sixth angle is read at index + 4 + 5×4, which is index + 24.
                m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[0] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
                m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[1] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
                m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[2] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
                m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[3] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
                m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[4] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
                m_TrajectoryInfo.UserPosition.AnglesJoints.Angle[5] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
            }
            else
            {
                // Cartesian order matches the writer: Position[0..2] first, then Rotation[0..2].
                m_TrajectoryInfo.UserPosition.Position.Position[0] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
                m_TrajectoryInfo.UserPosition.Position.Position[1] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
                m_TrajectoryInfo.UserPosition.Position.Position[2] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
                m_TrajectoryInfo.UserPosition.Position.Rotation[0] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
                m_TrajectoryInfo.UserPosition.Position.Rotation[1] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
                m_TrajectoryInfo.UserPosition.Position.Rotation[2] = BitConverter.ToSingle(rawData, index);
                index += CDataManipulator.FLOAT_LENGTH;
            }
            // Shared tail, read after whichever branch ran: three finger values, then delay, then
            // hand mode.
            m_TrajectoryInfo.UserPosition.FingerPosition[0] = BitConverter.ToSingle(rawData, index);
            index += CDataManipulator.FLOAT_LENGTH;
            m_TrajectoryInfo.UserPosition.FingerPosition[1] = BitConverter.ToSingle(rawData, index);
            index += CDataManipulator.FLOAT_LENGTH;
            m_TrajectoryInfo.UserPosition.FingerPosition[2] = BitConverter.ToSingle(rawData, index);
            index += CDataManipulator.FLOAT_LENGTH;
            // Delay is read back as a single-precision float, so whatever the writer serializes
            // for it must occupy FLOAT_LENGTH bytes for the hand-mode offset to line up.
            m_TrajectoryInfo.UserPosition.Delay = BitConverter.ToSingle(rawData, index);
            index += CDataManipulator.FLOAT_LENGTH;
            // Hand mode is read as a 32-bit integer and cast straight to the enum.
            m_TrajectoryInfo.UserPosition.HandMode = (CJacoStructures.HandMode)BitConverter.ToInt32(rawData, index);
            index += CDataManipulator.INT_LENGTH;
        }

        /// <summary>
        /// Gets or sets the Data of the trajectory to add.
        /// </summary>
        public CTrajectoryInfo TrajectoryInfo
        {
            get
            {
                return m_TrajectoryInfo;
            }
            set
            {
                // Replacing this object changes what the next GetSpecificRawData writes and what
                // DeserializeSpecific fills.
                m_TrajectoryInfo = value;
            }
        }
    }
}
