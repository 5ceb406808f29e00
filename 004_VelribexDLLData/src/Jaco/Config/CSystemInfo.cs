/*
 * Holds one snapshot of system timing figures: seven uint time counters, six float percentages, a
 * separate float singularity time and an int algorithm count. Every property reads or writes its
 * backing field directly, with no validation, conversion or computation. Nothing here keeps the
 * percentages in step with the times, so whoever fills the object must set both.
 */
namespace Velribex.DLL.Data.Jaco.Config
{
    /// <summary>
    /// The class has no access modifier, so it is internal and visible only inside this assembly;
    /// unlike the zone and error types it carries no Serializable attribute.
    /// </summary>
    class CSystemInfo
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        /// <summary>
        /// These are unsigned counters: they start at zero and can never hold a negative value.
        /// </summary>
        private uint m_TimeError;
        private uint m_TimeControl;
        private uint m_TimeLimit;
        private uint m_TimeCommunication;
        private uint m_TimeOthers;
        private uint m_TimeIdle;
        private uint m_TimeSingularites;

        /// <summary>
        /// The percentage fields are independent of the time fields above, and this class does not
        /// fix their scale (a fraction or 0 to 100).
        /// </summary>
        private float m_PercentError;
        private float m_PercentControl;
        private float m_PercentLimit;
        private float m_PercentCommunication;
        private float m_PercentOthers;
        private float m_PercentIdle;

        /// <summary>
        /// This float value is kept apart from the uint m_TimeSingularites, and setting one of the
        /// two properties never updates the other.
        /// </summary>
        private float m_fTimeSingularites;
        /// <summary>
        /// This is a plain count with no bounds check; it is zero after construction.
        /// </summary>
        private int m_CalcAlgorithmQuantity;

        /// <summary>
        /// The constructor assigns nothing, so every counter, percentage and count starts at zero.
        /// </summary>
        public CSystemInfo()
        {

        }

        public uint TimeError
        {
            get { return this.m_TimeError; }
            set { this.m_TimeError = value; }
        }

        public uint TimeControl
        {
            get { return this.m_TimeControl; }
            set { this.m_TimeControl = value; }
        }

        public uint TimeLimit
        {
            get { return this.m_TimeLimit; }
            set { this.m_TimeLimit = value; }
        }

        public uint TimeCommunication
        {
            get { return this.m_TimeCommunication; }
            set { this.m_TimeCommunication = value; }
        }

        public uint TimeOthers
        {
            get { return this.m_TimeOthers; }
            set { this.m_TimeOthers = value; }
        }

        public uint TimeIdle
        {
            get { return this.m_TimeIdle; }
            set { this.m_TimeIdle = value; }
        }

        public uint TimeSingularites
        {
            get { return this.m_TimeSingularites; }
            set { this.m_TimeSingularites = value; }
        }

        public float PercentError
        {
            get { return this.m_PercentError; }
            set { this.m_PercentError = value; }
        }

        public float PercentControl
        {
            get { return this.m_PercentControl; }
            set { this.m_PercentControl = value; }
        }

        public float PercentLimit
        {
            get { return this.m_PercentLimit; }
            set { this.m_PercentLimit = value; }
        }

        public float PercentCommunication
        {
            get { return this.m_PercentCommunication; }
            set { this.m_PercentCommunication = value; }
        }

        public float PercentOthers
        {
            get { return this.m_PercentOthers; }
            set { this.m_PercentOthers = value; }
        }

        public float PercentIdle
        {
            get { return this.m_PercentIdle; }
            set { this.m_PercentIdle = value; }
        }

        public float FTimeSingularites
        {
            get { return this.m_fTimeSingularites; }
            set { this.m_fTimeSingularites = value; }
        }

        public int CalcAlgorithmQuantity
        {
            get { return this.m_CalcAlgorithmQuantity; }
            set { this.m_CalcAlgorithmQuantity = value; }
        }



    }
}
