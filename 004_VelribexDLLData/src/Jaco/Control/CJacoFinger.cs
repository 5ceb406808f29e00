/*
 * Holds one finger's state as a flat set of private fields behind read/write properties, with no
 * logic beyond resetting them. The parameterless constructor calls Init, so every new instance
 * starts with an empty ID and all numbers at zero. Callers then fill the properties from device
 * readings and read them back. Because the class is serializable and every field is marked
 * optional, the runtime's formatters can write and read the whole record, and the properties never
 * check or convert what they store.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Velribex.DLL.Data;

namespace Velribex.DLL.Data.Jaco.Control
{
    /// <summary>
    /// Instances are serialized field by field, so renaming a private field means data saved under
    /// the old name no longer fills it, and the renamed field is left at its default.
    /// </summary>
    [Serializable]
    public class CJacoFinger
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        /// <summary>
        /// Marked optional so a stream written without this or the following fields still
        /// deserializes. A missing field is then left at its CLR default, not at the value Init
        /// sets, so ID comes back null rather than empty.
        /// </summary>
        [OptionalField(VersionAdded = 1)] private string m_ID;
        [OptionalField(VersionAdded = 1)] private float m_ActualCommand;
        [OptionalField(VersionAdded = 1)] private float m_ActualSpeed;
        [OptionalField(VersionAdded = 1)] private float m_ActualForce;
        [OptionalField(VersionAdded = 1)] private float m_ActualAcceleration;
        [OptionalField(VersionAdded = 1)] private float m_ActualCurrent;
        [OptionalField(VersionAdded = 1)] private float m_ActualPosition;
        [OptionalField(VersionAdded = 1)] private float m_ActualAverageCurrent;
        [OptionalField(VersionAdded = 1)] private float m_ActualTemperature;
        [OptionalField(VersionAdded = 1)] private int m_CommunicationErrors;
        [OptionalField(VersionAdded = 1)] private int m_OscillatorTuningValue;
        [OptionalField(VersionAdded = 1)] private float m_CycleCount;
        [OptionalField(VersionAdded = 1)] private float m_Runtime;
        [OptionalField(VersionAdded = 1)] private float m_PeakMaxTemp;
        [OptionalField(VersionAdded = 1)] private float m_PeakMinTemp;
        [OptionalField(VersionAdded = 1)] private float m_PeakCurrent;
        /// <summary>
        /// The limits below are stored as given and nothing ties them to the Actual readings, so a
        /// speed above MaxSpeed, or MinAngle above MaxAngle, is accepted without complaint.
        /// </summary>
        [OptionalField(VersionAdded = 1)] private float m_MaxSpeed;
        [OptionalField(VersionAdded = 1)] private float m_MaxForce;
        [OptionalField(VersionAdded = 1)] private float m_MaxAcceleration;
        [OptionalField(VersionAdded = 1)] private float m_MaxCurrent;
        [OptionalField(VersionAdded = 1)] private float m_MaxAngle;
        [OptionalField(VersionAdded = 1)] private float m_MinAngle;
        /// <summary>
        /// Identity and addressing values are unsigned, so negative numbers can't be stored, and
        /// ushort caps FingerInit, Index, FingerAddress and IsConnected at 65,535.
        /// </summary>
        [OptionalField(VersionAdded = 1)] private uint m_DeviceID;
        [OptionalField(VersionAdded = 1)] private uint m_CodeVersion;
        [OptionalField(VersionAdded = 1)] private ushort m_FingerInit;
        [OptionalField(VersionAdded = 1)] private ushort m_Index;
        [OptionalField(VersionAdded = 1)] private ushort m_FingerAddress;
        [OptionalField(VersionAdded = 1)] private ushort m_IsConnected;

        #region Constructors

        /// <summary>
        /// Runs Init so a finger built in code never has a null ID; deserialization by a formatter
        /// bypasses this constructor.
        /// </summary>
        public CJacoFinger()
        {
            this.Init();
        }

        #endregion

        /// <summary>
        /// Resets the existing instance in place, so any caller holding a reference to this finger
        /// sees the cleared values; the gripper also calls it right after construction, which
        /// leaves the same all-zero state.
        /// </summary>
        public void Init()
        {
            m_ID = "";
            m_ActualCommand = 0;
            m_ActualSpeed = 0;
            m_ActualForce = 0;
            m_ActualAcceleration = 0;
            m_ActualCurrent = 0;
            m_ActualPosition = 0;
            m_ActualAverageCurrent = 0;
            m_ActualTemperature = 0;
            m_CommunicationErrors = 0;
            m_OscillatorTuningValue = 0;
            m_CycleCount = 0;
            m_Runtime = 0;
            m_PeakMaxTemp = 0;
            m_PeakMinTemp = 0;
            m_PeakCurrent = 0;
            m_MaxSpeed = 0;
            m_MaxForce = 0;
            m_MaxAcceleration = 0;
            m_MaxCurrent = 0;
            m_MaxAngle = 0;
            m_MinAngle = 0;
            m_DeviceID = 0;
            m_CodeVersion = 0;
            m_FingerInit = 0;
            m_Index = 0;
            m_FingerAddress = 0;
            m_IsConnected = 0;
        }


        #region Accessors

        /// <summary>
        /// Every accessor below is a direct pass-through to its field with no range check, event or
        /// conversion, so the value read back is exactly the last value set, and ID accepts null.
        /// </summary>
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public float ActualCommand
        {
            get { return m_ActualCommand; }
            set { m_ActualCommand = value; }
        }

        public float ActualSpeed
        {
            get { return m_ActualSpeed; }
            set { m_ActualSpeed = value; }
        }

        public float ActualForce
        {
            get { return m_ActualForce; }
            set { m_ActualForce = value; }
        }

        public float ActualAcceleration
        {
            get { return m_ActualAcceleration; }
            set { m_ActualAcceleration = value; }
        }

        public float ActualCurrent
        {
            get { return m_ActualCurrent; }
            set { m_ActualCurrent = value; }
        }

        public float ActualPosition
        {
            get { return m_ActualPosition; }
            set { m_ActualPosition = value; }
        }

        public float ActualAverageCurrent
        {
            get { return m_ActualAverageCurrent; }
            set { m_ActualAverageCurrent = value; }
        }

        public float ActualTemperature
        {
            get { return m_ActualTemperature; }
            set { m_ActualTemperature = value; }
        }

        public int CommunicationErrors
        {
            get { return m_CommunicationErrors; }
            set { m_CommunicationErrors = value; }
        }

        public int OscillatorTuningValue
        {
            get { return m_OscillatorTuningValue; }
            set { m_OscillatorTuningValue = value; }
        }

        public float CycleCount
        {
            get { return m_CycleCount; }
            set { m_CycleCount = value; }
        }

        public float Runtime
        {
            get { return m_Runtime; }
            set { m_Runtime = value; }
        }

        public float PeakMaxTemp
        {
            get { return m_PeakMaxTemp; }
            set { m_PeakMaxTemp = value; }
        }

        public float PeakMinTemp
        {
            get { return m_PeakMinTemp; }
            set { m_PeakMinTemp = value; }
        }

        public float PeakCurrent
        {
            get { return m_PeakCurrent; }
            set { m_PeakCurrent = value; }
        }

        public float MaxSpeed
        {
            get { return m_MaxSpeed; }
            set { m_MaxSpeed = value; }
        }

        public float MaxForce
        {
            get { return m_MaxForce; }
            set { m_MaxForce = value; }
        }

        public float MaxAcceleration
        {
            get { return m_MaxAcceleration; }
            set { m_MaxAcceleration = value; }
        }

        public float MaxCurrent
        {
            get { return m_MaxCurrent; }
            set { m_MaxCurrent = value; }
        }

        /// <summary>
        /// MaxAngle and MinAngle are independent and nothing orders them; both are zero after Init,
        /// which gives an empty range until they are set.
        /// </summary>
        public float MaxAngle
        {
            get { return m_MaxAngle; }
            set { m_MaxAngle = value; }
        }

        public float MinAngle
        {
            get { return m_MinAngle; }
            set { m_MinAngle = value; }
        }

        public uint DeviceID
        {
            get { return m_DeviceID; }
            set { m_DeviceID = value; }
        }

        public uint CodeVersion
        {
            get { return m_CodeVersion; }
            set { m_CodeVersion = value; }
        }

        public ushort FingerInit
        {
            get { return m_FingerInit; }
            set { m_FingerInit = value; }
        }

        public ushort Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        public ushort FingerAddress
        {
            get { return m_FingerAddress; }
            set { m_FingerAddress = value; }
        }

        /// <summary>
        /// Holds a number rather than a flag, so any value up to 65,535 can be stored, and this
        /// class gives no meaning to particular values.
        /// </summary>
        public ushort IsConnected
        {
            get { return m_IsConnected; }
            set { m_IsConnected = value; }
        }

        #endregion
    }// CJacoFinger
}
