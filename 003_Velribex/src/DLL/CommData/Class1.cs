/*
 * Console entry point that prints a fixed result of 5, then waits for Enter.
 */
using System;

namespace Velribex.DLL.CommData
{
	public class Class1
	{

		static void Main(string[] args)
		{
			int resultat = 5;
						
			Console.WriteLine("Resultat = " + resultat);

			Console.WriteLine("End of test...");
			Console.ReadLine();
		}

	}
}
