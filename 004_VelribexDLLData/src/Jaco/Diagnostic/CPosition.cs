using System;
using Velribex.DLL.Data.Jaco.Config;

namespace Velribex.DLL.Data.Jaco.Diagnostic
{ 
    /// <summary>
    /// Contains position data sent by Jaco as a diagnostic log.
    /// </summary>
    [Serializable]
    public class CPosition
    {
        #region CONSTANTS AND DECLARATIONS

        internal const String Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const String Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const Int32 ACTUATORS_TEMPERATURE_QUANTITY = 6;
        public const Int32 ACTUATORS_ERRORS_COMMUNICATION_QUANTITY = 6;
        public const Int32 FINGERS_ERRORS_COMMUNICATION_QUANTITY = 3;
        public const Int32 FINGERS_TEMPERATURE_QUANTITY = 3;
        public const Int32 FUTURE_TEMPERATURE_QUANTITY = 3;  //Values for futur expansion of the position
        public const Int32 INCREMENT_CONTROL_LIST_SIZE = 6;
        public const Int32 INCREMENT_FINGERS_CONTROL_LIST_SIZE = 3;
        public const Int32 PERIPHERALS_CONNECTED_LIST_SIZE = 4;
        public const Int32 PERIPHERALS_DEVICE_ID_LIST_SIZE = 4;
        public const Int32 BYTE_EXPANSION_SIZE = 192;

        /// <summary>Time value of robot position (returned by the system call <code>gettimeofday</code> based on UNIX/POSIX standard).</summary>
        private Double m_TimeAbsolute;

        /// <summary>Time from the last startup of the robot.</summary>
        private Double m_TimeFromStartup; 

        /// <summary>Identification number of the robot position sent by the system; for any startup of the robot, the <code>IndexStartup</code> is reinitialized to zero.</summary>
        private UInt32 m_IndexStartup;

        /// <summary>Values for futur expansion of the position.</summary>
        private UInt32 m_ExpansionLong1;

        /// <summary>Time of savings of the last calibration detected, if this value is zero, it indicates that no calibration has been performed. This time is based on the robot startup time.</summary>
        private Single m_TimeStampSavings;

        /// <summary>Values for futur expansion of the position.</summary>
        private Single m_ExpansionFloat;

        /// <summary>Voltage of the power source [V].</summary>
        private Single m_SupplyVoltage;

        /// <summary>Average current consumption of the system [A].</summary>
        private Single m_CurrentConsumed;

        /// <summary>Average power consumption of the system [W].</summary>
        private Single m_PowerConsumed;

        /// <summary>Average power since the last startup of the robot.</summary>
        private Single m_AveragePower;

        // Accelerometer X, Y, Z, axes.
        /// <summary>Capted acceleration in X axis of the robot.</summary>
        private Single m_AccelerationCaptorX;

        /// <summary>Capted acceleration in Y axis of the robot.</summary>
        private Single m_AccelerationCaptorY;

        /// <summary>Capted acceleration in Z axis of the robot.</summary>
        private Single m_AccelerationCaptorZ;

        /// <summary>CaptorValue 1.</summary>
        private Single m_ExpansionCaptor1; 

        /// <summary>CaptorValue 2.</summary>
        private Single m_ExpansionCaptor2;

        /// <summary>CaptorValue 3.</summary>
        private Single m_ExpansionCaptor3;

        /// <summary> Robot version number.</summary>
        private UInt32 m_CodeVersion;

        /// <summary>Revision number (robot).</summary>
        private UInt32 m_CodeRevision;

        /// <summary>Status of the robot.</summary>
        private UInt16 m_Status;

        /// <summary> Indicates the operator currently controlling the robot.</summary>
        private UInt16 m_ControlOperator;

        /// <summary> Indicates the control mode currently controlling the robot.</summary>
        private UInt16 m_ControlMode;

        /// <summary>Indicates if the current position includes the hand, the wrist or only the arm.</summary>
        private UInt16 m_HandMode;

        /// <summary>Number connected to the robot.</summary>
        private UInt16 m_ConnectedJointQuantity;

        /// <summary>Indicates if it is an angular or Cartesian position.</summary>
        private UInt16 m_PositionType;

        /// <summary>Number of errors due to communication on SPI bus between the principal card and the robot. (Cumulative total)</summary>
        private UInt16 m_NbErrorsSpiExpansion1; //Implemented for future expansion in the position
        private UInt16 m_NbErrorsSpiExpansion2; //Implemented for future expansion in the position
        private UInt16 m_NbErrorsSpiPrincipal;

        /// <summary> Number of errors due to communication on SPI bus between the principal card and the robot. (Cumulative total)</summary>
        private UInt16 m_NbErrorsSpiExternal;

        /// <summary> Number of errors due to CAN bus communication between the main card and the robot. (Cumulative total)</summary>
        private UInt16 m_NbErrorsCanPrincipal;

        /// <summary>Number of errors due to communication on the CAN bus between the main card and the robot. (Cumulative total)</summary>
        private UInt16 m_NbErrorsCanExternal;

        private CSystemStatus m_SystemStatus;
        
        /// <summary>Stores the user position received in the structure <code>UserPosition</code>.</summary>
        private CUserPosition m_UserPosition;

        /// <summary>Stores the current position command in the structure <code>UserCommand</code>.</summary>
        private CUserPosition m_UserCommand;

        /// <summary>Stores the current position measured in the structure <code>UserCurrent</code>.</summary>
        private CUserPosition m_UserCurrent;

        /// <summary>Stores the position force measured in the structure <code>UserForce</code>.</summary>
        private CUserPosition m_UserForce;

        /// <summary>Positioning control increments for the robot.</summary>
        private Single[] m_IncrementControl = new Single[INCREMENT_CONTROL_LIST_SIZE];

        /// <summary>Increments control of the gripper.</summary>
        private Single[] m_IncrementFingersControl = new Single[INCREMENT_FINGERS_CONTROL_LIST_SIZE];

        /// <summary>Zone limit used by the robot.</summary>
        private CZoneLimitation m_ActualLimitation;
        
        /// <summary>Indicates if the connectors port 17 and 19 are connected.</summary>
        private UInt32[] m_PeripheralsConnected = new UInt32[PERIPHERALS_CONNECTED_LIST_SIZE];  

        /// <summary>Indicates the identification number of the device at the end of the cable.</summary>
        private UInt32[] m_PeripheralsDeviceID = new UInt32[PERIPHERALS_DEVICE_ID_LIST_SIZE]; 

        /// <summary>Temperatures measured in the actuators.</summary>
        private Single[] m_ActuatorsTemperatures = new Single[ACTUATORS_TEMPERATURE_QUANTITY]; 

        /// <summary>Temperatures measured in the fingers.</summary>
        private Single[] m_FingersTemperatures = new Single[FINGERS_TEMPERATURE_QUANTITY];

        /// <summary>Values for future expansion in the position.</summary>
        private Single[] m_FutureTemperatures = new Single[FUTURE_TEMPERATURE_QUANTITY]; 

        /// <summary> Equipped with control values (three axes) of available axes.</summary>
        private CJoystickValue m_JoystickValue;

        /// <summary>Values for futur expansion of the position.</summary>
        private Int32 m_ExpansionLong2;

        /// <summary>Number of errors due to CAN bus communication between the main card and the robot. (Counter of the latest errors)</summary>
        private Int32[] m_ActuatorsErrorsCommunication = new Int32[ACTUATORS_ERRORS_COMMUNICATION_QUANTITY];

        /// <summary>Number of errors due to communication on the CAN bus between the main card and the robot. (Counter of the latest errors)</summary>
        private Int32[] m_FingersErrorsCommunication = new Int32[FINGERS_ERRORS_COMMUNICATION_QUANTITY];

        /// <summary>Values for future expansion in the position.</summary>
        private Byte[] m_ExpansionsBytes = new Byte[BYTE_EXPANSION_SIZE];

        /// <summary>Time value of robot control.</summary>
        private Double m_ControlTimeAbsolute;

        /// <summary>System time since robot startup.</summary>
        private Double m_ControlTimeFromStartup;
        
        #endregion

        #region METHODS

        /// <summary>
        /// Constructor initialize the structure
        /// </summary>
        public CPosition()
        {
            Init();
        }   

        /// <summary>
        /// Initialize attributes to zero
        /// </summary>
        public void Init()
        {     
            m_TimeAbsolute = 0;
            m_TimeFromStartup = 0;  
            m_IndexStartup = 0;     
            m_ExpansionLong1 = 0;   
            m_TimeStampSavings = 0;  
            m_ExpansionFloat = 0;   
            m_SupplyVoltage = 0;     
            m_CurrentConsumed = 0;   
            m_PowerConsumed = 0;     
            m_AveragePower = 0;      
            m_AccelerationCaptorX = 0;  
            m_AccelerationCaptorY = 0;   
            m_AccelerationCaptorZ = 0;   
            m_ExpansionCaptor1 = 0;   
            m_ExpansionCaptor2 = 0;   
            m_ExpansionCaptor3 = 0;   
            m_CodeVersion = 0;      
            m_CodeRevision = 0;      
            m_Status = 0; 
            m_ControlOperator = 0;  
            m_ControlMode = 0;        
            this.HandMode = 0;
            m_ConnectedJointQuantity = 0;    
            this.PositionType = 0;  
            m_NbErrorsSpiPrincipal = 0;  
            m_NbErrorsSpiExternal = 0;  
            m_NbErrorsCanPrincipal = 0; 
            m_NbErrorsCanExternal = 0;
            m_NbErrorsSpiExpansion1 = 0;
            m_NbErrorsSpiExpansion2 = 0;
            m_SystemStatus = new CSystemStatus();

            m_UserPosition = new CUserPosition(); 
            m_UserCommand = new CUserPosition(); 
            m_UserCurrent = new CUserPosition(); 
            m_UserForce = new CUserPosition(); 
            for (int i=0; i<INCREMENT_CONTROL_LIST_SIZE; i++)
            {
                m_IncrementControl[i] = 0;    
            }
            for (int i=0; i<INCREMENT_FINGERS_CONTROL_LIST_SIZE; i++)
            {
                m_IncrementFingersControl[i] = 0;    
            }
            m_ActualLimitation = new CZoneLimitation(); 
            for (int i=0; i<PERIPHERALS_CONNECTED_LIST_SIZE; i++)
            {
                m_PeripheralsConnected[i] = 0;   
            }
            for (int i=0; i<PERIPHERALS_DEVICE_ID_LIST_SIZE; i++)
            {
                m_PeripheralsDeviceID[i] = 0;    
            }
            m_JoystickValue = new CJoystickValue();
            m_ExpansionLong2 = 0;
            for (int i=0; i<ACTUATORS_TEMPERATURE_QUANTITY; i++)
            {
                m_ActuatorsTemperatures[i] = 0;
            }
            for (int i=0; i<BYTE_EXPANSION_SIZE; i++)
            {
                m_ExpansionsBytes[i] = 0;    
            }
            for (int i=0; i<FINGERS_TEMPERATURE_QUANTITY; i++)
            {
                m_FingersTemperatures[i] = 0;  
            }
            for (int i=0; i<FUTURE_TEMPERATURE_QUANTITY; i++)
            {
                m_FutureTemperatures[i] = 0;   
            }
            for (int i=0; i<ACTUATORS_ERRORS_COMMUNICATION_QUANTITY; i++)
            {
                m_ActuatorsErrorsCommunication[i] = 0;    
            }
            for (int i=0; i<FINGERS_ERRORS_COMMUNICATION_QUANTITY; i++)
            {
                m_FingersErrorsCommunication[i] = 0;    
            }
            m_ControlTimeAbsolute = 0;
            m_ControlTimeFromStartup = 0;            
        }
        #endregion

        #region
        public Single[] FutureTemperatures 
        {
            get { return m_FutureTemperatures; }
            set { m_FutureTemperatures = value; }
        }
        
        public Single[] FingersTemperatures 
        {
            get { return m_FingersTemperatures; }
            set { m_FingersTemperatures = value; }
        }
        
        public Single[] ActuatorsTemperatures 
        {
            get { return m_ActuatorsTemperatures; }
            set { m_ActuatorsTemperatures = value; }
        }
        
        public UInt16 NbErrorsCanExternal
        {
            get { return m_NbErrorsCanExternal; }
            set { m_NbErrorsCanExternal = value; }
        }
        
        public UInt16 NbErrorsCanPrincipal
        {
            get { return m_NbErrorsCanPrincipal; }
            set { m_NbErrorsCanPrincipal = value; }
        }
        
        /// <summary>Value of the time of the robot position (Returned by the system call <code>gettimeofday</code> based on UNIX/POSIX standard).</summary>
        public Double TimeAbsolute
        {
            get { return m_TimeAbsolute; }
            set { m_TimeAbsolute = value; }
        }
        
        /// <summary>Time since the last startup of the robot.</summary>
        public Double TimeFromStartup
        {
            get { return m_TimeFromStartup; }
            set { m_TimeFromStartup = value; }
        }
        
        /// <summary>Identification number of the robot position sent by the system; for any startup of the robot, the <code>IndexStartup</code> is reinitialized to zero.</summary>
        public UInt32 IndexStartup
        {
            get { return m_IndexStartup; }
            set { m_IndexStartup = value; }
        }
        
        /// <summary>Values for futur expansion of the position.</summary>
        public UInt32 ExpansionLong1
        {
            get { return m_ExpansionLong1; }
            set { m_ExpansionLong1 = value; }
        }
        
        /// <summary>Time of savings of the last calibration detected, if this value is zero, it indicates that no calibration has been performed. This time is based on the robot startup time.</summary>
        public Single TimeStampSavings
        {
            get { return m_TimeStampSavings; }
            set { m_TimeStampSavings = value; }
        }
        
        /// <summary>Values for futur expansion of the position.</summary>
        public Single ExpansionFloat
        {
            get { return m_ExpansionFloat; }
            set { m_ExpansionFloat = value; }
        }
        
        /// <summary>Voltage of the power source [V].</summary>
        public Single SupplyVoltage
        {
            get { return m_SupplyVoltage; }
            set { m_SupplyVoltage = value; }
        }
        
        /// <summary>Average current consumption of the system [A].</summary>
        public Single CurrentConsumed
        {
            get { return m_CurrentConsumed; }
            set { m_CurrentConsumed = value; }
        }
        
        ///<summary> Average power consumption of the system [W].</summary>
        public Single PowerConsumed
        {
            get { return m_PowerConsumed; }
            set { m_PowerConsumed = value; }
        }
        
        /// <summary>Average power since the last startup of the robot.</summary>
        public Single AveragePower
        {
            get { return m_AveragePower; }
            set { m_AveragePower = value; }
        }
        
        /// <summary>Capted acceleration in X axis of the robot.</summary>
        public Single AccelerationCaptorX
        {
            get { return m_AccelerationCaptorX; }
            set { m_AccelerationCaptorX = value; }
        }
        
        /// <summary>Capted acceleration in Y axis of the robot.</summary>
        public Single AccelerationCaptorY
        {
            get { return m_AccelerationCaptorY; }
            set { m_AccelerationCaptorY = value; }
        }
        
        /// <summary>Capted acceleration in Z axis of the robot.</summary>
        public Single AccelerationCaptorZ
        {
            get { return m_AccelerationCaptorZ; }
            set { m_AccelerationCaptorZ = value; }
        }
        
        /// <summary>CaptorValue 1.</summary>
        public Single ExpansionCaptor1
        {
            get { return m_ExpansionCaptor1; }
            set { m_ExpansionCaptor1 = value; }
        }
        
        /// <summary>CaptorValue 2.</summary>
        public Single ExpansionCaptor2
        {
            get { return m_ExpansionCaptor2; }
            set { m_ExpansionCaptor2 = value; }
        }
        
        /// <summary>CaptorValue 3.</summary>
        public Single ExpansionCaptor3
        {
            get { return m_ExpansionCaptor3; }
            set { m_ExpansionCaptor3 = value; }
        }

        /// <summary>Code version of the robot.</summary>
        public UInt32 CodeVersion
        {
            get { return m_CodeVersion; }
            set { m_CodeVersion = value; }
        }
        
        /// <summary>Revision number (robot).</summary>
        public UInt32 CodeRevision
        {
            get { return m_CodeRevision; }
            set { m_CodeRevision = value; }
        }
        
        /// <summary>Status of the robot (See documentation <code>Trame.Umi</code> in the file SUMI_trames.def for more details).</summary>
        public UInt16 Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }
        
        /// <summary> Indicates the operator currently controlling the robot (See documentation <code>Trame.Umi</code> in the file SUMI_trames.def for more details).</summary>
        public UInt16 ControlOperator
        {
            get { return m_ControlOperator; }
            set { m_ControlOperator = value; }
        }
        
        /// <summary> Indicates the control mode currently controlling the robot (See documentation <code>Trame.Umi</code> in the file SUMI_trames.def for more details).</summary>
        public UInt16 ControlMode
        {
            get { return m_ControlMode; }
            set { m_ControlMode = value; }
        }
        
        /// <summary>Indicates if the current position includes the hand, the wrist or only the arm (See documentation <code>Trame.Umi</code> in the file SUMI_trames.def for more details).</summary>
        public UInt16 HandMode
        {
            get { return m_HandMode; }
            set { m_HandMode = value; }
        }
        
        /// <summary>Number connected to the robot.</summary>
        public UInt16 ConnectedJointQuantity
        {
            get { return m_ConnectedJointQuantity; }
            set { m_ConnectedJointQuantity = value; }
        }
        
        /// <summary>Indicates if it is an angular or Cartesian position (See documentation <code>Trame.Umi</code> in the file SUMI_trames.def for more details).</summary> 
        public UInt16 PositionType
        {
            get { return m_PositionType; }
            set { m_PositionType = value; }
        }
        
        ///<summary> Number of errors due to communication on SPI bus between the principal card and the robot. (Cumulative total).</summary>
        public UInt16 NbErrorsSpiPrincipal
        {
            get { return m_NbErrorsSpiPrincipal; }
            set { m_NbErrorsSpiPrincipal = value; }
        }
        
        /// <summary> Number of errors due to communication on SPI bus between the principal card and the robot. (Cumulative total).</summary>
        public UInt16 NbErrorsSpiExternal
        {
            get { return m_NbErrorsSpiExternal; }
            set { m_NbErrorsSpiExternal = value; }
        }
        
        /// <summary>Number of errors due to communication on SPI bus between the principal card and the robot. (Cumulative total).</summary>
        public UInt16 NbErrorsSpiExpansion1
        {
            get { return m_NbErrorsSpiExpansion1; }
            set { m_NbErrorsSpiExpansion1 = value; }
        }
        
        /// <summary>Number of errors due to communication on SPI bus between the principal card and the robot. (Cumulative total).</summary>
        public UInt16 NbErrorsSpiExpansion2
        {
            get { return m_NbErrorsSpiExpansion2; }
            set { m_NbErrorsSpiExpansion2 = value; }
        }
        
        public Velribex.DLL.Data.Jaco.Config.CSystemStatus SystemStatus
        {
            get { return m_SystemStatus; }
            set { m_SystemStatus = value; }
        }
        
        /// <summary>Stores the user position received in the structure <code>UserPosition</code>.</summary>
        public CUserPosition UserPosition
        {
            get { return m_UserPosition; }
            set { m_UserPosition = value; }
        }
        
        /// <summary>Stores the current position command in the structure <code>UserCommand</code>.</summary>
        public CUserPosition UserCommand
        {
            get { return m_UserCommand; }
            set { m_UserCommand = value; }
        }
        
        /// <summary>Stores the current position measured in the structure <code>UserCurrent</code>.</summary>
        public CUserPosition UserCurrent
        {
            get { return m_UserCurrent; }
            set { m_UserCurrent = value; }
        }

        /// <summary>Stores the position force measured in the structure <code>UserForce</code>.</summary>
        public CUserPosition UserForce
        {
            get { return m_UserForce; }
            set { m_UserForce = value; }
        }

        /// <summary>Zone limit used by the robot.</summary>
        public CZoneLimitation ActualLimitation
        {
            get { return m_ActualLimitation; }
            set { m_ActualLimitation = value; }
        }
        
        ///<summary> Positioning control increment for the robot.</summary>
        public Single[] IncrementControl
        {
            get { return m_IncrementControl; }
            set { m_IncrementControl = value; }
        }
        
        ///<summary> Increments control of the gripper.</summary>
        public Single[] IncrementFingersControl
        {
            get { return m_IncrementFingersControl; }
            set { m_IncrementFingersControl = value; }
        }
        
        /// <summary> Equipped with control values (three axes) of available axes.</summary>
        public CJoystickValue JoystickValue
        {
            get { return m_JoystickValue; }
            set { m_JoystickValue = value; }
        }
        
        /// <summary>Indicates if the connectors port 17 and 19 are connected.</summary>
        public UInt32[] PeripheralsConnected
        {
            get { return m_PeripheralsConnected; }
            set { m_PeripheralsConnected = value; }
        }

        /// <summary>Indicates the identification number of the device at the end of the cable.</summary>
        public UInt32[] PeripheralsDeviceID
        {
            get { return m_PeripheralsDeviceID; }
            set { m_PeripheralsDeviceID = value; }
        }

        ///<summary>Values for future expansion in the position.</summary> 
        public Byte[] ExpansionsBytes
        {
            get { return m_ExpansionsBytes; }
            set { m_ExpansionsBytes = value; }
        }

        ///<summary>Values for futur expansion of the position.</summary> 
        public Int32 ExpansionLong2
        {
            get { return m_ExpansionLong2; }
            set { m_ExpansionLong2 = value; }
        }

        ///<summary>Number of errors due to CAN bus communication between the main card and the robot. (Counter of the latest errors)</summary> 
        public Int32[] ActuatorsErrorsCommunication
        {
            get { return m_ActuatorsErrorsCommunication; }
            set { m_ActuatorsErrorsCommunication = value; }
        }

        /// <summary>Time value of robot control.</summary>
        public Double ControlTimeAbsolute
        {
            get { return m_ControlTimeAbsolute; }
            set { m_ControlTimeAbsolute = value; }
        }

        /// <summary>System time since robot startup.</summary>
        public Double ControlTimeFromStartup
        {
            get { return m_ControlTimeFromStartup; }
            set { m_ControlTimeFromStartup = value; }
        }
        
        /// <summary> Number of errors due to communication on the CAN bus between the main card and the robot. (Counter of the latest errors)</summary>
        public Int32[] FingersErrorsCommunication
        {
            get { return m_FingersErrorsCommunication; }
            set { m_FingersErrorsCommunication = value; }
        }
        #endregion
    }      
}
