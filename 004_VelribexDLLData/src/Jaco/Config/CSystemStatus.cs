using System;
using Velribex.DLL.Data.Jaco;

namespace Velribex.DLL.Data.Jaco.Config
{
    /************************************************************************
     *
     *   NAME:       CSystemStatus.cs
     *
     *   PURPOSE:
     *       Indicates the current status of the Jaco Arm.
     *   
     *   LANGUAGE: C# .NET 2010.  Some constructs might not compile with
     *                            .NET 2008.  Source code not verified under
     *                            .NET 2008
     *
     ************************************************************************/
    /// <summary>
	/// Indicates the current status of the Jaco Arm.
    /// </summary>
    [Serializable()]
    public class CSystemStatus
    {
        #region Const

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";


        /// <summary>Velribex value</summary>
        public const int SERIALIZATION_SIZE = 44;

        #endregion


        #region Attributes

        /// <summary>Input type currently used</summary>
        private uint m_JoystickActive = 0;

        /// <summary>0: no retract has ever been performed. 
        /// 1: retraction process is completed and retracted position is known. 
        /// 2: retracted position is unknown and needs PreRetract position to be accessed.</summary>
        private uint m_RetractStatus = 0;

        /// <summary>0: no drinking mode, 1: drinking mode</summary>
        private uint m_DrinkingMode = 0;

        /// <summary>Right or left handed</summary>
        private CJacoStructures.ArmLaterality m_ArmLaterality;

        /// <summary>Translation with the joystick is allowed</summary>
        private uint m_TranslationActive = 0;

        /// <summary>Rotation with the joystick is allowed</summary>
        private uint m_RotationActive = 0;

        /// <summary>Fingers motions with the joystick is allowed</summary>
        private uint m_FingersActive = 0;

        /// <summary>Indicates that the robot has stopped due to a motor force overcharge</summary>
        private uint m_WarningOverchargeForce = 0;

        /// <summary>Indicates that the finger has  motor finger overcharge</summary>
        private uint m_WarningOverchargeFingers = 0;

        /// <summary>Indicates a low voltage status</summary>
        private uint m_WarningLowVoltage = 0;

        /// <summary>If a major error has occured. All motions are disabled.</summary>
        private uint m_MajorErrorOccured = 0;
        #endregion
      

        #region Properties
        /// <summary>Input type currently used</summary>
        public uint JoystickActive
        {
            get { return this.m_JoystickActive; }
            set { this.m_JoystickActive = value; }
        }

        /// <summary>0: no retract has ever been performed. 
        /// 1: retraction process is completed and retracted position is known. 
        /// 2: retracted position is unknown and needs PreRetract position to be accessed.</summary>
        public uint RetractStatus
        {
            get { return this.m_RetractStatus; }
            set { this.m_RetractStatus = value; }
        }

        /// <summary>0: no drinking mode, 1: drinking mode</summary>
        public uint DrinkingMode
        {
            get { return this.m_DrinkingMode; }
            set { this.m_DrinkingMode = value; }
        }

        /// <summary>Right or left handed</summary>
		public CJacoStructures.ArmLaterality ArmLaterality
        {
            get { return this.m_ArmLaterality; }
            set
            {
                if (System.Enum.IsDefined(typeof(CJacoStructures.ArmLaterality), value))
                {
                    this.m_ArmLaterality = value;
                }
                else
                {
                    this.m_ArmLaterality = CJacoStructures.ArmLaterality.ERROR;
                }
            }
        }

        /// <summary>Translation with the joystick is allowed</summary>
        public uint TranslationActive
        {
            get { return this.m_TranslationActive; }
            set { this.m_TranslationActive = value; }
        }

        /// <summary>Rotation with the joystick is allowed</summary>
        public uint RotationActive
        {
            get { return this.m_RotationActive; }
            set { this.m_RotationActive = value; }
        }

        /// <summary>Fingers motions with the joystick is allowed</summary>
        public uint FingersActive
        {
            get { return this.m_FingersActive; }
            set { this.m_FingersActive = value; }
        }

        /// <summary>Indicates that the robot has stopped due to a motor force overcharge</summary>
        public uint WarningOverchargeForce
        {
            get { return this.m_WarningOverchargeForce; }
            set { this.m_WarningOverchargeForce = value; }
        }

        /// <summary>Indicates that the finger has  motor finger overcharge</summary>
        public uint WarningOverchargeFingers
        {
            get { return this.m_WarningOverchargeFingers; }
            set { this.m_WarningOverchargeFingers = value; }
        }

        /// <summary>Indicates a low voltage status</summary>
        public uint WarningLowVoltage
        {
            get { return this.m_WarningLowVoltage; }
            set { this.m_WarningLowVoltage = value; }
        }

        /// <summary>If a major error has occured. All motions are disabled.</summary>
        public uint MajorErrorOccured
        {
            get { return this.m_MajorErrorOccured; }
            set { this.m_MajorErrorOccured = value; }
        }
        #endregion
    }}
