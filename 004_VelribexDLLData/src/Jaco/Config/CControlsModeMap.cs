using System;
using System.Collections.Generic;
using Velribex.DLL.Data.Jaco;

namespace Velribex.DLL.Data.Jaco.Config
{
    /************************************************************************
     *
     *   NAME:       CControlsModeMap.cs
     *
     *   PURPOSE:
     *      This structure holds the Joystick button mapping for the velribex control application
     *      
     *   LANGUAGE: C# .NET 2010.  Some constructs might not compile with
     *                            .NET 2008.  Source code not verified under
     *                            .NET 2008
     *
     ************************************************************************/
    /// <summary>
    /// This structure holds the Joystick button mapping for the velribex control application
    /// </summary>
    [Serializable()]
    public class CControlsModeMap
    {
        #region Const
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
 
        // Number of joystick for one interface
        /// <summary>Number of stick events</summary>
        public const int NB_STICKEVENT = 6;

        /// <summary>Number of button events</summary>
        public const int NB_BUTTONEVENT = 26;
        #endregion

        #region Attributes

        /// <summary>If unlocked diagonals allowed</summary>
        private int m_DiagonalsLocked;

        /// <summary>Expansion field for future use</summary>
        private int m_Expansion;

        /// <summary>6 Sticks for each control DOF</summary>
        private List<CStickEvents> m_ControlSticks = new List<CStickEvents>();
        
        /// <summary>Buttons events used to map Controls</summary>
        private List<CButtonsEvents> m_ControlButtons = new List<CButtonsEvents>();

        /// <summary>Expansion field for future use</summary>
        private byte[] m_Expansion2 = new byte[2];

        #endregion

        /// <summary>Construct</summary>
        public CControlsModeMap()
        {
            Init();
        }

        /// <summary>
        /// Init
        /// </summary>
        public void Init()
        {
            ControlSticks = new List<CStickEvents>();
            ControlButtons = new List<CButtonsEvents>();
            for (int i = 0; i < NB_STICKEVENT; i++)
            {
                ControlSticks.Add(new CStickEvents());
                ControlSticks[i].Minus = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
                ControlSticks[i].Plus = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
            }
            for (int i = 0; i < NB_BUTTONEVENT; i++)
            {
                ControlButtons.Add(new CButtonsEvents());
                ControlButtons[i].OneClick = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
                ControlButtons[i].TwoClick = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
                ControlButtons[i].HoldDown = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
                ControlButtons[i].HoldOneSec = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
                ControlButtons[i].HoldTwoSec = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
                ControlButtons[i].HoldThreeSec = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
                ControlButtons[i].HoldFourSec = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
            }
        }

        /// <summary>
        /// Configure if unlocked diagonals allowed
        /// </summary>
        public int DiagonalsLocked
        {
            get { return this.m_DiagonalsLocked; }
            set { this.m_DiagonalsLocked = value; }
        }

        /// <summary>
        /// Expansion field for future use
        /// </summary>
        public int Expansion
        {
            get { return this.m_Expansion; }
            set { this.m_Expansion = value; }
        }

        /// <summary>
        /// 6 Sticks for each control DOF
        /// </summary>
        public List<CStickEvents> ControlSticks
        {
            get { return this.m_ControlSticks; }
            set { this.m_ControlSticks = value; }
        }

        /// <summary>
        /// Buttons events used to map Controls
        /// </summary>
        public List<CButtonsEvents> ControlButtons
        {
            get { return this.m_ControlButtons; }
            set { this.m_ControlButtons = value; }
        }

        /// <summary>Expansion field for future use</summary>
        public byte[] Expansion2
        {
            get { return this.m_Expansion2; }
            set { this.m_Expansion2 = value; }
        }
    }
}
