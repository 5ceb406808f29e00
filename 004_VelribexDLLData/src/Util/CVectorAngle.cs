/*
 * Holds up to six joint angles in a float array indexed by the JOINT_1 to JOINT_6 constants.
 * NbAngle tells how many entries are valid. The constructor runs Init, which sets the count to six
 * and zeroes every angle.
 */
using System;
using System.Runtime.Serialization;

namespace Velribex.DLL.Data.Util
{
    [Serializable]
    public class CVectorAngle
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        /// <summary>
        /// The joint constants are ulong array indexes, so JOINT_1 maps to slot 0 and JOINT_6 to
        /// slot 5.
        /// </summary>
        public const ulong NB_ANGLE = 6;
        public const ulong JOINT_1 = 0;
        public const ulong JOINT_2 = 1;
        public const ulong JOINT_3 = 2;
        public const ulong JOINT_4 = 3;
        public const ulong JOINT_5 = 4;
        public const ulong JOINT_6 = 5;

        /// <summary>
        /// Number of valid angle in Angle #Optional
        /// </summary>
        [OptionalField]
        private ulong m_NbAngle;

        /// <summary>
        /// Each angle
        /// </summary>
        [OptionalField]
        private float[] m_Angle = new float [NB_ANGLE];

        public CVectorAngle() { Init(); }

        /// <summary>
        /// Public, so it can reset an instance in place. It writes NB_ANGLE entries through Angle,
        /// so it needs that array to hold at least six elements.
        /// </summary>
        public void Init()
        {
            NbAngle = NB_ANGLE;
            for (ulong Cnt = 0; Cnt < NB_ANGLE; Cnt++)
            {
                this.Angle[Cnt] = 0;
            }
        }

        public ulong NbAngle
        {
            get { return m_NbAngle;  }
            set { m_NbAngle = value; }
        }

        /// <summary>
        /// The setter neither checks the length nor updates NbAngle, so callers must keep the two
        /// in agreement.
        /// </summary>
        public float[] Angle
        {
            get { return m_Angle;  }
            set { m_Angle = value; }
        }
    }
}
