/*
 * Tests how test-suite instructions reach a pass or fail verdict. They cover range checks on read,
 * manual, position, version and revision readings, and DAQ readings scaled by a multiplier. Also
 * covered: DSP checks on integer and float values, operator instructions, the mapping of command
 * names, the sort order of tests and the initial state of each result type.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.TestData.Instruction;
using Velribex.DLL.TestData.Test;
using Velribex.DLL.TestData.Test.Common;
using Xunit;

namespace Velribex.Tests
{
    public class TestDataTests
    {
        /// <summary>
        /// Sets RANGE and appends one reading with its min and max to the parallel lists, so index
        /// 0 of each list belongs together. The result is returned as T, so each subclass's own
        /// evaluation method can be called on it.
        /// </summary>
        private static T Fill<T>(T read, string measured, string min, string max) where T : CReadInstruction
        {
            read.ComparisonType = CInstructionDataTypes.ComparisonType.RANGE;
            read.ResultValueList.Add(measured);
            read.TargetMinList.Add(min);
            read.TargetMaxList.Add(max);
            return read;
        }

        [Theory]
        [InlineData("read", "5", "1", "10", true)]
        [InlineData("read", "11", "1", "10", false)]
        [InlineData("read", "2,5", "1", "3", true)]
        [InlineData("manual", "2,5", "1", "3", true)]
        [InlineData("manual", "3.5", "1", "3", false)]
        [InlineData("cposition", "-0.2", "-0.5", "0.5", true)]
        [InlineData("cposition", "0.7", "-0.5", "0.5", false)]
        [InlineData("version", "5.02.01", "5.02.01", "", true)]
        [InlineData("version", "5.02.00", "5.02.01", "", false)]
        [InlineData("revision", "B", "B", "", true)]
        [InlineData("revision", "C", "B", "", false)]
        public void ReadInstructionsPassOnlyInsideTheirTargets(string kind, string measured, string min, string max, bool expected)
        {
            // The data show the rules: "2,5" within 1 to 3 passes, so a comma is accepted as the
            // decimal separator, while "3.5" fails above 3. A version equal to the minimum passes
            // and a lower one fails. Revision "C" against "B" fails, so a later letter does not
            // pass.
            bool result;
            switch (kind)
            {
                // The plain read instruction is evaluated with EvaluateInstruction, the subclasses
                // with Evaluate.
                case "read": result = Fill(new CReadInstruction(), measured, min, max).EvaluateInstruction(); break;
                case "manual": result = Fill(new CManualReadInstruction(), measured, min, max).Evaluate(); break;
                case "cposition": result = Fill(new CReadCPositionInstruction(), measured, min, max).Evaluate(); break;
                case "version": result = Fill(new CReadVersionInstruction(), measured, min, max).Evaluate(); break;
                // The default branch covers "revision".
                default: result = Fill(new CReadRevisionInstruction(), measured, min, max).Evaluate(); break;
            }
            Assert.Equal(expected, result);
        }

        // Readings min 0.5, max 1.25, average 1, multiplied by 2: MI 1, MA 2.5, AV 2, PP 1.5.
        [Theory]
        [InlineData("single", "AV", "1", "3", true)]
        [InlineData("single", "AV", "2.5", "3", false)]
        [InlineData("burst", "MI~MA", "0~2", "1~3", true)]
        [InlineData("burst", "MI~MA", "0~2", "1~2", false)]
        [InlineData("streaming", "AV~PP", "1.5~1", "2~2", true)]
        [InlineData("streaming", "AV~PP", "2.5~1", "3~2", false)]
        public void DaqReadsPassOnlyInsideTheirRanges(string kind, string readingTypes, string lower, string upper, bool expected)
        {
            // Any kind other than "single" or "burst" selects the streaming instruction.
            CDaqInstruction daq = kind == "single" ? new CDaqSingleReadInstruction()
                : kind == "burst" ? new CDaqBurstReadInstruction() : (CDaqInstruction)new CDaqStartStreamingInstruction();
            // Types joined by "~" pair with the ranges by position. With "MI~MA", lower "0~2" and
            // upper "1~3", MI 1 lies in [0,1] and MA 2.5 in [2,3], so the reading passes. With
            // upper "1~2", MA 2.5 exceeds 2 and fails. For streaming, AV 2 lies in [1.5,2] and PP
            // 1.5 in [1,2].
            daq.DAQReadingTypeList.Add(readingTypes);
            daq.DAQRangeLowerList.Add(lower);
            daq.DAQRangeUpperList.Add(upper);
            daq.DAQMinValueList.Add("0.5");
            daq.DAQMaxValueList.Add("1.25");
            daq.DAQAverageValueList.Add("1");
            daq.DAQMultiplicatorList.Add(2);

            // Evaluation also stores the verdict in Result.
            Assert.Equal(expected, daq.EvaluateInstruction());
            Assert.Equal(expected, daq.Result);
        }

        [Theory]
        [InlineData(15, 1.0f, true)]
        [InlineData(25, 1.0f, false)]
        [InlineData(15, 2.0f, false)]
        public void DspInstructionPassesOnlyWhenEveryComparisonPasses(int measuredInteger, float measuredFloat, bool expected)
        {
            CDSPInstruction dsp = new CDSPInstruction();
            // The use lists are indexed directly, so they already have entries, and only slot 0 is
            // switched on. Trace: 15 in [10,20] and 1.0 in [0.5,1.5] pass; 25 fails the integer
            // check; 2.0 fails the float check.
            dsp.IntegerUseList[0] = true;
            dsp.IntegerDataList.Add(measuredInteger);
            dsp.IntegerDataMinList.Add(10);
            dsp.IntegerDataMaxList.Add(20);
            dsp.FloatUseList[0] = true;
            dsp.FloatDataList.Add(measuredFloat);
            dsp.FloatDataMinList.Add(0.5f);
            dsp.FloatDataMaxList.Add(1.5f);
            for (int i = 0; i < 3; i++)
            {
                dsp.IntegerDataComparisonTypeList.Add(CInstructionDataTypes.ComparisonType.RANGE);
                dsp.FloatDataComparisonTypeList.Add(CInstructionDataTypes.ComparisonType.RANGE);
            }

            Assert.Equal(expected, dsp.EvaluateInstruction());
        }

        [Theory]
        [InlineData("passfail", true, true)]
        [InlineData("passfail", false, false)]
        [InlineData("wait", false, true)]
        [InlineData("text", false, true)]
        public void OperatorInstructionsGiveTheOperatorsVerdictOrAlwaysPass(string kind, bool operatorResult, bool expected)
        {
            CBasicInstruction instruction = kind == "passfail" ? new CPassFailInstruction()
                : kind == "wait" ? new CWaitInstruction() : (CBasicInstruction)new CTextInstruction();
            // Result stands for the operator's verdict. Pass/fail returns it, while wait and text
            // pass even when it is false.
            instruction.Result = operatorResult;

            Assert.Equal(expected, instruction.EvaluateInstruction());
        }

        [Theory]
        [InlineData("FingerTest", CInstructionDataTypes.DSPCommandID.FingerTest, CInstructionDataTypes.APICommandID.NoCommand)]
        [InlineData("ArmReset", CInstructionDataTypes.DSPCommandID.ArmReset, CInstructionDataTypes.APICommandID.NoCommand)]
        [InlineData("SendTrajectory", CInstructionDataTypes.DSPCommandID.NoCommand, CInstructionDataTypes.APICommandID.SendTrajectory)]
        [InlineData("Unknown", CInstructionDataTypes.DSPCommandID.NoCommand, CInstructionDataTypes.APICommandID.NoCommand)]
        public void CommandNamesConvertToTheirCommands(string name, CInstructionDataTypes.DSPCommandID dsp, CInstructionDataTypes.APICommandID api)
        {
            // A DSP name gives no API command and the reverse; an unknown name gives NoCommand for
            // both.
            Assert.Equal(dsp, CInstructionDataTypes.StringToDSPCommand(name));
            Assert.Equal(api, CInstructionDataTypes.StringToAPICommand(name));
        }

        [Fact]
        public void TestsSortByTypeAndCarryTheirJacoResult()
        {
            CTest ppt = new CTest { ProductType = ProductType.ASY_Jaco, ProductVersion = "5.02.01" };
            ppt.TestDetails.Type = TestType.PPT;
            ppt.TestDetails.Id = (int)CTestStructuresJaco.Id_JACO_PPT_Tests.Test_PROD_FTD_FingerTest;
            ppt.TestResult = new CTestResultJaco { TestID = 1, Result = true, Completed = true, SpecificFloatData1 = 1.5f, ResultType = TestResultType.TestResultJaco };
            CTest pst = new CTest();
            pst.TestDetails.Type = TestType.PST;
            List<CTest> tests = new List<CTest> { ppt, pst };

            // CTest sorts by test type here, so the PST test comes before the PPT test even though
            // it was added second.
            tests.Sort();

            Assert.Same(pst, tests[0]);
            // The Id of a new test's details defaults to -1.
            Assert.Equal(-1, pst.TestDetails.Id);
            Assert.Equal((int)CTestStructuresJaco.Id_JACO_PPT_Tests.Test_PROD_FTD_FingerTest, tests[1].TestDetails.Id);
            CTestResultJaco result = Assert.IsType<CTestResultJaco>(tests[1].TestResult);
            Assert.True(result.Result && result.Completed);
            Assert.Equal(1.5f, result.SpecificFloatData1);
            Assert.Equal(TestResultType.TestResultJaco, tests[1].TestResult.ResultType);
        }

        [Theory]
        [InlineData(typeof(CTestResultAPI), TestResultType.TestResultAPI)]
        [InlineData(typeof(CTestResultJaco), TestResultType.TestResultJaco)]
        [InlineData(typeof(CTestResultTSBasic), TestResultType.TestResultTSBasic)]
        [InlineData(typeof(CTestResultTSFloatValue), TestResultType.TestResultTSFloatValue)]
        public void ResultsStartUnfinishedAndReportTheirResultType(Type type, TestResultType resultType)
        {
            // Each result type is built with its parameterless constructor. It starts neither
            // completed nor passed, and ResultType reads back what was set.
            ITestResult result = (ITestResult)Activator.CreateInstance(type);
            Assert.False(result.Completed || result.Result);

            result.ResultType = resultType;

            Assert.Equal(resultType, result.ResultType);
        }
    }
}
