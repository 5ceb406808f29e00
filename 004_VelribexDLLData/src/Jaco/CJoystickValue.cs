using System;

namespace Velribex.DLL.Data.Jaco
{
    [Serializable]
    public class CJoystickValue
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Nombre de valeur pour les boutons
        /// </summary>
        public const int BUTTON_VALUE_SIZE = 16;

        /// <summary>
        /// Valeur du boutons
        /// </summary>
        private Int16[] m_ButtonValue = new Int16[BUTTON_VALUE_SIZE];

        /// <summary>
        /// Inclinaison Gauche-Droite
        /// </summary>
        private float m_InclineLR;

        /// <summary>
        /// Inclinaison Avant-Arriere
        /// </summary>
        private float m_InclineFB;

        /// <summary>
        /// Rotation
        /// </summary>
        private float m_Rotate;

        /// <summary>
        /// Mouvement Gauche-Droite
        /// </summary>
        private float m_MoveLR;

        /// <summary>
        /// Mouvement Avant-Arriere
        /// </summary>
        private float m_MoveFB;

        /// <summary>
        /// Mouvement de traction-poussette
        /// </summary>
        private float m_PushPull;

        public CJoystickValue() { Init(); }


        /// <summary>
        /// Initialization
        /// </summary>
        private void Init()
        {
            for (int Cnt = 0; Cnt < BUTTON_VALUE_SIZE; Cnt++)
            {
                m_ButtonValue[Cnt] = 0;
            }
            m_InclineLR = 0;
            m_InclineFB = 0;
            m_Rotate = 0;
            m_MoveLR = 0;
            m_MoveFB = 0;
            m_PushPull = 0;
        }

        /// <summary>
        /// Getter and Setter for the Button Value
        /// </summary>
        public Int16[] ButtonValue
        {
            get { return m_ButtonValue; }
            set { m_ButtonValue = value; }
        }


        /// <summary>
        /// Getter and Setter for Inclination Left-Right
        /// </summary>
        public float InclineLR
        {
            get { return m_InclineLR; }
            set { m_InclineLR = value; }
        }


        /// <summary>
        /// Getter and Setter for the Inclination Forward-Backward
        /// </summary>
        public float InclineFB
        {
            get { return m_InclineFB; }
            set { m_InclineFB = value; }
        }


        /// <summary>
        /// Getter and Setter for the Rotate
        /// </summary>
        public float Rotate
        {
            get { return m_Rotate; }
            set { m_Rotate = value; }
        }


        /// <summary>
        /// Getter and Setter for the Move Left-Right
        /// </summary>
        public float MoveLR
        {
            get { return m_MoveLR; }
            set { m_MoveLR = value; }
        }


        /// <summary>
        /// Getter and Setter for the Move Forward-Backward
        /// </summary>
        public float MoveFB
        {
            get { return m_MoveFB; }
            set { m_MoveFB = value; }
        }


        /// <summary>
        /// Getter and Setter for the Move Push-Pull
        /// </summary>
        public float PushPull
        {
            get { return m_PushPull; }
            set { m_PushPull = value; }
        }
}
}
