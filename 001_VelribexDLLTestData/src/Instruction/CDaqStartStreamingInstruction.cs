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
    public class CDaqStartStreamingInstruction : CDaqInstruction
    {
        public CDaqStartStreamingInstruction()
            : base()
        {
            base.Init();
        }

        public override void Init()
        {
            this.Type = CInstructionDataTypes.InstructionType.DAQ_START_STREAMING;
        }

        public override bool EvaluateInstruction()
        {
            bool Res = true;

            try
            {
                float AValue = 0;
                //Evaluate only the min max of the min, max or average values.
                float ARangeLowerValue = 0;
                float ARangeUpperValue = 0;

                for (int i = 0; i < DAQReadingTypeList.Count; i++)
                {
                    string[] ReadingTypes = DAQReadingTypeList[i].Split('~');
                    string[] ReadingTypesLower = DAQRangeLowerList[i].Split('~');
                    string[] ReadingTypesUpper = DAQRangeUpperList[i].Split('~');

                    for (int j = 0; j < ReadingTypes.Length; j++)
                    {
                        switch (ReadingTypes[j].ToUpper())
                        {
                            //Minimum reading
                            case "MI":
                                {
                                    AValue = Convert.ToSingle(CGlobalizationTools.FormatNumericNumberForLocalCulture(this.DAQMinValueList[i]));
                                    break;
                                }

                            //Maximum reading
                            case "MA":
                                {
                                    AValue = Convert.ToSingle(CGlobalizationTools.FormatNumericNumberForLocalCulture(this.DAQMaxValueList[i]));
                                    break;
                                }

                            //Average reading
                            case "AV":
                                {
                                    AValue = Convert.ToSingle(CGlobalizationTools.FormatNumericNumberForLocalCulture(this.DAQAverageValueList[i]));
                                    break;
                                }

                            //Peak to Peak reading
                            case "PP":
                                {
                                    AValue = Convert.ToSingle(CGlobalizationTools.FormatNumericNumberForLocalCulture(this.DAQMaxValueList[i]))
                                        - Convert.ToSingle(CGlobalizationTools.FormatNumericNumberForLocalCulture(DAQMinValueList[i]));
                                    break;
                                }
                        }

                        ARangeLowerValue = Convert.ToSingle(CGlobalizationTools.FormatNumericNumberForLocalCulture(ReadingTypesLower[j]));
                        ARangeUpperValue = Convert.ToSingle(CGlobalizationTools.FormatNumericNumberForLocalCulture(ReadingTypesUpper[j]));

                        //Apply multiplicator
                        float AScaledValue = AValue * this.DAQMultiplicatorList[i];

                        //Validate values
                        if (!(AScaledValue >= ARangeLowerValue && AScaledValue <= ARangeUpperValue))
                        {
                            Res = false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //Throwing an exception will make the test "CRASHED", we won't have the usefull data in the output file.
                //THIS IS NOT GOOD.
                //And we will have a lot of problem when we will assess the test levels....  We want real fail not "CRASHED".
                //The goal is to have a FAIL and continue.
                Res = false;

                this.Comment += " Exception during evaluation of the instruction. ";
            }

            Result = Res;

            return Result;
        }

        public override CTest GetTestStructure()
        {
            //Returns all the test structure infos.
            return new CTest();
        }
    }
}
