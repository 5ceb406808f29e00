/*
 * Holds one pose: three position values and three orientation angles, each a float behind a plain
 * get/set property with no checking or conversion. Construction resets every component to zero
 * through Init(). The same instance can be reset again later with Init(), or filled uniformly with
 * Init(float). The class shares no state and needs no particular call order.
 */
namespace Velribex.DLL.Data.Jaco
{
    /// <summary>
    /// Represents a 3d point in space with the orientation parameters
    /// </summary>
    public class CPoint3d
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// not to be used
        /// </summary>
        private float m_X;

        /// <summary>
        /// not to be used
        /// </summary>
        private float m_Y;

        /// <summary>
        /// not to be used
        /// </summary>
        private float m_Z;

        /// <summary>
        /// not to be used
        /// </summary>
        private float m_ThetaX;

        /// <summary>
        /// not to be used
        /// </summary>
        private float m_ThetaY;

        /// <summary>
        /// not to be used
        /// </summary>
        private float m_ThetaZ;

        /// <summary>
        /// The X position value of the point.
        /// </summary>
        public float X
        {
            // There is no range check, so any float, including NaN or infinity, is stored and
            // returned unchanged; the other five properties behave the same way.
            get { return m_X; }
            set { m_X = value; }
        }

        /// <summary>
        /// The Y position value of the point.
        /// </summary>
        public float Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        /// <summary>
        /// The Z position value of the point.
        /// </summary>
        public float Z
        {
            get { return m_Z; }
            set { m_Z = value; }
        }

        /// <summary>
        /// The ThetaX orientation value of the point.
        /// </summary>
        public float ThetaX
        {
            // Orientation is stored exactly like position, and this class does not fix the unit of
            // the angles.
            get { return m_ThetaX; }
            set { m_ThetaX = value; }
        }

        /// <summary>
        /// The ThetaY orientation value of the point.
        /// </summary>
        public float ThetaY
        {
            get { return m_ThetaY; }
            set { m_ThetaY = value; }
        }

        /// <summary>
        /// The ThetaZ orientation value of the point.
        /// </summary>
        public float ThetaZ
        {
            get { return m_ThetaZ; }
            set { m_ThetaZ = value; }
        }

        /// <summary>
        /// Default constructor, Initialize
        /// </summary>
        public CPoint3d()
        {
            // The fields would already be 0 by default; calling Init means construction and a
            // later reset share one path, so anything added to Init applies to both.
            Init();
        }

        /// <summary>
        /// Initialize the values of the point
        /// </summary>
        public void Init()
        {
            // Writes through the properties rather than the fields, so any setter logic also runs
            // on a reset.
            X = 0;
            Y = 0;
            Z = 0;
            ThetaX = 0;
            ThetaY = 0;
            ThetaZ = 0;
        }

        /// <summary>
        /// Initialize the points values to a specific value
        /// </summary>
        /// <param name="value">The value to initialize to</param>
        public void Init(float value)
        {
            // Every component, the angles included, gets the same value: Init(2f) yields X = Y = Z
            // = 2 and ThetaX = ThetaY = ThetaZ = 2.
            X = value;
            Y = value;
            Z = value;
            ThetaX = value;
            ThetaY = value;
            ThetaZ = value;
        }
    }
}
