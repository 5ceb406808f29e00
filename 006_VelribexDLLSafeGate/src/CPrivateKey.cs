/*
 * Holds the two private factors P and Q as a serializable pair; GeneratePrivateKey writes one in
 * binary to private.key.
 */
using System;

namespace Velribex.DLL.SafeGate
{
    [Serializable]
    internal class CPrivateKey
    {
        /// <summary>
        /// Private key component.
        /// </summary>
        private int m_P = 0;

        /// <summary>
        /// Private Key component.
        /// </summary>
        private int m_Q = 0;

        public CPrivateKey(int p, int q)
        {
            m_P = p;
            m_Q = q;
        }

        /// <summary>
        /// Crypto's defaults are P = 3 and Q = 7, whose product 21 is its default public N.
        /// </summary>
        public int P
        {
            get { return m_P; }
            set { m_P = value; }
        }

        public int Q
        {
            get { return m_Q; }
            set { m_Q = value; }
        }
    }
}
