using System;
using System.Runtime.Serialization;

namespace Velribex.DLL.Data.Util
{
    /************************************************************************
    *
    *   NAME:       CVectorEuler.cs
    *
    *   PURPOSE:
    *       Vector to set position and Euler rotation of a 3D object. All 3 
    *       components SHOULD represent the same object. 
    *
    *   LANGUAGE: C# .NET 2010.  Some constructs might not compile with
    *                            .NET 2008.  Source code not verified under
    *                            .NET 2008
    *
    ************************************************************************/
    /// <summary>
    /// Cartesian vector Euler.
    /// </summary>
    /// <example>
    /// CVectorEuler[] myVec = new CVectorEuler[3];
    /// myVec[0].Position[COORDINATE_X] =   1;  // Cartesian value in m for X position of the first point
    /// myVec[0].Position[COORDINATE_Y] =  10;  // Cartesian value in m for Y position of the first point
    /// myVec[0].Position[COORDINATE_Z] = 100;  // Cartesian value in m for Z position of the first point
    /// myVec[0].Rotation[THETA_X     ] =   0;  // Euler value in Degree for Rotation around the X position of the first point
    /// myVec[0].Rotation[THETA_Y     ] =   0;  // Euler value in Degree for Rotation around the Y position of the first point
    /// myVec[0].Rotation[THETA_Z     ] = 270;  // Euler value in Degree for Rotation around the Z position of the first point
    /// 
    /// myVec[1].Position[COORDINATE_X] =   2;  // Cartesian value in m for X position of the second point
    /// myVec[1].Position[COORDINATE_Y] =  20;  // Cartesian value in m for Y position of the second point
    /// myVec[1].Position[COORDINATE_Z] = 200;  // Cartesian value in m for Z position of the second point
    /// myVec[1].Rotation[THETA_X     ] =  90;  // Euler value in Degree for Rotation around the X position of the second point
    /// myVec[1].Rotation[THETA_Y     ] =   0;  // Euler value in Degree for Rotation around the Y position of the second point
    /// myVec[1].Rotation[THETA_Z     ] =  90;  // Euler value in Degree for Rotation around the Z position of the second point
    /// 
    /// myVec[2].Position[COORDINATE_X] =   3;  // Cartesian value in m for X position of the third point
    /// myVec[2].Position[COORDINATE_Y] =  30;  // Cartesian value in m for Y position of the third point
    /// myVec[2].Position[COORDINATE_Z] = 300;  // Cartesian value in m for Z position of the third point
    /// myVec[2].Rotation[THETA_X     ] =  45;  // Euler value in Degree for Rotation around the X position of the third point
    /// myVec[2].Rotation[THETA_Y     ] =   0;  // Euler value in Degree for Rotation around the Y position of the third point
    /// myVec[2].Rotation[THETA_Z     ] =   0;  // Euler value in Degree for Rotation around the Z position of the third point
    /// </example>
    [Serializable()]
    public class CVectorEuler
    {
        #region Const

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
 
        
        // Number of component for position vector
        /// <summary>Number of position component</summary>
        public const ulong NB_POSITION = 3;

        // Number of component for rotatation vector
        /// <summary>Number of rotation component</summary>
        public const ulong NB_ROTATION = 3;

        // Velribex position index. ONLY for convenience by velribex user
        /// <summary>Index number for Cartesian X</summary>
        public const int COORDINATE_X = 0;

        /// <summary>Index number for Cartesian Y</summary>
        public const int COORDINATE_Y = 1;

        /// <summary>Index number for Cartesian Z</summary>
        public const int COORDINATE_Z = 2;

        // Velribex rotation index
        /// <summary>Index number for rotation X</summary>
        public const int THETA_X = 0;

        /// <summary>Index number for rotation Y</summary>
        public const int THETA_Y = 1;

        /// <summary>Index number for rotation Z</summary>
        public const int THETA_Z = 2;

        #endregion


        #region Variables required for VelribexStudio_csharp_v1.02.08
        // Personal expansion space can be used to get back the same structure after sending it to calling unmanaged code
        [OptionalField]
        private float m_Spacer1 = 0;

        [OptionalField]
        private float m_Spacer2 = 0;

        [OptionalField]
        private ulong m_NbPosition = NB_POSITION;

        [OptionalField]
        private float[] m_Position = new float[NB_POSITION];

        /// <summary>Size of rotation vector</summary>
        [OptionalField]
        private ulong m_NbRotation = NB_ROTATION;

        /// <summary>Rodriquez EULER rotation values</summary>
        [OptionalField]
        private float[] m_Rotation = new float[NB_ROTATION];

        #endregion



        #region Construct
        /// <summary>Cartesian Vector Euler constructor</summary>
        public CVectorEuler()
        {
            Init();
        }
        /// <summary>Cartesian Vector Euler initialize</summary>
        public void Init()
        {
            this.NbPosition = NB_POSITION; 
            this.NbRotation = NB_ROTATION;

            for (ulong i = 0; i < NB_POSITION; i++)
            {
                this.Position[i] = 0;
            }

            for (ulong i = 0; i < NB_ROTATION; i++)
            {
                this.Rotation[i] = 0;
            }

        }

        #endregion

        #region Properties

        /// <summary>
        /// Size of position vector. 
        /// </summary>
        public ulong NbPosition 
        {
            get { return this.m_NbPosition; }
            set { this.m_NbPosition = value; }
        }

        /// <summary>
        /// Cartesian position values in meter. It should be previously 
        /// declared and initialized.
        /// </summary>
        public float[] Position
        {
            get { return this.m_Position; }
            set { this.m_Position = value; }
        }

        /// <summary>Unused variable, required by velribex camera api automatic deserialization</summary>
        public float Spacer1
        {
            get { return this.m_Spacer1; }
            set { this.m_Spacer1 = value; }
        }


        /// <summary>Size of rotation vector</summary>
		public ulong NbRotation
        {
            get { return this.m_NbRotation; }
            set { this.m_NbRotation = value; }
        }

        /// <summary>
        /// Rodriquez EULER rotation values. It should be previously declared 
        /// and initialized.
        /// </summary>
		public float[] Rotation
        {
            get { return this.m_Rotation; }
            set { this.m_Rotation = value; }
        }

        /// <summary>Unused variable, required by velribex camera api automatic deserialization</summary>
        public float Spacer2
        {
            get { return this.m_Spacer2; }
            set { this.m_Spacer2 = value; }
        }
        #endregion

        
    }
}
