/*
 * Groups the numeric codes used by the communication layer as uint-backed enums nested in one
 * class: transport protocol, product type, application command type, control mode and TCP session
 * messages. The command classes in this document set their m_Type to a SwCommandType member, so
 * each value there is the code that tags a request. Because every value is written out explicitly,
 * reordering members keeps their codes, but editing a value changes what a command carries.
 */
namespace Velribex.DLL.CommData.General
{
	public class CDataType
	{
		public CDataType()
		{
		}

		/// <summary>
		/// In the first three enums 0 is named DEFAULT or Default, which is also the value an
		/// unassigned field of that enum type holds.
		/// </summary>
		public enum CommunicationProtocol : uint
		{
			DEFAULT = 0x0,
			USB_2 = 0x1,
			CAN_BUS = 0x2,
		} ;

		public enum ProductType : uint
		{
			Default = 0x0,
			Jaco = 0x1,
		} ;

		/// <summary>
		/// Codes run without gaps from 0x1 to 0x3A; a new command needs the next free value so that
		/// no two members share a code.
		/// </summary>
		public enum SwCommandType : uint
		{
			Default = 0x0,

			/* Validation de flux */
			IsApiInControl = 0x1,
			IsJacoReady = 0x2,
			InitConnection = 0x3,
			EndConnection = 0x4,

			/* Configuration */
			GetClientConfig = 0x5,
			SetClientConfig = 0x6,
			GetCommunicationInfo = 0x7,

			/* Info version */
			GetCodeVersion = 0x8,
			GetSensorsInfo = 0x9,

			/* Operations cruciales */
			ReprogramJaco = 0xA,
			EraseFlash = 0xB,
			SetJointZero = 0xC,

			/* Commandes d'acquisition de donnees */
			GetJointPositions = 0xD,
			GetPositionCount = 0xE,
			GetPositionLog = 0xF,
			GetPositionLive = 0x10,
			GetErrorLog = 0x11,
			GetLogErrorQuantity = 0x12,
			GetErrorCount = 0x13,
			DeleteErrorLog = 0x14,

			/* Commandes de Spacemouse */
			DeleteProtectionZoneList = 0x15,
			SetProtectionZoneList = 0x16,
			GetProtectionZoneList = 0x17,
			SetControlMappingCharts = 0x18,
			GetControlMappingCharts = 0x19,
			GetArmPosition = 0x1A,

			/* Commandes de restauration */
			RestoreFactorySettings = 0x1B,

			/* Commandes de controle */
			SetArmAngularControl = 0x1C,
			SetArmCartesianControl = 0x1D,

			//AJOUT CONTROL TRAJECTOIRE
			LoadError = 0x1E,
			LoadPosition = 0x1F,

			/*Commandes d'acquisition de donnees des peripheriques*/
			GetPeripheralInformations = 0x20,
			GetSystemStatusInformation = 0x21,
			GetGripperStatusInformation = 0x22,

			GetPositioningCartesianInfo = 0x23,
			GetPositioningAngularInfo = 0x24,
			GetCommandCartesianInfo = 0x25,
			GetCommandAngularInfo = 0x26,
			GetForceCartesianInfo = 0x27,
			GetForceAngularInfo = 0x28,

			GetCurrentAngularInfo = 0x29,
			GetCaptorsInfo = 0x2A,

			SendTrajectory = 0x2B,
			EraseTrajectory = 0x2C,

			StartControlAPI = 0x2D,
			StopControlAPI = 0x2E,

			// AJOUT TRAJECTOIRE
			GetInfoFIFOTrajectory = 0x2F,

			ExecuteJoystickFunctionnalities = 0x30,
			GetControlOperator = 0x31,

			//AJOUT NUMERO TRAJECTOIRE
			GetActualTrajectoryInfo = 0x32,

			SendBasicTrajectory = 0x33,

			//AJOUT Commande Singularity vector
			GetSingularityVector = 0x34,

			//AJOUT TEST AVEC JACO
			ExecuteJacoTest = 0x35,
			GetJacoTestStatus = 0x36,
			StopExecutionJacoTest = 0x37,

			//AJOUT CALL BACK
			SetActuatorPID = 0x38,
			SetActuatorAddress = 0x39,

			//AJOUT PositionCurrent
			GetPositionCurrentActuators = 0x3A,
		} ;

		/// <summary>
		/// Only one mode is defined, with value 0x2, so this enum has no member for 0 or 0x1.
		/// </summary>
		public enum VelribexControlMode : uint
		{
			ApiMode = 0x2,
		} ;

		public enum TcpCommandType : uint
		{
			AskForConnection = 0x0,
			GetAvailableProduct = 0x1,
			ConnectionGranted = 0x2,
			ConnectionDenied = 0x3,
			DataTransfer = 0x4,
			Endconnection = 0x5
		} ;
	}
}
