/*
 * Groups three enums for production tests: test identifiers, report formats and execution modes;
 * ITest exposes the execution mode.
 */
using System;
using Velribex.DLL.TestData.Instruction;


namespace Velribex.DLL.TestData.Test
{
    [Serializable]
    public class CTestStructuresJaco
    {
        /// <summary>
        /// Declared in the same order as DSPCommandID but without NoCommand, so each ordinal here
        /// is one less than the matching command's: Test_PROD_FTD_Actuator_Vibration is 0 while
        /// ActuatorVibration is 1.
        /// </summary>
        public enum Id_JACO_PPT_Tests
        {
                    Test_PROD_FTD_Actuator_Vibration,
                    Test_PROD_FTD_FingerTest,
                    Test_PROD_FTD_AutomaticRandomMovements,
                    Test_PROD_FTD_AlignmentZeroJoints,
                    Test_PROD_FTD_BurnIn_Actuator,
                    Test_PROD_FTD_BurnIn_Fingers,
                    Test_PROD_FTD_BurnIn_ArmReset,
                    Test_PROD_FTD_BurnIn_ActuatorReset
        };

        public enum ReportType
        {
                    XML,
                    XLS,
                    HTML
        };

        public enum TestExecutionType
        {
            Automatic,
            Semi_Automatic,
            Manual
        };
    }
}
