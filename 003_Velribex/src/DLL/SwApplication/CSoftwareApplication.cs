/*
 * Both constructors start the link list empty and non-null so AddCommLink can append. The
 * CommLinkIDList setter replaces that list, and a null list makes AddCommLink throw.
 */
using System.Collections.Generic;

namespace Velribex.DLL.SwApplication
{
    public class CSoftwareApplication
    {
        private int             m_ID;
        private string          m_Description;
        private string          m_Name;
        private List<int>       m_CommLinkIDList;

        public CSoftwareApplication()
        {
            Init();
        }
        /// <summary>
        /// Argument order is id, description, name, and the strings are stored as given, so they
        /// may be null, unlike after Init.
        /// </summary>
        public CSoftwareApplication(int id, string description, string name)
        {
            m_ID = id;
            m_Description = description;
            m_Name = name;
            m_CommLinkIDList = new List<int>();
        }
        public void AddCommLink(int id)
        {
            // Duplicate IDs are appended again.
            m_CommLinkIDList.Add(id);
        }
        /// <summary>
        /// A new list is allocated, so lists obtained earlier keep their old entries.
        /// </summary>
        public void Init()
        {
            this.ID = 0;
            this.Description = "";
            this.Name = "";
            this.CommLinkIDList = new List<int>();
        }
        public int ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }
        public string Description
        {
            set { m_Description = value; }
            get { return m_Description; }
        }
        public string Name
        {
            set { m_Name = value; }
            get { return m_Name; }
        }
        /// <summary>
        /// The getter returns the stored list itself, so callers' changes alter this object.
        /// </summary>
        public List<int> CommLinkIDList
        {
            set { m_CommLinkIDList = value; }
            get { return m_CommLinkIDList; }
        }
    }
}
