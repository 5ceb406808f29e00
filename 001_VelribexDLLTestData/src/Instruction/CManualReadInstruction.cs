using System;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.Tools.CultureFormat;

namespace Velribex.DLL.TestData.Instruction
{
    [Serializable]
    public class CManualReadInstruction : CReadInstruction, IReadInstruction
    {
        public bool GotFirstFocus = false;
        public CManualReadInstruction()
            : base()
        {
        }

        public override void Init()
        {
            base.Init();
            this.Type = CInstructionDataTypes.InstructionType.MANUAL_READ;
        }

        public override CTest GetTestStructure()
        {
            return new CTest();
        }

        /// <summary>
        /// Evaluation using a single input. 
        /// The "index" specifies which result needs to be compared.
        /// </summary>
        /// <param name="index">The index of the result from which you need to evaluate</param>
        /// <returns></returns>
        public bool Evaluate(int index)
        {
            bool _RslOk = false;

            double _ResultValue = 0;
            double _Min = 0;
            double _Max = 0;

            if (index == 0)
            { 
                _ResultValue = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(ResultValueList[index]));
                _Min = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(TargetMinList[index]));
                _Max = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(TargetMaxList[index]));

                // If the result is within the boundaries (inclusively), then the test is considered valid.
                if ((_ResultValue <= _Max) && (_ResultValue >= _Min))
                {
                    _RslOk = true;
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("Index must be 0. Use Evaluate(void) instead.");
            }
            return _RslOk;
        }

        public void Input_GotFocus(Object sender, EventArgs e)
        {
            GotFirstFocus = true;
            Console.WriteLine("GotFocus!");
        }

        /// <summary>
        /// Evaluation using multiple inputs.
        /// It goes through ALL target lists (min and max) and compares them with result list
        /// </summary>
        /// <returns></returns>
        public bool Evaluate()
        {
            bool _RslOk = true;

            double _ResultValue = 0;
            double _Min = 0;
            double _Max = 0;

            for (int i = 0; i < ResultValueList.Count; i++)
            {
                _ResultValue = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(ResultValueList[i]));
                _Min = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(TargetMinList[i]));
                _Max = Convert.ToDouble(CGlobalizationTools.FormatNumericNumberForLocalCulture(TargetMaxList[i]));


                if (!((_ResultValue <= _Max) && (_ResultValue >= _Min)))
                {
                    _RslOk = false;
                }

            }
            return (_RslOk);
        }
    }
}
