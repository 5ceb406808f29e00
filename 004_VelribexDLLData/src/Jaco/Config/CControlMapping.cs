using System;
using System.Collections.Generic;

namespace Velribex.DLL.Data.Jaco.Config
{
    /// <summary>
    /// One control mapping: the joystick maps of mode A and mode B
    /// </summary>
    [Serializable()]
    public class CControlMapping
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>Number of maps in each mode list</summary>
        public const int MODE_MAP_QUANTITY = 6;

        private int m_ModeAQuantity;
        private int m_ModeBQuantity;
        private int m_ActualModeA;
        private int m_ActualModeB;
        private CJacoStructures.ControlMappingMode m_Mode;
        private List<CControlsModeMap> m_ModeControlsA = new List<CControlsModeMap>();
        private List<CControlsModeMap> m_ModeControlsB = new List<CControlsModeMap>();

        /// <summary>Construct</summary>
        public CControlMapping()
        {
            Init();
        }

        /// <summary>
        /// Init: 6 maps in each mode list
        /// </summary>
        public void Init()
        {
            ModeControlsA = new List<CControlsModeMap>();
            ModeControlsB = new List<CControlsModeMap>();
            for (int i = 0; i < MODE_MAP_QUANTITY; i++)
            {
                ModeControlsA.Add(new CControlsModeMap());
                ModeControlsB.Add(new CControlsModeMap());
            }
        }

        /// <summary>Number of modes used in mode A</summary>
        public int ModeAQuantity
        {
            get { return this.m_ModeAQuantity; }
            set { this.m_ModeAQuantity = value; }
        }

        /// <summary>Number of modes used in mode B</summary>
        public int ModeBQuantity
        {
            get { return this.m_ModeBQuantity; }
            set { this.m_ModeBQuantity = value; }
        }

        /// <summary>Actual mode in mode A</summary>
        public int ActualModeA
        {
            get { return this.m_ActualModeA; }
            set { this.m_ActualModeA = value; }
        }

        /// <summary>Actual mode in mode B</summary>
        public int ActualModeB
        {
            get { return this.m_ActualModeB; }
            set { this.m_ActualModeB = value; }
        }

        /// <summary>Control mapping mode</summary>
        public CJacoStructures.ControlMappingMode Mode
        {
            get { return this.m_Mode; }
            set { this.m_Mode = value; }
        }

        /// <summary>Maps of mode A</summary>
        public List<CControlsModeMap> ModeControlsA
        {
            get { return this.m_ModeControlsA; }
            set { this.m_ModeControlsA = value; }
        }

        /// <summary>Maps of mode B</summary>
        public List<CControlsModeMap> ModeControlsB
        {
            get { return this.m_ModeControlsB; }
            set { this.m_ModeControlsB = value; }
        }
    }
}
