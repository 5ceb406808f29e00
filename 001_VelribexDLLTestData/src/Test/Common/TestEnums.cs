/*
 * Declares the test-data enumerations for product kinds, test result record kinds and test kinds;
 * only TestType is serializable and numbers its members explicitly.
 */
using System;

namespace Velribex.DLL.TestData.Test.Common
{
    // Enum
    public enum ProductType
    {
        /// <summary>
        /// Values follow position, from ASY_Jaco at 0 to ERROR at 21, so inserting a member shifts
        /// every later one.
        /// </summary>
        ASY_Jaco,
        ASY_Axis,
        ASY_Fingers,
        ASY_DefaultJoystick,
        ASY_CTRLInterface,
        ASY_ExpCard,
        PCB_Jaco,
        PCB_Axis,
        PCB_Fingers,
        PCB_DefaultJoystick,
        PCB_CTRLInterface,
        PCB_ExpCard,
        SOFT_API,
        SOFT_Talvinia,
        SOFT_TestSuite,
        SOFT_Architect,
        SOFT_Data,
        SOFT_ReportBuilder,
        SOFT_USBManager,
        TestBench,
        Other,
        ERROR

    }

    public enum TestResultType
    {
        TestResultAPI,
        TestResultJaco,
        TestResultTSBasic,
        TestResultTSFloatValue
    };

    [Serializable]
    public enum TestType
    {
        PST = 0,
        STT = 1,
        ST = 2,
        PPT = 3,
        UT = 4,
        IT = 5,
        RT = 6,
        ERROR = 7
    };
}
