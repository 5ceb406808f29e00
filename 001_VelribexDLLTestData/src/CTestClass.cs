using System;
using Velribex.DLL.TestData.Instruction;

namespace Velribex.DLL.TestData
{
    public class CTestClass
    {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            CManualReadInstruction instr = new CManualReadInstruction();
            Console.ReadKey();

        }
    }
}
