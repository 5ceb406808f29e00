/*
 * Builds and parses the payload of a GetPositionLive command, which carries one CPosition
 * snapshot. The snapshot is a large diagnostic record: timing, power, sensor and status values,
 * four same-shaped pose blocks, limits, joystick, peripheral, temperature and error fields, and a
 * trailing expansion byte area. GetSpecificRawData walks the record in a fixed order and appends
 * each field's serialized bytes to a growing array. DeserializeSpecific walks the same order over
 * a received buffer with BitConverter, advancing a running index by each field's size. The two
 * methods share only m_Position and the implied layout, so the order, the widths and the 4-byte
 * gaps in one must mirror the other field for field.
 */
using System;

using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;


namespace Velribex.DLL.CommData.SwApplication.Command.Diagnostic
{
    /// <summary>
    /// Derives from CTalviNiawareCommand and supplies only the type-specific part: the m_Type tag
    /// set in the constructor and the two overrides that turn m_Position into bytes and back.
    /// Everything else about the command comes from the base class.
    /// </summary>
    public class CGetPositionLiveSwCmd : CTalviNiawareCommand
    {
        
        /// <summary>
        /// The single snapshot both directions work on. GetSpecificRawData reads from it, and
        /// DeserializeSpecific overwrites its fields in place rather than replacing the object. It
        /// is non-null from construction until a null is assigned through Position.
        /// </summary>
        private CPosition m_Position;

        /// <summary>
        /// Leaves the command ready either to be serialized with a default snapshot or to receive
        /// one through DeserializeSpecific.
        /// </summary>
        public CGetPositionLiveSwCmd()
        {
            // Tags the command as GetPositionLive through the inherited m_Type field, so code that
            // reads the type from the base class sees this command kind.
            m_Type = CDataType.SwCommandType.GetPositionLive;
            // Created up front so both conversion methods can dereference m_Position and its
            // nested members without a null check. Nested objects such as UserPosition or
            // SystemStatus are whatever the CPosition constructor provides.
            m_Position = new CPosition();
            
        }

        /// <summary>
        /// Produces the body bytes by appending each field's RawSerialize output to temp in a
        /// strict order. That order, not the field names, is the layout, so adding, removing or
        /// reordering a line here needs the identical change in DeserializeSpecific. Each
        /// AppendArrays result is reassigned to temp, so the final array is the pieces joined in
        /// call order.
        /// </summary>
        protected override Byte[] GetSpecificRawData()
        {
            // Starts from an empty array rather than null so the first AppendArrays call has a
            // valid left operand.
            Byte[] temp = new Byte[0];
            // Header block: the reader takes these first values as two doubles, then two UInt32
            // values, then a run of twelve floats from TimeStampSavings to ExpansionCaptor3.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.TimeAbsolute));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.TimeFromStartup));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.IndexStartup));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ExpansionLong1));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.TimeStampSavings));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ExpansionFloat));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.SupplyVoltage));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.CurrentConsumed));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.PowerConsumed));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.AveragePower));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.AccelerationCaptorX));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.AccelerationCaptorY));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.AccelerationCaptorZ));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ExpansionCaptor1));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ExpansionCaptor2));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ExpansionCaptor3));
            // CodeVersion and CodeRevision are read back as two UInt32 values.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.CodeVersion));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.CodeRevision));
            // Status through NbErrorsCanExternal are twelve values that the reader takes as UInt16
            // each.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.Status));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ControlOperator));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ControlMode));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.HandMode));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ConnectedJointQuantity));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.PositionType));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.NbErrorsSpiExpansion1));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.NbErrorsSpiExpansion2));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.NbErrorsSpiPrincipal));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.NbErrorsSpiExternal));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.NbErrorsCanPrincipal));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.NbErrorsCanExternal));
            // SystemStatus values follow; the reader takes each one as a 32-bit integer, eleven in
            // all including ArmLaterality.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.JoystickActive));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.RetractStatus));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.DrinkingMode));
            // ArmLaterality is an enum, so it is cast to Int32 to fix the type written. The reader
            // casts the Int32 back to CJacoStructures.ArmLaterality.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize((Int32)m_Position.SystemStatus.ArmLaterality));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.TranslationActive));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.RotationActive));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.FingersActive));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.WarningOverchargeForce));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.WarningOverchargeFingers));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.WarningLowVoltage));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.MajorErrorOccured));
            // Four zero bytes with no field behind them. DeserializeSpecific skips the same four
            // bytes with its bare index += sizeof(int), so dropping either side shifts every later
            // field by 4 bytes.
            temp = CDataManipulator.AppendArrays(temp, new byte[4]);
            // First of four same-shaped blocks: UserPosition, UserCommand, UserCurrent and
            // UserForce. Each writes PositionType, Delay, the position count and 3 values, a
            // 4-byte gap, the rotation count and 3 values, another gap, 6 joint angles, HandMode
            // and 3 finger values.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize((Int32)m_Position.UserPosition.PositionType));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Delay));
            // NbPosition is read back as a UInt64. Only elements 0 to 2 of the Position array are
            // sent, whatever the count holds.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.NbPosition));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Position[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Position[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Position[2]));
            // Gap after the three position values, mirrored by the bare skip after the reader's
            // Position loop.
            temp = CDataManipulator.AppendArrays(temp, new byte[4]);
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.NbRotation));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Rotation[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Rotation[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Rotation[2]));
            // Gap after the three rotation values, mirrored by the skip before the reader's
            // joint-angle loop.
            temp = CDataManipulator.AppendArrays(temp, new byte[4]);
            // Six joint angles, indices 0 to 5; the reader fills the same six with a loop.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[2]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[3]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[4]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[5]));
            // Enum cast to Int32 to match the reader's ToInt32 and its cast back to
            // CJacoStructures.HandMode.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize((Int32)m_Position.UserPosition.HandMode));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.FingerPosition[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.FingerPosition[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserPosition.FingerPosition[2]));
            // UserCommand block, with the same fields, order and gaps as UserPosition above.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize((Int32)m_Position.UserCommand.PositionType));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Delay));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.NbPosition));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Position[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Position[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Position[2]));
            temp = CDataManipulator.AppendArrays(temp, new byte[4]);
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.NbRotation));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Rotation[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Rotation[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Rotation[2]));
            temp = CDataManipulator.AppendArrays(temp, new byte[4]);
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[2]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[3]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[4]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[5]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize((Int32)m_Position.UserCommand.HandMode));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.FingerPosition[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.FingerPosition[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCommand.FingerPosition[2]));
            // UserCurrent block, same shape and gaps as the two blocks before it.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize((Int32)m_Position.UserCurrent.PositionType));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Delay));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.NbPosition));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Position[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Position[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Position[2]));
            temp = CDataManipulator.AppendArrays(temp, new byte[4]);
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.NbRotation));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Rotation[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Rotation[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Rotation[2]));
            temp = CDataManipulator.AppendArrays(temp, new byte[4]);
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[2]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[3]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[4]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[5]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize((Int32)m_Position.UserCurrent.HandMode));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.FingerPosition[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.FingerPosition[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.FingerPosition[2]));
            // UserForce block, the last of the four, same shape again.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize((Int32)m_Position.UserForce.PositionType));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.Delay));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.NbPosition));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Position[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Position[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Position[2]));
            temp = CDataManipulator.AppendArrays(temp, new byte[4]);
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.NbRotation));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Rotation[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Rotation[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Rotation[2]));
            temp = CDataManipulator.AppendArrays(temp, new byte[4]);
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[2]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[3]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[4]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[5]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize((Int32)m_Position.UserForce.HandMode));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.FingerPosition[0]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.FingerPosition[1]));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.UserForce.FingerPosition[2]));
            // Nine limitation values: speed, force and acceleration, each for linear, angular and
            // fingers; each is read back as a float.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.LinearSpeed));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.AngularSpeed));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.FingersSpeed));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.LinearForce));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.AngularForce));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.FingersForce));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.LinearAcceleration));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.AngularAcceleration));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.FingersAcceleration));
            // Fixed-count arrays are written with loops whose bounds (6, 3, 16, 4, 4, 6, 3, 3, 6,
            // 3, 192) must equal the reader's. An array shorter than its bound throws
            // IndexOutOfRangeException here.
            for (int i = 0; i < 6; i++)
                temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.IncrementControl[i]));
            for (int i = 0; i < 3; i++)
                temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.IncrementFingersControl[i]));
            // Sixteen button values, which the reader takes as two bytes each.
            for (int i = 0; i < 16; i++)
                temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.ButtonValue[i]));
            // Six joystick axis values after the buttons, read back as floats.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.InclineLR));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.InclineFB));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.Rotate));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.MoveLR));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.MoveFB));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.PushPull));
            // Four connection values and then four device IDs, each read back as a 32-bit integer.
            for (int i = 0; i < 4; i++)
                temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.PeripheralsConnected[i]));
            for (int i = 0; i < 4; i++)
                temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.PeripheralsDeviceID[i]));
            // Temperatures: six actuator values, three finger values and three more, each read
            // back as a float.
            for (int i = 0; i < 6; i++)
                temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ActuatorsTemperatures[i]));
            for (int i = 0; i < 3; i++)
                temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.FingersTemperatures[i]));
            for (int i = 0; i < 3; i++)
                temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.FutureTemperatures[i]));
            // Communication error counts for six actuators and three fingers, read back as Int32.
            for (int i = 0; i < 6; i++)
                temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ActuatorsErrorsCommunication[i]));
            for (int i = 0; i < 3; i++)
                temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.FingersErrorsCommunication[i]));
            // ExpansionLong2 and the two control times close the fixed part before the expansion
            // area.
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ExpansionLong2));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ControlTimeAbsolute));
            temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ControlTimeFromStartup));
            // The trailing expansion area is written element by element, 192 times. The reader
            // copies exactly 192 single bytes back.
            for (int i = 0; i < 192; i++)
                temp = CDataManipulator.AppendArrays(temp, CDataManipulator.RawSerialize(m_Position.ExpansionsBytes[i]));

            // Returns only the bytes built in this method; m_Type is not written here.
            return temp;
        }

        /// <summary>
        /// Fills m_Position from rawData starting at index, reading each field with BitConverter
        /// and advancing index by that field's size, in the exact order GetSpecificRawData writes.
        /// Counting the sizes used below, it consumes 992 bytes. The first 152 bytes run through
        /// the SystemStatus gap, and the four user blocks take 96 each, ending at 536. The last 456
        /// bytes hold limits, increments, joystick, peripherals, temperatures, errors,
        /// ExpansionLong2, the two control times and 192 expansion bytes. index is an int passed by
        /// value, so the caller's variable is not advanced.
        /// </summary>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // BitConverter reads in the machine's byte order, so the bytes must have been produced
            // in that same order. If rawData holds fewer than index plus 992 bytes, a read throws,
            // and the fields assigned before it keep their new values.
            m_Position.TimeAbsolute = BitConverter.ToDouble(rawData, index);
            index += sizeof(double);
            m_Position.TimeFromStartup = BitConverter.ToDouble(rawData, index);
            index += sizeof(double);
            // Offsets from index: TimeAbsolute at 0, TimeFromStartup at 8, IndexStartup at 16,
            // ExpansionLong1 at 20, and the float run from 24.
            m_Position.IndexStartup = BitConverter.ToUInt32(rawData, index);
            index += sizeof(uint);
            m_Position.ExpansionLong1 = BitConverter.ToUInt32(rawData, index);
            index += sizeof(uint);
            // Twelve floats, TimeStampSavings through ExpansionCaptor3, span offsets 24 to 71.
            m_Position.TimeStampSavings = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ExpansionFloat = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.SupplyVoltage = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.CurrentConsumed = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.PowerConsumed = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.AveragePower = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.AccelerationCaptorX = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.AccelerationCaptorY = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.AccelerationCaptorZ = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ExpansionCaptor1 = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ExpansionCaptor2 = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ExpansionCaptor3 = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            // CodeVersion and CodeRevision sit at offsets 72 and 76.
            m_Position.CodeVersion = BitConverter.ToUInt32(rawData, index);
            index += sizeof(uint);
            m_Position.CodeRevision = BitConverter.ToUInt32(rawData, index);
            index += sizeof(uint);
            // Twelve UInt16 values fill offsets 80 to 103.
            m_Position.Status = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            m_Position.ControlOperator = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            m_Position.ControlMode = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            m_Position.HandMode = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            m_Position.ConnectedJointQuantity = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            m_Position.PositionType = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            m_Position.NbErrorsSpiExpansion1 = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            m_Position.NbErrorsSpiExpansion2 = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            m_Position.NbErrorsSpiPrincipal = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            m_Position.NbErrorsSpiExternal = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            m_Position.NbErrorsCanPrincipal = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            m_Position.NbErrorsCanExternal = BitConverter.ToUInt16(rawData, index);
            index += sizeof(ushort);
            // Eleven SystemStatus values start at offset 104 and take 44 bytes. Each is read as a
            // signed Int32 and cast to uint, which in an unchecked context keeps the bit pattern,
            // so -1 becomes 4294967295.
            m_Position.SystemStatus.JoystickActive = (uint)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.SystemStatus.RetractStatus = (uint)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.SystemStatus.DrinkingMode = (uint)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            // Casting an Int32 to an enum succeeds for any value, so a number with no named
            // ArmLaterality member is stored as it is.
            m_Position.SystemStatus.ArmLaterality = (CJacoStructures.ArmLaterality)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.SystemStatus.TranslationActive = (uint)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.SystemStatus.RotationActive = (uint)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.SystemStatus.FingersActive = (uint)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.SystemStatus.WarningOverchargeForce = (uint)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.SystemStatus.WarningOverchargeFingers = (uint)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.SystemStatus.WarningLowVoltage = (uint)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.SystemStatus.MajorErrorOccured = (uint)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            // Skips the 4-byte gap written as zeros after MajorErrorOccured; the next field starts
            // at offset 152.
            index += sizeof(int);
            // UserPosition block, 96 bytes from offset 152: PositionType 4, Delay 4, NbPosition 8,
            // three floats 12, gap 4, NbRotation 8, three floats 12, gap 4, six angles 24,
            // HandMode 4 and three fingers 12.
            m_Position.UserPosition.PositionType = (CJacoStructures.PositionType)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.UserPosition.Delay = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            // NbPosition is read as 8 bytes but does not size the following loop, which always
            // reads three values.
            m_Position.UserPosition.Position.NbPosition = BitConverter.ToUInt64(rawData, index);
            index += sizeof(ulong);
            for (ulong i = 0; i < 3; i++)
            {
                m_Position.UserPosition.Position.Position[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            // Skips the gap after the three position values.
            index += sizeof(float);
            m_Position.UserPosition.Position.NbRotation = BitConverter.ToUInt64(rawData, index);
            index += sizeof(ulong);
            for (ulong i = 0; i < 3; i++)
            {
                m_Position.UserPosition.Position.Rotation[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            // Skips the gap after the three rotation values, so the joint angles start 4 bytes
            // later.
            index += sizeof(float);
            for (ulong i = 0; i < 6; i++)
            {
                m_Position.UserPosition.AnglesJoints.Angle[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            // HandMode, like PositionType, is stored even when the number names no enum member.
            m_Position.UserPosition.HandMode = (CJacoStructures.HandMode)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            for (int i = 0; i < 3; i++)
            {
                m_Position.UserPosition.FingerPosition[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            // UserCommand block at offset 248, with the same 96-byte layout as UserPosition.
            m_Position.UserCommand.PositionType = (CJacoStructures.PositionType)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.UserCommand.Delay = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.UserCommand.Position.NbPosition = BitConverter.ToUInt64(rawData, index);
            index += sizeof(ulong);
            for (ulong i = 0; i < 3; i++)
            {
                m_Position.UserCommand.Position.Position[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            index += sizeof(float);
            m_Position.UserCommand.Position.NbRotation = BitConverter.ToUInt64(rawData, index);
            index += sizeof(ulong);
            for (ulong i = 0; i < 3; i++)
            {
                m_Position.UserCommand.Position.Rotation[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            index += sizeof(float);
            for (ulong i = 0; i < 6; i++)
            {
                m_Position.UserCommand.AnglesJoints.Angle[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            m_Position.UserCommand.HandMode = (CJacoStructures.HandMode)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            for (int i = 0; i < 3; i++)
            {
                m_Position.UserCommand.FingerPosition[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            // UserCurrent block at offset 344, same layout.
            m_Position.UserCurrent.PositionType = (CJacoStructures.PositionType)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.UserCurrent.Delay = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.UserCurrent.Position.NbPosition = BitConverter.ToUInt64(rawData, index);
            index += sizeof(ulong);
            for (ulong i = 0; i < 3; i++)
            {
                m_Position.UserCurrent.Position.Position[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            index += sizeof(float);
            m_Position.UserCurrent.Position.NbRotation = BitConverter.ToUInt64(rawData, index);
            index += sizeof(ulong);
            for (ulong i = 0; i < 3; i++)
            {
                m_Position.UserCurrent.Position.Rotation[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            index += sizeof(float);
            for (ulong i = 0; i < 6; i++)
            {
                m_Position.UserCurrent.AnglesJoints.Angle[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            m_Position.UserCurrent.HandMode = (CJacoStructures.HandMode)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            for (int i = 0; i < 3; i++)
            {
                m_Position.UserCurrent.FingerPosition[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            // UserForce block at offset 440, ending at 536.
            m_Position.UserForce.PositionType = (CJacoStructures.PositionType)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            m_Position.UserForce.Delay = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.UserForce.Position.NbPosition = BitConverter.ToUInt64(rawData, index);
            index += sizeof(ulong);
            for (ulong i = 0; i < 3; i++)
            {
                m_Position.UserForce.Position.Position[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            index += sizeof(float);
            m_Position.UserForce.Position.NbRotation = BitConverter.ToUInt64(rawData, index);
            index += sizeof(ulong);
            for (ulong i = 0; i < 3; i++)
            {
                m_Position.UserForce.Position.Rotation[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            index += sizeof(float);
            for (ulong i = 0; i < 6; i++)
            {
                m_Position.UserForce.AnglesJoints.Angle[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            m_Position.UserForce.HandMode = (CJacoStructures.HandMode)BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            for (int i = 0; i < 3; i++)
            {
                m_Position.UserForce.FingerPosition[i] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            // Nine limitation floats at offsets 536 to 571.
            m_Position.ActualLimitation.LinearSpeed = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ActualLimitation.AngularSpeed = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ActualLimitation.FingersSpeed = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ActualLimitation.LinearForce = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ActualLimitation.AngularForce = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ActualLimitation.FingersForce = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ActualLimitation.LinearAcceleration = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ActualLimitation.AngularAcceleration = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.ActualLimitation.FingersAcceleration = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            // Six increment floats start at 572, then three finger increments at 596.
            for (int t = 0; t < 6; t++)
            {
                m_Position.IncrementControl[t] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            for (int t = 0; t < 3; t++)
            {
                m_Position.IncrementFingersControl[t] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }

            // Sixteen two-byte button values fill offsets 608 to 639.
            for (int t = 0; t < 16; t++)
            {
                // Read as UInt16 and then cast to short, so in an unchecked context 65535 becomes
                // -1.
                m_Position.JoystickValue.ButtonValue[t] = (short)BitConverter.ToUInt16(rawData, index);
                index += sizeof(ushort);
            }
            // Six joystick axis floats fill offsets 640 to 663.
            m_Position.JoystickValue.InclineLR = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.JoystickValue.InclineFB = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.JoystickValue.Rotate = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.JoystickValue.MoveLR = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.JoystickValue.MoveFB = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_Position.JoystickValue.PushPull = BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            // Peripheral connection flags start at 664 and device IDs at 680, four Int32 values
            // each, stored as uint.
            for(int t = 0; t < 4; t++)
            {
                m_Position.PeripheralsConnected[t] = (uint)BitConverter.ToInt32(rawData, index);
                index += sizeof(int);
            }
            for(int t = 0; t < 4; t++)
            {
                m_Position.PeripheralsDeviceID[t] = (uint)BitConverter.ToInt32(rawData, index);
                index += sizeof(int);
            }
            // Temperatures: six actuator floats at 696, three finger floats at 720, and three more
            // at 732.
            for (int t = 0; t < 6; t++)
            {
                m_Position.ActuatorsTemperatures[t] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            for (int t = 0; t < 3; t++)
            {
                m_Position.FingersTemperatures[t] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            for (int t = 0; t < 3; t++)
            {
                m_Position.FutureTemperatures[t] = BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            // Communication error counts: six start at 744 and three at 768, kept as signed Int32.
            for (int t = 0; t < 6; t++)
            {
                m_Position.ActuatorsErrorsCommunication[t] = BitConverter.ToInt32(rawData, index);
                index += sizeof(int);
            }
            for (int t = 0; t < 3; t++)
            {
                m_Position.FingersErrorsCommunication[t] = BitConverter.ToInt32(rawData, index);
                index += sizeof(int);
            }
            // ExpansionLong2 is read as an Int32 at offset 780.
            m_Position.ExpansionLong2 = BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            // The two control time doubles sit at offsets 784 and 792.
            m_Position.ControlTimeAbsolute = BitConverter.ToDouble(rawData, index);
            index += sizeof(Double);
            m_Position.ControlTimeFromStartup = BitConverter.ToDouble(rawData, index);
            index += sizeof(Double);
            // The 192 expansion bytes at offsets 800 to 991 are copied one byte each, with no
            // BitConverter call. This is the last read, so index ends at its start value plus 992.
            for (int t = 0; t < 192; t++)
            {
                // Direct indexing throws IndexOutOfRangeException if rawData ends before these
                // bytes.
                m_Position.ExpansionsBytes[t] = rawData[index];

                index++;
            }

           
        }

        #region Properties

        /// <summary>
        /// Exposes the same CPosition instance the serializer reads and the deserializer fills, so
        /// a caller holding it sees the values from the latest DeserializeSpecific call.
        /// </summary>
        public CPosition Position
        {
            get { return m_Position; }
            // Replacing the instance means later calls use the new object. Assigning null makes
            // both conversion methods throw NullReferenceException on their first field access.
            set { m_Position = value; }
        }

        #endregion
    }
}
