using Velribex.DLL.TestData.Instruction;
using Velribex.DLL.TestData.Test;
using Velribex.DLL.TestData.Test.Common;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velribex.DLL.TestData.UnitTest
{
    public class UnitTestManager
    {
        public List<CTest> PerformAPIInstructionUT()
        {
            List<CTest> TstList = new List<CTest>();

            List<CAPIInstruction> InstructionList = GetAPIInstructionTestList();
            
            return TstList;
        }

        public List<CAPIInstruction> GetAPIInstructionTestList()
        {
            List<CAPIInstruction> InstructionList = new List<CAPIInstruction>();

            return InstructionList;
        }

        //Function template for creating an automatic functionnal test.
        private CTest InitFunctionnalTest(CTestStructuresAPI.Id_API_ST_Tests id, string name)
        {
            //Creation of the instruction's Test.
            CTest a_Test = new CTest();

            a_Test.ProductType = ProductType.SOFT_API;

            a_Test.ProductVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            a_Test.TestDetails.Id = (int)id;
            a_Test.TestDetails.Type = TestType.ST;
            a_Test.TestDetails.Name = name;

            a_Test.TestResult = new CTestResultAPI();

            //export the resultat structure in a generique one to be use in the 
            //generique unit test manager.
            a_Test.TestResult.ResultType = TestResultType.TestResultAPI;

            return a_Test;
        }
    }
}
