/*
 * A message-only instruction: Init sets only its type to TEXT and does not call base.Init, the
 * reset does nothing, and evaluation always returns true.
 */
using System;
using Velribex.DLL.TestData.Test.Common;
namespace Velribex.DLL.TestData.Instruction
{
    [Serializable]
    public class CTextInstruction : CBasicInstruction
    {
        public CTextInstruction() : base()
        {
        }

        public override void Init()
        {
            Type = CInstructionDataTypes.InstructionType.TEXT;
        }

        // Extends
        public override void ResetInstruction()
        {

        }
        public override bool EvaluateInstruction()
        {
            //Instruction has no "pass or fail" verification. It simply shows a message.
            return true;
        }
        /// <summary>
        /// Returns an empty CTest, as no test structure belongs to a text step.
        /// </summary>
        public override CTest GetTestStructure()
        {
            return new CTest();
        }
    }
}
