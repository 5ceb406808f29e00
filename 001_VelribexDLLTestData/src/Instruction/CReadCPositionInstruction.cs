using System;
using Velribex.DLL.Tools.Maths;
using Velribex.DLL.Tools.XML;
using Velribex.DLL.Data;
using Velribex.DLL.Tools;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.Tools.CultureFormat;

namespace Velribex.DLL.TestData.Instruction
{
    [Serializable]
    public class CReadCPositionInstruction : CReadInstruction, IReadInstruction
    {
        /// <summary>
        /// Plain storage behind CPositionField; nothing in this class reads it during evaluation.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private String m_CPositionField;

        public CReadCPositionInstruction():base()
        {
        }

        // Init - Extends
        public override void Init()
        {
            base.Init();
            Type = CInstructionDataTypes.InstructionType.READ_CPOSITION;
        }


        // Public
        public override CTest GetTestStructure()
        {
            // Returns an empty CTest; this instruction contributes no test structure of its own.
            return new CTest(); ;
        }

        // Extends
        public bool Evaluate(int index)
        {
            bool result = false;
            double resultAbs = 0.0;
            double minTarget = 0.0;
            double maxTarget = 0.0;

            if (index == 0)
            {
                if (ComparisonType == CInstructionDataTypes.ComparisonType.RANGE)
                {
                    resultAbs = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(ResultValueList[index]));

                    minTarget = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(TargetMinList[index]));
                    maxTarget = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(TargetMaxList[index]));

                    // Values are narrowed to float before the range check, so doubles that differ
                    // only beyond about seven significant digits can compare as equal to a bound.
                    if (MathToolkit.ValueBetween((float)resultAbs, (float)minTarget, (float)maxTarget))
                    {
                        result = true;
                    }
                }
                else if (ComparisonType == CInstructionDataTypes.ComparisonType.EQUAL)
                {
                    resultAbs = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(ResultValueList[index]));

                    minTarget = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(TargetMinList[index]));
                    if (TargetMaxList.Count > index)
                        maxTarget = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(TargetMaxList[index]));

                    // Uses exact double equality against the minimum target only. For example, a
                    // result and a target that parse to 0.10 and 0.1 are the same double and pass,
                    // while 0.1000001 does not.
                    if (resultAbs == minTarget)
                    {
                        result = true;
                    }
                }
                else
                {
                    result = false;
                }

                Result = result;

                return result;
            }
            else
            {
                // Any index other than 0, including a negative one, throws here before any list is
                // read.
                throw new ArgumentOutOfRangeException("Index must be 0. Use Evaluate(void) instead.");
            }
        }

        public bool Evaluate()
        {
            bool result = true;
            double resultAbs = 0.0;
            double minTarget = 0.0;
            double maxTarget = 0.0;

            // The loop has no early exit: after one failure every later entry is still parsed, so
            // a malformed string further on still throws. With an empty ResultValueList nothing
            // runs and the method returns true. TargetMinList, and TargetMaxList under RANGE, need
            // an entry for each result index.
            for (int i = 0; i < ResultValueList.Count; i++)
            {
                if (ComparisonType == CInstructionDataTypes.ComparisonType.RANGE)
                {
                    resultAbs = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(ResultValueList[i]));

                    minTarget = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(TargetMinList[i]));
                    maxTarget = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(TargetMaxList[i]));

                    if (!MathToolkit.ValueBetween((float)resultAbs, (float)minTarget, (float)maxTarget))
                    {
                        result = false;
                    }
                }
                else if (ComparisonType == CInstructionDataTypes.ComparisonType.EQUAL)
                {
                    resultAbs = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(ResultValueList[i]));

                    minTarget = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(TargetMinList[i]));

                    if (resultAbs != minTarget)
                    {
                        result = false;
                    }
                }
                else
                {
                    // Under NOCOMPARISON every entry fails, so any non-empty list yields false.
                    result = false;
                }

            }
            Result = result;

            return result;
        }

        public String CPositionField
        {
            get { return m_CPositionField; }
            set { m_CPositionField = value; }
        }

    }

}
