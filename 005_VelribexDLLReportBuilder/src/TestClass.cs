/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Velribex.DLL.ReportBuilder
{
    class TestClass
    {
    }
}
