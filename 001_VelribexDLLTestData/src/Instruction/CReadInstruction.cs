/*
 * Describes an instruction that compares a measured value, kept as a string, with string min and
 * max targets using the chosen comparison type. Only the first entry of each list takes part in
 * EvaluateInstruction. ResetInstruction clears the measured list so the targets can be reused.
 * Init is virtual and runs both from CBasicInstruction's constructor and again from this
 * constructor, so any subclass override of Init executes twice per construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Velribex.DLL.TestData.Instruction;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.Tools.CultureFormat;

namespace Velribex.DLL.TestData.Instruction
{
    [Serializable]
    public class CReadInstruction : CBasicInstruction
    {
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private CInstructionDataTypes.ComparisonType m_ComparisonType;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<string> m_ResultValueList;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<string> m_TargetMinList;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<string> m_TargetMaxList;

        /// <summary>
        /// The second Init call replaces the lists made by the first call with new empty ones.
        /// </summary>
        public CReadInstruction():base()
        {
            this.Init();
        }

        public override void Init()
        {
            this.ComparisonType = CInstructionDataTypes.ComparisonType.EQUAL;
            m_ResultValueList = new List<string>();
            m_TargetMinList = new List<string>();
            m_TargetMaxList = new List<string>();
        }

        /// <summary>
        /// Each first entry that is present goes through
        /// CGlobalizationTools.FormatNumericNumberForLocalCulture and then float.Parse; an empty
        /// list leaves its value at 0. So with all three lists empty, EQUAL compares 0 with 0 and
        /// returns true, and RANGE passes too because 0 lies within [0, 0].
        /// </summary>
        public override bool EvaluateInstruction()
        {
            bool _rslt = false;

            float _valueRslt = 0;
            float _valueMin = 0;
            float _valueMax = 0;

            try
            {
                if (m_ResultValueList.Count > 0)
                    _valueRslt = float.Parse(CGlobalizationTools.FormatNumericNumberForLocalCulture(m_ResultValueList[0]));
                if (m_TargetMinList.Count > 0)
                    _valueMin = float.Parse(CGlobalizationTools.FormatNumericNumberForLocalCulture(m_TargetMinList[0]));
                if (m_TargetMaxList.Count > 0)
                    _valueMax = float.Parse(CGlobalizationTools.FormatNumericNumberForLocalCulture(m_TargetMaxList[0]));

                switch (this.ComparisonType)
                {
                    // EQUAL uses only the min target: a result of "5" with a min of "5" passes
                    // whatever the max is.
                    case CInstructionDataTypes.ComparisonType.EQUAL:
                        if (_valueRslt == _valueMin)
                            _rslt = true;
                        else
                            _rslt = false;
                        break;
                    // RANGE is inclusive: a min of "4" and a max of "5" accept "4" and "5" and
                    // reject "6".
                    case CInstructionDataTypes.ComparisonType.RANGE:
                        if (_valueRslt >= _valueMin && _valueRslt <= _valueMax)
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
            }
            catch (Exception)
            {
                // A parse failure or any other exception yields false and appends a note to
                // Comment instead of propagating.
                _rslt = false;
                this.Comment += " Exception during evaluation of the instruction. ";
            }

            return _rslt;
        }

        /// <summary>
        /// Only the measured list is cleared; the targets and the comparison type remain.
        /// </summary>
        public override void ResetInstruction()
        {
            m_ResultValueList = new List<string>();
        }

        public override CTest GetTestStructure()
        {
            return new CTest();
        }

        public CInstructionDataTypes.ComparisonType ComparisonType
        {
            get { return m_ComparisonType; }
            set { m_ComparisonType = value; }
        }

        public List<string> ResultValueList
        {
            get { return m_ResultValueList; }
            set { m_ResultValueList = value; }
        }

        public List<string> TargetMinList
        {
            get { return m_TargetMinList; }
            set { m_TargetMinList = value; }
        }

        public List<string> TargetMaxList
        {
            get { return m_TargetMaxList; }
            set { m_TargetMaxList = value; }
        }
    }
}
