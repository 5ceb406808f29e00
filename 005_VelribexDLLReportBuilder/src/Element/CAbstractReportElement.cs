using System;

namespace Velribex.DLL.ReportBuilder.Element
{
    /// <summary>
    /// 
    /// This class represent an abstract report element. It's the base class of each report element
    /// 
    /// </summary>
    public abstract class CAbstractReportElement
    {

        /// <summary>
        /// The element type
        /// </summary>
        private int m_Type;

        public int Type { get { return m_Type; } set { m_Type = value; } }

        public const int ELEMENT_TYPE_DEFAULT_ELEMENT = 0;
        public const int ELEMENT_TYPE_PARAGRAPH = 1;
        public const int ELEMENT_TYPE_TABULAR = 2;
        public const int ELEMENT_TYPE_IMAGE = 3;
        public const int ELEMENT_TYPE_ENUMERATION = 4;
    }
}
