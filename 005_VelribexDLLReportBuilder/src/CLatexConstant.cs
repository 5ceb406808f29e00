namespace Velribex.DLL.ReportBuilder
{
    public class CLatexConstant
    {

        /// <summary>
        /// 
        /// Constant that define the Latex log report extention
        /// 
        /// </summary>
        public const string LATEX_LOG_REPORT_EXTENTION = ".tex";

        /// <summary>
        /// 
        /// The name for the toc file 
        /// 
        /// </summary>
        public const string LATEX_LOG_TOC_NAME = "LogReport.toc";

        /// <summary>
        /// 
        /// Constant that define where to store the report generated
        /// 
        /// </summary>
        public const string LATEX_REPORT_PATH = "./Reports/";

        /// <summary>
        /// 
        /// Constants used for the paragraph alignment
        /// 
        /// </summary>
        public const int ALIGNMENT_CENTER = 0;
        public const int ALIGNMENT_LEFT = 1;
        public const int ALIGNMENT_RIGHT = 2;
    }
}
