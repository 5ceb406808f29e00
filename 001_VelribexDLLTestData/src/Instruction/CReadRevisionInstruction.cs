/*
 * Evaluates a revision read by comparing result strings with TargetMinList, ignoring
 * ComparisonType and TargetMaxList, and sets its type to READ_REVISION on Init. The comparison
 * uses C# string equality, which is ordinal and case-sensitive, so "B" and "b" differ.
 */
using System;
using Velribex.DLL.Tools.XML;
using Velribex.DLL.Tools;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test.Common;

namespace Velribex.DLL.TestData.Instruction
{
    [Serializable]
    public class CReadRevisionInstruction : CReadInstruction, IReadInstruction
    {
        [System.Runtime.Serialization.OptionalField]
        private String m_Product;

        public CReadRevisionInstruction():base()
        {
        }

        // Init - Extends
        public override void Init()
        {
            base.Init();
            Type = CInstructionDataTypes.InstructionType.READ_REVISION;
        }


        // Public
        public override CTest GetTestStructure()
        {
            return new CTest(); ;
        }

        // Extends
        public bool Evaluate(int index)
        {
            bool result = false;
            string resultAbs = "";

            // Only index 0 is accepted; the outcome is returned but not written to Result.
            if (index == 0)
            {
                resultAbs = ResultValueList[index];

                if (resultAbs == TargetMinList[index])
                {
                    result = true;
                }


            }
            else
            {
                throw new ArgumentOutOfRangeException("Index must be 0. Use Evaluate(void) instead.");
            }

            return result;
        }

        public bool Evaluate()
        {
            bool result = true;
            string resultAbs = "";

            // Every entry must match for the method to return true, and an empty ResultValueList
            // also returns true. TargetMinList needs an entry for each result index. Result is not
            // written here either.
            for (int i = 0; i < ResultValueList.Count; i++)
            {

                resultAbs = ResultValueList[i];

                if (resultAbs != TargetMinList[i])
                {
                    result = false;
                }
            }

            return result;
        }

        public String Product
        {
            get { return m_Product; }
            set { m_Product = value; }
        }

    }
}
