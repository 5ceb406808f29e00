/*
 * Stores the two spasm filter settings, an activation status and a level, as plain ints that the
 * constructor and Init reset to 0. The class is Serializable and both fields are OptionalField, so
 * data lacking either value still loads.
 */
using System;

namespace Velribex.DLL.Data.Jaco.Control
{
    /*	
     ***********************************************************
     * Class Name:		CSpasmFilter
     *
     * Class Description:
     * This Class is used to store the important value about
     * the jaco spasm filter.  
     *
     ***********************************************************
     */
    [Serializable()]
    public class CSpasmFilter
    {
        #region Copyright texts
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        #endregion

        [System.Runtime.Serialization.OptionalField]
        private int m_ActivationStatus;

        [System.Runtime.Serialization.OptionalField]
        private int m_Level;

        /// <summary>
        /// Any int is accepted; nothing here ties ActivationStatus to Level or limits either one.
        /// </summary>
        public int ActivationStatus
        {
            get { return m_ActivationStatus; }
            set { m_ActivationStatus = value; }
        }

        public int Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }

        public CSpasmFilter()
        {
            Init();
        }

        public void Init()
        {
            m_ActivationStatus = 0;
            m_Level = 0;
        }
    }
}
