/*
 * Converts one diagnostic position-log record, an int index plus a CPosition snapshot, to and from
 * a flat byte layout for the GetPositionLog software command. GetSpecificRawData walks the
 * snapshot in a fixed field order and appends each serialized value to a growing byte array,
 * inserting 4-byte zero blocks at fixed points. DeserializeSpecific reads the same order back with
 * BitConverter, advancing a local offset by each field's width and skipping the same blocks. The
 * two methods share m_Index and m_Position, which the Index and Position properties expose, so
 * callers set them before serializing and read them after deserializing. A field added, removed or
 * reordered in one method must be matched in the other, or every later field is read at the wrong
 * offset.
 */
using System;
using System.Linq;
using Velribex.DLL.Tools.Data;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.General;

namespace Velribex.DLL.CommData.SwApplication.Command.Diagnostic
{
	#region CGetPositionLogSwCmd

	/// <summary>
	/// Implement command 'CMD_DGO_POSITION_LOG' - Get the current complete log position
	/// </summary>
	/// 
	public class CGetPositionLogSwCmd : CTalviNiawareCommand
	{
		/// <summary>
		/// Snapshot that both methods work on; it must not be null when either runs, because both
		/// dereference it and its nested members without checks.
		/// </summary>
		CPosition m_Position;
		/// <summary>
		/// Log entry number; it is the first 4 bytes of the payload in both directions.
		/// </summary>
		int m_Index;

		#region Constructor

		/// <summary>
		/// Constructor of the CGetPositionLogSwCmd class
		/// </summary>
		public CGetPositionLogSwCmd()
		{
			// Tags the command with the GetPositionLog type through the m_Type member inherited
			// from CTalviNiawareCommand.
			m_Type = CDataType.SwCommandType.GetPositionLog;
			// Starts with an empty snapshot, so a new command can be serialized or filled by
			// DeserializeSpecific without the caller assigning Position first.
			m_Position = new CPosition();
			m_Index = 0;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Serialize the data into a raw byte array
		/// </summary>
		/// 
		protected override byte[] GetSpecificRawData()
		{
			// Begins with an empty array; each append returns the combined array, which is
			// reassigned to Temp, so the field order below is exactly the byte order of the
			// payload.
			byte[] Temp = new byte[0];

			// The index goes first, ahead of every snapshot field, matching the first read in
			// DeserializeSpecific.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Index));

			// The two time values are read back as 8-byte doubles, so they take offsets 4 and 12
			// of the payload.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.TimeAbsolute));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.TimeFromStartup));
			// IndexStartup and ExpansionLong1 are read back as 4-byte unsigned values at offsets
			// 20 and 24.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.IndexStartup));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ExpansionLong1));
			// Twelve values from TimeStampSavings to ExpansionCaptor3 are read back as 4-byte
			// floats, filling offsets 28 to 75.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.TimeStampSavings));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ExpansionFloat));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.SupplyVoltage));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.CurrentConsumed));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.PowerConsumed));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.AveragePower));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.AccelerationCaptorX));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.AccelerationCaptorY));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.AccelerationCaptorZ));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ExpansionCaptor1));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ExpansionCaptor2));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ExpansionCaptor3));
			// Version and revision are read back as 4-byte unsigned values at offsets 76 and 80.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.CodeVersion));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.CodeRevision));
			// The twelve fields from Status to NbErrorsCanExternal are read back as 2-byte values,
			// 24 bytes in all, ending at offset 108.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.Status));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ControlOperator));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ControlMode));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.HandMode));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ConnectedJointQuantity));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.PositionType));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.NbErrorsSpiExpansion1));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.NbErrorsSpiExpansion2));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.NbErrorsSpiPrincipal));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.NbErrorsSpiExternal));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.NbErrorsCanPrincipal));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.NbErrorsCanExternal));
			// The eleven SystemStatus fields are read back as 4-byte values at offsets 108 to 151;
			// ArmLaterality is cast to int so its enum is written as a plain 32-bit number.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.JoystickActive));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.RetractStatus));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.DrinkingMode));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize((int)m_Position.SystemStatus.ArmLaterality));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.TranslationActive));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.RotationActive));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.FingersActive));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.WarningOverchargeForce));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.WarningOverchargeFingers));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.WarningLowVoltage));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.SystemStatus.MajorErrorOccured));
			// Four zero bytes at offset 152; DeserializeSpecific skips them without reading, so
			// the first user block starts at offset 156.
			Temp = CDataManipulator.AppendArrays(Temp, new byte[4]);
			// First of four blocks with the same shape, for UserPosition, UserCommand, UserCurrent
			// and UserForce in that order. Each is read back as 96 bytes: type 4, delay 4,
			// position count 8, three floats 12, zero block 4, rotation count 8, three floats 12,
			// zero block 4, six angles 24, hand mode 4, three fingers 12.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize((int)m_Position.UserPosition.PositionType));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Delay));
			// NbPosition is read back as an 8-byte unsigned value, so it is twice the width of the
			// floats that follow.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.NbPosition));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Position[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Position[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Position[2]));
			// Four zero bytes after the three position values; the reader skips them before
			// reading NbRotation.
			Temp = CDataManipulator.AppendArrays(Temp, new byte[4]);
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.NbRotation));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Rotation[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Rotation[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.Position.Rotation[2]));
			// Four zero bytes after the three rotation values; the reader skips them before the
			// six joint angles.
			Temp = CDataManipulator.AppendArrays(Temp, new byte[4]);
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[2]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[3]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[4]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.AnglesJoints.Angle[5]));
			// Hand mode is cast to int so the enum is written as a 32-bit number, which the reader
			// casts back.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize((int)m_Position.UserPosition.HandMode));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.FingerPosition[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.FingerPosition[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserPosition.FingerPosition[2]));
			// UserCommand block, same 96-byte shape as UserPosition, starting at offset 252.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize((int)m_Position.UserCommand.PositionType));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Delay));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.NbPosition));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Position[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Position[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Position[2]));
			Temp = CDataManipulator.AppendArrays(Temp, new byte[4]);
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.NbRotation));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Rotation[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Rotation[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.Position.Rotation[2]));
			Temp = CDataManipulator.AppendArrays(Temp, new byte[4]);
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[2]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[3]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[4]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.AnglesJoints.Angle[5]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize((int)m_Position.UserCommand.HandMode));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.FingerPosition[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.FingerPosition[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCommand.FingerPosition[2]));
			// UserCurrent block, same 96-byte shape, starting at offset 348.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize((int)m_Position.UserCurrent.PositionType));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Delay));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.NbPosition));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Position[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Position[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Position[2]));
			Temp = CDataManipulator.AppendArrays(Temp, new byte[4]);
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.NbRotation));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Rotation[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Rotation[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.Position.Rotation[2]));
			Temp = CDataManipulator.AppendArrays(Temp, new byte[4]);
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[2]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[3]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[4]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.AnglesJoints.Angle[5]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize((int)m_Position.UserCurrent.HandMode));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.FingerPosition[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.FingerPosition[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserCurrent.FingerPosition[2]));
			// UserForce block, same 96-byte shape, starting at offset 444 and ending at offset
			// 540.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize((int)m_Position.UserForce.PositionType));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.Delay));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.NbPosition));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Position[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Position[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Position[2]));
			Temp = CDataManipulator.AppendArrays(Temp, new byte[4]);
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.NbRotation));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Rotation[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Rotation[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.Position.Rotation[2]));
			Temp = CDataManipulator.AppendArrays(Temp, new byte[4]);
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[2]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[3]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[4]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.AnglesJoints.Angle[5]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize((int)m_Position.UserForce.HandMode));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.FingerPosition[0]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.FingerPosition[1]));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.UserForce.FingerPosition[2]));
			// Nine limitation values, read back as 4-byte floats at offsets 540 to 575.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.LinearSpeed));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.AngularSpeed));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.FingersSpeed));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.LinearForce));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.AngularForce));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.FingersForce));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.LinearAcceleration));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.AngularAcceleration));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ActualLimitation.FingersAcceleration));
			// Fixed counts in these loops must match both the array lengths in CPosition and the
			// loop counts in DeserializeSpecific; a shorter array throws IndexOutOfRangeException
			// here.
			for (int i = 0; i < 6; i++)
				Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.IncrementControl[i]));
			for (int i = 0; i < 3; i++)
				Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.IncrementFingersControl[i]));
			// Sixteen joystick buttons, read back as 2-byte values, 32 bytes in all, at offsets
			// 612 to 643.
			for (int i = 0; i < 16; i++)
				Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize( m_Position.JoystickValue.ButtonValue[i]));
			// Six joystick axes, read back as 4-byte floats at offsets 644 to 667.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.InclineLR));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.InclineFB));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.Rotate));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.MoveLR));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.MoveFB));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.JoystickValue.PushPull));
			// Four connection flags, then four device IDs, each read back as 4 bytes, ending at
			// offset 700.
			for (int i = 0; i < 4; i++)
				Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.PeripheralsConnected[i]));
			for (int i = 0; i < 4; i++)
				Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize( m_Position.PeripheralsDeviceID[i]));
			// Temperatures for six actuators, three fingers and three more values, each read back
			// as a 4-byte float, ending at offset 748.
			for (int i = 0; i < 6; i++)
				Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ActuatorsTemperatures[i]));
			for (int i = 0; i < 3; i++)
				Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.FingersTemperatures[i]));
			for (int i = 0; i < 3; i++)
				Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.FutureTemperatures[i]));
			// Communication error counts for six actuators and three fingers, each read back as a
			// 4-byte int, ending at offset 784.
			for (int i = 0; i < 6; i++)
				Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ActuatorsErrorsCommunication[i]));
			for (int i = 0; i < 3; i++)
				Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.FingersErrorsCommunication[i]));
			// ExpansionLong2 is read back as 4 bytes at offset 784, then the two control times as
			// 8-byte doubles at offsets 788 and 796.
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ExpansionLong2));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ControlTimeAbsolute));
			Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ControlTimeFromStartup));
			// The 192 trailing expansion entries are read back one byte each at offsets 804 to
			// 995, so the reader consumes 996 bytes in all.
			for (int i = 0; i < 192; i++)
				Temp = CDataManipulator.AppendArrays(Temp, CDataManipulator.RawSerialize(m_Position.ExpansionsBytes[i]));

			// Only this command's own part is returned; it holds no length prefix or command type.
			return Temp;
		}

		/// <summary>
		/// Deserialize the data from a raw byte array
		/// </summary>
		/// 
		protected override void DeserializeSpecific(byte[] rawData, int index)
		{
			// index is the offset in rawData where this command's part starts; it is a local copy,
			// so the advances below do not reach the caller. BitConverter uses the machine's byte
			// order and throws if fewer bytes remain than a field needs.
			m_Index = BitConverter.ToInt32(rawData, index);
			// Every read is followed by an advance of exactly its width; a wrong step shifts all
			// later fields. Tracing from index 0 gives Index at 0, TimeAbsolute at 4,
			// TimeFromStartup at 12, IndexStartup at 20.
			index += 4;

			// Values are written through the Position property into the existing snapshot, so the
			// object the caller holds is updated in place.
			Position.TimeAbsolute = BitConverter.ToDouble(rawData, index);
			index += 8;
			Position.TimeFromStartup = BitConverter.ToDouble(rawData, index);
			index += 8;
			// Offsets 20 and 24 as unsigned 32-bit values.
			Position.IndexStartup = BitConverter.ToUInt32(rawData, index);
			index += 4;
			Position.ExpansionLong1 = BitConverter.ToUInt32(rawData, index);
			index += 4;
			// Twelve 4-byte floats follow, from offset 28 to offset 75.
			Position.TimeStampSavings = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ExpansionFloat = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.SupplyVoltage = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.CurrentConsumed = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.PowerConsumed = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.AveragePower = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.AccelerationCaptorX = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.AccelerationCaptorY = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.AccelerationCaptorZ = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ExpansionCaptor1 = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ExpansionCaptor2 = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ExpansionCaptor3 = BitConverter.ToSingle(rawData, index);
			index += 4;
			// Version and revision at offsets 76 and 80.
			Position.CodeVersion = BitConverter.ToUInt32(rawData, index);
			index += 4;
			Position.CodeRevision = BitConverter.ToUInt32(rawData, index);
			index += 4;
			// Twelve 2-byte unsigned values from Status to NbErrorsCanExternal, from offset 84 to
			// offset 107.
			Position.Status = BitConverter.ToUInt16(rawData, index);
			index += 2;
			Position.ControlOperator = BitConverter.ToUInt16(rawData, index);
			index += 2;
			Position.ControlMode = BitConverter.ToUInt16(rawData, index);
			index += 2;
			Position.HandMode = BitConverter.ToUInt16(rawData, index);
			index += 2;
			Position.ConnectedJointQuantity = BitConverter.ToUInt16(rawData, index);
			index += 2;
			Position.PositionType = BitConverter.ToUInt16(rawData, index);
			index += 2;
			Position.NbErrorsSpiExpansion1 = BitConverter.ToUInt16(rawData, index);
			index += 2;
			Position.NbErrorsSpiExpansion2 = BitConverter.ToUInt16(rawData, index);
			index += 2;
			Position.NbErrorsSpiPrincipal = BitConverter.ToUInt16(rawData, index);
			index += 2;
			Position.NbErrorsSpiExternal = BitConverter.ToUInt16(rawData, index);
			index += 2;
			Position.NbErrorsCanPrincipal = BitConverter.ToUInt16(rawData, index);
			index += 2;
			Position.NbErrorsCanExternal = BitConverter.ToUInt16(rawData, index);
			index += 2;
			// Each SystemStatus flag is read as a signed int and cast to uint, which keeps the
			// 32-bit pattern under unchecked arithmetic, for example bytes FF FF FF FF give -1 and
			// then 4294967295.
			Position.SystemStatus.JoystickActive = (uint)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.SystemStatus.RetractStatus = (uint)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.SystemStatus.DrinkingMode = (uint)BitConverter.ToInt32(rawData, index);
			index += 4;
			// The cast to ArmLaterality does not check the value, so a number outside the enum is
			// stored as it is.
			Position.SystemStatus.ArmLaterality = (CJacoStructures.ArmLaterality)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.SystemStatus.TranslationActive = (uint)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.SystemStatus.RotationActive = (uint)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.SystemStatus.FingersActive = (uint)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.SystemStatus.WarningOverchargeForce = (uint)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.SystemStatus.WarningOverchargeFingers = (uint)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.SystemStatus.WarningLowVoltage = (uint)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.SystemStatus.MajorErrorOccured = (uint)BitConverter.ToInt32(rawData, index);
			index += 4;

			// Skips the four zero bytes at offset 152 that the writer inserts after
			// MajorErrorOccured; the UserPosition block starts at offset 156.
			index += 4;

			// Start of the first 96-byte user block; the casts to PositionType and HandMode in
			// these blocks do not reject numbers outside their enums.
			Position.UserPosition.PositionType = (CJacoStructures.PositionType)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.UserPosition.Delay = BitConverter.ToSingle(rawData, index);
			index += 4;
			// The position count takes 8 bytes, so the three position floats begin 16 bytes into
			// the block.
			Position.UserPosition.Position.NbPosition = BitConverter.ToUInt64(rawData, index);
			index += 8;
			// Writes into the Position array of the existing snapshot, so that array must already
			// hold at least three entries.
			for (ulong j = 0; j < 3; j++)
			{
				Position.UserPosition.Position.Position[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// Skips the four zero bytes the writer places after the three position floats, putting
			// NbRotation 32 bytes into the block.
			index += 4;
			Position.UserPosition.Position.NbRotation = BitConverter.ToUInt64(rawData, index);
			index += 8;
			for (ulong j = 0; j < 3; j++)
			{
				Position.UserPosition.Position.Rotation[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}

			// Skips the four zero bytes after the three rotation floats; the six joint angles then
			// start 56 bytes into the block.
			index += 4;

			// Six joint angles, 24 bytes, then hand mode at 80 and three finger values ending at
			// 96 bytes into the block.
			for (ulong j = 0; j < 6; j++)
			{
				Position.UserPosition.AnglesJoints.Angle[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// Hand mode comes after the joint angles and before the finger values, the same order
			// the writer uses.
			Position.UserPosition.HandMode = (CJacoStructures.HandMode)BitConverter.ToInt32(rawData, index);
			index += 4;
			for (int j = 0; j < 3; j++)
			{
				Position.UserPosition.FingerPosition[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// UserCommand block, same steps as UserPosition, starting at offset 252.
			Position.UserCommand.PositionType = (CJacoStructures.PositionType)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.UserCommand.Delay = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.UserCommand.Position.NbPosition = BitConverter.ToUInt64(rawData, index);
			index += 8;
			for (ulong j = 0; j < 3; j++)
			{
				Position.UserCommand.Position.Position[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// Skips the four zero bytes after the UserCommand position floats.
			index += 4;
			Position.UserCommand.Position.NbRotation = BitConverter.ToUInt64(rawData, index);
			index += 8;
			for (ulong j = 0; j < 3; j++)
			{
				Position.UserCommand.Position.Rotation[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// Skips the four zero bytes after the UserCommand rotation floats.
			index += 4;
			for (ulong j = 0; j < 6; j++)
			{
				Position.UserCommand.AnglesJoints.Angle[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			Position.UserCommand.HandMode = (CJacoStructures.HandMode)BitConverter.ToInt32(rawData, index);
			index += 4;
			for (int j = 0; j < 3; j++)
			{
				Position.UserCommand.FingerPosition[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// UserCurrent block, same steps, starting at offset 348.
			Position.UserCurrent.PositionType = (CJacoStructures.PositionType)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.UserCurrent.Delay = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.UserCurrent.Position.NbPosition = BitConverter.ToUInt64(rawData, index);
			index += 8;
			for (ulong j = 0; j < 3; j++)
			{
				Position.UserCurrent.Position.Position[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// Skips the four zero bytes after the UserCurrent position floats.
			index += 4;
			Position.UserCurrent.Position.NbRotation = BitConverter.ToUInt64(rawData, index);
			index += 8;
			for (ulong j = 0; j < 3; j++)
			{
				Position.UserCurrent.Position.Rotation[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// Skips the four zero bytes after the UserCurrent rotation floats.
			index += 4;
			for (ulong j = 0; j < 6; j++)
			{
				Position.UserCurrent.AnglesJoints.Angle[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			Position.UserCurrent.HandMode = (CJacoStructures.HandMode)BitConverter.ToInt32(rawData, index);
			index += 4;
			for (int j = 0; j < 3; j++)
			{
				Position.UserCurrent.FingerPosition[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// UserForce block, same steps, starting at offset 444 and ending at offset 540.
			Position.UserForce.PositionType = (CJacoStructures.PositionType)BitConverter.ToInt32(rawData, index);
			index += 4;
			Position.UserForce.Delay = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.UserForce.Position.NbPosition = BitConverter.ToUInt64(rawData, index);
			index += 8;
			for (ulong j = 0; j < 3; j++)
			{
				Position.UserForce.Position.Position[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// Skips the four zero bytes after the UserForce position floats.
			index += 4;
			Position.UserForce.Position.NbRotation = BitConverter.ToUInt64(rawData, index);
			index += 8;
			for (ulong j = 0; j < 3; j++)
			{
				Position.UserForce.Position.Rotation[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// Skips the four zero bytes after the UserForce rotation floats.
			index += 4;
			for (ulong j = 0; j < 6; j++)
			{
				Position.UserForce.AnglesJoints.Angle[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			Position.UserForce.HandMode = (CJacoStructures.HandMode)BitConverter.ToInt32(rawData, index);
			index += 4;
			for (int j = 0; j < 3; j++)
			{
				Position.UserForce.FingerPosition[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// Nine limitation floats, offsets 540 to 575.
			Position.ActualLimitation.LinearSpeed = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ActualLimitation.AngularSpeed = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ActualLimitation.FingersSpeed = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ActualLimitation.LinearForce = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ActualLimitation.AngularForce = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ActualLimitation.FingersForce = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ActualLimitation.LinearAcceleration = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ActualLimitation.AngularAcceleration = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.ActualLimitation.FingersAcceleration = BitConverter.ToSingle(rawData, index);
			index += 4;
			// Six and then three increment floats, offsets 576 to 611; the arrays in the snapshot
			// must already be at least that long.
			for (int j = 0; j < 6; j++)
			{
				Position.IncrementControl[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			for (int j = 0; j < 3; j++)
			{
				Position.IncrementFingersControl[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// Sixteen buttons, 2 bytes each, offsets 612 to 643.
			for (int j = 0; j < 16; j++)
			{
				// Read as unsigned and cast to short, which keeps the 16-bit pattern under
				// unchecked arithmetic, so bytes FF FF give 65535 and then -1.
				Position.JoystickValue.ButtonValue[j] = (short)BitConverter.ToUInt16(rawData, index);
				index += 2;
			}
			// Six joystick axes as floats, offsets 644 to 667.
			Position.JoystickValue.InclineLR = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.JoystickValue.InclineFB = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.JoystickValue.Rotate = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.JoystickValue.MoveLR = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.JoystickValue.MoveFB = BitConverter.ToSingle(rawData, index);
			index += 4;
			Position.JoystickValue.PushPull = BitConverter.ToSingle(rawData, index);
			index += 4;
			// Connection flags and device IDs are read as signed ints and cast to uint, 16 bytes
			// each group, ending at offset 700.
			for (int j = 0; j < 4; j++)
			{
				Position.PeripheralsConnected[j] = (uint)BitConverter.ToInt32(rawData, index);
				index += 4;
			}
			for (int j = 0; j < 4; j++)
			{
				Position.PeripheralsDeviceID[j] = (uint)BitConverter.ToInt32(rawData, index);
				index += 4;
			}
			// Twelve temperature floats in three groups of six, three and three, ending at offset
			// 748.
			for (int j = 0; j < 6; j++)
			{
				Position.ActuatorsTemperatures[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			for (int j = 0; j < 3; j++)
			{
				Position.FingersTemperatures[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			for (int j = 0; j < 3; j++)
			{
				Position.FutureTemperatures[j] = BitConverter.ToSingle(rawData, index);
				index += 4;
			}
			// Error counts are kept as signed ints, with no cast, nine values ending at offset
			// 784.
			for (int j = 0; j < 6; j++)
			{
				Position.ActuatorsErrorsCommunication[j] = BitConverter.ToInt32(rawData, index);
				index += 4;
			}
			for (int j = 0; j < 3; j++)
			{
				Position.FingersErrorsCommunication[j] = BitConverter.ToInt32(rawData, index);
				index += 4;
			}
			// ExpansionLong2 is read as a signed int here, at offset 784.
			Position.ExpansionLong2 = BitConverter.ToInt32(rawData, index);
			index += 4;
			// Two 8-byte doubles at offsets 788 and 796.
			Position.ControlTimeAbsolute = BitConverter.ToDouble(rawData, index);
			index += 8;
			Position.ControlTimeFromStartup = BitConverter.ToDouble(rawData, index);
			index += 8;
			// The last 192 bytes are copied one by one with no conversion; if rawData ends early,
			// the indexer throws IndexOutOfRangeException. Reading starts at offset 804 and stops
			// after offset 995.
			for (int j = 0; j < 192; j++)
			{
				Position.ExpansionsBytes[j] = rawData[index];
				index++;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Position's index property
		/// </summary>
		/// <seealso cref="CPosition"/>
		/// 
		public int Index
		{
			// Stored as given; any int is accepted, and it is written as the first 4 bytes of the
			// payload.
			set { m_Index = value; }
			get { return m_Index; }
		}//Index

		/// <summary>
		/// Full position structure
		/// </summary>
		/// 
		public CPosition Position
		{
			// Replaces the whole snapshot with no null check; a null value makes both serialize
			// and deserialize throw NullReferenceException.
			set { m_Position = value; }
			get { return m_Position; }
		}//Position

		#endregion
	}
	#endregion
}
