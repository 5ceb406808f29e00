using System.Collections.Generic;

namespace Velribex.DLL.ReportBuilder.Element.Tabular
{
    /// <summary>
    /// 
    /// This class describe a line in a Latex Tabular Element. A line can contain electronic key : value
    /// 
    /// </summary>
    public class CTabularLine
    {
        //The element inside the tabular line
        private List<CTabularElement> m_ElementList = new List<CTabularElement>();

        public List<CTabularElement> ElementList
        {
            get { return m_ElementList; }
            set { m_ElementList = value; }
        }

        //Can be obsolete. The background color of the tabular line. Row by row coloring is supported in Latex.
        private CTextFormat.LatexColor m_BackGroundColor;

        public CTextFormat.LatexColor BackGroundColor
        {
            get { return m_BackGroundColor; }
            set { m_BackGroundColor = value; }
        }
    }
}
