/*
 * Keeps a list of CZone entries capped at NB_ZONE_MAX, plus a separate count of active zones. The
 * constructor leaves the list empty, and Init replaces it with exactly ten freshly initialised
 * zones. IsValid checks only the list size and the active count against the cap.
 */
using System.Collections.Generic;
using Velribex.DLL.Data.Util;
using System;

namespace Velribex.DLL.Data.Jaco.Config
{
    [Serializable]
    public class CZoneList
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        public const int NB_ZONE_MAX = 10;
        /// <summary>
        /// The capacity-ten list made by this initialiser is dropped at once, because the
        /// constructor assigns a new empty list.
        /// </summary>
        private List<CZone> m_Zones = new List<CZone>(NB_ZONE_MAX);
        private int m_NbZoneActive;
        private int m_Expansion1;

        public CZoneList()
        {
            m_Zones = new List<CZone>();
        }

        /// <summary>
        /// Init builds a new list instead of clearing the old one, so a List reference taken
        /// earlier from Zones keeps its old entries.
        /// </summary>
        public void Init()
        {
            m_Zones = new List<CZone>();
            for (int i = 0; i < CZoneList.NB_ZONE_MAX; i++)
            {
                CZone CurZone = new CZone();
                CurZone.Init();
                m_Zones.Add(CurZone);

            }
        }

        /// <summary>
        /// Returns true when the list holds at most ten zones and NbZoneActive lies in 0 to 10. For
        /// example, 11 zones or an active count of -1 gives false, but 3 active with 10 zones gives
        /// true. NbZoneActive is never compared with Zones.Count.
        /// </summary>
        public bool IsValid()
        {
            bool hasconflict = true;

            if (this.Zones.Count > NB_ZONE_MAX)
                return false;
            if (this.NbZoneActive < 0 || this.NbZoneActive > CZoneList.NB_ZONE_MAX)
                return false;

            return hasconflict;
        }

        public int NbZoneActive
        {
            get { return this.m_NbZoneActive; }
            set { this.m_NbZoneActive = value; }
        }

        public int Expansion1
        {
            get { return this.m_Expansion1; }
            set { this.m_Expansion1 = value; }
        }

        public List<CZone> Zones
        {
            get { return this.m_Zones; }
            set { this.m_Zones = value; }
        }
    }
}
