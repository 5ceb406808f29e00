/*
 * Public upper and lower bound pairs for settings such as maximum linear and angular speed,
 * sensibility, retract angle and count, and drinking height, distance and length. The class has no
 * fields or methods, so it checks nothing itself; each pair only gives the range a value is
 * expected to stay within.
 */
namespace Velribex.DLL.Data.Jaco
{
    public class CThreshold
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const float LINEAR_SPEED_MAX_UPPER = 0.2f;
        public const float LINEAR_SPEED_MAX_LOWER = 0.04f;

        public const float ANGULAR_SPEED_MAX_UPPER = 1.07f;
        public const float ANGULAR_SPEED_MAX_LOWER = 0.1f;

        public const float SENSIBILITY_UPPER = 1000f;
        public const float SENSIBILITY_LOWER = 100f;

        public const float RETRACT_ANGLE_POSITION_UPPER = 95f;
        public const float RETRACT_ANGLE_POSITION_LOWER = -15f;

        /// <summary>
        /// Both bounds are ints, so the only values inside this range are 0 and 1.
        /// </summary>
        public const int COMPLEX_RETRACT_ACTIVE_UPPER = 1;
        public const int COMPLEX_RETRACT_ACTIVE_LOWER = 0;

        public const int NB_RETRACT_POSITION_UPPER = 20;
        public const int NB_RETRACT_POSITION_LOWER = 0;

        /// <summary>
        /// The height and distance ranges are symmetric around zero, from -0.14 to 0.14.
        /// </summary>
        public const float DRINKING_HEIGHT_UPPER = 0.14f;
        public const float DRINKING_HEIGHT_LOWER = -0.14f;

        public const float DRINKING_DISTANCE_UPPER = 0.14f;
        public const float DRINKING_DISTANCE_LOWER = -0.14f;

        /// <summary>
        /// The upper bound is zero, so every allowed length lies between -0.15 and 0, never above
        /// zero.
        /// </summary>
        public const float DRINKING_LENGTH_UPPER = 0f;
        public const float DRINKING_LENGTH_LOWER = -0.15f;
    }
}
