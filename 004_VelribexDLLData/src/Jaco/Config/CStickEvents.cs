/*
 * Holds the functionality assigned to each of a stick's two directions, Minus and Plus. Both start
 * as NoFunctionality. Both setters turn any value that is not a defined member of
 * ControlFunctionnalityValues into ERROR instead of throwing, so a setter never stores an
 * undefined value.
 */
using System;

namespace Velribex.DLL.Data.Jaco.Config
{
	/// <summary>
	/// Functionalities assigned to the minus and plus directions of a stick.
	/// </summary>
    [Serializable()]
    public class CStickEvents
	{
        internal const string Copyright_en = "Example Robotics inc -- Copyright 2006-2013 Example Robotics Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Example Robotics inc -- Droits d'auteurs 2006-2013 Example Robotics Incorpore. Tous droits reserves.";

        private CJacoStructures.ControlFunctionnalityValues m_Minus;
        private CJacoStructures.ControlFunctionnalityValues m_Plus;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CStickEvents()
        {
            Init();
        }
        
        /// <summary>
        /// Initialize the object to default.
        /// </summary>
        public void Init()
        {
            // Goes through the setters, so the same defined-value check applies to the defaults.
            Minus = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
            Plus = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
        }

        /// <summary>
        /// Initialize the object.
        /// </summary>
        /// <param name="value">The new value for Minus and Plus.</param>
        public void Init(CJacoStructures.ControlFunctionnalityValues value)
        {
            // Gives both directions the same value, and each one passes through its setter's
            // check.
            Minus = value;
            Plus = value;
        }


        public CJacoStructures.ControlFunctionnalityValues Minus
        {
            get
            {
                return m_Minus;
            }
            set
            {
                // Enum.IsDefined accepts only values that match a named member exactly, so an
                // integer cast to the enum with no matching name becomes ERROR.
                if (Enum.IsDefined(typeof(CJacoStructures.ControlFunctionnalityValues), value))
                {
                    m_Minus = value;
                }
                else
                {
                    m_Minus = CJacoStructures.ControlFunctionnalityValues.ERROR;
                }
            }

        }


        public CJacoStructures.ControlFunctionnalityValues Plus
        {
            get
            {
                return m_Plus;
            }
            set
            {
                // Applies the same mapping as Minus, so an undefined value becomes ERROR here too.
                if (Enum.IsDefined(typeof(CJacoStructures.ControlFunctionnalityValues), value))
                {
                    m_Plus = value;
                }
                else
                {
                    m_Plus = CJacoStructures.ControlFunctionnalityValues.ERROR;
                }
            }
        }

	}

}
