/*
 * Defines the numeric codes the Jaco data layer shares: command identifiers, error codes,
 * retraction and control modes, position and hand types, joystick axis, button and functionality
 * mappings, protection zone shapes and robot types. It also provides one helper that fits a string
 * into a fixed 20-character field. The enums carry no behaviour; what matters is their numeric
 * values, which are explicit in places and implicit elsewhere, where each member takes the
 * previous value plus one. Most enums end with an ERROR member placed well above their regular
 * values.
 */
using System;

namespace Velribex.DLL.Data.Jaco
{
    /// <summary>
    /// Has no instance state. Its nested enums and the static StringFormat are reached through the
    /// class name, as StringFormat itself does with JacoLibDefinitions.
    /// </summary>
    public class CJacoStructures
    {
        #region CONSTANTS AND DECLARATIONS

        internal const String Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const String Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #endregion

        #region ENUMS

        /// <summary>"Enumerated types used by USB interface.</summary>
        public enum IDCommand
        {
            /// <summary>
            /// Members without an initializer count up from the previous one, so SetClientConfig is
            /// 0 and GetParamFromJaco is 17. Inserting or reordering an implicit member shifts the
            /// value of every implicit member after it, up to the next explicit one.
            /// </summary>
            SetClientConfig,     // = 0 
            GetClientConfig,     // = 1
            SetArmConfig,        // = 2
            GetArmConfig,        // = 3
            AddPreDefinedPosition,  // = 4  
            ModifyPredefinedPosition,  // = 5
            GetPredefinedPosition,  // = 6
            SetJoystickPosition,    // = 7
            SetMove,    // = 8
            SetControlMode, // = 9
            GetControlMode,     // = 10
            SetOperator,    // = 11
            ProgramFlash,    // = 12
            EraseFlash,      // = 13
            SetJointZero,    // = 14
            GetJointPositions,    // = 15
            GetModularAxeValue,   // = 16
            GetParamFromJaco,        // = 17
            /// <summary>
            /// The explicit 19 leaves 18 unassigned; SetJointConfig continues at 20 and GetErrorLog
            /// at 21, up to GetControlMappingCharts at 41.
            /// </summary>
            GetJointConfig=19,
            SetJointConfig=20,
            GetErrorLog,    // = 21
            GetLogPosition, // = 22
            GetLogErrorQuantity,    // = 23
            GetLogPositionQuantity, // = 24
            DeleteLogError, // = 25
            SetJoystickDefaultFunctionnalityMappingChart, // = 26
            GetJoystickDefaultFunctionnalityMappingChart, // = 27
            SetJoystickCustomFunctionnalityMappingChart,  // = 28
            GetJoystickCustomFunctionnalityMappingChart,  // = 29
            SetActivatedJoystickFunctionnalityMappingChart, // = 30
            GetActivatedJoystickFunctionnalityMappingChart, // = 31
            SetAnglePositionRetracted,    // = 32
            GetAnglePositionRetracted,    // = 33
            SetArmLaterality,    // = 34
            GetArmLaterality,    // = 35
            GetCodeVersion,    // = 36
            DeleteProtectionZoneList,    // = 37
            SetProtectionZoneList,        // = 38
            GetProtectionZoneList,        // = 39
            SetControlMappingCharts,    // = 40
            GetControlMappingCharts,    // = 41
            //For future expansion.
            GetArmPosition = 44,
            /// <summary>
            /// With GetArmPosition at 44 just above it, the values 42, 43 and 46 are left
            /// unassigned.
            /// </summary>
            RestoreFactorySettings = 45,
            /// <summary>
            /// From 47 the count runs on implicitly: ObtenirControlMapping is 48 and
            /// SetSerialNumber reaches 61.
            /// </summary>
            SetArmAngularControl = 47,
            ObtenirControlMapping,        // = 48
            SetArmCartesianControl,        // = 49
            LoadError,    // = 50
            LoadPosition,    // = 51
            SetActuatorAddress,    // = 52
            SetActuatorPID,  // = 53
            SetPIDFilter,    // = 54
            SetZeroTorqueSensor, // = 55
            SetGainTorqueSensor, // = 56
            StartForceControl,   // = 57
            StopForceControl,    // = 58
            StartCurrentLimitation,   // = 59
            StopCurrentLimitation,   // = 60
            SetSerialNumber,   // = 61
            /// <summary>
            /// Both of these values are explicit, so their order in the source does not affect
            /// them. GetQuickStatus is 62, below SetFrameType at 64, and 63 is unassigned.
            /// </summary>
            SetFrameType = 64, //= 64
            GetQuickStatus = 62,
             //Interface
            ReadValuesInterface=100,
            /// <summary>
            /// ReadValuesInterface at 100 starts an implicit run, so this member is 101 and
            /// GetPositionCurrentActuators closes the run at 112.
            /// </summary>
            GetPeripheralInformations,    //= 101
            GetSystemStatusInformation,
            GetGripperStatusInformation,
            GetPositioningCartesianInfo,
            GetPositioningAngularInfo,
            GetCommandCartesianInfo,
            GetCommandAngularInfo,
            GetForceCartesianInfo,
            GetForceAngularInfo,
            GetCurrentAngularInfo,
            GetCaptorsInfo,
            GetPositionCurrentActuators,
            //ControlAPI
            GetRealTimePositions = 200,
            //Trajectories
            WriteTrajectory = 300,
            /// <summary>
            /// WriteTrajectory at 300 starts a run that ends with WriteBasicTrajectory at 308;
            /// GetSingularityVector then jumps to 310.
            /// </summary>
            EraseTrajectory,        // = 301
            StartControlAPI,        // = 302
            StopControlAPI,         // = 303
            GetInfoFIFOTrajectory,    // = 304
            ExecuteJoystickFunctionnalities,      // = 305
            GetControlOperator,      // = 306
            GetActualTrajectoryInfo,      // = 307
            WriteBasicTrajectory ,         // = 308
            //For future expansion
            GetSingularityVector =310,
            /// <summary>
            /// Although it sits here in the source, the explicit 118 places it numerically in the
            /// 100 block, above GetPositionCurrentActuators at 112.
            /// </summary>
            ValidateCartesianTransition = 118,
            
            ExecuteJacoTest = 400,
            GetJacoTestStatus,        // = 401
            StopExecutionOfJacoTest, // = 402
            //Spasm filter cmd
            SetSpasmFilter= 504,
            GetSpasmFilter = 505,
            /// <summary>
            /// ERROR and INIT lie far above the highest command code, GetSpasmFilter at 505.
            /// </summary>
            ERROR = 25000,
            INIT = 26000
        };

        /// <summary>
        /// Backed by uint, so converting to int needs an explicit cast. Values start at 1000, so
        /// default(IDError), which is 0, matches no named member.
        /// </summary>
        public enum IDError : uint
        {
            NoError=1000,
            USBConnectionError=1001,
            ERROR = 25000,
        }

        /// <summary>Enumerated mode of the retraction robot.</summary>
        public enum RetractMode
        {
            /// <summary>
            /// Every regular value is explicit and together they form the unbroken range 0 to 6,
            /// with ERROR far outside it.
            /// </summary>
            Mode_Normal_To_Ready=0,// '0': from normal state to Ready pos. (Operationnal retraction)
            Mode_Ready_Standby=1,    // '1': from Ready pos to a stand-by state.
            Mode_Ready_To_Retract=2, // '2': from Ready pos to Retract pos.
            Mode_Retract_Standby=3,  // '3': from Retract pos to a stand-by state.
            Mode_Retract_To_Ready=4, // '4': from Retract pos to Ready pos. (Operationnal restoration) 
            Mode_Normal=5,           // '5': from any state to Normal state.
            Mode_NoInit_To_Ready=6, // '6': from a no retraction state to Ready pos.
            ERROR = 25000,
        }

        /// <summary>Type of functionality selected for the worker thread.</summary>
        public enum FunctionalityType
        {
            /// <summary>
            /// Many names match IDCommand members but the numbers differ: GetCodeVersion is 15 here
            /// and 36 in IDCommand, so casting one enum to the other does not give the matching
            /// member. Values run 0 to 75 with no gaps, and there is no ERROR member.
            /// </summary>
            UnknownFunctionality = 0,
            GetClientConfiguration = 1,
            SetClientConfiguration = 2,
            SerializeClientConfiguration = 3,
            DeserializeClientConfiguration = 4,
            GetControlMappingCharts = 5,
            SetControlMappingCharts = 6,
            SerializeControlMappingCharts = 7,
            DeserializeControlMappingCharts = 8,
            GetProtectionZones = 9,
            SetProtectionZones = 10,
            SerializeProtectionZones = 11,
            DeserializeProtectionZones = 12,
            DeleteAllProtectionZones = 13,
            GetHandPosition = 14,
            GetCodeVersion = 15,
            GetJointPositions = 16,            
            SetAngularControl = 17,
            RestoreFactorySettings = 18,
            CreateProfileBackup = 19,            
            LoadProfileBackup = 20,
            GetAPIVersion = 21,
            JacoIsReady = 22,
            CloseConnection = 23,
            BreakConnection = 24,
            StartAPIControl = 25,
            StopAPIControl = 26,
            SendJoystickFunctionality = 27,
            IsAPIInControl = 28,
            GetErrorsCount = 29,
            GetPositionsCount = 30,
            DeleteErrors = 31,
            GetErrors = 32,
            GetPositionLive = 33,
            GetPositions = 34,
            GetPositionsGroup = 35,
            GetErrorsGroup = 36,
            GetPeripheralInformations = 37,
            GetRealSpeedTest = 38,
            ReprogramJaco = 39,
            SetJointZero = 40,
            ExecuteAutomaticTest = 41,
            SendTrajectoryFunctionality = 42,
            GetActualTrajectoryInfo = 43,
            GetInfoFIFOTrajectory = 44,
            EraseTrajectories = 45,
            GetSystemStatusInformation =46,
            GetGripperStatusInformation=47,
            GetPositioningCartesianInfo=48,
            GetPositioningAngularInfo=49,
            GetCommandCartesianInfo=50,
            GetCommandAngularInfo=51,
            GetForceCartesianInfo=52,
            GetForceAngularInfo=53,
            GetCurrentAngularInfo=54,
            GetCaptorsInfo=55,
            WriteBasicTrajectory = 56,
            GetSingularityVector=57,		
            SetActuatorPID = 58, 
            GetPositionCurrentActuators=59,
            SetZeroTorqueSensors= 60, 
            SetGainTorqueSensors= 61, 
            SetPIDFilter = 62,
            SetActuatorAddress=63,
            SetFrameType = 64,
            GetQuickStatus = 65,
            StartForceControl = 66, 
            StopForceControl = 67,
            StartCurrentLimitation = 68, 
            StopCurrentLimitation = 69,
            SetSerialNumber = 70,
            SetSpasmFilter=71,
            GetSpasmFilter=72,
            ValidateCartesianTransition=73,
            GetControlType = 74,
            SetCartesianControl = 75,
        }

        /// <summary>Type of operator controlling the robot.</summary>
        public enum ControlOperator
        {
            /// <summary>
            /// Implicit numbering makes ExternalJoystick3Axis 0 and GeneralInterface 5.
            /// </summary>
            ExternalJoystick3Axis,
            ExternalJoystick2Axis,
            GUI,
            ExpansionCardEasyRider,
            UniversalAdapter,
            GeneralInterface,
            ERROR = 25000,
        }

        /// <summary>Frame of mode of control of the robot.</summary>
        public enum ControlMode
        {
            /// <summary>
            /// Hand is pinned to 0 and the rest follow implicitly, so WristXY is 5.
            /// </summary>
            Hand = 0, // Independent joystick movement of the hand
		    Wrist, // Independent joystick movement of the wrist
		    Arm,  // Independent joystick movement of the arm
		    ArmXY, // Arm stays in the same XY plane during the movement
            ArmXZ, // Arm stays in the same XZ plane during the movement
		    WristXY, // wrist stays in the same XY plane during the movement
            ERROR = 25000,
        }

        /// <summary>Movement freedom of the hand.</summary>
        public enum HandMode
        {
            /// <summary>
            /// NoFingers to ThreeFingers take 3 to 6, so the finger count equals the value minus 3;
            /// for example TwoFingers is 5.
            /// </summary>
            NoMovements,
            PositionMode,
            SpeedMode,
            NoFingers,
            OneFinger,
            TwoFingers,
            ThreeFingers,
            ERROR = 25000,
        }

        /// <summary>Type of Position to control the robot.</summary>
        public enum PositionType
        {
            PositionNoMovements,
            CartesianPosition,
            AngularPosition,
            RetractedPosition,
            PreDefinedPosition1,
            PreDefinedPosition2,
            PreDefinedPosition3,
            CartesianSpeed,
            AngularSpeed,
            /// <summary>
            /// The predefined positions are not contiguous. PreDefinedPosition1 to 3 are 4 to 6,
            /// CartesianSpeed and AngularSpeed take 7 and 8, and PreDefinedPosition4 and 5 are 9
            /// and 10. Adding an offset to PreDefinedPosition1 therefore lands on the right member
            /// only for positions 1 to 3.
            /// </summary>
            PreDefinedPosition4,
            PreDefinedPosition5,
            PositionAnyTrajectory,
            TimeDelay,
            ERROR=25000,
        }

        /// <summary>Determinate the direction of the forces to the robot arm.</summary>
        [Serializable]
        public enum ArmLaterality
        {
            /// <summary>
            /// Implicit numbering makes RightHandedness 0 and LeftHandedness 1; reordering them
            /// changes the number each name stands for.
            /// </summary>
            RightHandedness,
            LeftHandedness,
            ERROR = 25000,
        }

        /// <summary>Mapping value for the three axes joystick.</summary>
        public enum ControlStickValues
        {
            /// <summary>
            /// The six axes take 0 to 5 in source order, so the regular values can index a
            /// six-element array.
            /// </summary>
            InclineLR,  //= 0; // X axis 
            InclineFB,  //= 1; // Y axis 
            Rotation,   //= 2; // Rudder 
            MoveLR,     //= 3; // Z axis
            MoveFB,     //= 4; // RUdder
            PushPull,    //= 5; // Slider
            ERROR = 25000
        }

        /// <summary>Mapping mode of the three axes joystick.</summary>
        public enum ControlMappingMode
        {
            OneAxis = 0,
            TwoAxis = 1,
            ThreeAxis = 2,
            SixAxis = 3,
            EasyRider = 4,
            /// <summary>
            /// Interface has no initializer, so it is 5, one past EasyRider.
            /// </summary>
            Interface,
            ERROR=25000,
        }

	    /// <summary>Control button values.</summary>
        public enum ControlButtonsValues
        {
          /// <summary>
          /// Numbered buttons take 0 to 15 and lettered buttons 16 to 25, giving 26 regular values.
          /// </summary>
          BUTTON_1,		//= 0,
          BUTTON_2,		//= 1,
          BUTTON_3,		//= 2,
          BUTTON_4,		//= 3,
          BUTTON_5,		//= 4,
          BUTTON_6,		//= 5,
          BUTTON_7,		//= 6,
          BUTTON_8,		//= 7,
          BUTTON_9,		//= 8,
          BUTTON_10,	//= 9,
          BUTTON_11,	//= 10,
          BUTTON_12,	//= 11,
          BUTTON_13,	//= 12,
          BUTTON_14,	//= 13,
          BUTTON_15,	//= 14,
          BUTTON_16,	//= 15,
          BUTTON_A,		//= 16,
          BUTTON_B,		//= 17,
          BUTTON_C,		//= 18,
          BUTTON_D,		//= 19,
          BUTTON_E,		//= 20,
          BUTTON_F,		//= 21,
          BUTTON_G,		//= 22,
          BUTTON_H,		//= 23,
          BUTTON_I,		//= 24,
          BUTTON_J,		//= 25,
          ERROR=25000	//NBR_JOYSTICK_BUTTON_VALUE
        }

        /// <summary>Functionalities that can be mapped to the control buttons.</summary>
        public enum ControlFunctionnalityValues: byte
        {
          /// <summary>
          /// Backed by byte, so every value here must fit in 0 to 255.
          /// </summary>
          NoFunctionality = 0,
          Disable_EnableJoystick = 1,
          Retract_ReadyToUse = 2,
          Change_TwoAxis_ThreeAxis = 3,
          Change_DrinkingMode = 4,
          ChangeModeA = 5,
          ChangeModeB = 6,
          DecreaseSpeed = 7,
          IncreaseSpeed = 8,
          Goto_Position1 = 9,
          Goto_Position2 = 10,
          Goto_Position3 = 11,
          Goto_Position4 = 12,
          Goto_Position5 = 13,
          RecordPosition1 = 14,
          RecordPosition2 = 15,
          RecordPosition3 = 16,
          RecordPosition4 = 17,
          RecordPosition5 = 18,
          X_Plus = 19,
          X_Minus = 20,
          Y_Plus = 21,
          Y_Minus = 22,
          Z_Plus = 23,
          Z_Minus = 24,
          Xtheta_Plus = 25,
          Xtheta_Minus = 26,
          Ytheta_Plus = 27,
          Ytheta_Minus = 28,
          Ztheta_Plus = 29,
          Ztheta_Minus = 30,
          OpenHandOneFingers = 31,
          CloseHandOneFingers = 32,
          OpenHandTwoFingers = 33,
          CloseHandTwoFingers = 34,
          OpenHandThreeFingers = 35,
          CloseHandThreeFingers = 36,        
          /// <summary>
          /// The values 37 to 39 are unassigned, so the hand commands end at 36 and automatic
          /// orientation starts at 40.
          /// </summary>
          AutomaticOrientationXPlus = 40,
          AutomaticOrientationXMinus = 41,
          AutomaticOrientationYPlus = 42,
          AutomaticOrientationYMinus = 43,
          AutomaticOrientationZPlus = 44,
          AutomaticOrientationZMinus = 45,
          /// <summary>
          /// Slot 1 holds 46, 47 and 48 for go, clear and add. Slots 2 to 5 have go at 49 to 52,
          /// clear at 53 to 56 and add at 57 to 60. Stepping by slot number therefore works from
          /// slot 2 onward, for example AdvanceGOTO_2 + 2 gives 51, AdvanceGOTO_4, but not from
          /// slot 1.
          /// </summary>
          AdvanceGOTO_1 = 46,
          AdvanceGOTO_Clear_1 = 47,
          AdvanceGOTO_add_1 = 48,
          AdvanceGOTO_2 = 49,
          AdvanceGOTO_3 = 50,
          AdvanceGOTO_4 = 51,
          AdvanceGOTO_5 = 52,
          AdvanceGOTO_Clear_2 = 53,
          AdvanceGOTO_Clear_3 = 54,
          AdvanceGOTO_Clear_4 =55,
          AdvanceGOTO_Clear_5 = 56,
          AdvanceGOTO_add_2 = 57,
          AdvanceGOTO_add_3 = 58,
          AdvanceGOTO_add_4 = 59,
          AdvanceGOTO_add_5 = 60,
          IncreaseSpasmLevel = 61,
          DecreaseSpasmLevel = 62,
          /// <summary>
          /// ERROR is 250 here, not the 25000 used in the other enums, because a byte-backed enum
          /// cannot hold a value above 255.
          /// </summary>
          ERROR=250
        };

        /// <summary>Shapes of the protections zone.</summary>
        public enum ShapeType
        {
            /// <summary>
            /// Implicit values run 0 to 6: three square-base prisms, three triangular-base prisms,
            /// then Pyramid.
            /// </summary>
            PrismSquareBase_X,
            PrismSquareBase_Y,
            PrismSquareBase_Z,
            PrismTriangularBase_X,
            PrismTriangularBase_Y,
            PrismTriangularBase_Z,
            Pyramid,
            ERROR = 25000,
        }

        /// <summary>SMaximum chains of characters in an ASCII string.(e.g. Identification of the card Safety Module manufacturer).</summary>
        public enum JacoLibDefinitions
        {
            /// <summary>
            /// StringFormat reads this value as its field width, so changing it changes the length
            /// of every string that method returns.
            /// </summary>
            JacoStringSize = 20,
            ERROR = 25000,
        }

        /// <summary>Type of robot reported by the quick status.</summary>
        public enum RobotType
        {
            /// <summary>
            /// There is no ERROR member, so default(RobotType), which is 0, is Eclips.
            /// </summary>
            Eclips,
            Jaco3,
        }

        /// <summary>Mode of control depending on the disposition of the right or left arm.</summary>
        public enum LateralityControlMode
        {
            /// <summary>
            /// ControlModeRight is 0 and ControlModeLeft is 1, the same numbering as
            /// RightHandedness and LeftHandedness in ArmLaterality.
            /// </summary>
            ControlModeRight,
            ControlModeLeft,
            ERROR = 25000,
        }

        #endregion
        #region METHODS

        /// <summary>Method to expand some string to 20 Bytes.</summary>
        public static string StringFormat(string str)
        {
            // A null str throws NullReferenceException here, before any length check.
            int size = str.Length;

            // GetHashCode on this int-backed enum value yields its integer value, so the
            // comparison is against 20. A longer string is cut to its first 20 characters and gets
            // no trailing zero character.
            if (size > CJacoStructures.JacoLibDefinitions.JacoStringSize.GetHashCode())
                str = str.Substring(0, CJacoStructures.JacoLibDefinitions.JacoStringSize.GetHashCode());
            else
            {
                // Shorter strings are padded up to 20 characters: each added position gets a space
                // except index 19, which gets '\0'. For "ABC", indices 3 to 18 become 16 spaces
                // and index 19 the zero. A string of exactly 20 characters enters the loop with
                // nothing to add and is returned unchanged.
                for (int i = size; i < CJacoStructures.JacoLibDefinitions.JacoStringSize.GetHashCode(); i++)
                    if (i == 19)
                        str += '\0';
                    else
                        str += ' ';
            }
            // For any non-null input the returned string is exactly 20 characters long.
            return str;
        }        

        #endregion
    }
}
