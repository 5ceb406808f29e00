/*
 * Holds a cartesian position (X, Y, Z), an orientation (ThetaX, ThetaY, ThetaZ) and three finger
 * values as unchecked floats. Init is empty, so a new instance reads 0 everywhere. Every field is
 * OptionalField, so serialized data that lacks a field loads with that field at 0. GetVectorEuler
 * builds a new CVectorEuler from the position and orientation only and leaves the fingers out.
 */
using System;
using System.Runtime.Serialization;

namespace Velribex.DLL.Data.Util
{
    /// <summary>
    /// Cartesian position, orientation and finger values.
    /// </summary>
    [Serializable()]
    public class CCartesianInfo
    {
        internal const string Copyright_en = "Example Robotics inc -- Copyright 2006-2013 Example Robotics Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Example Robotics inc -- Droits d'auteurs 2006-2013 Example Robotics Incorpore. Tous droits reserves.";

        #region Private variable declaration
        /// <summary>
        /// X cartesian position.
        /// </summary>
        [OptionalField]
        private float m_X;

        /// <summary>
        /// Y cartesian position.
        /// </summary>
        [OptionalField]
        private float m_Y;

        /// <summary>
        /// Z cartesian position.
        /// </summary>
        [OptionalField]
        private float m_Z;

        /// <summary>
        /// X cartesian position orientation.
        /// </summary>
        [OptionalField]
        private float m_ThetaX;

        /// <summary>
        /// Y cartesian position orientation.
        /// </summary>
        [OptionalField]
        private float m_ThetaY;

        /// <summary>
        /// Z cartesian position orientation.
        /// </summary>
        [OptionalField]
        private float m_ThetaZ;

        /// <summary>
        /// Finger 1 angle value.
        /// </summary>
        [OptionalField]
        private float m_Finger1;

        /// <summary>
        /// Finger 2 angle value.
        /// </summary>
        [OptionalField]
        private float m_Finger2;

        /// <summary>
        /// Finger 3 angle value.
        /// </summary>
        [OptionalField]
        private float m_Finger3;
        #endregion


        /// <summary>
        /// Default constructor.
        /// </summary>
        public CCartesianInfo()
        {
            // Init sets nothing, so all nine values keep the float default of 0.
            Init();
        }


        /// <summary>
        /// Initialize the object to default.
        /// </summary>
        public void Init()
        {

        }


        /// <summary>
        /// Cast a CCartesianInfo to CVectorEuler.
        /// </summary>
        /// <returns>The CVectorEuler.</returns>
        public CVectorEuler GetVectorEuler()
        {
            // The new CVectorEuler must provide Position and Rotation arrays of at least three
            // items each, or the writes below throw. A new vector is built on every call, so the
            // caller can change it without touching this object.
            CVectorEuler Pose = new CVectorEuler();
            // X, Y and Z fill Position[0..2], and ThetaX, ThetaY and ThetaZ fill Rotation[0..2];
            // for example, ThetaY ends up in Rotation[1].
            Pose.Position[0] = m_X;
            Pose.Position[1] = m_Y;
            Pose.Position[2] = m_Z;
            Pose.Rotation[0] = m_ThetaX;
            Pose.Rotation[1] = m_ThetaY;
            Pose.Rotation[2] = m_ThetaZ;
            return Pose;
        }


        #region Properties
        /// <summary>
        /// No setter checks its value, so NaN and any magnitude are stored.
        /// </summary>
        public float X
        {
            get
            {
                return m_X;
            }
            set
            {
                m_X = value;
            }
        }
   

        public float Y
        {
            get
            {
                return m_Y;
            }
            set
            {
                m_Y = value;
            }
        }


        public float Z
        {
            get
            {
                return m_Z;
            }
            set
            {
                m_Z = value;
            }
        }


        public float ThetaX
        {
            get
            {
                return m_ThetaX;
            }
            set
            {
                m_ThetaX = value;
            }
        }


        public float ThetaY
        {
            get
            {
                return m_ThetaY;
            }
            set
            {
                m_ThetaY = value;
            }
        }


        public float ThetaZ
        {
            get
            {
                return m_ThetaZ;
            }
            set
            {
                m_ThetaZ = value;
            }
        }


        /// <summary>
        /// Finger values are stored here, but GetVectorEuler does not copy them.
        /// </summary>
        public float Finger1
        {
            get
            {
                return m_Finger1;
            }
            set
            {
                m_Finger1 = value;
            }
        }


        public float Finger2
        {
            get
            {
                return m_Finger2;
            }
            set
            {
                m_Finger2 = value;
            }
        }


        public float Finger3
        {
            get
            {
                return m_Finger3;
            }
            set
            {
                m_Finger3 = value;
            }
        }
        #endregion
    }
}
