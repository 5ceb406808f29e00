/*
 * Marks a done step. Init only sets the type, reset does nothing, and evaluation returns whatever
 * Result holds, which CBasicInstruction's constructor sets to false.
 */
using System;
using Velribex.DLL.TestData.Test.Common;

namespace Velribex.DLL.TestData.Instruction
{
    [Serializable]
    public class CDoneInstruction : CBasicInstruction
    {
        public CDoneInstruction():base() { }

        public override void Init()
        {
            this.Type = CInstructionDataTypes.InstructionType.DONE;
        }

        public override void ResetInstruction()
        {
        }

        public override bool EvaluateInstruction()
        {
            return this.Result;
        }

        public override CTest GetTestStructure()
        {
            return new CTest();
        }
    }
}
