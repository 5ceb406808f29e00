/*
 * Holds one user's arm settings: identity strings, handedness, speed and acceleration limits,
 * sensitivity, drinking-motion offsets, retract options, a list of retract positions and a
 * reserved float array. Most setters check the value against a fixed inclusive range and throw
 * CJACOInvalidArgumentException or ArgumentNullException, and the old value then stays in place,
 * so the defaults that Init sets must be in range. IsValid checks those ranges again, along with
 * handedness and the size of the retract list. That matters for values that reach the fields
 * without a setter, for example through serialization or by editing the list the getter returns.
 * IsEqual compares only the motion and drinking settings.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.Data.Util;
using Velribex.DLL.Data.Jaco.Exceptions;

namespace Velribex.DLL.Data.Jaco.Config
{
    /// <summary>
    /// Informations that are specific to a client
    /// </summary>
	[Serializable()]
    public class CClientConfigurations
	{
        private const string Copyright_en = "Example Robotics inc -- Copyright 2006-2013 Example Robotics Incorporated. All rights reserved.";
        private const string Copyright_fr = "Example Robotics inc -- Droits d'auteurs 2006-2013 Example Robotics Incorpore. Tous droits reserves.";

        /// <summary>
        /// Nombre d'emplacements d'expansion dans la structure UserPosition_t
        /// </summary>
        public const int EXPANSION_LENGTH = 200;

        /// <summary>
        /// Nombre de positions possibles pour la position complexe de retractation du bras
        /// </summary>
        public const int RETRACT_POSITION_QUANTITY = 20;

        /// <summary>
        /// No du client
        /// </summary>
        private string m_ClientNo;

        /// <summary>
        /// Nom du client
        /// </summary>
        private string m_ClientName;

        /// <summary>
        /// Organisation du client
        /// </summary>
        private string m_Organization;

        /// <summary>
        /// Numéro de série du bratte du client
        /// </summary>
        private string m_SerialNo;

        /// <summary>
        /// Numéro du modèle qui a été commandé par le client
        /// </summary>
        private string m_ModelNo;

        /// <summary>
        /// Indique si le bras est gaucher ou droitier
        /// </summary>
        private CJacoStructures.ArmLaterality m_Laterality;

        /// <summary>
        /// Vitesse linéaire maximale permise par le client
        /// </summary>
        private float m_MaxLinearSpeed;

        /// <summary>
        /// Vitesse angulaire maximale permise par le client
        /// </summary>
        private float m_MaxAngularSpeed;

        /// <summary>
        /// Accélération linéaire maximale
        /// </summary>
        private float m_MaxLinearAcceleration;

        /// <summary>
        /// Accélération angulaire maximale
        /// </summary>
        private float m_MaxAngularAcceleration;

        /// <summary>
        /// Force maximale appliquée sur le bras
        /// </summary>
        private float m_MaxForce;

        /// <summary>
        /// Sensibilité souhaitée par le client.
        /// </summary>
        private float m_Sensibility;

        /// <summary>
        /// Hauteur de la tasse utilisée pour la fonctionnalité "Boire"
        /// </summary>
        private float m_DrinkingHeight;

        /// <summary>
        /// Distance de la tasse utilisée pour la fonctionnalité "Boire"
        /// </summary>
        private float m_DrinkingDistance;

        /// <summary>
        /// Indique si le retract complexe est activé
        /// </summary>
        private int m_ComplexRetractActive;

        /// <summary>
        /// Angle en degrés du coude du bras lorsqu'il est rendu à sa position de retractation
        /// </summary>
        private float m_AngleRetractedPosition;

        /// <summary>
        /// Liste des positions utilisateur de la position de retractation complexe
        /// </summary>
        private List<CUserPosition> m_RetractPositions;

        /// <summary>
        /// Indique si les doigts 2 et 3 sont inversés
        /// </summary>
        private int m_Fingers2and3inverted;

        /// <summary>
        /// position finale du bout du doigt pour la fonction boire.
        /// </summary>
        private float m_DrinkingLength;

        /// <summary>
        /// Indique si les positions pré-programmées sur le bras sont effacées quand le bras fait une retraction
        /// </summary>
        private int m_DeletePreProgrammedPositionsAtRetract;

        /// <summary>
        /// Conserver la mémoire pour des expansions futures
        /// </summary>
        private float[] m_Expansion = new float[EXPANSION_LENGTH];


        /// <summary>
        /// Default constructor
        /// </summary>
        public CClientConfigurations()
        {
            // Fills every field with the defaults below; without this call the strings and the
            // retract list would stay null.
            Init();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CClientConfigurations()
        {
        }


        /// <summary>
        /// Initialize the object
        /// </summary>
        public void Init()
        {
            ClientConfigurationInit();
        }


        /// <summary>
        /// Initialisation des variables de CClientConfigurations par défaut
        /// </summary>
        private void ClientConfigurationInit()
        {
            // Defaults go through the property setters, so each one must lie inside its setter's
            // range or construction throws. The strings are also passed through
            // ConvertRemoveAccentuation.
            ClientNo = "DefaultClient";
            ClientName = "DefaultClientName";
            Organization = "DefaultOrganizat";
            SerialNo = "000000000000";
            ModelNo = "????";
            Laterality = CJacoStructures.ArmLaterality.RightHandedness;
            // 0.15 lies inside 0.04..0.2 and 0.6 lies inside 0.1..1.07, which are the ranges the
            // speed setters and IsValid enforce.
            MaxLinearSpeed = 0.15f;
            MaxAngularSpeed = 0.6f;
            MaxLinearAcceleration = 0.8f;
            // Acceleration and force have no range check, either in their setters or in IsValid,
            // so any value is kept.
            MaxAngularAcceleration = 2;
            MaxForce = 20;
            // 100 is the inclusive lower bound of the sensitivity range 100..1000, so the default
            // sits right at the edge.
            Sensibility = 100;
            ComplexRetractActive = 0;
            AngleRetractedPosition = 60;
            DrinkingHeight = 0.06f;
            DrinkingDistance = 0.02f;
            // 0 is the inclusive upper bound of the -0.15..0 range that the DrinkingLength setter
            // accepts.
            DrinkingLength = 0;
            // Written to the field directly, so the 0-or-1 check of the Fingers2and3inverted
            // setter does not run here.
            m_Fingers2and3inverted = 0;
            // Replaces the array made by the field initializer, so calling Init again drops any
            // values stored in the previous array.
            Expansion = new float[EXPANSION_LENGTH];

            m_DeletePreProgrammedPositionsAtRetract = 0;

            // Leaves all EXPANSION_LENGTH (200) slots at zero.
            for (int i = 0; i < EXPANSION_LENGTH; ++i)
            {
                Expansion[i] = 0;
            }

            // The retract list starts empty, not with RETRACT_POSITION_QUANTITY entries;
            // InitRetract fills it. Calling Init again makes the object stop referring to whatever
            // list it held, including one given through the RetractPositions setter.
            m_RetractPositions = new List<CUserPosition>();
        }


        /// <summary>
        /// Initialisation des positions de retractation à des valeurs par défaut
        /// </summary>
        public void InitRetract()
        {
            // Appends 20 default positions to whatever the list already holds and does not replace
            // it. After Init this gives 20 entries, but a second call gives 40, which IsValid
            // rejects because it allows at most RETRACT_POSITION_QUANTITY.
            for (int i = 0; i < CClientConfigurations.RETRACT_POSITION_QUANTITY; i++)
            {
                CUserPosition aUserPosition = new CUserPosition();

                // Each default entry is marked as an angular position; its other values are
                // whatever the CUserPosition constructor sets.
                aUserPosition.PositionType = CJacoStructures.PositionType.AngularPosition;

                RetractPositions.Add(aUserPosition);
            }

        }
        

        /// <summary>
        /// Determines if another client configuration is equal to the current configuration
        /// </summary>
        /// <param name="OtherConfigurations">The other configuration</param>
        /// <returns>Returns true if the two sets of configurations are equal</returns>
        public bool IsEqual(CClientConfigurations OtherConfigurations)
        {
            // Compares handedness, speeds, accelerations, force, sensitivity, retract angle,
            // drinking values, finger inversion and the delete-at-retract flag. The client
            // strings, ComplexRetractActive, the retract list and Expansion are not compared, so
            // configurations for two different clients can be equal. float.Equals is exact: 0.15f
            // and 0.1500001f differ, and two NaN values count as equal. OtherConfigurations must
            // not be null, or the first property access throws NullReferenceException.
            if (Laterality.Equals(OtherConfigurations.Laterality) &&
                MaxLinearSpeed.Equals(OtherConfigurations.MaxLinearSpeed) &&
                MaxAngularSpeed.Equals(OtherConfigurations.MaxAngularSpeed) &&
                MaxLinearAcceleration.Equals(OtherConfigurations.MaxLinearAcceleration) &&
                MaxAngularAcceleration.Equals(OtherConfigurations.MaxAngularAcceleration) &&
                MaxForce.Equals(OtherConfigurations.MaxForce) &&
                Sensibility.Equals(OtherConfigurations.Sensibility) &&
                AngleRetractedPosition.Equals(OtherConfigurations.AngleRetractedPosition) &&
                DrinkingHeight.Equals(OtherConfigurations.DrinkingHeight) &&
                DrinkingDistance.Equals(OtherConfigurations.DrinkingDistance) &&
                Fingers2and3inverted.Equals(OtherConfigurations.Fingers2and3inverted) &&
                DrinkingLength.Equals(OtherConfigurations.DrinkingLength) &&
                DeletePreProgrammedPositionsAtRetract.Equals(OtherConfigurations.DeletePreProgrammedPositionsAtRetract)
               )
            {
               
                return true;
            }
            return false;
        }


        /// <summary>
        /// Determines if the configurations are valid
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Starts true, and each check can only clear it. All checks run even after one fails,
            // and the result says only that some value is out of range, not which one.
            bool flagReturn = true;

            // The Laterality setter accepts any enum value, including an integer cast to the enum,
            // so this is the only place handedness is checked.
            if (Laterality != CJacoStructures.ArmLaterality.RightHandedness &&
                Laterality != CJacoStructures.ArmLaterality.LeftHandedness)
            {
                flagReturn = false;
            }

            // Repeats the setter range so that a value that reached the field without its setter
            // is still caught. Bounds are inclusive: 0.04 and 0.20 pass, and 0.2001 fails.
            if (MaxLinearSpeed < 0.04f || MaxLinearSpeed > 0.20f)
            {
                flagReturn = false;
            }
            if (MaxAngularSpeed < 0.1f || MaxAngularSpeed > 1.07f)
            {
                flagReturn = false;
            }
            if (Sensibility < 100 || Sensibility > 1000)
            {
                flagReturn = false;
            }
            if (AngleRetractedPosition < -15 || AngleRetractedPosition > 95)
            {
                flagReturn = false;
            }
            if (DrinkingHeight < -0.14f || DrinkingHeight > 0.14f)
            {
                flagReturn = false;
            }
            if (DrinkingDistance < -0.14f || DrinkingDistance > 0.14f)
            {
                flagReturn = false;
            }
            // Allows 0 to 20 entries, so an empty list, as Init leaves it, is valid.
            if (RetractPositions.Count < 0 || RetractPositions.Count > RETRACT_POSITION_QUANTITY)
            {
                flagReturn = false;
            }

            return flagReturn;
        }

        #region Properties
        /// <summary>
        /// Null throws. Any other text is stored as returned by ConvertRemoveAccentuation, so the
        /// getter may not give back the exact string that was set. ClientName, Organization,
        /// ModelNo and SerialNo follow the same rule.
        /// </summary>
        public string ClientNo
        {
            get
            {
                return m_ClientNo;
            }
            set
            {
                if (value != null)
                {
                    m_ClientNo = Util.CStringCheck.ConvertRemoveAccentuation(value);
                }
                else
                {
                    throw new ArgumentNullException("The Client No cannot be null");
                }
            }
        }


        public string ClientName
        {
            get
            {
                return m_ClientName;
            }
            set
            {
                if (value != null)
                {
                    m_ClientName = Util.CStringCheck.ConvertRemoveAccentuation(value);
                }
                else
                {
                    throw new ArgumentNullException();
                }
            }
        }


        public string Organization
        {
            get
            {
                return m_Organization;
            }
            set
            {
                if (value != null)
                {
                    m_Organization = Util.CStringCheck.ConvertRemoveAccentuation(value);
                }
                else
                {
                    throw new ArgumentNullException();
                }
            }
        }


        public string ModelNo
        {
            get
            {
                return m_ModelNo;
            }
            set
            {
                if (value != null)
                {
                    m_ModelNo = Util.CStringCheck.ConvertRemoveAccentuation(value);
                }
                else
                {
                    throw new ArgumentNullException();
                }
            }
        }


        public string SerialNo
        {
            get
            {
                return m_SerialNo;
            }
            set
            {
                if (value != null)
                {
                    m_SerialNo = Util.CStringCheck.ConvertRemoveAccentuation(value);
                }
                else
                {
                    throw new ArgumentNullException();
                }
            }
        }


        /// <summary>
        /// No check here; IsValid is what rejects values other than RightHandedness and
        /// LeftHandedness.
        /// </summary>
        public CJacoStructures.ArmLaterality Laterality
        {
            get
            {
                return m_Laterality;
            }
            set
            {
                m_Laterality = value;
            }
        }


        /// <summary>
        /// Accepts 0.04 to 0.2 inclusive; outside that range the setter throws
        /// CJACOInvalidArgumentException and the old value stays. The message concatenates float
        /// bounds, so they print in the current culture's number format.
        /// </summary>
        public float MaxLinearSpeed
        {
            get
            {
                return m_MaxLinearSpeed;
            }
            set
            {
                if (value >= 0.04f && value <= 0.2f)
                {
                    m_MaxLinearSpeed = value;
                }
                else
                {
                    throw new CJACOInvalidArgumentException("The Max linear speed must be between " + 0.04f + " and " + 0.2f);
                }
            }
        }


        /// <summary>
        /// Same rule with the range 0.1 to 1.07: for example, 1.07 is kept and 1.08 throws.
        /// </summary>
        public float MaxAngularSpeed
        {
            get
            {
                return m_MaxAngularSpeed;
            }
            set
            {
                if (value >= 0.1f && value <= 1.07f)
                {
                    m_MaxAngularSpeed = value;
                }
                else
                {
                    throw new CJACOInvalidArgumentException("The Max angular speed must be between " + 0.1f + " and " + 1.07f);
                }
            }
        }


        public float MaxLinearAcceleration
        {
            get
            {
                return m_MaxLinearAcceleration;
            }
            set
            {
                m_MaxLinearAcceleration = value;
            }
        }


        public float MaxAngularAcceleration
        {
            get
            {
                return m_MaxAngularAcceleration;
            }
            set
            {
                m_MaxAngularAcceleration = value;
            }
        }


        public float MaxForce
        {
            get
            {
                return m_MaxForce;
            }
            set
            {
                m_MaxForce = value;
            }
        }


        /// <summary>
        /// Accepts 100 to 1000 inclusive; for example, 99.9 throws and the previous sensitivity
        /// stays.
        /// </summary>
        public float Sensibility
        {
            get
            {
                return m_Sensibility;
            }
            set
            {
                if (value >= 100 && value <= 1000)
                {
                    m_Sensibility = value;
                }
                else
                {
                    throw new CJACOInvalidArgumentException("The sensibility must be between " + 100f + " and " + 1000f);
                }
            }
        }


        /// <summary>
        /// Accepts -0.14 to 0.14 inclusive, so negative offsets are allowed.
        /// </summary>
        public float DrinkingHeight
        {
            get
            {
                return m_DrinkingHeight;
            }
            set
            {
                if (value >= -0.14f && value <= 0.14f)
                {
                    m_DrinkingHeight = value;
                }
                else
                {
                    throw new CJACOInvalidArgumentException("The DrinkingHeight value must be between " + (-0.14f) + " and " + 0.14f);
                }
            }
        }


        /// <summary>
        /// Uses the same -0.14 to 0.14 inclusive range as DrinkingHeight.
        /// </summary>
        public float DrinkingDistance
        {
            get
            {
                return m_DrinkingDistance;
            }
            set
            {
                if (value >= -0.14f && value <= 0.14f)
                {
                    m_DrinkingDistance = value;
                }
                else
                {
                    throw new CJACOInvalidArgumentException("The DrinkingDistance value must be between " + (-0.14f) + " and " + 0.14f);
                }
            }
        }


        /// <summary>
        /// A plain int with no range check, and it is left out of both IsEqual and IsValid.
        /// </summary>
        public int ComplexRetractActive
        {
            get
            {
                return m_ComplexRetractActive;
            }
            set
            {
                m_ComplexRetractActive = value;
            }
        }


        /// <summary>
        /// Accepts -15 to 95 inclusive, the same bounds IsValid applies; the default of 60 lies
        /// inside.
        /// </summary>
        public float AngleRetractedPosition
        {
            get
            {
                return m_AngleRetractedPosition;
            }
            set
            {
                if (value >= -15 && value <= 95)
                {
                    m_AngleRetractedPosition = value;
                }
                else
                {
                    throw new CJACOInvalidArgumentException("The AngleRetractedPosition value must be between " + (-15f) + " and " + 95f);
                }
            }
        }


        /// <summary>
        /// The getter hands out the live list and the setter keeps the caller's list by reference,
        /// so later edits made on either side change this configuration. Only null is rejected
        /// here; the 20-entry limit is enforced only by IsValid.
        /// </summary>
        public List<CUserPosition> RetractPositions
        {
            get
            {
                return m_RetractPositions;
            }
            set
            {
                if (value != null)
                {
                    m_RetractPositions = value;
                }
                else
                {
                    throw new ArgumentNullException();
                }
            }
        }


        /// <summary>
        /// Only 0 or 1 is accepted; for example, 2 throws CJACOInvalidArgumentException.
        /// </summary>
        public int Fingers2and3inverted
        {
            get
            {
                return m_Fingers2and3inverted;
            }
            set
            {
                if (value == 0 || value == 1)
                {
                    m_Fingers2and3inverted = value;
                }
                else
                {
                    throw new CJACOInvalidArgumentException();
                }
            }
        }


        /// <summary>
        /// Accepts -0.15 to 0 inclusive, so any positive length throws.
        /// </summary>
        public float DrinkingLength
        {
            get
            {
                return m_DrinkingLength;
            }
            set
            {
                if (value >= -0.15f && value <= 0)
                {
                    m_DrinkingLength = value;
                }
                else
                {
                    throw new CJACOInvalidArgumentException();
                }
            }
        }


        /// <summary>
        /// A plain int with no check; any value is stored and then compared by IsEqual.
        /// </summary>
        public int DeletePreProgrammedPositionsAtRetract
        {
            get
            {
                return m_DeletePreProgrammedPositionsAtRetract;
            }
            set
            {
                m_DeletePreProgrammedPositionsAtRetract = value;
            }
        }


        /// <summary>
        /// Any non-null array is kept by reference whatever its length, so it need not hold
        /// EXPANSION_LENGTH items.
        /// </summary>
        public float[] Expansion
        {
            get
            {
                return m_Expansion;
            }
            set
            {
                if (value != null)
                {
                    m_Expansion = value;
                }
                else
                {
                    throw new ArgumentNullException();
                }
            }
        }
        #endregion
	}


}
