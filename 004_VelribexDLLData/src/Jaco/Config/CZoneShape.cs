/*
 * Describes one zone shape as a ShapeType plus exactly eight CVectorEuler points. The shape is
 * reset to PrismSquareBase_Z, Expansion1 zero and eight new points on construction and on every
 * later Init call.
 */
using System.Collections.Generic;
using Velribex.DLL.Data.Util;
using System;

namespace Velribex.DLL.Data.Jaco.Config
{
    [Serializable]
    public class CZoneShape
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        public const int POINT_QUANTITY = 8;
        private CJacoStructures.ShapeType m_ShapeType;
        private int m_Expansion1;
        private List<CVectorEuler> m_Point;

        public CZoneShape()
        {
            // The list must exist before Init runs, because Init clears it through the Point
            // property.
            m_Point = new List<CVectorEuler>();
            Init();
        }


        /// <summary>
        /// Resets in place: the same list instance is cleared and refilled with eight new points.
        /// If Point was set to null beforehand, the Clear call throws.
        /// </summary>
        public void Init()
        {
            ShapeType = CJacoStructures.ShapeType.PrismSquareBase_Z;
            Expansion1 = 0;
            Point.Clear();
            for (int i = 0; i < POINT_QUANTITY; i++)
            {
                Point.Add(new CVectorEuler());
            }
        }


        public CJacoStructures.ShapeType ShapeType
        {
            get { return this.m_ShapeType; }
            set { this.m_ShapeType = value; }
        }

        public int Expansion1
        {
            get { return this.m_Expansion1; }
            set { this.m_Expansion1 = value; }
        }

        public List<CVectorEuler> Point
        {
            get { return this.m_Point; }
            set { this.m_Point = value; }
        }
    }
}
