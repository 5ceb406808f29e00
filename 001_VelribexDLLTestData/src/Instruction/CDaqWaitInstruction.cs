/*
 * Marks a DAQ wait step. Init only sets the type, reset does nothing, and evaluation returns
 * whatever Result holds, which CBasicInstruction's constructor sets to false.
 */
using System;
using Velribex.DLL.TestData.Test.Common;

namespace Velribex.DLL.TestData.Instruction
{
    [Serializable]
    public class CDaqWaitInstruction : CBasicInstruction
    {
        public CDaqWaitInstruction():base() { }

        public override void Init()
        {
            this.Type = CInstructionDataTypes.InstructionType.DAQ_WAIT;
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
