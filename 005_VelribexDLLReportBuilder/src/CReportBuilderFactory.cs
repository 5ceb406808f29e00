/*
 * Writes a LaTeX report for a CLatexDocument to a .tex file and then starts pdflatex on it.
 * CreateLatexDocument opens the shared static writer, writes the preamble and the cover page, and
 * sets the page header and footer. It then walks sections, subsections and subsubsections, and
 * passes each element to InsertElement. The helper methods write only through that static writer,
 * so they work only while CreateLatexDocument holds it open. The writer is closed before
 * CompileLatexPDF runs, so the finished file is what gets compiled.
 */
using System;
using System.Linq;
using Velribex.DLL.ReportBuilder.Document;
using Velribex.DLL.ReportBuilder.Element;
using Velribex.DLL.ReportBuilder.Element.Tabular;
using System.IO;
using Velribex.DLL.Data.Path;

namespace Velribex.DLL.ReportBuilder
{
    /// <summary>
    /// 
    /// This class is used to build the document itself. It will parse through all the class to determine how to translate those object into a true Latex file.
    /// 
    /// </summary>
    public class CReportBuilderFactory
    {
        //StreamWriter use to write through in the file the Latex file
        private static StreamWriter writer;

        /// <summary>
        /// 
        /// This convoluted method will create a Latex document given a description through the different class.
        /// 
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="FileName"></param>
        /// <param name="DirectoryName"></param>
        /// <returns></returns>
        public static Boolean CreateLatexDocument(CLatexDocument Document, string FileName, string DirectoryName)
        {
            // Any exception from writing the file or from starting pdflatex ends up here, so the
            // caller only receives true or false.
            try
            {
                // The path is joined with a plain "/", so the directory must already exist. This
                // StreamWriter constructor overwrites any existing file of the same name.
                writer = new StreamWriter(DirectoryName + "/" + FileName);
                // LaTeX reads a backslash as the start of a command, so Windows separators are
                // turned into forward slashes before the path goes into \includegraphics.
                String jacoTestSuitePath = PathCatalog.BASE_JACOTESTSUITE_PATH.Replace(@"\", @"/");

                writer.WriteLine(@"\documentclass{article}");
                writer.WriteLine(@"%Pour mettre le document avec des marges de 1 pouce");
                writer.WriteLine(@"\usepackage{fullpage}");
                writer.WriteLine(@"\usepackage[usenames,dvipsnames]{color}");
                writer.WriteLine(@"\usepackage{graphicx}");
                writer.WriteLine(@"\usepackage{colortbl}");
                writer.WriteLine(@"\usepackage{fancyhdr}");

                // Colour definitions must come before \begin{document}, since \rowcolor in later
                // tables refers to them by name.
                ImportColor();

                writer.WriteLine(@"\begin{document}");

                // The cover page is written here, before the fancy page style is set, so it does
                // not get the logo header or the footer.
                InsertVelribexStandardCoverPager(Document.ReportTitle, Document.ReportSubTitle);

                writer.WriteLine(@"\pagebreak");

                // The fancy style starts after the cover page. It clears every header and footer
                // slot, then fills the left and right slots explicitly below.
                writer.WriteLine(@"\pagestyle{fancy}");
                writer.WriteLine(@"\fancyhead{}");
                writer.WriteLine(@"\fancyfoot{}");
                writer.WriteLine(@"\addtolength{\hoffset}{-0.5cm}");
                writer.WriteLine(@"\addtolength{\voffset}{-2cm}");
                writer.WriteLine(@"\renewcommand{\headrulewidth}{1pt}");
                writer.WriteLine(@"\renewcommand{\headheight}{45pt}");
                writer.WriteLine(@"\renewcommand{\headsep}{1.5cm}");
                writer.WriteLine(@"\lhead{\includegraphics[scale=0.2]{" + jacoTestSuitePath + "/Images/LogoOfficial.jpg}}");
                writer.WriteLine(@"\rhead{\textit{Confidential \& Proprietary}}");
                writer.WriteLine(@"\lfoot{\textit{General test report - Velribex - 1.0.0}}");
                writer.WriteLine(@"\rfoot{Page \thepage}");

                // Nesting depth alone picks the LaTeX command: level 1 gives \section, level 2
                // gives \subsection and level 3 gives \subsubsection*. SectionLevel is not read,
                // and lists nested deeper than three levels are not written.
                for(int sectionLooper = 0; sectionLooper < Document.SectionList.Count; sectionLooper++){
                    // The title is placed between braces verbatim, with no escaping of LaTeX
                    // special characters.
                    writer.WriteLine(@"\section {"+Document.SectionList[sectionLooper].SectionTitle+"}");
                    for(int sectionElementLooper = 0; sectionElementLooper < Document.SectionList[sectionLooper].Element.Count; sectionElementLooper++){
                            // A section's own elements are written before any of its subsections,
                            // so they appear directly under the section heading.
                            InsertElement(Document.SectionList[sectionLooper].Element[sectionElementLooper]);
                    }
                    for (int subSectionLooper = 0; subSectionLooper < Document.SectionList[sectionLooper].SubSection.Count; subSectionLooper++)
                    {
                        writer.WriteLine(@"\subsection {" + Document.SectionList[sectionLooper].SubSection[subSectionLooper].SectionTitle+"}");
                        for (int subSectionElementLooper = 0; subSectionElementLooper < Document.SectionList[sectionLooper].SubSection[subSectionLooper].Element.Count; subSectionElementLooper++)
                        {
                            InsertElement(Document.SectionList[sectionLooper].SubSection[subSectionLooper].Element[subSectionElementLooper]);
                        }
                        for (int subsubSectionLooper = 0; subsubSectionLooper < Document.SectionList[sectionLooper].SubSection[subSectionLooper].SubSection.Count; subsubSectionLooper++)
                        {
                            // The starred form produces an unnumbered heading that stays out of
                            // the table of contents.
                            writer.WriteLine(@"\subsubsection* {" + Document.SectionList[sectionLooper].SubSection[subSectionLooper].SubSection[subsubSectionLooper].SectionTitle + "}");
                            for (int subsubSectionElementLooper = 0; subsubSectionElementLooper < Document.SectionList[sectionLooper].SubSection[subSectionLooper].SubSection[subsubSectionLooper].Element.Count; subsubSectionElementLooper++)
                            {
                                InsertElement(Document.SectionList[sectionLooper].SubSection[subSectionLooper].SubSection[subsubSectionLooper].Element[subsubSectionElementLooper]);
                            }
                            // Page breaks are written innermost first. If a subsubsection, its
                            // subsection and its section all end with a break, three \pagebreak
                            // lines follow one another.
                            if (Document.SectionList[sectionLooper].SubSection[subSectionLooper].SubSection[subsubSectionLooper].EndWithPagebreak)
                            {
                                writer.WriteLine(@"\pagebreak");
                            }
                        }
                        if (Document.SectionList[sectionLooper].SubSection[subSectionLooper].EndWithPagebreak)
                        {
                            writer.WriteLine(@"\pagebreak");
                        }
                    }
                    if (Document.SectionList[sectionLooper].EndWithPagebreak)
                    {
                        writer.WriteLine(@"\pagebreak");
                    }
                }

                writer.WriteLine(@"\end{document}");
                // Closing flushes the buffered text and releases the file before pdflatex is asked
                // to read it.
                writer.Close();
                Console.WriteLine("Directory = " + DirectoryName);
                Console.WriteLine("Filename = " + FileName);
                // This call returns once the process has been started, so true can come back
                // before the PDF exists.
                CompileLatexPDF(FileName, DirectoryName);

                return true;
            }catch(Exception){
                return false;
            }
        }

        
        /// <summary>
        /// 
        /// This method create a standardized Velribex cover page. This method need to be edited in order to change the Velribex standard cover page.
        /// 
        /// </summary>
        /// <param name="ReportTitle"></param>
        /// <param name="ReportSubTitle"></param>
        private static void InsertVelribexStandardCoverPager(String ReportTitle, String ReportSubTitle)
        {
            String jacoTestSuitePath = PathCatalog.BASE_JACOTESTSUITE_PATH.Replace(@"\", @"/");

            writer.WriteLine(@"\begin{center}");

            writer.WriteLine(@"\textbf{{\huge " + ReportTitle + @"}}\\");
            writer.WriteLine(@"{\large " + ReportSubTitle + @"}\\");
            writer.WriteLine(@"\vspace{3 cm}");
            writer.WriteLine(@"{\large \textit{\textbf{Version 1.0.0}}}\\");
            writer.WriteLine(@"\vspace{0.2 cm}");
            writer.WriteLine(@"{\Large \today}");
            writer.WriteLine(@"\vspace{5 cm}");
            writer.WriteLine(@"\begin{figure}[htbp]");
            writer.WriteLine(@"\centering");
            writer.WriteLine(@"\includegraphics{" + jacoTestSuitePath+"Images/LogoOfficialCover.jpg}");
            writer.WriteLine(@"\end{figure}");
            writer.WriteLine(@"\end{center}");
            writer.WriteLine(@"\vspace{2 cm}");
            writer.WriteLine(@"\textbf{Warning}");
            writer.WriteLine(@"\newline");
            writer.WriteLine(@"The information contained in this document is the property of Velribex inc. Except as specifically authorized in writing by Velribex inc, ");
            writer.WriteLine(@"the holder of this document shall keep the information contained here confidential and shall protect same in whole or in part from ");
            writer.WriteLine(@"disclosure and dissemination to third parties and use same for evaluation, operation and maintenance purposes only. ");
            writer.WriteLine(@"This document is not an engagement of Velribex inc. to develop, implement or design the product or techniques described here.");
            writer.WriteLine(@"\pagebreak");

 
        }

        /// <summary>
        /// 
        /// This method figure out the type of the generic element. Parse it accordingly and call the proper algorithme to make the correct Latex output. 
        /// 
        /// </summary>
        /// <param name="element"></param>
        private static void InsertElement(CAbstractReportElement element)
        {
            //Paragraph type
            if (element.Type == CAbstractReportElement.ELEMENT_TYPE_PARAGRAPH)
            {
                // Paragraph text is always set in bold, and Alignment is not used. The empty line
                // that follows ends the LaTeX paragraph.
                writer.WriteLine(@"\textbf{"+ ((CParagraph)element).Text + "}");
                writer.WriteLine("");
            }
            //Tabular type
            if (element.Type == CAbstractReportElement.ELEMENT_TYPE_TABULAR)
            {
                writer.WriteLine(@"\vspace{1 cm}");
                string chaine = @"\begin{tabular} {|";
                // Builds the column spec: the first column is right-aligned and the rest are
                // centred. For example, ColumnQuantity 3 gives "\begin{tabular} {|r|c|c|}".
                for (int j = 0; j < ((CTabular)element).ColumnQuantity; j++)
                {
                    if (j == 0)
                    {
                        chaine = chaine + "r|";
                    }
                    else
                    {
                        chaine = chaine + "c|";
                    }
                }
                chaine = chaine + @"}";
                writer.WriteLine(chaine);
                writer.WriteLine(@"\hline");
                String rowColor = "";
                foreach (CTabularLine line in ((CTabular)element).LineList)
                {
                    // White rows get no \rowcolor prefix, so they keep the default background.
                    if (line.BackGroundColor == CTextFormat.LatexColor.WHITE)
                    {

                        rowColor = "";
                    }
                    else
                    {
                        rowColor = "\\rowcolor{"+CTextFormat.GetStringValue(line.BackGroundColor)+"}";
                    }
                    // Cells are joined with " & ", and "\\" is added after the last cell. For
                    // example, cells a, b and c on a GRAY line give "\rowcolor{gray}a & b & c\\".
                    // A single cell a gives "a\\". An empty ElementList writes only the prefix,
                    // with no row ending.
                    for (int j = 0; j <line.ElementList.Count; j++)
                    {
                        if (j == 0)
                        {
                            rowColor = rowColor + line.ElementList[j].Value + (line.ElementList.Count == 1 ? @"\\" : "");
                        }
                        else if (j == line.ElementList.Count - 1)
                        {
                            rowColor = rowColor + " & " + line.ElementList[j].Value + @"\\";
                        }
                        else
                        {
                            rowColor = rowColor + " & " + line.ElementList[j].Value;
                        }
                    }
                    writer.WriteLine(rowColor);
                    writer.WriteLine(@"\hline");
                }
                writer.WriteLine(@"\end{tabular}");
                writer.WriteLine(@"\vspace{1 cm}");
            }
            //Verbose message type
            if (element.Type == CAbstractReportElement.ELEMENT_TYPE_ENUMERATION)
            {
                // Each string becomes one bulleted \item, written verbatim.
                writer.WriteLine("\\begin{itemize}");
                foreach (String str in ((CEnumeration)element).Element)
                {
                   writer.WriteLine("\\item "+str);
                    
                }
                writer.WriteLine("\\end{itemize}");
                
            }
        }

        
        /// <summary>
        /// 
        /// This method import all the color definition that exist in Latex.
        /// 
        /// </summary>
        private static void ImportColor()
        {
            // This defines the lowercase name "gray" that GetStringValue returns for GRAY. Tables
            // can then use \rowcolor{gray}.
            writer.WriteLine(@"\definecolor{gray}{rgb}{0.5,0.5,0.5}");
        }

        /// <summary>
        /// 
        /// This method will compile the Latex file and build the pdf file
        /// 
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="directory"></param>
        private static void CompileLatexPDF(string filename, string directory){
            try
            {
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = "pdflatex.exe";
                // Double quotes are removed from both paths so each one can be wrapped in quotes
                // as a single argument. -output-directory puts the PDF and auxiliary files next to
                // the .tex file, which is at Path.Combine(directory, filename).
                startInfo.Arguments = "-output-directory \"" + directory.Replace("\"", "") + "\" \"" + Path.Combine(directory, filename).Replace("\"", "") + "\"";

                // The process runs without being awaited, and its exit code and output are not
                // checked.
                System.Diagnostics.Process.Start(startInfo);
            }
            catch (Exception e){
                // Rethrowing hands the failure to CreateLatexDocument, whose catch turns it into a
                // false result.
                throw e;
            }
        }
    }
}
