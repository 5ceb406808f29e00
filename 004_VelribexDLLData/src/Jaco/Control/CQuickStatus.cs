using System;
using System.Runtime.Serialization;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Util;

namespace Velribex.DLL.Data.Jaco.Control
{
    /************************************************************************
     *
     *   NAME:       CQuickStatus.cs
     *
     *   PURPOSE:
     *      Possible Statuses for Manipulator board
     *      
     *   LANGUAGE: C# .NET 2010.  Some constructs might not compile with
     *                            .NET 2008.  Source code not verified under
     *                            .NET 2008
     *
     ************************************************************************/
    /// <summary>
    /// Return general command status
    /// </summary>
    [Serializable()]
    public class CQuickStatus 
    {
    
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";


        // Variables added after released version 1.02.04.
        // Added to keep backward compatibility with older dll using a previous version of CQuickStatus (struct size)
        // Used OptionalField attribute to solve deserialization issues on old camera versions which do not know these new fields
        /// <summary>Finger 1 status</summary>
        [OptionalField]
        private byte m_Finger1Status;

        /// <summary>Finger 2 status</summary>
        [OptionalField]
        private byte m_Finger2Status;

        /// <summary>Finger 3 status</summary>
        [OptionalField]
        private byte m_Finger3Status;

        /// <summary>Retract type</summary>
        [OptionalField]
        private byte m_RetractType;

        // Variables added after released version 1.02.07

        /// <summary>Retract complexity</summary>
        [OptionalField]
        private byte m_RetractComplexity;

        /// <summary>Control enable</summary>
        [OptionalField]
        private byte m_ControlEnableStatus;

        /// <summary>Active module</summary>
        [OptionalField]
        private byte m_ControlActiveModule;

        /// <summary>Controlframetype</summary>
        [OptionalField]
        private byte m_ControlFrameType;

        /// <summary>Cartesian fault force</summary>
        [OptionalField]
        private byte m_CartesianFaultState;

        /// <summary>ForceControl  enable</summary>
        [OptionalField]
        private byte m_ForceControlStatus;

        /// <summary>Current limitation state</summary>
        [OptionalField]
        private byte m_CurrentLimitationStatus;

        /// <summary>Robot type</summary>
        [OptionalField]
        private byte m_RobotType;

        /// <summary>Installation type configuration</summary>
        [OptionalField]
        private byte m_InstallationConfiguration;

        /// <summary>Sensors support</summary>
        [OptionalField]
        private byte m_TorqueSensorsSupported;

        /// <summary>Sensors state</summary>
        [OptionalField]
        private byte m_TorqueSensorsActivated;


        #region Properties

        #region Gripper API

        /// <summary>Finger 1 status</summary>
        public byte Finger1Status
        {
            get { return this.m_Finger1Status; }
            set { this.m_Finger1Status = value; }
        }

        /// <summary>Finger 2 status</summary>
        public byte Finger2Status
        {
            get { return this.m_Finger2Status; }
            set { this.m_Finger2Status = value; }
        }

        /// <summary>Finger 3 status</summary>
        public byte Finger3Status
        {
            get { return this.m_Finger3Status; }
            set { this.m_Finger3Status = value; }
        }

        #endregion

        #region Retract API

        /// <summary>Retract type</summary>
        public byte RetractType
        {
            get { return this.m_RetractType; }
            set { this.m_RetractType = value; }
        }

        /// <summary>Retract complexity</summary>
        public byte RetractComplexity
        {
            get { return this.m_RetractComplexity; }
            set { this.m_RetractComplexity = value; }
        }


        #endregion

        #region Control API

        /// <summary>Control enable</summary>
        public byte ControlEnableStatus
        {
            get { return this.m_ControlEnableStatus; }
            set { this.m_ControlEnableStatus = value; }
        }

        /// <summary>Active module</summary>
        public byte ControlActiveModule
        {
            get { return this.m_ControlActiveModule; }
            set { this.m_ControlActiveModule = value; }
        }

        /// <summary>Control frame type</summary>
        public byte ControlFrameType
        {
            get { return this.m_ControlFrameType; }
            set { this.m_ControlFrameType = value; }
        }

        #endregion

        #region Impedance API

        /// <summary>Cartesian fault state</summary>
        public byte CartesianFaultState
        {
            get { return this.m_CartesianFaultState; }
            set { this.m_CartesianFaultState = value; }
        }

        #endregion

        #region ForceControl API

        /// <summary>Force control state</summary>
        public byte ForceControlStatus
        {
            get { return this.m_ForceControlStatus; }
            set { this.m_ForceControlStatus = value; }
        }

        #endregion

        #region Current Limitation

        /// <summary>Current limitation state</summary>
        public byte CurrentLimitationStatus
        {
            get { return this.m_CurrentLimitationStatus; }
            set { this.m_CurrentLimitationStatus = value; }
        }

        #endregion

        #region Robot Type

        /// <summary>Robot type</summary>
        public byte RobotType
        {
            get { return this.m_RobotType; }
            set { this.m_RobotType = value; }
        }

        #endregion

        #region Installation configuration

        /// <summary>Installation type configuration</summary>
        public byte InstallationConfiguration
        {
            get { return this.m_InstallationConfiguration; }
            set { this.m_InstallationConfiguration = value; }
        }

        #endregion

        #region Sensors

        /// <summary>Sensors support</summary>
        public byte TorqueSensorsSupported
        {
            get { return this.m_TorqueSensorsSupported; }
            set { this.m_TorqueSensorsSupported = value; }
        }

        /// <summary>Sensors state</summary>
        public byte TorqueSensorsActivated
        {
            get { return this.m_TorqueSensorsActivated; }
            set { this.m_TorqueSensorsActivated = value; }
        }
        #endregion
       


        #endregion
    }
}
