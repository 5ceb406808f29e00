/*
 * Wraps a list of trajectory points as an ITrajectory. Callers either build the path one point at
 * a time with Add or hand over a whole list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Velribex.DLL.Data.Jaco.Control
{
    [Serializable]
    public class CPointsTrajectory : ITrajectory
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        
        /// <summary>
        /// Collection of CTrajectoryInfo
        /// </summary>
        [OptionalField]
        private List<CTrajectoryInfo> m_PointsTrajectory;

        /// <summary>
        /// The setter stores whatever reference it gets, null included, and Add needs that list to
        /// be non-null.
        /// </summary>
        public List<CTrajectoryInfo> Trajectory
        {
            get { return m_PointsTrajectory; }
            set { m_PointsTrajectory = value; }
        }

        public CPointsTrajectory()
        {
            m_PointsTrajectory = new List<CTrajectoryInfo>();
        }

        /// <summary>
        /// Keeps the caller's list itself rather than a copy, so later changes made through either
        /// reference show up in both.
        /// </summary>
        public CPointsTrajectory(List<CTrajectoryInfo> pointsTrajectory)
        {
            this.m_PointsTrajectory = pointsTrajectory;
        }

        public void Add(CTrajectoryInfo point)
        {
            this.m_PointsTrajectory.Add(point);
        }
    }
}
