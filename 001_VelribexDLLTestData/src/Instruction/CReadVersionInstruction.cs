/*
 * Checks version strings read back against expected strings. It uses exact string equality between
 * ResultValueList and TargetMinList entries at matching positions.
 */
using System;
using System.Runtime.CompilerServices;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.TestData.Test;


namespace Velribex.DLL.TestData.Instruction
{
    ///<summary>
    ///<para>
    /// Solaris class for ReadVersion instructions.
	///</para>
	///<para>
	/// Solaris contains all the necessary elements for an instruction action.
    /// This class is used to :
    /// + Read Version
    ///</para>
    ///</summary>
    [Serializable()]
    public class CReadVersionInstruction : CReadInstruction, IReadInstruction
    {
        [System.Runtime.Serialization.OptionalField()]
        private string m_Product;

        public CReadVersionInstruction()
        {
        }

        /// <summary>
        /// base.Init runs first, so the READ_VERSION type set afterward is the one kept.
        /// </summary>
        public override void Init()
        {
            base.Init();
            this.Type = CInstructionDataTypes.InstructionType.READ_VERSION;
        }

        public override CTest GetTestStructure()
        {
            return new CTest();
        }

        /// <summary>
        /// Accepts only index 0; any other index throws before a list is read. An empty
        /// ResultValueList throws from the list indexer.
        /// </summary>
        public bool Evaluate(int index)
        {
            bool res = false;
            string str = "";

            if (index == 0)
            {
                str = ResultValueList[index];
                // The comparison is ordinal and case-sensitive, so "1.2" and "1.20" count as
                // different.
                if (str == TargetMinList[index])
                {
                    res = true;
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("Index must be 0. Use Evaluate(void) instead.");
            }

            return res;
        }

        /// <summary>
        /// Loops over the whole ResultValueList without stopping at the first mismatch. An empty
        /// list yields true, and TargetMinList must be at least as long or the indexing throws.
        /// </summary>
        public bool Evaluate()
        {
            bool res = true;
            string str = "";

            for (int i = 0; i < ResultValueList.Count; i++)
            {
                str = ResultValueList[i];
                if (str != TargetMinList[i])
                {
                    res = false;
                }
            }
            return res;
        }

        public string Product
        {
            get
            {
                return this.m_Product;
            }
            set
            {
                this.m_Product = value;
            }
        }
    }
}
