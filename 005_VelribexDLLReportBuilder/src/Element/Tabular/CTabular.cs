using System;
using System.Collections.Generic;

namespace Velribex.DLL.ReportBuilder.Element.Tabular
{
    /// <summary>
    /// 
    /// This class describe a Latex Tabular Element that contains multiple CTabularLine
    /// 
    /// </summary>
    public class CTabular : CAbstractReportElement
    {
        public CTabular()
        {
            this.Type = ELEMENT_TYPE_TABULAR;
        }

        //Contains the number of columns in a Tabular
        private int m_ColumnQuantity;

        public int ColumnQuantity
        {
            get { return m_ColumnQuantity; }
            set { m_ColumnQuantity = value; }
        }


        //The content of the Tabular
        private List<CTabularLine> m_LineList = new List<CTabularLine>();

        public List<CTabularLine> LineList
        {
            get { return m_LineList; }
            set { m_LineList = value; }
        }

        //Length of certain row. For tabular element that are supported in the landscape mode.
        private int m_RowLength = 100;

        public int RowLength
        {
            get { return m_RowLength; }
            set { m_RowLength = value; }
        }
    }
}
