/*
 * Holds a protective zone's configuration as serializable data. CZone pairs an integer identifier
 * and two spare integers with a CZoneShape and a CZoneLimitation of nine float limits. Each
 * class's constructor calls its Init, so every limit starts at zero and a zone starts with fresh
 * sub-objects. CreateBaseZoneXY fills a new shape from four corner points and a height, and sets
 * only the linear and angular speed limits.
 */
using System;
using Velribex.DLL.Data.Util;
namespace Velribex.DLL.Data.Jaco.Config
{

    /// <summary>
    /// Holds one limit for each pairing of motion kind (linear, angular, fingers) with quantity
    /// (speed, force, acceleration). No value is checked or clamped, so zero or a negative float is
    /// stored as given.
    /// </summary>
    [Serializable()]
    public class CZoneLimitation
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// OptionalField lets the binary formatter read a stream written without this field.
        /// Deserialization does not run the constructor, so the missing field keeps the default of
        /// zero.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private float m_LinearSpeed;
        [System.Runtime.Serialization.OptionalField]
        private float m_AngularSpeed;
        [System.Runtime.Serialization.OptionalField]
        private float m_FingersSpeed;
        [System.Runtime.Serialization.OptionalField]
        private float m_LinearForce;
        [System.Runtime.Serialization.OptionalField]
        private float m_AngularForce;
        [System.Runtime.Serialization.OptionalField]
        private float m_FingersForce;
        [System.Runtime.Serialization.OptionalField]
        private float m_LinearAcceleration;
        [System.Runtime.Serialization.OptionalField]
        private float m_AngularAcceleration;
        [System.Runtime.Serialization.OptionalField]
        private float m_FingersAcceleration;


        public CZoneLimitation()
        {
            Init();
        }

        /// <summary>
        /// Sets every limit to zero. The constructor depends on this for the starting values, and a
        /// caller can use it to reset an instance.
        /// </summary>
        public void Init()
        {
            m_LinearSpeed = 0.0f;
            m_AngularSpeed = 0.0f;
            m_FingersSpeed = 0.0f;
            m_LinearForce = 0.0f;
            m_AngularForce = 0.0f;
            m_FingersSpeed = 0.0f;
            m_LinearForce = 0.0f;
            m_AngularForce = 0.0f;
            m_FingersForce = 0.0f;
            m_LinearAcceleration = 0.0f;
            m_AngularAcceleration = 0.0f;
            m_FingersAcceleration = 0.0f;
        }

        //Property

        public float LinearSpeed
        {
            get
            {
                return m_LinearSpeed;
            }
            set
            {
                m_LinearSpeed = value;
            }
        }

        public float AngularSpeed
        {
            get
            {
                return m_AngularSpeed;
            }
            set
            {
                m_AngularSpeed = value;
            }
        }

        public float FingersSpeed
        {
            get
            {
                return m_FingersSpeed;
            }
            set
            {
                m_FingersSpeed = value;
            }
        }

        public float LinearForce
        {
            get
            {
                return m_LinearForce;
            }
            set
            {
                m_LinearForce = value;
            }
        }

        public float AngularForce
        {
            get
            {
                return m_AngularForce;
            }
            set
            {
                m_AngularForce = value;
            }
        }

        public float FingersForce
        {
            get
            {
                return m_FingersForce;
            }
            set
            {
                m_FingersForce = value;
            }
        }


        public float LinearAcceleration
        {
            get
            {
                return m_LinearAcceleration;
            }
            set
            {
                m_LinearAcceleration = value;
            }
        }

        public float AngularAcceleration
        {
            get
            {
                return m_AngularAcceleration;
            }
            set
            {
                m_AngularAcceleration = value;
            }
        }

        public float FingersAcceleration
        {
            get
            {
                return m_FingersAcceleration;
            }
            set
            {
                m_FingersAcceleration = value;
            }
        }
    }


    /// <summary>
    /// Shape and limitation are held by reference, so the getters hand out the live objects and
    /// changes made through them alter the zone.
    /// </summary>
    [Serializable()]
    public class CZone
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        private int m_ID;

        private int m_Expansion1;

        private CZoneShape m_ZoneShape;

        private CZoneLimitation m_ZoneLimitation;

        private int m_Expansion2;



        public CZone()
        {
            Init();
        }

        /// <summary>
        /// Gives the zone new shape and limitation objects so neither property is null after
        /// construction. ID and the two expansion values are not touched here.
        /// </summary>
        public void Init()
        {
            ZoneShape = new CZoneShape();
            ZoneLimitation = new CZoneLimitation();
        }

        /// <summary>
        /// Example: corners (0,0,0), (1,0,0), (1,1,0), (0,1,0), height 0.5, speedLimitLin 0.2 and
        /// speedLimitAng 0.1 give shape points 0 to 3 at those corners and point 4 with Z 0.5. The
        /// limits come out as 0.2 and 0.1, with every force, acceleration and finger limit left at
        /// 0.
        /// </summary>
        public static CZone CreateBaseZoneXY(CPoint3d p1, CPoint3d p2, CPoint3d p3, CPoint3d p4, float height, float speedLimitLin, float speedLimitAng)
        {
            CZone zone = new CZone();
            CZoneShape zoneShape = new CZoneShape();
            CZoneLimitation zoneLimitation = new CZoneLimitation();

            zoneShape.ShapeType = CJacoStructures.ShapeType.PrismSquareBase_Z;
            // The ID is always zero here, and any other numbering is left to the caller.
            zone.ID = 0; //1st zone

            // All eight slots get a new CVectorEuler before use; slots 5 to 7 are never filled
            // further.
            for (int i = 0; i < 8; i++) //initialise points
            {
                zoneShape.Point[i] = new CVectorEuler();
            }

            zoneLimitation.LinearSpeed = speedLimitLin;
            zoneLimitation.AngularSpeed = speedLimitAng;

            // Each point is read, its Position entries 0, 1 and 2 are set to X, Y and Z, and it is
            // written back to the same slot. This works whether or not reading the slot yields a
            // copy.
            CVectorEuler point1 = zoneShape.Point[0];
            point1.Position[0] = p1.X;
            point1.Position[1] = p1.Y;
            point1.Position[2] = p1.Z;
            zoneShape.Point[0] = point1;

            CVectorEuler point2 = zoneShape.Point[1];
            point2.Position[0] = p2.X;
            point2.Position[1] = p2.Y;
            point2.Position[2] = p2.Z;
            zoneShape.Point[1] = point2;

            CVectorEuler point3 = zoneShape.Point[2];
            point3.Position[0] = p3.X;
            point3.Position[1] = p3.Y;
            point3.Position[2] = p3.Z;
            zoneShape.Point[2] = point3;

            CVectorEuler point4 = zoneShape.Point[3];
            point4.Position[0] = p4.X;
            point4.Position[1] = p4.Y;
            point4.Position[2] = p4.Z;
            zoneShape.Point[3] = point4;

            // Point 4 carries only the height in its Z entry, and its X and Y keep their initial
            // values.
            CVectorEuler height1 = zoneShape.Point[4];
            height1.Position[2] = height;
            zoneShape.Point[4] = height1;

            zone.ZoneLimitation = zoneLimitation;
            zone.ZoneShape = zoneShape;

            return zone;
        }



        //Property
        public int ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        public int Expansion1
        {
            get
            {
                return m_Expansion1;
            }
            set
            {
                m_Expansion1 = value;
            }
        }

        public CZoneShape ZoneShape
        {
            get
            {
                return m_ZoneShape;
            }
            set
            {
                m_ZoneShape = value;
            }
        }

        public CZoneLimitation ZoneLimitation
        {
            get
            {
                return m_ZoneLimitation;
            }
            set
            {
                m_ZoneLimitation = value;
            }
        }

        public int Expansion2
        {
            get
            {
                return m_Expansion2;
            }
            set
            {
                m_Expansion2 = value;
            }
        }

    }

}
