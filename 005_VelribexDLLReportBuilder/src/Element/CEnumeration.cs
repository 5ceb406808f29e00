/*
 * Holds a list of strings that the report builder writes as a bulleted itemize list. Each
 * constructor sets Type to the enumeration code so that InsertElement can recognise it.
 */
using System;
using System.Collections.Generic;

namespace Velribex.DLL.ReportBuilder.Element
{
    /// <summary>
    /// 
    /// This class represent an enumeration element type. Which means verbose report.
    /// 
    /// </summary>
    public class CEnumeration : CAbstractReportElement
    {
        public CEnumeration()
        {
            this.Type = ELEMENT_TYPE_ENUMERATION;
        }

        public CEnumeration(List<String> Element)
        {
            this.Type = ELEMENT_TYPE_ENUMERATION;
            // The given list is kept by reference, so later changes the caller makes to it show up
            // in the report.
            m_Element = Element;
        }

        private List<String> m_Element = new List<string>();

        public List<String> Element
        {
            get { return m_Element; }
            set { m_Element = value; }
        }
    }
}
