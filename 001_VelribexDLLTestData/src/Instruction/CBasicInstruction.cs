using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test.Common;

namespace Velribex.DLL.TestData.Instruction
{
    [Serializable]
    public abstract class CBasicInstruction{

        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private CInstructionDataTypes.InstructionType m_Type;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private List<int> m_Index;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private string m_Title;
        /// <summary>
        /// Have this instruction been already executed.
        /// </summary>
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private bool m_HasBeenExecuted;
        /// <summary>
        /// Is this instruction a sub instruction.
        /// </summary>
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private bool m_IsSub;
        /// <summary>
        /// Comments regarding this instruction.
        /// </summary>
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private string m_Comment;
        /// <summary>
        /// Start time of the instruction execution.
        /// </summary>
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private DateTime m_StartTime;
        /// <summary>
        /// End time of the instruction execution.
        /// </summary>
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private DateTime m_StopTime;
        /// <summary>
        /// Result of the execution of the instruction.
        /// </summary>
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private bool m_Result;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CBasicInstruction()
        {
            m_Type = CInstructionDataTypes.InstructionType.NO_TYPE;
            m_Title = "NotInitialized";
            m_HasBeenExecuted = false;
            m_IsSub = false;
            m_Comment = "NotInitialized";
            m_StartTime = System.DateTime.Now;
            m_StopTime = System.DateTime.Now;
            m_Result = false;

            m_Index = new List<Int32>();
            
            this.Init();
        }

        /// <summary>
        /// Initialaze the instruction, using the default value.
        /// The implementation of this fonction have to takes in account
        /// that m_Type can already be intialized before this method is called (see Default contructor).
        /// The initialized data should not concern m_Type, m_IsSub, m_HasBeenExecuted m_comment, m_StartTime m_StopTime and m_Result.
        /// </summary>
        public abstract void Init();

        /// <summary>
        /// Evaluate if the instruction is a sucess or not.
        /// </summary>
        /// <returns></returns>
        public abstract bool EvaluateInstruction();

        /// <summary>
        /// Return a basic Test Structure. This structure is used for "analyzing" the instruction.
        /// </summary>
        /// <returns></returns>
        public abstract CTest GetTestStructure();

        public abstract void ResetInstruction();

        public CInstructionDataTypes.InstructionType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public List<int> Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public bool HasBeenExecuted
        {
            get { return m_HasBeenExecuted; }
            set { m_HasBeenExecuted = value; }
        }

        public bool IsSub
        {
            get { return m_IsSub; }
            set { m_IsSub = value; }
        }

        public string Comment
        {
            get { return m_Comment; }
            set { m_Comment = value; }
        }

        public DateTime StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        public DateTime StopTime
        {
            get { return m_StopTime; }
            set { m_StopTime = value; }
        }

        public bool Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }

    }
}
