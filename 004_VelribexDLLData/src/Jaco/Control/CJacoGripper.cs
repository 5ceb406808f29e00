/*
 * Groups three finger records and a model string into one serializable hand record. Init builds a
 * fresh array of fingers, each reset to zeros, and Model starts empty.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Velribex.DLL.Data;

namespace Velribex.DLL.Data.Jaco.Control
{
    [Serializable]
    public class CJacoGripper
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// FINGER_1 to FINGER_3 are the zero-based indices 0 to 2 into Fingers, matching the array
        /// length of three that Init creates.
        /// </summary>
        public const int NB_FINGERS = 3;
        public const int FINGER_1 = 0;
        public const int FINGER_2 = 1;
        public const int FINGER_3 = 2;
        [OptionalField(VersionAdded = 1)]
        private CJacoFinger[] m_Fingers;
        [OptionalField(VersionAdded = 1)]
        private string m_Model;

        #region Constructors

        public CJacoGripper()
        {
            this.Init();
        }

        public void Init()
        {

            m_Fingers = new CJacoFinger[NB_FINGERS];
            for (int i = 0; i < NB_FINGERS; i++)
            {
                m_Fingers[i] = new CJacoFinger();
                m_Fingers[i].Init();
            }
            m_Model = "";
        } // Init

        #endregion

        #region Accessors

        /// <summary>
        /// The setter takes any array, including null or one of another length, so callers indexing
        /// with the finger constants must not assume three entries after a set.
        /// </summary>
        public CJacoFinger[] Fingers
        {
            get { return m_Fingers; }
            set { m_Fingers = value; }
        }

        public string Model
        {
            get { return m_Model; }
            set { m_Model = value; }
        }



        #endregion

    }//CJacoGripper
}
