/*
 * Declares a trajectory object implementing ITrajectory; it holds a list of CTrajectoryInfo, a
 * validity flag and the kind of curve last requested. Each Generate method, in every overload,
 * only records its curve kind in Type and returns false. None reads its arguments, fills
 * Trajectory or changes isValid. Callers therefore get false, an unchanged Trajectory list and
 * isValid false unless they fill Trajectory themselves through its setter.
 */
using System;
using System.Collections.Generic;

namespace Velribex.DLL.Data.Jaco.Control
{ 
    public class CMathTrajectory: ITrajectory
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        /// <summary>
        /// Starts empty, and the setter can replace it with any list, including null.
        /// </summary>
        private List<CTrajectoryInfo>m_Trajectory;
        /// <summary>
        /// Set to false in the constructor and written nowhere else in this class, so isValid stays
        /// false.
        /// </summary>
        private bool m_IsValid;
        /// <summary>
        /// The constructor does not set this, so it defaults to Linear, the first enum member with
        /// value 0, until a Generate method runs.
        /// </summary>
        private TrajectoryType m_Type;

        public CMathTrajectory()
        {
            m_Trajectory = new List<CTrajectoryInfo>();
            m_IsValid = false;
        }

        /// <summary>
        /// Members take the values 0 to 9 in declaration order, so inserting or reordering members
        /// changes the number stored for Type.
        /// </summary>
        public enum TrajectoryType
        {
            Linear,
            Circle,
            Parabolic_U,
            Parabolic_C,
            Elliptic,
            Hyperboles,
            Sinus,
            Cosinus,
            Bezier2D,
            Bezier3D
        }

        /// <summary>
        /// This is a value type, so each Generate call receives its own copy; nothing here checks
        /// that X, Y and Z form a vector of length one.
        /// </summary>
        public struct UnitVector
        {
            public float X;
            public float Y;
            public float Z;
        }

        public bool isValid
        {
            get { return m_IsValid; }
        }

        public List<CTrajectoryInfo> Trajectory
        {
            get { return this.m_Trajectory; }
            set { this.m_Trajectory = value; }
        }

        public TrajectoryType Type
        {
            get { return this.m_Type; }
            set { this.m_Type = value; }
        }

        /// <summary>
        /// The three Linear overloads differ only in their parameters. Each sets Type to Linear and
        /// returns false whatever the inputs, even when pointsQty is zero or negative.
        /// </summary>
        public bool GenerateLinearTrajectory(CPoint3d p1, float A, float B, UnitVector u, int pointsQty, float step)
        {
            this.m_Type = TrajectoryType.Linear;


            return false;
        }
        public bool GenerateLinearTrajectory(CPoint3d p1, float m, UnitVector u, int pointsQty, float step)
        {
            this.m_Type = TrajectoryType.Linear;

            return false;
        }
        public bool GenerateLinearTrajectory(CPoint3d P1, CPoint3d target, UnitVector u, int pointsQty)
        {
            this.m_Type = TrajectoryType.Linear;

            return false;
        }

        /// <summary>
        /// Type is set to Circle before false is returned, so a call that reports false still
        /// changes Type.
        /// </summary>
        public bool GenerateCircleTrajectory(CPoint3d Center, float r, UnitVector u, int pointsQty, float step)
        {
            this.m_Type = TrajectoryType.Circle;

            return false;
        }

        public bool GenerateParabolic_UTrajectory(CPoint3d p1, float A, UnitVector u, int pointsQty, float step)
        {
            this.m_Type = TrajectoryType.Parabolic_U;

            return false;
        }

        public bool GenerateParabolic_CTrajectory(CPoint3d p1, float A, UnitVector u, int pointsQty, float step)
        {
            this.m_Type = TrajectoryType.Parabolic_C;

            return false;
        }

        public bool GenerateEllipticTrajectory(CPoint3d p1, float A, float B, UnitVector u, int pointsQty, float step)
        {
            this.m_Type = TrajectoryType.Elliptic;

            return false;
        }

        public bool GenerateHyperboleTrajectory(CPoint3d p1, float A, float B, UnitVector u, int pointsQty, float step)
        {
            this.m_Type = TrajectoryType.Hyperboles;

            return false;
        }

        /// <summary>
        /// The step-based and the target-based Sinus overloads behave the same: Type becomes Sinus
        /// and the result is false. The Cosinus pair below follows the same pattern.
        /// </summary>
        public bool GenerateSinusTrajectory(CPoint3d p1, UnitVector u, int pointsQty, float step)
        {
            this.m_Type = TrajectoryType.Sinus;

            return false;
        }
        public bool GenerateSinusTrajectory(CPoint3d p1, CPoint3d target, UnitVector u, int pointsQty)
        {
            this.m_Type = TrajectoryType.Sinus;

            return false;
        }

        public bool GenerateCosinusTrajectory(CPoint3d p1, UnitVector u, int pointsQty, float step)
        {
            this.m_Type = TrajectoryType.Cosinus;

            return false;
        }
        public bool GenerateCosinusTrajectory(CPoint3d p1, CPoint3d target, UnitVector u, int pointsQty)
        {
            this.m_Type = TrajectoryType.Cosinus;

            return false;
        }

        /// <summary>
        /// Neither Bezier2D overload reads its control points, so even a null ctrlPoints list in
        /// the second overload causes no exception.
        /// </summary>
        public bool GenerateBezier2DTrajectory(CPoint3d p1, CPoint3d p2, CPoint3d p3, CPoint3d p4, UnitVector u, int pointsQty)
        {
            this.m_Type = TrajectoryType.Bezier2D;

            return false;
        }
        public bool GenerateBezier2DTrajectory(CPoint3d p1, CPoint3d target, List<CPoint3d> ctrlPoints, UnitVector u, int pointsQty)
        {
            this.m_Type = TrajectoryType.Bezier2D;

            return false;
        }
        /// <summary>
        /// Unlike the 2D form, Bezier3D takes no UnitVector; it sets Type to Bezier3D and returns
        /// false.
        /// </summary>
        public bool GenerateBezier3DTrajectory(CPoint3d p1, CPoint3d target, List<CPoint3d> ctrlPoints, int pointsQty)
        {
            this.m_Type = TrajectoryType.Bezier3D;

            return false;
        }

    }
}
