using System;
using System.Collections.Generic;
using Velribex.DLL.ReportBuilder.DocumentFormat;

namespace Velribex.DLL.ReportBuilder.Document
{
    /// <summary>
    /// 
    /// This class contains a description of a Latex document (The latex file).
    /// Contains cover page boolean flag, documentation title, subtitles and a list of section to build the document.
    /// 
    /// </summary>
    public class CLatexDocument
    {
        //A boolean to describe if we want a cover page or not
        private Boolean m_CoverPage = true;

        public Boolean CoverPage
        {
            get { return m_CoverPage; }
            set { m_CoverPage = value; }
        }

        //The message shown in the cover page
        private String m_ReportTitle = "DefaultReport";

        public String ReportTitle
        {
            get { return m_ReportTitle; }
            set { m_ReportTitle = value; }
        }

        private String m_ReportSubTitle = "Default Sub Title";

        public String ReportSubTitle
        {
            get { return m_ReportSubTitle; }
            set { m_ReportSubTitle = value; }
        }


        //A Boolean to define if we want the warning to be in the cover page
        private Boolean m_InsertWarning = true;

        public Boolean InsertWarning
        {
            get { return m_InsertWarning; }
            set { m_InsertWarning = value; }
        }

        //A List of Section. A Document is made of many sections
        private List<CSection> m_SectionList = new List<CSection>();

        public List<CSection> SectionList
        {
            get { return m_SectionList; }
            set { m_SectionList = value; }
        }


    }
}
