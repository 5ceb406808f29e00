using System;
using Velribex.DLL.ReportBuilder.Element;

namespace Velribex.DLL.ReportBuilder.Element.Tabular
{
    /// <summary>
    /// 
    /// This class describe an element in a tabular report element
    /// 
    /// </summary>
    public class CTabularElement
    {
        //The text value of the element
        String m_Value = "";

        public String Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        //The Color of the element

        int[] m_Color = new int[3];

        public int[] Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        //Alignement of the element using the constant defined
        int m_Alignment = CLatexConstant.ALIGNMENT_LEFT;

        public int Alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }
    }
}
