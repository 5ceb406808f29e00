/*
 * Holds the configuration and measured results of a DAQ reading step as parallel lists that the
 * DAQ subclasses walk by index. Init fills default numbers and empty lists. ResetInstruction drops
 * only the measured Max, Min and Average lists, so a step can be rerun with the same ranges. The
 * properties hand out the live list objects. The base EvaluateInstruction does no checking; the
 * burst, single-read and streaming subclasses read the lists and set Result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.TestData.Test;


namespace Velribex.DLL.TestData.Instruction
{
    ///<summary>
    ///<para>
    /// Solaris class for DAQ instructions.
	///</para>
	///<para>
	/// Solaris contains all the necessary elements for an instruction action.
    /// This class is used for simple reading of DAQBoard first channel : 
    /// <ul> 
    /// <li> 0 to +10v single end
    /// </li></ul> 
	///</para>
    ///</summary>
    [System.Serializable()]
    public class CDaqInstruction : CBasicInstruction
    {
        /// <summary>
        /// A field marked OptionalField may be absent from an older serialized stream. It then
        /// keeps its default value, so a missing list comes back null rather than empty.
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private int m_DAQRate;
        [System.Runtime.Serialization.OptionalField()]
        private List<float> m_DAQMultiplicatorList;
        [System.Runtime.Serialization.OptionalField()]
        private int m_DAQLowChannel;
        [System.Runtime.Serialization.OptionalField()]
        private int m_DAQHighChannel;
        /// <summary>
        /// Each entry is a '~'-separated set of reading codes. The subclasses use this list's Count
        /// to bound their outer loop and index every other list at the same position, so all the
        /// lists must be at least this long.
        /// </summary>
        private List<string> m_DAQReadingTypeList;
        [System.Runtime.Serialization.OptionalField()]
        private int m_DAQSampleQuantity;
        [System.Runtime.Serialization.OptionalField()]
        private int m_DAQTime;
        /// <summary>
        /// Bounds are stored as text, one '~'-separated string per reading entry. Its parts line up
        /// with the codes in the matching DAQReadingTypeList entry: for codes "MI~PP" the bound
        /// string needs two parts, such as "0~2".
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private List<string> m_DAQRangeUpperList;
        [System.Runtime.Serialization.OptionalField()]
        private List<string> m_DAQRangeLowerList;
        /// <summary>
        /// Measured values are kept as text and parsed for the local culture during evaluation. The
        /// Max and Min entries at the same index together give the peak-to-peak value.
        /// </summary>
        [System.Runtime.Serialization.OptionalField()]
        private List<string> m_DAQMaxValueList;
        [System.Runtime.Serialization.OptionalField()]
        private List<string> m_DAQMinValueList;
        [System.Runtime.Serialization.OptionalField()]
        private List<string> m_DAQAverageValueList;
        [System.Runtime.Serialization.OptionalField()]
        private int m_DAQReadingRange;
        [System.Runtime.Serialization.OptionalField()]
        private bool m_DAQIsStreaming;

        /// <summary>
        /// Leaves every field at its default, with all lists null. The DAQ subclasses call
        /// base.Init() in their own constructors to get the defaults set below.
        /// </summary>
        public CDaqInstruction()
        {
        }

        /// <summary>
        /// The subclass Init overrides only set Type and do not call this method, so calling Init
        /// on a subclass instance does not rebuild these lists.
        /// </summary>
        public override void Init()
        {
            // Rate, sample quantity and time start at 1, and low and high channel both start at 0.
            // DAQReadingRange and DAQIsStreaming are not touched here and keep whatever value they
            // already had.
            this.m_DAQRate = 1;
            this.m_DAQMultiplicatorList = new List<float>();
            this.m_DAQLowChannel = 0;
            this.m_DAQHighChannel = 0;
            this.m_DAQReadingTypeList = new List<string>();
            this.m_DAQSampleQuantity = 1;
            this.m_DAQTime = 1;
            this.m_DAQRangeUpperList = new List<string>();
            this.m_DAQRangeLowerList = new List<string>();
            this.m_DAQMaxValueList = new List<string>();
            this.m_DAQMinValueList = new List<string>();
            this.m_DAQAverageValueList = new List<string>();
        }

        /// <summary>
        /// Replaces only the measured lists with new empty ones; reading types, ranges and
        /// multiplicators stay. A caller still holding one of the old list objects keeps its old
        /// contents.
        /// </summary>
        public override void ResetInstruction()
        {
            this.m_DAQMaxValueList = new List<string>();
            this.m_DAQMinValueList = new List<string>();
            this.m_DAQAverageValueList = new List<string>();
        }

        /// <summary>
        /// Returns the stored Result as it is, without reading any list. Subclasses override this
        /// to compare readings against the ranges.
        /// </summary>
        public override bool EvaluateInstruction()
        {
            return Result;
        }

        public override CTest GetTestStructure()
        {
            //Returns all the test structure infos.
            return new CTest();
        }

        public bool DAQIsStreaming
        {
            get
            {
                return m_DAQIsStreaming;
            }
            set
            {
                m_DAQIsStreaming = value;
            }
        }

        /// <summary>
        /// The getter returns the live list, so adding to it changes this instruction. The
        /// subclasses multiply each reading by the entry at the same index: a reading of 2.5 with
        /// multiplier 4 is compared as 10.
        /// </summary>
        public List<float> DAQMultiplicatorList
        {
            get
            {
                return m_DAQMultiplicatorList;
            }

            set
            {
                m_DAQMultiplicatorList = value;
            }
        }

        public int DAQLowChannel
        {
            get
            {
                return m_DAQLowChannel;
            }

            set
            {
                m_DAQLowChannel = value;
            }
        }

        public int DAQHighChannel
        {
            get
            {
                return m_DAQHighChannel;
            }

            set
            {
                m_DAQHighChannel = value;
            }
        }

        public List<string> DAQReadingTypeList
        {
            get
            {
                return m_DAQReadingTypeList;
            }

            set
            {
                m_DAQReadingTypeList = value;
            }
        }

        public int DAQSampleQuantity
        {
            get
            {
                return m_DAQSampleQuantity;
            }

            set
            {
                m_DAQSampleQuantity = value;
            }
        }

        public int DAQTime
        {
            get
            {
                return m_DAQTime;
            }

            set
            {
                m_DAQTime = value;
            }
        }

        public List<string> DAQRangeUpperList
        {
            get
            {
                return m_DAQRangeUpperList;
            }

            set
            {
                m_DAQRangeUpperList = value;
            }
        }

        public List<string> DAQRangeLowerList
        {
            get
            {
                return m_DAQRangeLowerList;
            }

            set
            {
                m_DAQRangeLowerList = value;
            }
        }

        public List<string> DAQMaxValueList
        {
            get
            {
                return m_DAQMaxValueList;
            }

            set
            {
                m_DAQMaxValueList = value;
            }
        }

        public List<string> DAQMinValueList
        {
            get
            {
                return m_DAQMinValueList;
            }

            set
            {
                m_DAQMinValueList = value;
            }
        }

        public List<string> DAQAverageValueList
        {
            get
            {
                return m_DAQAverageValueList;
            }

            set
            {
                m_DAQAverageValueList = value;
            }
        }

        public int DAQReadingRange
        {
            get
            {
                return m_DAQReadingRange;
            }
            set
            {
                m_DAQReadingRange = value;
            }
        }

        public int DAQRate
        {
            get
            {
                return m_DAQRate;
            }
            set
            {
                m_DAQRate = value;
            }
        }
    }
}
