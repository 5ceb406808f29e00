using System;

namespace Velribex.DLL.ReportBuilder.Element
{
    /// <summary>
    /// 
    /// This class describe a paragraph element. It's a simple text content in a Latex document.
    /// 
    /// </summary>
    public class CParagraph : CAbstractReportElement
    { 
        //Constants used for the paragraph alignment
        public const int ALIGNMENT_CENTER = 0;
        public const int ALIGNMENT_LEFT = 1;
        public const int ALIGNMENT_RIGHT = 2;

        public CParagraph()
        {
            Type = CAbstractReportElement.ELEMENT_TYPE_PARAGRAPH;
        }

        //The text content of the paragraph.
        private String m_Text = "";

        public String Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        //The paragraph alignment already declared in a prevous class
        private int m_Alignment = CLatexConstant.ALIGNMENT_LEFT;

        public int Alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }
    }
}
