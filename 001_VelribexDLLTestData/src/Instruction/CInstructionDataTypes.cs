/*
 * Maps command names to enum values and declares the enums that instructions use for their type,
 * DSP and API commands, comparison mode, DAQ reading kind and trajectory mode. The two parse
 * methods match the exact, case-sensitive member names with a switch, so a member's ToString
 * output parses back to that same member. Any other text falls back to NoCommand. Every enum
 * member takes its default ordinal, counting from 0 in declaration order, so the order of members
 * fixes the numbers stored or sent for them.
 */
using System;

namespace Velribex.DLL.TestData.Instruction
{
    public class CInstructionDataTypes
    {
        /// <summary>
        /// A null input matches no case and reaches default, as does "actuatorVibration" with a
        /// lower-case first letter. Both return NoCommand, so a caller cannot tell an unknown name
        /// from an explicit "NoCommand".
        /// </summary>
        public static DSPCommandID StringToDSPCommand(String toBeParsed)
        {
            String tmpString = toBeParsed;

            switch(tmpString)
            {   
                case "ActuatorVibration":
                    return DSPCommandID.ActuatorVibration;
                case "FingerTest":
                    return DSPCommandID.FingerTest;
                case "AutomaticRandomMovements":
                    return DSPCommandID.AutomaticRandomMovements;
                case "AlignmentZeroJoints":
                    return DSPCommandID.AlignmentZeroJoints;
                case "BurnInActuator":
                    return DSPCommandID.BurnInActuator;
                case "BurnInFingers":
                    return DSPCommandID.BurnInFingers;
                case "ArmReset":
                    return DSPCommandID.ArmReset;
                case "ActuatorReset":
                    return DSPCommandID.ActuatorReset;
                case "NoCommand":
                    return DSPCommandID.NoCommand;
                default:
                    return DSPCommandID.NoCommand;
            }
        }

        

        /// <summary>
        /// NoCommand is ordinal 0, so a zero-initialized APICommandID field reads as NoCommand.
        /// </summary>
        [Serializable]
        public enum APICommandID
        {
            [System.Runtime.Serialization.OptionalField]
            NoCommand,
            [System.Runtime.Serialization.OptionalField]
            SetJointZero,
            [System.Runtime.Serialization.OptionalField]
            RestoreToFactorySetting,
            [System.Runtime.Serialization.OptionalField]
            JacoIsReady,
            [System.Runtime.Serialization.OptionalField]
            AngularMode,
            [System.Runtime.Serialization.OptionalField]
            SendTrajectory

        };

        /// <summary>
        /// Works the same way as StringToDSPCommand: "SendTrajectory" returns SendTrajectory (5),
        /// while "Send Trajectory" or null falls to default and returns NoCommand (0).
        /// </summary>
        public static APICommandID StringToAPICommand(String toBeParsed)
        {
            String tmpString = toBeParsed;

            switch (tmpString)
            {
                case "NoCommand":
                    return APICommandID.NoCommand;
                case "SetJointZero":
                    return APICommandID.SetJointZero;
                case "RestoreToFactorySetting":
                    return APICommandID.RestoreToFactorySetting;
                case "JacoIsReady":
                    return APICommandID.JacoIsReady;
                case "AngularMode":
                    return APICommandID.AngularMode;
                case "SendTrajectory":
                    return APICommandID.SendTrajectory;
                default:
                    return APICommandID.NoCommand;
            }
        }

        // Enum
        [Serializable]
        public enum ComparisonType
        {
            /// <summary>
            /// NOCOMPARISON (0) is also the default value. The C position evaluator fails every
            /// entry it checks under NOCOMPARISON, compares only against the minimum target under
            /// EQUAL, and uses both bounds under RANGE.
            /// </summary>
            [System.Runtime.Serialization.OptionalField]
            NOCOMPARISON,
            [System.Runtime.Serialization.OptionalField]
            EQUAL,
            [System.Runtime.Serialization.OptionalField]
            RANGE
        };
        /// <summary>
        /// NoType (0) is the default; Min through Rms are 1 to 5.
        /// </summary>
        [Serializable]
        public enum DAQReadingType
        {
            [System.Runtime.Serialization.OptionalField]
            NoType,
            [System.Runtime.Serialization.OptionalField]
            Min,
            [System.Runtime.Serialization.OptionalField]
            Max,
            [System.Runtime.Serialization.OptionalField]
            Average,
            [System.Runtime.Serialization.OptionalField]
            PeakToPeak,
            [System.Runtime.Serialization.OptionalField]
            Rms
        };

        /// <summary>
        /// NotInitialized is the last member (3), not 0, so a zero-initialized field reads as
        /// Single rather than NotInitialized.
        /// </summary>
        [Serializable]
        public enum APITrajectoryType
        {
            [System.Runtime.Serialization.OptionalField]
            Single,
            [System.Runtime.Serialization.OptionalField]
            Iteration,
            [System.Runtime.Serialization.OptionalField]
            Time,
            [System.Runtime.Serialization.OptionalField]
            NotInitialized
        }

        /// <summary>
        /// Ordinals run from NoCommand at 0 to ActuatorReset at 8, and StringToDSPCommand above
        /// accepts each of these names.
        /// </summary>
        [Serializable]
        public enum DSPCommandID
        {
            [System.Runtime.Serialization.OptionalField]
            NoCommand,
            [System.Runtime.Serialization.OptionalField]
            ActuatorVibration,
            [System.Runtime.Serialization.OptionalField]
            FingerTest,
            [System.Runtime.Serialization.OptionalField]
            AutomaticRandomMovements,
            [System.Runtime.Serialization.OptionalField]
            AlignmentZeroJoints,
            [System.Runtime.Serialization.OptionalField]
            BurnInActuator,
            [System.Runtime.Serialization.OptionalField]
            BurnInFingers,
            [System.Runtime.Serialization.OptionalField]
            ArmReset,
            [System.Runtime.Serialization.OptionalField]
            ActuatorReset

        };

        //Enum
        [Serializable]
        public enum InstructionType
        {
            // !! Dont Change The Order, It is used for serialization and Xml Transfert
            // Actually New Element Must Be Added at the list end
            [System.Runtime.Serialization.OptionalField]
            NO_TYPE,
            [System.Runtime.Serialization.OptionalField]
            BASIC,
            [System.Runtime.Serialization.OptionalField]
            PASS_FAIL,
            [System.Runtime.Serialization.OptionalField]
            DONE,
            [System.Runtime.Serialization.OptionalField]
            MANUAL_READ,
            [System.Runtime.Serialization.OptionalField]
            READ_CPOSITION,
            [System.Runtime.Serialization.OptionalField]
            TEXT,
            [System.Runtime.Serialization.OptionalField]
            DSP,
            [System.Runtime.Serialization.OptionalField]
            WAIT,
            [System.Runtime.Serialization.OptionalField]
            API,
            [System.Runtime.Serialization.OptionalField]
            DAQ_SINGLE_READ,
            [System.Runtime.Serialization.OptionalField]
            DAQ_BURST_READ,
            [System.Runtime.Serialization.OptionalField]
            DAQ_START_STREAMING,
            [System.Runtime.Serialization.OptionalField]
            DAQ_WAIT,
            [System.Runtime.Serialization.OptionalField]
            READ_VERSION,
            [System.Runtime.Serialization.OptionalField]
            READ_REVISION,
            /// <summary>
            /// Counting from NO_TYPE at 0, READ_CPOSITION is 5, TEXT is 6, READ_REVISION is 15 and
            /// this last member is 16; these are the numbers the instruction classes' Init methods
            /// store in Type. A new member appended after this one takes 17 and leaves all of them
            /// unchanged.
            /// </summary>
            [System.Runtime.Serialization.OptionalField]
            API_SEND_TRAJECTORY
        };
    }
}
