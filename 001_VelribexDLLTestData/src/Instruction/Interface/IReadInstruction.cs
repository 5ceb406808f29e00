/*
 * Internal contract for read instructions: evaluate one indexed entry or all entries.
 */
namespace Velribex.DLL.TestData.Instruction.Interface
{
    // Methods
    internal interface IReadInstruction
    {
        bool Evaluate(int index);
        bool Evaluate();
    }
}
