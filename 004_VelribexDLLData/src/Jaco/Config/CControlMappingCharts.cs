using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Velribex.DLL.Data.Jaco.Config
{
    [Serializable]
    public class CControlMappingCharts
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Number of CONTROLMAPPING in the table
        /// </summary>
        public const int CONTROLMAPPING_QUANTITY = 6;

        /// <summary>
        /// The actual control mapping
        /// </summary>
        private int m_ActualControlMapping;

        /// <summary>
        /// Vector of CControlMapping
        /// </summary>
        private List<CControlMapping> m_ControlMapping = new List<CControlMapping>();

        /// <summary>
        /// Constructor
        /// </summary>
        public CControlMappingCharts() { Init(); }

        /// <summary>
        /// Init the table, create CControlMapping
        /// </summary>
        public void Init()
        {
            ControlMapping.Clear();
            for (int Cnt = 0; Cnt < CONTROLMAPPING_QUANTITY; Cnt++)
            {
                ControlMapping.Add(new CControlMapping());
            }
        }

        /// <summary>
        /// Validate the integrity of the chart
        /// </summary>
        private void Validate()
        {
            if (ActualControlMapping < 0)
            {
                ActualControlMapping = 0;
            }
            if (ControlMapping == null)
            {
                ControlMapping = new List<CControlMapping>(CONTROLMAPPING_QUANTITY);
            }
        }

        /// <summary>
        /// Gettet/Setter for the actuel control mapping
        /// </summary>
        public int ActualControlMapping
        {
            get { return m_ActualControlMapping; }
            set { m_ActualControlMapping = value; }
        }

        /// <summary>
        /// Get/Setter for the list of CControlMapping
        /// </summary>
        public List<CControlMapping> ControlMapping
        {
            get { return m_ControlMapping; }
            set { m_ControlMapping = value; }
        }
}
}
