/*
 * Writes a LaTeX preamble through a shared StreamWriter and compiles a .tex file into a PDF by
 * launching pdflatex as a separate process.
 */
using System.IO;
namespace Velribex.API.Jaco.Test.Util
{
    internal class CLATEXFactory
    {
		#region Copyright

		#region Constants

		internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

		internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

		#endregion

		#endregion

		#region Variable

		private static StreamWriter writer;

		#endregion

		#region Methods

		public static void CompileLatexPDF(string filename, string directory)
		{
			using (System.Diagnostics.Process proc = new System.Diagnostics.Process())
			{
				proc.StartInfo.FileName = "pdflatex.exe";
				// Both paths go through QuoteArgument so spaces in them survive. The
				// output-directory option is placed before the input file name.
				proc.StartInfo.Arguments = "-output-directory " + QuoteArgument(directory) + " " + QuoteArgument(filename);
				proc.StartInfo.CreateNoWindow = false;
				// Start returns at once. The using block only releases the Process object; it
				// neither waits for pdflatex nor stops it, so the PDF may not exist yet when this
				// method returns.
				proc.Start();
			}
		}

		private static string QuoteArgument(string value)
		{
			// Strips every double quote, then repeats any trailing backslashes so the closing
			// quote is not read as escaped. For example, C:\out\ becomes "C:\out\\", and null
			// becomes "".
			string cleaned = (value ?? string.Empty).Replace("\"", string.Empty);
			int trailingBackslashes = cleaned.Length - cleaned.TrimEnd('\\').Length;
			return "\"" + cleaned + new string('\\', trailingBackslashes) + "\"";
		}

		private static void BeginDocument()
		{
			// writer must already refer to an open StreamWriter. The order matters: LaTeX needs
			// documentclass first, and packages must come before begin document.
			writer.WriteLine("\\documentclass{article}");
			// The line starts with %, so LaTeX treats it as a comment.
			writer.WriteLine("%Pour mettre le document avec des marges de 1 pouce");
			writer.WriteLine("\\usepackage{fullpage}");
			writer.WriteLine("\\usepackage[usenames,dvipsnames]{color}");
			writer.WriteLine("\\usepackage{graphicx}");
			writer.WriteLine("\\begin{document}");
		}
		#endregion
    }
}
