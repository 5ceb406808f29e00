using System;
using System.Linq;
using System.Runtime.Serialization;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Util;

namespace Velribex.DLL.Data.Jaco.Config
{
    /************************************************************************
    *
    *   NAME:       CUserPosition.cs
    *
    *   PURPOSE:
    *       Structure containing the position of a robot.
    *
    *   LANGUAGE: C# .NET 2010.  Some constructs might not compile with
    *                            .NET 2008.  Source code not verified under
    *                            .NET 2008
    *
    ************************************************************************/
    /// <summary>Structure containing the position of a robot.</summary>
    [Serializable()]
    public class CUserPosition
    {
        #region Const

        // number of finger per interface
        /// <summary>Number of finger on the Robot</summary>
        [OptionalField]
        public const int NB_FINGERS = 3;

        /// <summary>Finger 1 identification number</summary>
        public const int FINGER_1 = 0;

        /// <summary>Finger 2 identification number</summary>
        public const int FINGER_2 = 1;

        /// <summary>Finger 3 identification number</summary>
        public const int FINGER_3 = 2;

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";


        #endregion


        #region Variables required for VelribexStudio_csharp_v1.02.08

        // delay associated with trajectory point
        [OptionalField]
        private float m_Delay;

        /// <summary>
        /// POSITION_TYPE_CARTESIAN_POSITON or POSITION_TYPE_ANGULAR_POSITION
        /// </summary>
        [OptionalField]
        private CJacoStructures.PositionType m_PositionType = CJacoStructures.PositionType.CartesianPosition;

        /// <summary>Position of the robot in space.</summary>
        [OptionalField]
        private CVectorEuler m_Position = new CVectorEuler();

        /// <summary>Angle ot the robot in space.</summary>
        [OptionalField]
        private CVectorAngle m_AnglesJoints = new CVectorAngle();

        /// <summary>Mode of the hand</summary>
        [OptionalField]
        private CJacoStructures.HandMode m_HandMode = CJacoStructures.HandMode.PositionMode;

        /// <summary>Position of the hand from 0 to 6800.</summary>
        [OptionalField]
        private float[] m_FingerPosition = new float[NB_FINGERS];
        #endregion






        /// <summary>
        /// Constructus
        /// </summary>
        public CUserPosition()
        {}




        #region Properties

        /// <summary>
        /// POSITION_TYPE_CARTESIAN_POSITON or POSITION_TYPE_ANGULAR_POSITION
        /// </summary>
		public CJacoStructures.PositionType PositionType
        {
            get { return this.m_PositionType; }
            set
            {
                if (System.Enum.IsDefined(typeof(CJacoStructures.PositionType), value))
                {
                    this.m_PositionType = value; 
                }
                else
                {
                    this.m_PositionType = CJacoStructures.PositionType.ERROR;
                }
            }
        }

        // delay associated with trajectory point
        /// <summary>Delay. not used yet</summary>
		public float Delay
        {
            get { return this.m_Delay; }
            set { this.m_Delay = value; }
        }

        /// <summary>Position of the robot in space.</summary>
		public CVectorEuler Position
        {
            get { return this.m_Position; }
            set { this.m_Position = value; }
        }

        /// <summary>Angle ot the robot in space.</summary>
		public CVectorAngle AnglesJoints
        {
            get { return this.m_AnglesJoints; }
            set { this.m_AnglesJoints = value; }
        }

        /// <summary>Mode of the hand</summary>
		public CJacoStructures.HandMode HandMode
        {
            get { return this.m_HandMode; }
            set
            {
                if (System.Enum.IsDefined(typeof(CJacoStructures.HandMode), value))
                {
                    this.m_HandMode = value;
                }
                else
                {
                    this.m_HandMode = CJacoStructures.HandMode.ERROR;
                }
            }
        }

        /// <summary>Position of the hand from 0 to 6800.</summary>
		public float[] FingerPosition
        {
            get { return this.m_FingerPosition; }
            set { this.m_FingerPosition = value; }
        }

        #endregion
    }
}
