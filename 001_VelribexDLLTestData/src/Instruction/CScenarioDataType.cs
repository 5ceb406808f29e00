/*
 * An empty internal class with only a parameterless constructor.
 */
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.TestData.Test;

namespace Velribex.DLL.TestData.Instruction
{
    class CScenarioDataType
    {

        public CScenarioDataType()
        {
        }
    }
}
