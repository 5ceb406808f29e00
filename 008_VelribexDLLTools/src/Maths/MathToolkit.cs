namespace Velribex.DLL.Tools.Maths
{
    public class MathToolkit
    {
        /// <summary>
        /// This function converts degrees to radians. 
        /// </summary>
        /// <param name="degree">Degrees.</param>
        /// <returns>Radians.</returns>
        public static float DegToRAD(float degree)
        {
            return 3.1415927f * degree / 180f;  //Return the calculated value.
        }

        /// <summary>
        /// This function convert radians to degrees.
        /// </summary>
        /// <param name="radiant">Radians.</param>
        /// <returns>Degrees.</returns>
        public static float RADToDeg(float radiant)
        {
            return radiant * (float)57.2957795;  //Return the calculated value.
        }

        /// <summary>
        /// Check if the value passed in parameter is between two others numbers, incluse.
        /// </summary>
        /// <param name="value">The value that is check if its between two other one.</param>
        /// <param name="min">The minimum value to compare to.</param>
        /// <param name="max">The maximum value to compare to.</param>
        /// <returns>True if the value is between min and max, false if not.</returns>
        public static bool ValueBetween(float value, float min, float max)
        {
            return ((value >= min) && (value <= max));  //Return the result.
        }
    }
}
