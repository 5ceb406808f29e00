using System.Runtime.CompilerServices;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.TestData.Test;


namespace Velribex.DLL.TestData.Instruction
{
    ///<summary>
    ///<para>
    /// Solaris class for PassFail instructions.
	///</para>
	///<para>
	/// Solaris contains all the necessary elements for an instruction action.
	///</para>
    ///</summary>
    [System.Serializable()]
    public class CPassFailInstruction : CBasicInstruction
    {
        public CPassFailInstruction()
        {
        }

        public override void Init()
        {
            this.Type = CInstructionDataTypes.InstructionType.PASS_FAIL;
        }

        public override void ResetInstruction()
        {
        }

        public override bool EvaluateInstruction()
        {
            return Result;
        }

        public override CTest GetTestStructure()
        {
            return new CTest();
        }
    }
}
