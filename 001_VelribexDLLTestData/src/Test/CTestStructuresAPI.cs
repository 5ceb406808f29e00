/*
 * Assigns integer identifiers to API tests, with one nested enum per test type. The IT, PST, RT
 * and STT enums hold only a placeholder at 0. ST numbers its functional tests implicitly from 0 in
 * declaration order. UT gives unitary tests explicit values, grouped in blocks of a hundred per
 * data class. UnitTestManager.InitFunctionnalTest casts an ST member to int and stores it in
 * TestDetails.Id, so these numbers, not the member names, are what a test record carries.
 */
using System;
using Velribex.DLL.TestData.Test.Common;

namespace Velribex.DLL.TestData.Test
{
    ///<summary>
    ///<para>
    ///Solaris structure for API tests.
    ///</para>
    ///</summary>
    [Serializable()]
    public class CTestStructuresAPI
    {
        /// <summary>
        /// No state is set up here: the class has no fields. Its nested enums are used through the
        /// type name, for example CTestStructuresAPI.Id_API_ST_Tests, without creating an instance.
        /// </summary>
        public CTestStructuresAPI()
        {
        }

        ///<summary>
        ///Test type IT (INTERFACE) tests list.
        ///</summary>
        public enum Id_API_IT_Tests
        {
            //No test for IT yet
            other = 0
        }

        ///<summary>
        ///Test type PST (PRODUCT) tests list.
        ///</summary>
        public enum Id_API_PST_Tests
        {
            //No test for PST yet
            other = 0
        }

        ///<summary>
        ///Test type RT (REGRESSION) tests list.
        ///</summary>
        public enum Id_API_RT_Tests
        {
            //No test for RT yet
            other = 0
        }

        ///<summary>
        ///Test type STT (STATISTIC) tests list.
        ///</summary>
        public enum Id_API_STT_Tests
        {
            //No test for STT yet
            other = 0
        }

        ///<summary>
        ///Test type ST (Functional) tests list.
        ///</summary>
        public enum Id_API_ST_Tests //enum_Test_ST_ID
        {
            //ST_000
            Connection_Valid = 0,   //Function_SystemConnect    # Function with success
            /// <summary>
            /// From here on ST values are implicit: each member is one more than the previous, so
            /// Connection_Invalid is 1. Inserting or reordering a member anywhere above the end
            /// shifts every later value, and with it the Id written into tests built by
            /// InitFunctionnalTest.
            /// </summary>
            Connection_Invalid,     //Function_SystemConnect    # Function Error

            //ST_020
            GetClientConfigurations, //Function_ProtectionZoneControl            # SET # Mode: CK_SET_CLIENT_CONFIG = 0
            /// <summary>
            /// Value 3, since GetClientConfigurations before it is 2. The "= 1" in the trailing
            /// note belongs to the note only and is not this member's value.
            /// </summary>
            SetValidClientConfigurations,   //Function_UserConfigurationControl    # GET # Mode: CK_GET_CLIENT_CONFIG = 1
            /// <summary>
            /// Value 4. The SetX members of this group share one trailing note, but each still gets
            /// its own distinct ID.
            /// </summary>
            SetInvalidClientConfigurations,   //Function_UserConfigurationControl    # GET # Mode: CK_GET_CLIENT_CONFIG = 1
            /// <summary>
            /// Value 5, fixed only by its position between SetInvalidClientConfigurations and
            /// SetInvalidStringClientConfigurations.
            /// </summary>
            SetExtremeClientConfigurations,   //Function_UserConfigurationControl    # GET # Mode: CK_GET_CLIENT_CONFIG = 1
            SetInvalidStringClientConfigurations,   //Function_UserConfigurationControl    # GET # Mode: CK_GET_CLIENT_CONFIG = 1
            /// <summary>
            /// Value 7, the last of the ST_020 group. The ST_070 label that follows is only a
            /// comment, so the next group continues at 8 rather than at any number taken from the
            /// label.
            /// </summary>
            SetNullClientConfigurations,   //Function_UserConfigurationControl    # GET # Mode: CK_GET_CLIENT_CONFIG = 1

            //ST_070
            GetActiveProtectionZoneQuantity, //Function_ProtectionZoneControl            # SET # Mode: CK_SETNB_ACTIVE_ZONE = 5
            /// <summary>
            /// Value 9; GetActiveProtectionZoneQuantity just above is 8, the first member of this
            /// group.
            /// </summary>
            SetValidActiveZoneQuantity,      //Function_ProtectionZoneControl            # SET # Mode: CK_SETNB_ACTIVE_ZONE = 5
            /// <summary>
            /// Value 10, which ends this group; the next member, GetProtectionZoneList, becomes 11.
            /// </summary>
            SetInvalidActiveZoneQuantity,    //Function_ProtectionZoneControl            # SET # Mode: CK_SETNB_ACTIVE_ZONE = 5

            //ST_120
            GetProtectionZoneList, //Function_ProtectionZoneControl        # GET # Mode: CK_GET_ZONE_LIST                = 0
            /// <summary>
            /// Value 12. As with the other trailing notes, the mode number written there does not
            /// set the enum value.
            /// </summary>
            SetValidProtectionZoneList, //Function_ProtectionZoneControl    # SET # Mode: CK_SET_ZONE_LIST VALID          = 1
            /// <summary>
            /// Value 13; the valid and invalid list-setting cases stay adjacent as 12 and 13.
            /// </summary>
            SetInvalidProtectionZoneList, //Function_ProtectionZoneControl    # SET # Mode: CK_SET_ZONE_LIST INVALID        = 2
            /// <summary>
            /// Value 14, closing the ST_120 group. Its trailing mode number has no bearing on the
            /// ID.
            /// </summary>
            DeleteAllProtectionZone, //Function_ProtectionZoneControl        # SET # Mode: CK_DELETE_ZONE                  = 1

            //ST_180
            SetValidControlMappingCharts, //Function_ProtectionZoneControl  #         # SET                            = 1
            /// <summary>
            /// Value 16; SetValidControlMappingCharts above is 15. Within this group the two set
            /// cases come before the get case, which is numbered 17.
            /// </summary>
            SetInvalidControlMappingCharts, //Function_ProtectionZoneControl  #         # SET                            = 1
            /// <summary>
            /// Value 17, the last value before the serialize/deserialize group begins at 18.
            /// </summary>
            GetControlMappingCharts, //Function_ProtectionZoneControl  #         # SET                            = 1

            //ST_190
            SerializeClientConfigurationsProfile, //SerializeClientConfigurationsProfile     
            /// <summary>
            /// Value 19. The ST_190 group alternates serialize and deserialize cases, so serialize
            /// cases take the even values 18, 20 and 22, and deserialize cases the odd values 19,
            /// 21 and 23.
            /// </summary>
            DeserializeClientConfigurationsProfile, //DeserializeClientConfigurationsProfile   
            SerializeControlMappingChartsProfile, //SerializeControlMappingChartsProfile     
            DeserializeControlMappingChartsProfile, //DeserializeControlMappingChartsProfile   
            SerializeProtectionZoneListProfile, //SerializeProtectionZoneList             
            /// <summary>
            /// Value 23; ErrorLogCleaning, the only ST_200 member, follows as 24.
            /// </summary>
            DeserializeProtectionZoneListProfile, //DeserializeProtectionZoneList           

            //ST_200
            ErrorLogCleaning, //Function_ClearEthernetCommunicationErrors

            //ST_210
            GetPositionCartesianInfo,    //Function_GetPosition
            /// <summary>
            /// Value 26; GetPositionCartesianInfo before it is 25 and starts the ST_210 group.
            /// </summary>
            GetPositionAngularInfo,      //Function_GetPosition
            /// <summary>
            /// Value 27, directly after the two position cases.
            /// </summary>
            GetForceCartesianInfo,       //Function_GetForce
            /// <summary>
            /// Value 28; the two force cases take 27 and 28 in the order declared.
            /// </summary>
            GetForceAngularInfo,          //Function_GetForce
            GetCommandCartesianInfo,     //Function_GetCommand
            GetCommandAngularInfo,       //Function_GetPosition
            /// <summary>
            /// Value 31, the highest ST ID. Appending new functional tests after this member is the
            /// only way to add one without renumbering existing IDs. ST has no 'other' fallback,
            /// unlike UT.
            /// </summary>
            GetCurrentAngularInfo        //Function_GetCurrent
        }

        ///<summary>
        ///Test type UT (Unitary) tests list.
        ///</summary>
        public enum Id_API_UT_Tests //enum_Test_UT_ID
        {
            /// <summary>
            /// UT values are all explicit, so members here can be added or reordered without
            /// shifting others. No member is 0, so default(Id_API_UT_Tests), and any
            /// zero-initialized field of this type, matches no named member.
            /// </summary>
            Data_StringFormat = 1,

            //Data_CJoystick 0?
            Data_CJoystickConstructor = 101,     //Data.CJoystick.CJoystick
            /// <summary>
            /// CJoystick members take 101 to 108. The block number is 1, and the last two digits
            /// count members from 01. In every block here the constructor comes first, at 01.
            /// </summary>
            Data_CJoystickButtonValue = 102,     //Data.CJoystick.ButtonValue
            Data_CJoystickInclineFB = 103,     //Data.CJoystick.InclineFB
            Data_CJoystickInclineLR = 104,     //Data.CJoystick.InclineLR
            Data_CJoystickMoveFB = 105,     //Data.CJoystick.MoveFB
            Data_CJoystickMoveLR = 106,     //Data.CJoystick.MoveLR
            Data_CJoystickPushPull = 107,     //Data.CJoystick.PushPull
            /// <summary>
            /// Value 108 closes the CJoystick block. The CPeripheralInformation block starts fresh
            /// at 201 rather than continuing at 109.
            /// </summary>
            Data_CJoystickRotate = 108,     //Data.CJoystick.Rotate

            //Data_CPeripheralInformation 02xxx
            Data_CPeripheralInformationConstructor = 201,     //Data.CPeripheralInformation.CPeripheralInformation
            /// <summary>
            /// Block 2 for CPeripheralInformation, values 201 to 209; DeviceID at 202 follows the
            /// constructor at 201.
            /// </summary>
            Data_CPeripheralInformationDeviceID = 202,     //Data.CPeripheralInformation.DeviceID
            Data_CPeripheralInformationVersionCode = 203,     //Data.CPeripheralInformation.VersionCode
            Data_CPeripheralInformationDeviceConnected = 204,     //Data.CPeripheralInformation.DeviceConnected
            Data_CPeripheralInformationDeviceInUsed = 205,     //Data.CPeripheralInformation.DeviceInUsed
            Data_CPeripheralInformationAddress = 206,     //Data.CPeripheralInformation.Address
            Data_CPeripheralInformationExpansion1 = 207,     //Data.CPeripheralInformation.Expansion1
            Data_CPeripheralInformationSerialNumber = 208,     //Data.CPeripheralInformation.SerialNumber
            Data_CPeripheralInformationPartNumber = 209,     //Data.CPeripheralInformation.PartNumber

            //Data_CPoint3d 03xxx
            Data_CPoint3dConstructor = 301,     //Data.CPoint3d.CPoint3d
            /// <summary>
            /// Block 3 for CPoint3d, values 301 to 309. Init and the float Init overload get
            /// separate IDs, 302 and 303, so each overload is tracked as its own test.
            /// </summary>
            Data_CPoint3dInit = 302,     //Data.CPoint3d.Init
            Data_CPoint3dInitFloat = 303,     //Data.CPoint3d.Init float
            Data_CPoint3dX = 304,     //Data.CPoint3d.X
            Data_CPoint3dY = 305,     //Data.CPoint3d.Y
            Data_CPoint3dZ = 306,     //Data.CPoint3d.Z
            Data_CPoint3dThetaX = 307,     //Data.CPoint3d.ThetaX
            Data_CPoint3dThetaY = 308,     //Data.CPoint3d.ThetaY
            Data_CPoint3dThetaZ = 309,     //Data.CPoint3d.ThetaZ

            //Data_CStickEvents 04xxx
            Data_CStickEventsConstructor = 401,     //Data.CStickEvents.CStickEvents
            /// <summary>
            /// Block 4 for CStickEvents, values 401 to 405, with Minus and Plus as the last two
            /// members.
            /// </summary>
            Data_CStickEventsInit = 402,     //Data.CStickEvents.Init
            Data_CStickEventsInitControlFunctionnality = 403,     //Data.CStickEvents.InitControlFunctionnality
            Data_CStickEventsMinus = 404,     //Data.CStickEvents.Minus
            Data_CStickEventsPlus = 405,     //Data.CStickEvents.Plus

            //Data_CSystemInfo 05xxx 
            Data_CSystemInfoConstructor = 501,     //Data.CSystemInfo.CSystemInfo
            /// <summary>
            /// Block 5, CSystemInfo, has 16 members running 501 to 516. The time members take 502
            /// to 508, before the percentage members at 509 to 514.
            /// </summary>
            Data_CSystemInfoTimeError = 502,     //Data.CSystemInfo.TimeError
            Data_CSystemInfoTimeControl = 503,     //Data.CSystemInfo.TimeControl
            Data_CSystemInfoTimeLimit = 504,     //Data.CSystemInfo.TimeLimit
            Data_CSystemInfoTimeCommunication = 505,     //Data.CSystemInfo.TimeCommunication
            Data_CSystemInfoTimeOthers = 506,     //Data.CSystemInfo.TimeOthers
            Data_CSystemInfoTimeIdle = 507,     //Data.CSystemInfo.TimeIdle
            Data_CSystemInfoTimeSingularites = 508,     //Data.CSystemInfo.TimeSingularites
            Data_CSystemInfoPercentError = 509,     //Data.CSystemInfo.PercentError 
            Data_CSystemInfoPercentControl = 510,     //Data.CSystemInfo.PercentControl
            Data_CSystemInfoPercentLimit = 511,     //Data.CSystemInfo.PercentLimit
            Data_CSystemInfoPercentCommunication = 512,     //Data.CSystemInfo.PercentCommunication
            Data_CSystemInfoPercentOther = 513,     //Data.CSystemInfo.PercentOther
            Data_CSystemInfoPercentIdle = 514,     //Data.CSystemInfo.PercentIdle
            Data_CSystemInfofTimeSingularites = 515,     //Data.CSystemInfo.fTimeSingularites
            Data_CSystemInfoCalcAlgorithmeQuantity = 516,     //Data.CSystemInfo.CalcAlgorithmeQuantity

            //Data_CSystemStatus 06xxx 
            Data_CSystemStatusConstructor = 601,     //Data.CSystemStatus.CSystemStatus
            /// <summary>
            /// Block 6, CSystemStatus, runs 601 to 612. The status flags come first, and the
            /// warning and error members take 609 to 612.
            /// </summary>
            Data_CSystemStatusJoystickActive = 602,     //Data.CSystemStatus.JoystickActive
            Data_CSystemStatusRetractStatus = 603,     //Data.CSystemStatus.RetractStatus
            Data_CSystemStatusDrinkingMode = 604,     //Data.CSystemStatus.DrinkingMode
            Data_CSystemStatusArmLaterality = 605,     //Data.CSystemStatus.ArmLaterality
            Data_CSystemStatusTranslationActive = 606,     //Data.CSystemStatus.TranslationActive
            Data_CSystemStatusRotationActive = 607,     //Data.CSystemStatus.RotationActive
            Data_CSystemStatusFingersActive = 608,     //Data.CSystemStatus.FingersActive
            Data_CSystemStatusWarningOverchargeForce = 609,     //Data.CSystemStatus.WarningOverchargeForce
            Data_CSystemStatusWarningOverchargeFingers = 610,     //Data.CSystemStatus.WarningOverchargeFingers
            Data_CSystemStatusWarningLowVoltage = 611,     //Data.CSystemStatus.WarningLowVoltage
            Data_CSystemStatusMajorErrorOccured = 612,     //Data.CSystemStatus.MajorErrorOccured

            //Data_CUserPosition 07xxx 
            Data_CUserPositionConstructor = 701,     //Data.CUserPosition.CUserPosition
            Data_CUserPositionPositionType = 702,     //Data.CUserPosition.PositionType
            Data_CUserPositionExpansion = 703,     //Data.CUserPosition.Expansion
            /// <summary>
            /// Value 705: no member of the CUserPosition block uses 704. The later members are not
            /// shifted down to fill that number, so Position is 705 and FingerPosition ends the
            /// block at 708.
            /// </summary>
            Data_CUserPositionPosition = 705,     //Data.CUserPosition.Position
            Data_CUserPositionAnglesJoints = 706,     //Data.CUserPosition.AnglesJoints
            Data_CUserPositionHandMode = 707,     //Data.CUserPosition.HandMode
            Data_CUserPositionFingerPosition = 708,     //Data.CUserPosition.FingerPosition

            //Data_CButtonEvents 08xxx 
            Data_CButtonEventsConstructor = 801,     //Data.CButtonEvents.CButtonEvents
            /// <summary>
            /// Block 8, CButtonEvents, runs 801 to 808. The click events at 802 and 803 precede the
            /// hold events at 804 to 808.
            /// </summary>
            Data_CButtonEventsOneClick = 802,     //Data.CButtonEvents.OneClick
            Data_CButtonEventsTwoClick = 803,     //Data.CButtonEvents.TwoClick
            Data_CButtonEventsHoldOneSec = 804,     //Data.CButtonEvents.HoldOneSec
            Data_CButtonEventsHoldTwoSec = 805,     //Data.CButtonEvents.HoldTwoSec
            Data_CButtonEventsHoldThreeSec = 806,     //Data.CButtonEvents.HoldThreeSec
            Data_CButtonEventsHoldFourSec = 807,     //Data.CButtonEvents.HoldFourSec
            Data_CButtonEventsHoldDownSec = 808,     //Data.CButtonEvents.HoldDownSec

            //Data_CClientConfigurations 09xxx 
            Data_CClientConfigurationsConstructor = 901,     //Data.CClientConfigurations.CClientConfigurations
            /// <summary>
            /// Block 9, CClientConfigurations, runs 901 to 921. Property members take 902 to 920
            /// and Init comes last at 921, unlike CPoint3d, CZone and several others, where Init
            /// directly follows the constructor.
            /// </summary>
            Data_CClientConfigurationsClientNo = 902,     //Data.CClientConfigurations.ClientNo
            Data_CClientConfigurationsClientName = 903,     //Data.CClientConfigurations.ClientName
            Data_CClientConfigurationsOrganization = 904,     //Data.CClientConfigurations.Organization
            Data_CClientConfigurationsSerialNo = 905,     //Data.CClientConfigurations.SerialNo
            Data_CClientConfigurationsModelNo = 906,     //Data.CClientConfigurations.ModelNo
            Data_CClientConfigurationsLaterality = 907,     //Data.CClientConfigurations.Laterality
            Data_CClientConfigurationsMaxLinearSpeed = 908,     //Data.CClientConfigurations.MaxLinearSpeed
            Data_CClientConfigurationsMaxAngularSpeed = 909,     //Data.CClientConfigurations.MaxAngularSpeed
            Data_CClientConfigurationsMaxLinearAcceleration = 910,     //Data.CClientConfigurations.MaxLinearAcceleration
            Data_CClientConfigurationsMaxAngularAcceleration = 911,     //Data.CClientConfigurations.MaxAngularAcceleration
            Data_CClientConfigurationsMaxForce = 912,     //Data.CClientConfigurations.MaxForce
            Data_CClientConfigurationsSensibility = 913,     //Data.CClientConfigurations.Sensibility
            Data_CClientConfigurationsDrinkingHeight = 914,     //Data.CClientConfigurations.DrinkingHeight
            Data_CClientConfigurationsDrinkingDistance = 915,     //Data.CClientConfigurations.DrinkingDistance
            Data_CClientConfigurationsComplexRetractActive = 916,     //Data.CClientConfigurations.ComplexRetractActive
            Data_CClientConfigurationsAngleRetractedPosition = 917,     //Data.CClientConfigurations.AngleRetractedPosition
            Data_CClientConfigurationsRetractPosition = 918,     //Data.CClientConfigurations.RetractPosition
            Data_CClientConfigurationsFingers2and3inverted = 919,     //Data.CClientConfigurations.Fingers2and3inverted
            Data_CClientConfigurationsExpansion = 920,     //Data.CClientConfigurations.Expansion
            Data_CClientConfigurationsInit = 921,     //Data.CClientConfigurations.Init

            //Data_CControlMapping 10xxx 
            Data_CControlMappingConstructor = 1001,     //Data.CControlMapping.CControlMapping
            /// <summary>
            /// From block 10 onward values have four digits, still block number times 100 plus
            /// member position. CControlMapping runs 1001 to 1009, with Init last at 1009.
            /// </summary>
            Data_CControlMappingModeAQuantity = 1002,     //Data.CControlMapping.ModeAQuantity
            Data_CControlMappingModeBQuantity = 1003,     //Data.CControlMapping.ModeBQuantity
            Data_CControlMappingActualModeA = 1004,     //Data.CControlMapping.ActualModeA
            Data_CControlMappingActualModeB = 1005,     //Data.CControlMapping.ActualModeB
            Data_CControlMappingMode = 1006,     //Data.CControlMapping.Mode
            Data_CControlMappingModeControlsModeA = 1007,     //Data.CControlMapping.ModeControlsModeA
            Data_CControlMappingModeControlsModeB = 1008,     //Data.CControlMapping.ModeControlsModeB
            Data_CControlMappingInit = 1009,     //Data.CControlMapping.Init

            //Data_CControlMappingCharts 11xxx 
            Data_CControlMappingChartsConstructor = 1101,     //Data.CControlMappingCharts.CControlMappingCharts
            /// <summary>
            /// Block 11, CControlMappingCharts, runs 1101 to 1104; Init at 1102 directly follows
            /// the constructor.
            /// </summary>
            Data_CControlMappingChartsInit = 1102,     //Data.CControlMappingCharts.Init
            Data_CControlMappingChartsActualControlMapping = 1103,     //Data.CControlMappingCharts.ActualControlMapping
            Data_CControlMappingChartsControlMapping = 1104,     //Data.CControlMappingCharts.ControlMapping

            //Data_CControlModeMap 12xxx 
            Data_CControlModeMapConstructor = 1201,     //Data.CControlModeMap.CControlModeMap
            Data_CControlModeMapInit = 1202,     //Data.CControlModeMap.Init
            Data_CControlModeMapDiagonalsLocked = 1203,     //Data.CControlModeMap.DiagonalsLocked
            Data_CControlModeMapExpansion = 1204,     //Data.CControlModeMap.Expansion
            /// <summary>
            /// Value 1205 gives the second expansion member its own ID, distinct from
            /// Data_CControlModeMapExpansion at 1204, so the two can be reported separately.
            /// </summary>
            Data_CControlModeMapExpansion2 = 1205,     //Data.CControlModeMap.Expansion
            Data_CControlModeMapControlStick = 1206,     //Data.CControlModeMap.ControlStick
            Data_CControlModeMapControlButton = 1207,     //Data.CControlModeMap.ControlButton

            //Data_CZone 13xxx 
            Data_CZoneConstructor = 1301,     //Data.CZone.CZone
            /// <summary>
            /// Block 13, CZone, runs 1301 to 1307, with two expansion members at 1304 and 1307
            /// around the shape and limitation members.
            /// </summary>
            Data_CZoneInit = 1302,     //Data.CZone.Init
            Data_CZoneID = 1303,     //Data.CZone.ZoneID
            Data_CZoneExpansion1 = 1304,     //Data.CZone.Expansion1
            Data_CZoneZoneShape = 1305,     //Data.CZone.ZoneShape
            Data_CZoneZoneLimitation = 1306,     //Data.CZone.ZoneLimitation
            Data_CZoneExpansion2 = 1307,     //Data.CZone.Expansion2

            //Data_CZoneList 14xxx 
            Data_CZoneListConstructor = 1401,     //Data.CZoneList.CZoneList
            /// <summary>
            /// Block 14, CZoneList, runs 1401 to 1405; NbZoneActive and Zones are separate tests at
            /// 1403 and 1405.
            /// </summary>
            Data_CZoneListInit = 1402,     //Data.CZoneList.Init
            Data_CZoneListNbZoneActive = 1403,     //Data.CZoneList.NbZoneActive
            Data_CZoneListExpansion = 1404,     //Data.CZoneList.Expansion
            Data_CZoneListZones = 1405,     //Data.CZoneList.Zones

            //Data_CZoneShape 15xxx 
            Data_CZoneShapeConstructor = 1501,     //Data.CZoneShape.CZoneShape
            /// <summary>
            /// Block 15, CZoneShape, runs 1501 to 1505, with ShapeType at 1503 and Points at 1505.
            /// </summary>
            Data_CZoneShapeInit = 1502,     //Data.CZoneShape.Init
            Data_CZoneShapeShapeType = 1503,     //Data.CZoneShape.ShapeType
            Data_CZoneShapeExpansion1 = 1504,     //Data.CZoneShape.Expansion1
            Data_CZoneShapePoints = 1505,     //Data.CZoneShape.Points

            //Data_CError 16xxx 
            Data_CErrorConstructor = 1601,     //Data.CError.CError
            /// <summary>
            /// Block 16, CError, runs 1601 to 1605 and has no Init member.
            /// </summary>
            Data_CErrorCodeVersion = 1602,     //Data.CError.CodeVersion
            Data_CErrorErrorCode = 1603,     //Data.CError.ErrorCode
            Data_CErrorPositions = 1604,     //Data.CError.Positions
            Data_CErrorBuffer = 1605,     //Data.CError.Buffer

            //Data_CPosition 17xxx 
            Data_CPositionConstructor = 1701,     //Data.CPosition.CPosition
            /// <summary>
            /// Block 17, CPosition, is the largest block and runs from 1701 to 1755. A block holds
            /// at most 99 members before its values run into the next block's range, so growth past
            /// 1799 would overlap block 18.
            /// </summary>
            Data_CPositionTimeAbsolute = 1702,     //Data.CPosition.TimeAbsolute
            Data_CPositionTimeFromStartUp = 1703,     //Data.CPosition.TimeFromStartUp
            Data_CPositionIndexStartUp = 1704,     //Data.CPosition.IndexStartUp
            Data_CPositionExpansionLong1 = 1705,     //Data.CPosition.ExpansionLong1
            Data_CPositionTimeStampSavings = 1706,     //Data.CPosition.TimeStampSavings
            Data_CPositionExpansionFloat = 1707,     //Data.CPosition.ExpansionFloat
            Data_CPositionSupplyVoltage = 1708,     //Data.CPosition.SupplyVoltage
            Data_CPositionCurrentConsumed = 1709,     //Data.CPosition.CurrentConsumed
            Data_CPositionAveragePower = 1710,     //Data.CPosition.AveragePower
            Data_CPositionAccelerationCaptorX = 1711,     //Data.CPosition.AccelerationCaptorX
            Data_CPositionAccelerationCaptorY = 1712,     //Data.CPosition.AccelerationCaptorY
            Data_CPositionAccelerationCaptorZ = 1713,     //Data.CPosition.AccelerationCaptorZ
            Data_CPositionExpansionCaptor1 = 1714,     //Data.CPosition.ExpansionCaptor1
            Data_CPositionExpansionCaptor2 = 1715,     //Data.CPosition.ExpansionCaptor2
            Data_CPositionExpansionCaptor3 = 1716,     //Data.CPosition.ExpansionCaptor3
            Data_CPositionCodeVersion = 1717,     //Data.CPosition.CodeVersion
            Data_CPositionCodeRevision = 1718,     //Data.CPosition.CodeRevision
            Data_CPositionStatus = 1719,     //Data.CPosition.Status
            Data_CPositionControlOperator = 1720,     //Data.CPosition.ControlOperator
            Data_CPositionHandMode = 1721,     //Data.CPosition.HandMode
            Data_CPositionConnectedJointQuantity = 1722,     //Data.CPosition.ConnectedJointQuantity
            Data_CPositionPositionType = 1723,     //Data.CPosition.PositionType
            Data_CPositionNbErrorsSpiExpansion1 = 1724,     //Data.CPosition.NbErrorsSpiExpansion1
            Data_CPositionNbErrorsSpiExpansion2 = 1725,     //Data.CPosition.NbErrorsSpiExpansion2
            Data_CPositionNbErrorsSpiPrincipal = 1726,     //Data.CPosition.NbErrorsSpiPrincipal
            Data_CPositionNbErrorsSpiExternal = 1727,     //Data.CPosition.NbErrorsSpiExternal
            Data_CPositionNbErrorsCanPrincipal = 1728,     //Data.CPosition.NbErrorsCanPrincipal
            Data_CPositionNbErrorsCanExternal = 1729,     //Data.CPosition.NbErrorsCanExternal
            Data_CPositionNbErrorsSystemStatus = 1730,     //Data.CPosition.NbErrorsSystemStatus
            Data_CPositionNbErrorsUserPosition = 1731,     //Data.CPosition.NbErrorsUserPosition
            Data_CPositionNbErrorsUserCommand = 1732,     //Data.CPosition.NbErrorsUserCommand
            Data_CPositionNbErrorsUserCurrent = 1733,     //Data.CPosition.NbErrorsUserCurrent
            Data_CPositionNbErrorsUserForce = 1734,     //Data.CPosition.NbErrorsUserForce
            /// <summary>
            /// Value 1736: no CPosition member takes 1735, so the error counters end at 1734 and
            /// IncrementControl resumes one number later.
            /// </summary>
            Data_CPositionIncrementControl = 1736,     //Data.CPosition.IncrementControl
            Data_CPositionIncrementFingersControl = 1737,     //Data.CPosition.IncrementFingersControl
            Data_CPositionNbErrorsJoystickValue = 1738,     //Data.CPosition.NbErrorsJoystickValue
            Data_CPositionPeripheralsConnected = 1739,     //Data.CPosition.PeripheralsConnected
            Data_CPositionPeripheralsDeviceID = 1740,     //Data.CPosition.PeripheralsDeviceID
            Data_CPositionNbErrorsExpansionBytes = 1741,     //Data.CPosition.NbErrorsExpansionBytes
            /// <summary>
            /// Init sits at 1742, in the middle of the block, after the error counters and before
            /// the remaining property members. Its value is not tied to a position near the
            /// constructor.
            /// </summary>
            Data_CPositionInit = 1742,     //Data.CPosition.Init
            Data_CPositionActualLimitation = 1743,     //Data.CPosition.ActualLimitation
            Data_CPositionActuatorTemperature = 1744,     //Data.CPosition.ActuatorTemperature
            Data_CPositionControlMode = 1745,     //Data.CPosition.ControlMode
            Data_CPositionExpansionBytes = 1746,     //Data.CPosition.ExpansionBytes
            Data_CPositionFingersTemperatures = 1747,     //Data.CPosition.FingersTemperatures
            Data_CPositionFutureTemperatures = 1748,     //Data.CPosition.FutureTemperatures
            Data_CPositionPowerConsumed = 1749,     //Data.CPosition.PowerConsumed
            Data_CPositionSystemStatus = 1750,     //Data.CPosition.SystemStatus
            Data_CPositionJoystickValue = 1751,     //Data.CPosition.JoystickValue
            Data_CPositionUserCommand = 1752,     //Data.CPosition.UserCommand
            Data_CPositionUserCurrent = 1753,     //Data.CPosition.UserCurrent
            Data_CPositionUserForce = 1754,     //Data.CPosition.UserForce
            /// <summary>
            /// Value 1755, the highest UT value below the catch-all.
            /// </summary>
            Data_CPositionUserPosition = 1755,     //Data.CPosition.UserPosition

            /// <summary>
            /// The catch-all takes 5000, far above the highest block value of 1755. New class
            /// blocks up to block 49, at 4901 to 4999, can be added without reaching it.
            /// </summary>
            other = 5000
        }
    }
}
