/*
 * Exposes a test's execution mode, read-only: automatic, semi-automatic or manual.
 */
namespace Velribex.DLL.TestData.Test.Common
{
    public interface ITest
    {
        CTestStructuresJaco.TestExecutionType TestExecutionType { get; }
    }
}
