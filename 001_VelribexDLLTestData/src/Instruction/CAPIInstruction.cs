/*
 * Describes an API instruction that reuses CReadInstruction's string result and target lists and
 * its first-entry evaluation, and adds only a command identifier. Its Init is dispatched
 * virtually, so it runs from CBasicInstruction's constructor and again from CReadInstruction's
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Velribex.DLL.TestData.Instruction;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test.Common;

namespace Velribex.DLL.TestData.Instruction
{
    [Serializable]
    public class CAPIInstruction : CReadInstruction
    {
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private CInstructionDataTypes.APICommandID m_IDCommand;

        public CAPIInstruction():base()
        {
        }

        /// <summary>
        /// Repeats the comparison and list setup of CReadInstruction.Init instead of calling it,
        /// then sets the command to NoCommand and the type to API.
        /// </summary>
        public override void Init()
        {
            this.ComparisonType = CInstructionDataTypes.ComparisonType.EQUAL;
            ResultValueList = new List<string>();
            TargetMinList = new List<string>();
            TargetMaxList = new List<string>();
            this.IDCommand = CInstructionDataTypes.APICommandID.NoCommand;
            this.Type = CInstructionDataTypes.InstructionType.API;
        }

        public override CTest GetTestStructure()
        {
            return new CTest();
        }

        public CInstructionDataTypes.APICommandID IDCommand
        {
            get { return m_IDCommand; }
            set { m_IDCommand = value; }
        }
    }
}
