/*
 * Holds an operator's name, ID and password as strings. The constructor sets all three to empty
 * strings, so none is null until a setter assigns null.
 */
using System;

namespace Velribex.DLL.TestData.Test.Common
{
    [Serializable()]
    public class COperatorInfos
    {
        private string m_name;
        private string m_password;
        private string m_id;

        /// <summary>
        /// constructor
        /// </summary>
        public COperatorInfos()
        {
            m_name = "";
            m_password = "";
            m_id = "";
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }
    }
}
