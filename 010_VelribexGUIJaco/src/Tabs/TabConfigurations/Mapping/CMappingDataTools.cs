/*
 * Builds five ComboBox controls once, in the constructor, and fills them with the choices a
 * control mapping can take: functionality names, button and stick names read from enums, and fixed
 * lists of stick and button event names. The properties always return these same instances, so
 * every caller shares one list per kind and sees any change another caller makes to its items.
 */
using System;
using Velribex.DLL.USBManager;
using System.Windows.Controls;
using Velribex.DLL.Data.Jaco;

namespace Velribex.GUI.Jaco.Tabs.TabConfigurations.Mapping
{
    //Class with comboxbox full of possibilities
    public class CMappingDataTools
    {
        #region Attributes

        /// <summary>
        /// Every functionality enum name except NoFunctionality, in the order Enum.GetNames returns them.
        /// </summary>
        ComboBox m_FunctionalityValueAll;

        /// <summary>
        /// Index 0 holds the "-- Select --" placeholder, so the real stick events start at index 1.
        /// </summary>
        ComboBox m_StickEvents;

        /// <summary>
        /// Same placeholder at index 0, followed by six fixed event names from index 1 on.
        /// </summary>
        ComboBox m_ButtonEvents;

        ComboBox m_ButtonPossibilities;

        ComboBox m_StickPossibilities;

        #endregion

        #region Constructor

        public CMappingDataTools()
        {
            m_FunctionalityValueAll = new ComboBox();
            m_StickEvents = new ComboBox();
            m_ButtonEvents = new ComboBox();
            m_ButtonPossibilities = new ComboBox();
            m_StickPossibilities = new ComboBox();

            //Functionnality

            foreach (string f in Enum.GetNames(typeof(CJacoStructures.ControlFunctionnalityValues)))
            {
                // NoFunctionality is compared by its name string, because the list holds names and not
                // enum values.
                if (f != CJacoStructures.ControlFunctionnalityValues.NoFunctionality.ToString())
                    m_FunctionalityValueAll.Items.Add(f);
            }

            //Stick
            m_StickEvents.Items.Add("-- Select --");
            m_StickEvents.Items.Add("Minus");
            m_StickEvents.Items.Add("Plus");

            //Buttons
            m_ButtonEvents.Items.Add("-- Select --");
            m_ButtonEvents.Items.Add("HoldDown");
            m_ButtonEvents.Items.Add("HoldFourSec");
            m_ButtonEvents.Items.Add("HoldOneSec");
            m_ButtonEvents.Items.Add("HoldThreeSec");
            m_ButtonEvents.Items.Add("HoldTwoSec");
            m_ButtonEvents.Items.Add("OneClick");

            foreach (string t in Enum.GetNames(typeof(CJacoStructures.ControlButtonsValues)))
            {
                // Names spelled the same as the functionality enum's NoFunctionality member are left out
                // here too; every other button enum name is listed.
                if (t != CJacoStructures.ControlFunctionnalityValues.NoFunctionality.ToString())
                    m_ButtonPossibilities.Items.Add(t);
            }

            foreach (string s in Enum.GetNames(typeof(CJacoStructures.ControlStickValues)))
            {
                if (s != CJacoStructures.ControlFunctionnalityValues.NoFunctionality.ToString())
                    m_StickPossibilities.Items.Add(s);
            }
        }
        #endregion

        #region Properties

        public ComboBox FunctionalityValueAll
        {
            get { return m_FunctionalityValueAll; }
        }

        public ComboBox StickEvents
        {
            get { return m_StickEvents; }
        }

        public ComboBox ButtonEvents
        {
            get { return m_ButtonEvents; }
        }

        public ComboBox ButtonPossibilities
        {
            get { return m_ButtonPossibilities; }
        }

        public ComboBox StickPossibilities
        {
            get { return m_StickPossibilities; }
        }

        #endregion
    }
}
