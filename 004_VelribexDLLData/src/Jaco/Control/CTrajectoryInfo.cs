using System;
using Velribex.DLL.Data.Jaco.Config;

namespace Velribex.DLL.Data.Jaco.Control
{
    /// <summary>
    /// Trajectory information
    /// </summary>
    [Serializable]
    public class CTrajectoryInfo
    {
        #region CONSTANTS AND DECLARATIONS

        internal const String Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const String Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #endregion

        /// <summary>Structure containing the control position.</summary>
        [System.Runtime.Serialization.OptionalField]
        private CUserPosition m_UserPosition;

        /// <summary>Structure containing protection zone parameters used by the current control position.</summary>
        [System.Runtime.Serialization.OptionalField]
        private CZoneLimitation m_ZoneLimitation;

        /// <summary>If the current position is limited or not.</summary>
        [System.Runtime.Serialization.OptionalField]
        private bool m_LimitationActive;

        /// <summary>Initialized parameters.</summary>
        public CTrajectoryInfo()
        {
            m_UserPosition = new CUserPosition();
            m_ZoneLimitation = new CZoneLimitation();
            m_LimitationActive = false;
        }

        /// <summary>Parameter initialization.</summary>
        /// <param name="userPosition">Structure containing the control position.</param>
        /// <param name="zoneLimitation">Structure containing protection zone parameters.</param>
        /// <param name="limitationActive">If the current position is limited or not.</param>
        public CTrajectoryInfo(CUserPosition userPosition, CZoneLimitation zoneLimitation, Boolean limitationActive)
        {
            m_UserPosition = userPosition;
            m_ZoneLimitation = zoneLimitation;
            m_LimitationActive = limitationActive;
        }

        /// <summary>Initializes the parameter <code>UserPosition</code>.</summary>
        /// <param name="userPosition">structure containing the control position.</param>
        public CTrajectoryInfo(CUserPosition userPosition)
        {
            m_UserPosition = userPosition;
            m_ZoneLimitation = new CZoneLimitation();
            m_LimitationActive = false;
        
        }

        /// <summary>Structure containing the control position.</summary>
        public CUserPosition UserPosition
        {
            get { return m_UserPosition; }
            set { m_UserPosition = value; }
        }
        /// <summary>Structure containing protection zone parameters used by the current control position.</summary>
        public CZoneLimitation ZoneLimitation
        {
            get { return m_ZoneLimitation; }
            set { m_ZoneLimitation = value; }
        }

        /// <summary>If the current position is limited or not.</summary>
        public Boolean LimitationActive
        {
            get { return m_LimitationActive; }
            set { m_LimitationActive = value; }
        }
    }
}
