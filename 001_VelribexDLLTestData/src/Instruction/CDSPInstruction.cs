/*
 * Describes a DSP instruction that checks up to three integer and three float measurements against
 * per-slot limits. For each slot i, parallel lists hold a use flag, a measured value, a min, a max
 * and a comparison type. EvaluateInstruction walks every slot of both use lists and passes only if
 * each slot's comparison succeeds. ResetInstruction clears only the measured values so the same
 * limits can be checked again, and GetIDTest turns the command identifier into a test number from
 * CTestStructuresJaco.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Velribex.DLL.TestData.Instruction;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test;
using Velribex.DLL.TestData.Test.Common;

namespace Velribex.DLL.TestData.Instruction
{
    [Serializable]
    public class CDSPInstruction : CBasicInstruction
    {
        /// <summary>
        /// No method in this class reads these constants; Init creates three use flags per type,
        /// which matches the first two sizes.
        /// </summary>
        [OptionalFieldAttribute()]
        public const int INTEGER_LIST_MAX_SIZE = 3;
        [OptionalFieldAttribute()]
        public const int FLOAT_LIST_MAX_SIZE = 3;
        [OptionalFieldAttribute()]
        public const int PARAM_LIST_MAX_SIZE = 2;
        
        /// <summary>
        /// Init does not set this, so a new instruction holds the enum's zero value until IDCommand
        /// is assigned.
        /// </summary>
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private CInstructionDataTypes.DSPCommandID m_IDCommand;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<Int32> m_IntegerDataList;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<Int32> m_IntegerDataMinList;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<Int32> m_IntegerDataMaxList;
        /// <summary>
        /// EvaluateInstruction reads this list for every index of m_IntegerUseList, whether or not
        /// that slot is used, so it needs at least that many entries.
        /// </summary>
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<CInstructionDataTypes.ComparisonType> m_IntegerDataComparisonTypeList;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<float> m_FloatDataList;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<float> m_FloatDataMinList;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<float> m_FloatDataMaxList;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<CInstructionDataTypes.ComparisonType> m_FloatDataComparisonTypeList;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<string> m_ParamList;
        /// <summary>
        /// The error code and address are only stored here; no method in this class reads them.
        /// </summary>
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private uint m_ErrorCode;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue,
        private uint m_ErrorAdress;
        /// <summary>
        /// The count of this list, not of the data lists, sets how many integer slots
        /// EvaluateInstruction checks.
        /// </summary>
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<bool> m_IntegerUseList;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<bool> m_FloatUseList;

        public CDSPInstruction() :base() { }

        /// <summary>
        /// Runs from CBasicInstruction's constructor. The measured, min, max and comparison lists
        /// start empty, while each use list gets three false flags. The comparison lists must
        /// therefore be filled before EvaluateInstruction can succeed, because with them empty,
        /// reading slot 0 throws and the method returns false.
        /// </summary>
        public override void Init()
        {
            this.Type = CInstructionDataTypes.InstructionType.DSP;
            IntegerDataList = new List<int>();
            IntegerDataMinList = new List<int>();
            IntegerDataMaxList = new List<int>();
            IntegerDataComparisonTypeList = new List<CInstructionDataTypes.ComparisonType>();
            m_IntegerUseList = new List<bool>();
            m_FloatUseList = new List<bool>();
            ParamList = new List<string>();
            m_IntegerUseList.Add(false);
            m_IntegerUseList.Add(false);
            m_IntegerUseList.Add(false);

            FloatDataList = new List<float>();
            FloatDataMinList = new List<float>();
            FloatDataMaxList = new List<float>();
            FloatDataComparisonTypeList = new List<CInstructionDataTypes.ComparisonType>();
            m_FloatUseList.Add(false);
            m_FloatUseList.Add(false);
            m_FloatUseList.Add(false);
        }

        /// <summary>
        /// Returns true only when every integer slot and then every float slot passes its
        /// comparison. _allRslt gathers the AND of all slots and _rslt holds the last slot's
        /// outcome. With both use lists empty no slot runs, _rslt stays false and the result is
        /// false.
        /// </summary>
        public override bool EvaluateInstruction()
        {
            bool _rslt = false;
            bool _allRslt = true;
            int _valueIntegerRslt = 0;
            int _valueIntegerMin = 0;
            int _valueIntegerMax = 0;
            float _valueFloatRslt = 0;
            float _valueFloatMin = 0;
            float _valueFloatMax = 0;

            try
            {
                // When a slot's flag is false nothing is loaded, so the values keep what the
                // previous slot loaded (0 before any load), and that slot's comparison still runs
                // on them. Example: flags [true,false,false], data [7], min [7] and EQUAL for all
                // three compare 7 == 7 three times and pass.
                for (int i = 0; i < m_IntegerUseList.Count; i++)
                {
                    if (m_IntegerUseList[i])
                    {
                        // Each list is read only if it is non-empty. A non-empty list shorter than
                        // the slot index throws ArgumentOutOfRangeException, which the catch turns
                        // into false. An empty data list leaves the value at 0, so after
                        // ResetInstruction every used slot compares 0 as its measurement.
                        if (m_IntegerDataList.Count > 0)
                            _valueIntegerRslt = m_IntegerDataList[i];
                        if (m_IntegerDataMinList.Count > 0)
                            _valueIntegerMin = m_IntegerDataMinList[i];
                        if (m_IntegerDataMaxList.Count > 0)
                            _valueIntegerMax = m_IntegerDataMaxList[i];
                    }

                    CInstructionDataTypes.ComparisonType Comparison = m_IntegerDataComparisonTypeList[i];
                    switch (Comparison)
                    {
                        // EQUAL compares the measurement with the min only; the max is ignored.
                        case CInstructionDataTypes.ComparisonType.EQUAL:
                            if (_valueIntegerRslt == _valueIntegerMin)
                                _rslt = true;
                            else
                                _rslt = false;
                            break;
                        // RANGE is inclusive at both ends: with min 8 and max 12, measurements 8,
                        // 10 and 12 pass and 13 fails.
                        case CInstructionDataTypes.ComparisonType.RANGE:
                            if (_valueIntegerRslt >= _valueIntegerMin && _valueIntegerRslt <= _valueIntegerMax)
                                _rslt = true;
                            else
                                _rslt = false;
                            break;
                        // NOCOMPARISON and any unlisted value make the slot fail, and through
                        // _allRslt the whole instruction fails.
                        case CInstructionDataTypes.ComparisonType.NOCOMPARISON:
                            _rslt = false;
                            break;
                        default:
                            _rslt = false;
                            break;
                    }
                    // One failing slot keeps _allRslt false for the rest of both loops.
                    _allRslt = _allRslt && _rslt;
                }

                // The float loop follows the integer loop's rules but uses its own value
                // variables, so float slots never reuse integer values.
                for (int j = 0; j < m_FloatUseList.Count; j++)
                {
                    if (m_FloatUseList[j])
                    {
                        if (m_FloatDataList.Count > 0)
                            _valueFloatRslt = m_FloatDataList[j];
                        if (m_FloatDataMinList.Count > 0)
                            _valueFloatMin = m_FloatDataMinList[j];
                        if (m_FloatDataMaxList.Count > 0)
                            _valueFloatMax = m_FloatDataMaxList[j];
                    }

                    CInstructionDataTypes.ComparisonType Comparison = m_FloatDataComparisonTypeList[j];
                    switch (Comparison)
                    {
                        case CInstructionDataTypes.ComparisonType.EQUAL:
                            // This is exact float equality, so a measurement must equal the min
                            // exactly; a value that is off by rounding fails.
                            if (_valueFloatRslt == _valueFloatMin)
                                _rslt = true;
                            else
                                _rslt = false;
                            break;
                        case CInstructionDataTypes.ComparisonType.RANGE:
                            if (_valueFloatRslt >= _valueFloatMin && _valueFloatRslt <= _valueFloatMax)
                                _rslt = true;
                            else
                                _rslt = false;
                            break;
                        case CInstructionDataTypes.ComparisonType.NOCOMPARISON:
                            _rslt = false;
                            break;
                        default:
                            _rslt = false;
                            break;
                    }
                    _allRslt = _allRslt && _rslt;
                }
            }
            catch (Exception)
            {
                // Any exception, such as a min list shorter than the use list, makes the result
                // false and appends a note to Comment instead of propagating.
                _rslt = false;
                this.Comment += " Exception during evaluation of the instruction. ";
            }

            // Both terms are needed. _allRslt alone would be true when no slot ran or when an
            // exception stopped the loops before any failure, while _rslt is false in both cases.
            return _rslt && _allRslt;
        }

        /// <summary>
        /// Clears only the measured integer and float values. The min, max, comparison and use
        /// lists stay, so the instruction can be measured again against the same limits.
        /// </summary>
        public override void ResetInstruction()
        {
            IntegerDataList = new List<int>();
            FloatDataList = new List<float>();
        }

        public override CTest GetTestStructure()
        {
            return new CTest();
        }
        
        /// <summary>
        /// Maps the command to a test number by casting a member of
        /// CTestStructuresJaco.Id_JACO_PPT_Tests to int; any command without a case below returns
        /// 0.
        /// </summary>
        public int GetIDTest()
        {
            switch(m_IDCommand)
            {
                case CInstructionDataTypes.DSPCommandID.ActuatorVibration:
                    return (int)CTestStructuresJaco.Id_JACO_PPT_Tests.Test_PROD_FTD_Actuator_Vibration;
                case CInstructionDataTypes.DSPCommandID.AlignmentZeroJoints:
                    return (int)CTestStructuresJaco.Id_JACO_PPT_Tests.Test_PROD_FTD_AlignmentZeroJoints;
                case CInstructionDataTypes.DSPCommandID.AutomaticRandomMovements:
                    return (int)CTestStructuresJaco.Id_JACO_PPT_Tests.Test_PROD_FTD_AutomaticRandomMovements;
                case CInstructionDataTypes.DSPCommandID.FingerTest:
                    return (int)CTestStructuresJaco.Id_JACO_PPT_Tests.Test_PROD_FTD_FingerTest;
                case CInstructionDataTypes.DSPCommandID.BurnInActuator:
                    return (int)CTestStructuresJaco.Id_JACO_PPT_Tests.Test_PROD_FTD_BurnIn_Actuator;
                case CInstructionDataTypes.DSPCommandID.BurnInFingers:
                    return (int)CTestStructuresJaco.Id_JACO_PPT_Tests.Test_PROD_FTD_BurnIn_Fingers;
                case CInstructionDataTypes.DSPCommandID.ArmReset:
                    return (int)CTestStructuresJaco.Id_JACO_PPT_Tests.Test_PROD_FTD_BurnIn_ArmReset;
                case CInstructionDataTypes.DSPCommandID.ActuatorReset:
                    return (int)CTestStructuresJaco.Id_JACO_PPT_Tests.Test_PROD_FTD_BurnIn_ActuatorReset;
                default:
                    return 0;
            }
        }

        public List<bool> FloatUseList
        {
            get { return m_FloatUseList; }
            set { m_FloatUseList = value; }
        }

        public List<bool> IntegerUseList
        {
            get { return m_IntegerUseList; }
            set { m_IntegerUseList = value; }
        }

        public CInstructionDataTypes.DSPCommandID IDCommand
        {
            get { return m_IDCommand; }
            set { m_IDCommand = value; }
        }

        public List<int> IntegerDataList
        {
            get { return m_IntegerDataList; }
            set { m_IntegerDataList = value; }
        }

        public List<int> IntegerDataMinList
        {
            get { return m_IntegerDataMinList; }
            set { m_IntegerDataMinList = value; }
        }

        public List<int> IntegerDataMaxList
        {
            get { return m_IntegerDataMaxList; }
            set { m_IntegerDataMaxList = value; }
        }

        public List<CInstructionDataTypes.ComparisonType> IntegerDataComparisonTypeList
        {
            get { return m_IntegerDataComparisonTypeList; }
            set { m_IntegerDataComparisonTypeList = value; }
        }

        public List<float> FloatDataList
        {
            get { return m_FloatDataList; }
            set { m_FloatDataList = value; }
        }

        public List<float> FloatDataMinList
        {
            get { return m_FloatDataMinList; }
            set { m_FloatDataMinList = value; }
        }

        public List<float> FloatDataMaxList
        {
            get { return m_FloatDataMaxList; }
            set { m_FloatDataMaxList = value; }
        }

        public List<CInstructionDataTypes.ComparisonType> FloatDataComparisonTypeList
        {
            get { return m_FloatDataComparisonTypeList; }
            set { m_FloatDataComparisonTypeList = value; }
        }

        public List<string> ParamList
        {
            get { return m_ParamList; }
            set { m_ParamList = value; }
        }

        public uint ErrorCode
        {
            get { return m_ErrorCode; }
            set { m_ErrorCode = value; }
        }

        public uint ErrorAdress
        {
            get { return m_ErrorAdress; }
            set { m_ErrorAdress = value; }
        }
    }
}
