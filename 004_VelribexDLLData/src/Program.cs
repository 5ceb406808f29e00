/*
 * Waits for one line of console input and then exits.
 */
using System;

namespace Velribex.DLL.Data
{
    public class Program
    {
        static void Main(string[] args)
        {
            Console.ReadLine();
        }
    }
}
