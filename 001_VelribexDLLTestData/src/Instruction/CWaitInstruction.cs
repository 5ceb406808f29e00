using System.Runtime.CompilerServices;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.TestData.Test;


namespace Velribex.DLL.TestData.Instruction
{
    ///<summary>
    ///<para>
    /// Solaris class for Wait instructions.
	///</para>
	///<para>
	/// Solaris contains all the necessary elements for an instruction action.
    /// This class is used to simply wait with a timer. 
	///</para>
    ///</summary>
    [System.Serializable()]
    public class CWaitInstruction : CBasicInstruction
    {
        [System.Runtime.Serialization.OptionalField()]
        private float m_Time;

        public CWaitInstruction()
        {
        }

        public override void Init()
        {
            this.Type = CInstructionDataTypes.InstructionType.WAIT;
        }

        public override bool EvaluateInstruction()
        {
            return true;
        }

        public override void ResetInstruction()
        {
        }

        public override CTest GetTestStructure()
        {
            return new CTest();
        }

        public float Time
        {
            get
            {
                return m_Time;
            }
            set
            {
                m_Time = value;
            }
        }
    }
}
