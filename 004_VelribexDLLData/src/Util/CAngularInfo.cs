/*
 * Holds six joint angles and three finger values of the arm as plain floats with no range checks.
 * Every field is marked OptionalField, so serialized data that lacks one of them still
 * deserializes and leaves that field at 0. Init does nothing, so a new instance reads 0 for all
 * nine values until they are set. GetVectorAngle copies only the six joints into a new
 * CVectorAngle and leaves the finger values out.
 */
using System;
using System.Runtime.Serialization;

namespace Velribex.DLL.Data.Util
{
    /// <summary>
    /// Angular information class, containing the six joint and three finger angles.
    /// </summary>
    [Serializable()]
    public class CAngularInfo
    {
        internal const string Copyright_en = "Example Robotics inc -- Copyright 2006-2013 Example Robotics Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Example Robotics inc -- Droits d'auteurs 2006-2013 Example Robotics Incorpore. Tous droits reserves.";

        #region Private variable declaration
        /// <summary>
        /// Joint 1 angle value.
        /// </summary>
        [OptionalField]
        private float m_Joint1;

        /// <summary>
        /// Joint 2 angle value.
        /// </summary>
        [OptionalField]
        private float m_Joint2;

        /// <summary>
        /// Joint 3 angle value.
        /// </summary>
        [OptionalField]
        private float m_Joint3;

        /// <summary>
        /// Joint 4 angle value.
        /// </summary>
        [OptionalField]
        private float m_Joint4;

        /// <summary>
        /// Joint 5 angle value.
        /// </summary>
        [OptionalField]
        private float m_Joint5;

        /// <summary>
        /// Joint 6 angle value.
        /// </summary>
        [OptionalField]
        private float m_Joint6;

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
        public CAngularInfo()
        {
            // Init is empty, so every value stays at the float default of 0.
            Init();
        }


        /// <summary>
        /// Initialize the object to default.
        /// </summary>
        public void Init()
        {

        }


        /// <summary>
        /// Cast a CAngularInfo to a CVectorAngle.
        /// </summary>
        /// <returns>The CVectorAngle casted.</returns>
        public CVectorAngle GetVectorAngle()
        {
            // Builds a new CVectorAngle on every call; because floats are copied by value, later
            // changes to the result do not affect this object. The new vector's Angle array must
            // have at least six slots, or the writes below throw IndexOutOfRangeException.
            CVectorAngle Angle = new CVectorAngle();
            // Joint1 to Joint6 go to indexes 0 to 5 in order; for example, Joint4 lands in
            // Angle[3].
            Angle.Angle[0] = m_Joint1;
            Angle.Angle[1] = m_Joint2;
            Angle.Angle[2] = m_Joint3;
            Angle.Angle[3] = m_Joint4;
            Angle.Angle[4] = m_Joint5;
            Angle.Angle[5] = m_Joint6;
            return Angle;
        }


        #region Properties
        /// <summary>
        /// The setters store any float, including NaN, and nothing here checks limits.
        /// </summary>
        public float Joint1
        {
            get
            {
                return m_Joint1;
            }
            set
            {
                m_Joint1 = value;
            }
        }
        

        public float Joint2
        {
            get
            {
                return m_Joint2;
            }
            set
            {
                m_Joint2 = value;
            }
        }


        public float Joint3
        {
            get
            {
                return m_Joint3;
            }
            set
            {
                m_Joint3 = value;
            }
        }


        public float Joint4
        {
            get
            {
                return m_Joint4;
            }
            set
            {
                m_Joint4 = value;
            }
        }


        public float Joint5
        {
            get
            {
                return m_Joint5;
            }
            set
            {
                m_Joint5 = value;
            }
        }


        public float Joint6
        {
            get
            {
                return m_Joint6;
            }
            set
            {
                m_Joint6 = value;
            }
        }


        /// <summary>
        /// Finger values are kept here, but GetVectorAngle does not copy them.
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
