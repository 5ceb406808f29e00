/*
 * Describes a test by name, type, id and description, and orders details by type alone.
 */
using System;
using Velribex.DLL.TestData.Instruction;

namespace Velribex.DLL.TestData.Test.Common
{
    [Serializable]
    public class CTestDetails
    {
        private String m_Name;
        private TestType m_Type;
        private int m_Id;
        private String m_Description;

        public CTestDetails()
        {
            Init();
        }

        public void Init()
        {
            m_Name = "";
            // Id starts at -1 until a caller assigns one. Type is not reset here and keeps its
            // previous value, or its zero value on a new instance.
            m_Id = -1;
            Description = "";
        }

        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public TestType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public String Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Compares only Type, so two details with the same Type compare as 0 whatever their names
        /// or ids. A null argument throws NullReferenceException.
        /// </summary>
        public int CompareTo(CTestDetails obj)
        {
            return Type.CompareTo(obj.Type);
        }
    }
}
