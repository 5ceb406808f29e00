/*
 * Holds the public modulus N and a companion value Z as a serializable pair; GeneratePublicKey
 * writes one to public.key.
 */
using System;

namespace Velribex.DLL.SafeGate
{
    [Serializable]
    internal class CPublicKey
    {
        /// <summary>
        /// Big number.
        /// </summary>
        private int m_N = 0;

        /// <summary>
        /// Value inferior to N.
        /// </summary>
        private int m_Z = 0;

        public CPublicKey(int n, int z)
        {
            m_N = n;
            m_Z = z;
        }

        public int N
        {
            get { return m_N; }
            set { m_N = value; }
        }

        /// <summary>
        /// Filled from PUBLIC_X, which ComputeKeys sets to N - 1, e.g. 20 for N = 21.
        /// </summary>
        public int Z
        {
            get { return m_Z; }
            set { m_Z = value; }
        }



    }
}
