/*
 * Exercises the report builder end to end. A two-section document is built: a paragraph and a
 * three-column table, then an enumeration. CreateLatexDocument writes Report.tex into a fresh
 * folder, and the LaTeX text is checked for each element. The test then polls the pdflatex log
 * until it finishes and checks that Report.pdf begins with a PDF header.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Velribex.DLL.Data.Path;
using Velribex.DLL.ReportBuilder;
using Velribex.DLL.ReportBuilder.Document;
using Velribex.DLL.ReportBuilder.DocumentFormat;
using Velribex.DLL.ReportBuilder.Element;
using Velribex.DLL.ReportBuilder.Element.Tabular;
using Xunit;

namespace Velribex.Tests
{
    public class ReportBuilderTests
    {
        // A 1x1 grey baseline JPEG, for the logos the report's header and cover page include.
        private const string Logo = "/9j/2wBDAAEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQH/wAALCAABAAEBAREA/8QAFAABAAAAAAAAAAAAAAAAAAAAAP/EABQQAQAAAAAAAAAAAAAAAAAAAAD/2gAIAQEAAD8AP//Z";

        /// <summary>
        /// Builds one table row with a CTabularElement per cell, in order, and the given background
        /// color. A row may hold fewer cells than the table's ColumnQuantity.
        /// </summary>
        private static CTabularLine Line(CTextFormat.LatexColor color, params string[] cells)
        {
            CTabularLine line = new CTabularLine();
            line.BackGroundColor = color;
            foreach (string cell in cells)
            {
                line.ElementList.Add(new CTabularElement { Value = cell });
            }
            return line;
        }

        [Fact]
        public void CreateLatexDocumentWritesTheTexAndCompilesThePdfBesideIt()
        {
            // The report builder starts pdflatex.exe: the stand-in in the repo's stubs/ hands on to Debian's pdflatex.
            string root = AppContext.BaseDirectory;
            // Walks up from the output folder to the directory that holds Velribex.sln, the
            // repository root.
            while (!File.Exists(Path.Combine(root, "Velribex.sln")))
            {
                root = Path.GetDirectoryName(root);
            }
            // Puts the stubs folder first on PATH, so it is searched before any other pdflatex.
            // The change affects only this process and the processes it starts.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));

            // The logos the program expects in its test suite folder.
            string images = PathCatalog.BASE_JACOTESTSUITE_PATH.Replace(@"\", "/") + "Images/";
            Directory.CreateDirectory(images);
            // Both logo files get the same bytes.
            File.WriteAllBytes(images + "LogoOfficial.jpg", Convert.FromBase64String(Logo));
            File.WriteAllBytes(images + "LogoOfficialCover.jpg", Convert.FromBase64String(Logo));

            CTabular table = new CTabular { ColumnQuantity = 3 };
            table.LineList.Add(Line(CTextFormat.LatexColor.GRAY, "Axis", "Value", "Unit"));
            table.LineList.Add(Line(CTextFormat.LatexColor.WHITE, "Joint 1", "12.5", "deg"));
            // A row with a single cell. The expected text below shows it ending right after that
            // cell, with no added separators, followed by \hline.
            table.LineList.Add(Line(CTextFormat.LatexColor.WHITE, "Only one cell"));
            CSection summary = new CSection { SectionTitle = "Summary" };
            summary.Element.Add(new CParagraph { Text = "All axes tested" });
            summary.Element.Add(table);
            CSection log = new CSection { SectionTitle = "Log" };
            log.Element.Add(new CEnumeration(new List<string> { "first step", "second step" }));
            CLatexDocument document = new CLatexDocument { ReportTitle = "Arm report" };
            document.SectionList.Add(summary);
            document.SectionList.Add(log);
            // A new folder under XDG_CONFIG_HOME for each run, so output from earlier runs cannot
            // satisfy the checks.
            string folder = Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "report-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            Assert.True(CReportBuilderFactory.CreateLatexDocument(document, "Report.tex", folder));

            string tex = File.ReadAllText(Path.Combine(folder, "Report.tex"));
            // The expected text shows the title in bold at huge size, the paragraph in bold and
            // the header row on a gray background.
            Assert.Contains(@"\textbf{{\huge Arm report}}", tex);
            Assert.Contains(@"\section {Summary}", tex);
            Assert.Contains(@"\textbf{All axes tested}", tex);
            Assert.Contains(@"\rowcolor{gray}Axis & Value & Unit\\", tex);
            // Line endings are normalized so the check holds for both CRLF and LF output.
            Assert.Contains("Only one cell\\\\\n\\hline", tex.Replace("\r\n", "\n"));
            Assert.Contains(@"\item second step", tex);
            // pdflatex runs on its own: wait for the end of its transcript.
            string transcript = Path.Combine(folder, "Report.log"), end = "";
            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 200 ms until the log shows success or a fatal error, or 120 seconds
            // pass. The PDF check follows in every case, so a failed build fails there.
            while (!end.Contains("Output written") && !end.Contains("Fatal error") && watch.Elapsed.TotalSeconds < 120)
            {
                Thread.Sleep(200);
                end = File.Exists(transcript) ? File.ReadAllText(transcript) : "";
            }
            // A PDF file begins with "%PDF".
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(folder, "Report.pdf")));
        }
    }
}
