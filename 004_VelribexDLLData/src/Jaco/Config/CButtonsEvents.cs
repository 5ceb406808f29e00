/*
 * Stores which control functionality goes with each press pattern of a button: one click, two
 * clicks, holds of one to four seconds, and held down. Each constructor calls an init overload
 * that writes all seven slots through the properties. The parameterless path sets every slot to
 * NoFunctionality, and the other sets every slot to one value given by the caller. The class only
 * holds these choices and does not detect presses itself.
 */
using System;

namespace Velribex.DLL.Data.Jaco.Config
{
    /// <summary>
    /// Serializable, so an instance can be stored or sent along with the configuration that
    /// contains it.
    /// </summary>
    [Serializable]
    public class CButtonsEvents
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Members
        /// </summary>
        private CJacoStructures.ControlFunctionnalityValues m_OneClick;        
        private CJacoStructures.ControlFunctionnalityValues m_TwoClick;
        private CJacoStructures.ControlFunctionnalityValues m_HoldOneSec;
        private CJacoStructures.ControlFunctionnalityValues m_HoldTwoSec;
        private CJacoStructures.ControlFunctionnalityValues m_HoldThreeSec;
        private CJacoStructures.ControlFunctionnalityValues m_HoldFourSec;
        private CJacoStructures.ControlFunctionnalityValues m_HoldDown;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public CButtonsEvents() 
        { 
            // After this call, all seven press patterns map to NoFunctionality.
            init(); 
        }

        /// <summary>
        /// Fills every slot with the same functionality in one step. For example, passing
        /// NoFunctionality gives the same state as the parameterless constructor.
        /// </summary>
        public CButtonsEvents(CJacoStructures.ControlFunctionnalityValues value)
        { 
            init(value); 
        }

        /// <summary>
        /// Initialisation of the buttons event
        /// </summary>
        public void init()
        {
            OneClick = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
            TwoClick = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
            HoldOneSec = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
            HoldTwoSec = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
            HoldThreeSec = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
            HoldFourSec = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
            HoldDown = CJacoStructures.ControlFunctionnalityValues.NoFunctionality;
        }

        /// <summary>
        /// Overwrites all seven slots with value. It is public, so it can also reset an existing
        /// instance after construction.
        /// </summary>
        public void init(CJacoStructures.ControlFunctionnalityValues value)
        {
            OneClick = value;
            TwoClick = value;
            HoldOneSec = value;
            HoldTwoSec = value;
            HoldThreeSec = value;
            HoldFourSec = value;
            HoldDown = value;
        }
                
        /// <summary>
        /// Gette/Setter for the member
        /// </summary>
        public CJacoStructures.ControlFunctionnalityValues OneClick
        {
            get { return m_OneClick;  }
            set { m_OneClick = value; }
        }

        public CJacoStructures.ControlFunctionnalityValues TwoClick
        {
            get { return m_TwoClick;  }
            set { m_TwoClick = value; }
        }

        public CJacoStructures.ControlFunctionnalityValues HoldOneSec
        {
            get { return m_HoldOneSec;  }
            set { m_HoldOneSec = value; }
        }

        public CJacoStructures.ControlFunctionnalityValues HoldTwoSec
        {
            get { return m_HoldTwoSec;  }
            set { m_HoldTwoSec = value; }
        }

        public CJacoStructures.ControlFunctionnalityValues HoldThreeSec
        {
            get { return m_HoldThreeSec;  }
            set { m_HoldThreeSec = value; }
        }

        public CJacoStructures.ControlFunctionnalityValues HoldFourSec
        {
            get { return m_HoldFourSec;  }
            set { m_HoldFourSec = value; }
        }

        /// <summary>
        /// HoldDown is its own slot. Nothing here links it to the timed holds, so each of the seven
        /// values is set independently.
        /// </summary>
        public CJacoStructures.ControlFunctionnalityValues HoldDown
        {
            get { return m_HoldDown;  }
            set { m_HoldDown = value; }
        }
    }
}
