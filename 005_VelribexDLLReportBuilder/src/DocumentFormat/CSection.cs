using System;
using System.Collections.Generic;
using Velribex.DLL.ReportBuilder.Element;

namespace Velribex.DLL.ReportBuilder.DocumentFormat
{
    /// <summary>
    /// 
    /// This class describe a Latex report section. A section is a part of report and form its structure. The title is in big and refresh a new chapter.
    /// A section can subdivide into multiple subsection that can also be subdivided into subsubsection. The last level of latex section is *sectionname* with the sign * 
    /// for precise that it will not be numbered like other section. 
    /// 
    /// This class maintain those section structure and redivide module the content inside each section. A latex document can have at most 3 level subsection.
    /// 
    /// </summary>
    public class CSection
    {
        //The section title
        private String m_SectionTitle = "";
        public String SectionTitle
        {
            get { return m_SectionTitle; }
            set { m_SectionTitle = value; }
        }

        //The section level. 1 for section, 2 for subsection and 3 for subsubsection
        private int m_SectionLevel = 1;
        public int SectionLevel
        {
            get { return m_SectionLevel; }
            set { m_SectionLevel = value; }
        }

        //A list containing the Subsection of this section. There can be zero to a certain level of subsection
        private List<CSection> m_SubSection = new List<CSection>();
        public List<CSection> SubSection
        {
            get { return m_SubSection; }
            set { m_SubSection = value; }
        }

        //A boolean that define if we want the section to end with a pagebreak
        private Boolean m_EndWithPagebreak = true;
        public Boolean EndWithPagebreak
        {
            get { return m_EndWithPagebreak; }
            set { m_EndWithPagebreak = value; }
        }

        //A list of element. Can be pargraph, table, image, etc...
        private List<CAbstractReportElement> m_Element = new List<CAbstractReportElement>();
        public List<CAbstractReportElement> Element
        {
            get { return m_Element; }
            set { m_Element = value; }
        }

    }
}
