using System;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.TestData.Test;
using System.Runtime.CompilerServices;
using Velribex.DLL.Tools.CultureFormat;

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
    public class CDaqSingleReadInstruction : CDaqInstruction
    {
        public CDaqSingleReadInstruction()
            :base()
        {
            base.Init();
        }

        public override void Init()
        {
            this.Type = CInstructionDataTypes.InstructionType.DAQ_SINGLE_READ;
        }

        public override bool EvaluateInstruction()
        {
            try
            {
                float AValue = Convert.ToSingle(CGlobalizationTools.FormatNumericNumberForLocalCulture(this.DAQAverageValueList[0]));
                float ARangeLowerValue = Convert.ToSingle(CGlobalizationTools.FormatNumericNumberForLocalCulture(this.DAQRangeLowerList[0]));
                float ARangeUpperValue = Convert.ToSingle(CGlobalizationTools.FormatNumericNumberForLocalCulture(this.DAQRangeUpperList[0]));

                AValue = AValue * this.DAQMultiplicatorList[0];

                if (AValue >= ARangeLowerValue && AValue <=  ARangeUpperValue)
                {
                    this.Result = true;
                }
                else
                {
                    this.Result = false;
                }
            }
            catch (Exception)
            {
                //Throwing an exception will make the test "CRASHED", we won't have the usefull data in the output file.
                //THIS IS NOT GOOD.
                //And we will have a lot of problem when we will assess the test levels....  We want real fail not "CRASHED".
                //The goal is to have a FAIL and continue.
                this.Result = false;

                this.Comment += " Exception during evaluation of the instruction. ";
            }

            return this.Result;
        }

        public override CTest GetTestStructure()
        {
            //Returns all the test structure infos.
            return new CTest();
        }
    }
}
