/*
 * Holds an error record made of a code version, an error code, a window of CPosition entries and a
 * raw uint buffer. The constructor fills Positions with fifty new CPosition objects, and the field
 * initialiser allocates 1024 zeroed uints for Buffer.
 */
using System;
using System.Collections.Generic;

namespace Velribex.DLL.Data.Jaco.Diagnostic
{
    [Serializable]
    public class CError
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        public const int BUFFER_SIZE = 1024;
        public const int POSITION_WINDOW_SIZE = 50;
        private uint m_CodeVersion;
        private uint m_ErrorCode;
        /// <summary>
        /// The constructor fills this to POSITION_WINDOW_SIZE entries, but the setter can replace
        /// it with a list of any length.
        /// </summary>
        private List<CPosition> m_Positions = new List<CPosition>();
        /// <summary>
        /// This is sized by BUFFER_SIZE at construction, but the setter accepts an array of another
        /// length, so code reading Buffer should use its Length, not the constant.
        /// </summary>
        private uint[] m_Buffer = new uint[BUFFER_SIZE];

        public CError()
        {
            for (int i = 0; i < POSITION_WINDOW_SIZE; i++)
            {
                m_Positions.Add(new CPosition());
            }
        }

        public uint CodeVersion
        {
            get { return this.m_CodeVersion; }
            set { this.m_CodeVersion = value; }
        }

        public uint ErrorCode
        {
            get { return this.m_ErrorCode; }
            set { this.m_ErrorCode = value; }
        }

        public List<CPosition> Positions
        {
            get { return this.m_Positions; }
            set { this.m_Positions = value; }
        }

        public uint[] Buffer
        {
            get { return this.m_Buffer; }
            set { this.m_Buffer = value; }
        }

        
    }

}
