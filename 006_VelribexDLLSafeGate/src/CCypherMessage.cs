/*
 * Holds encrypted output as a serializable list of long values: Encrypt adds one value per message
 * bit, and Decrypt reads them back.
 */
using System;
using System.Collections.Generic;

namespace Velribex.DLL.SafeGate
{
    [Serializable]
    public class CCypherMessage
    {
        /// <summary>
        /// Encrypted data.
        /// </summary>
        private List<long> m_EncryptedData = new List<long>();

        public CCypherMessage(List<long> cypherList)
        {
            // Keeps the caller's list itself, so later changes to that list show here.
            m_EncryptedData = cypherList;
        }

        public List<long> EncryptedData
        {
            get { return m_EncryptedData; }
            set { m_EncryptedData = value; }
        }
    }
}
