using System;

namespace Velribex.DLL.Tools.String
{
    public class CStringCompare
    {
        /// <summary>
        /// Check if the passed version is in-between two others.
        /// </summary>
        /// <param name="ToCompare">The version to compare ex: 01.07.00.</param>
        /// <param name="TargetMin">The minimum version to compare ex: 01.06.16.</param>
        /// <param name="TargetMax">The maximum version to compare ex: 01.07.01.</param>
        /// <returns>True if the version is in-between, false if not.</returns>
        public static bool IsBetween(string ToCompare, string TargetMin, string TargetMax)
        {
            bool result = false;

            // Removes the periods
            ToCompare = ToCompare.Replace(".", "");
            TargetMin = TargetMin.Replace(".", "");
            TargetMax = TargetMax.Replace(".", "");

            if (IsVersionGreater(ToCompare, TargetMin) && IsVersionLesser(ToCompare, TargetMax))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Check if the passed version is in-between two others or equal to one of them.
        /// </summary>
        /// <param name="ToCompare">The version to compare ex: 01.07.00.</param>
        /// <param name="TargetMin">The minimum version to compare ex: 01.06.16.</param>
        /// <param name="TargetMax">The maximum version to compare ex: 01.07.01.</param>
        /// <returns>True if the version is between a minimum and maximum or equal to one of them, false if not.</returns>
        public static bool IsBetweenIncluded(string ToCompare, string TargetMin, string TargetMax)
        {
            bool result = false;

            // Removes the periods
            ToCompare = ToCompare.Replace(".", "");
            TargetMin = TargetMin.Replace(".", "");
            TargetMax = TargetMax.Replace(".", "");
            if (IsVersionGreaterEqual(ToCompare, TargetMin) && IsVersionLesserEqual(ToCompare, TargetMax))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Check if the passed version is equal to others.
        /// </summary>
        /// <param name="ToCompare">Version to compare ex:01.07.00.</param>
        /// <param name="Target">Version to compare ex:01.07.00.</param>
        /// <returns>True if the version is equal to the other, false if not.</returns>
        public static bool IsVersionEqual(string ToCompare, string Target)
        {
            bool result = true;

            // Removes the periods
            string target = Target.Replace(".", "");
            string tocompare = ToCompare.Replace(".", "");

            // Sets the version in variables.
            int firstItemToCompare = -1;
            int secondItemToCompare = -1;
            int thirdItemToCompare = -1;

            int firstItemTarget = -1;
            int secondItemTarget = -1;
            int thirdItemTarget = -1;


            // Both variables must follow this format 01.02.03, cannot have 2 digits major and 1 digit minor 10.6.28
            // We need 6 digits for the compare
            if (tocompare.Length == 5)
            {
                firstItemToCompare = int.Parse(tocompare.Substring(0, 1));
                secondItemToCompare = int.Parse(tocompare.Substring(1, 2));
                thirdItemToCompare = int.Parse(tocompare.Substring(3, 2));
            }
            else if (tocompare.Length == 6)
            {
                firstItemToCompare = int.Parse(tocompare.Substring(0, 2));
                secondItemToCompare = int.Parse(tocompare.Substring(2, 2));
                thirdItemToCompare = int.Parse(tocompare.Substring(4, 2));
            }

            if (target.Length == 5)
            {
                firstItemTarget = int.Parse(target.Substring(0, 1));
                secondItemTarget = int.Parse(target.Substring(1, 2));
                thirdItemTarget = int.Parse(target.Substring(3, 2));
            }
            else if (target.Length == 6)
            {
                firstItemTarget = int.Parse(target.Substring(0, 2));
                secondItemTarget = int.Parse(target.Substring(2, 2));
                thirdItemTarget = int.Parse(target.Substring(4, 2));
            }

            // Check specific item by item
            if (firstItemToCompare != firstItemTarget || secondItemToCompare != secondItemTarget || thirdItemToCompare != thirdItemTarget || (firstItemToCompare == -1 && tocompare != target))
            {
                result = false;
            }

            return result;            
        }

        /// <summary>
        /// Check if the passed version is superior or equal to the other.
        /// </summary>
        /// <param name="ToCompare">Version to compare ex:01.07.00.</param>
        /// <param name="Target">Version to compare ex:01.07.00.</param>
        /// <returns>True if the version is greater or equal to the target, false if not.</returns>
        public static bool IsVersionGreaterEqual(string ToCompare, string Target)
        {
            bool result = false;

            // Removes the periods
            string target = Target.Replace(".", "");
            string tocompare = ToCompare.Replace(".", "");

            int firstItemToCompare = -1;
            int secondItemToCompare = -1;
            int thirdItemToCompare = -1;

            int firstItemTarget = -1;
            int secondItemTarget = -1;
            int thirdItemTarget = -1;


            // Both variables must follow this format 01.02.03, cannot have 2 digits major and 1 digit minor 10.6.28
            // We need 6 digits for the compare
            if (tocompare.Length == 5)
            {
                firstItemToCompare = int.Parse(tocompare.Substring(0, 1));
                secondItemToCompare = int.Parse(tocompare.Substring(1, 2));
                thirdItemToCompare = int.Parse(tocompare.Substring(3, 2));
            }
            else
            {
                firstItemToCompare = int.Parse(tocompare.Substring(0, 2));
                secondItemToCompare = int.Parse(tocompare.Substring(2, 2));
                thirdItemToCompare = int.Parse(tocompare.Substring(4, 2));
            }

            if (target.Length == 5)
            {
                firstItemTarget = int.Parse(target.Substring(0, 1));
                secondItemTarget = int.Parse(target.Substring(1, 2));
                thirdItemTarget = int.Parse(target.Substring(3, 2));
            }
            else
            {
                firstItemTarget = int.Parse(target.Substring(0, 2));
                secondItemTarget = int.Parse(target.Substring(2, 2));
                thirdItemTarget = int.Parse(target.Substring(4, 2));
            }


            // Check specific item by item
            if (firstItemToCompare > firstItemTarget)
            {
                result = true;
            }
            else if (firstItemToCompare == firstItemTarget)
            {
                if (secondItemToCompare > secondItemTarget)
                {
                    result = true;
                }
                else if (secondItemToCompare == secondItemTarget)
                {
                    if (thirdItemToCompare >= thirdItemTarget)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Check if the passed version is greater then the other.
        /// </summary>
        /// <param name="ToCompare">Version to compare ex:01.07.00.</param>
        /// <param name="Target">Version to compare ex:01.07.00.</param>
        /// <returns>True if the first version is greater than the second one, false if not.</returns>
        public static bool IsVersionGreater(string ToCompare, string Target)
        {
            bool result = false;

            // Removes the periods
            string target = Target.Replace(".", "");
            string tocompare = ToCompare.Replace(".", "");

            int firstItemToCompare = -1;
            int secondItemToCompare = -1;
            int thirdItemToCompare = -1;

            int firstItemTarget = -1;
            int secondItemTarget = -1;
            int thirdItemTarget = -1;

            // Both variables must follow this format 01.02.03, cannot have 2 digits major and 1 digit minor 10.6.28
            // We need 6 digits for the compare
            if (tocompare.Length == 5)
            {
                firstItemToCompare = int.Parse(tocompare.Substring(0, 1));
                secondItemToCompare = int.Parse(tocompare.Substring(1, 2));
                thirdItemToCompare = int.Parse(tocompare.Substring(3, 2));
            }
            else
            {
                firstItemToCompare = int.Parse(tocompare.Substring(0, 2));
                secondItemToCompare = int.Parse(tocompare.Substring(2, 2));
                thirdItemToCompare = int.Parse(tocompare.Substring(4, 2));
            }

            if (target.Length == 5)
            {
                firstItemTarget = int.Parse(target.Substring(0, 1));
                secondItemTarget = int.Parse(target.Substring(1, 2));
                thirdItemTarget = int.Parse(target.Substring(3, 2));
            }
            else
            {
                firstItemTarget = int.Parse(target.Substring(0, 2));
                secondItemTarget = int.Parse(target.Substring(2, 2));
                thirdItemTarget = int.Parse(target.Substring(4, 2));
            }

            // Check specific item by item
            if (firstItemToCompare > firstItemTarget)
            {
                result = true;
            }
            else if (firstItemToCompare == firstItemTarget)
            {
                if (secondItemToCompare > secondItemTarget)
                {
                    result = true;
                }
                else if (secondItemToCompare == secondItemTarget)
                {
                    if (thirdItemToCompare > thirdItemTarget)
                    {
                        result = true;
                    }
                }
            }

            return result; 
        }

        /// <summary>
        /// Check if the passed version is inferior or equal to the other.
        /// </summary>
        /// <param name="ToCompare">Version to compare ex:01.07.00.</param>
        /// <param name="Target">Version to compare ex:01.07.00.</param>
        /// <returns>True if the version is lesser or equal to the target, false if not.</returns>
        public static bool IsVersionLesserEqual(string ToCompare, string Target)
        {
            bool result = false;

            // Removes the periods
            string target = Target.Replace(".", "");
            string tocompare = ToCompare.Replace(".", "");

            int firstItemToCompare = -1;
            int secondItemToCompare = -1;
            int thirdItemToCompare = -1;

            int firstItemTarget = -1;
            int secondItemTarget = -1;
            int thirdItemTarget = -1;

            // Both variables must follow this format 01.02.03, cannot have 2 digits major and 1 digit minor 10.6.28
            // We need 6 digits for the compare
            if (tocompare.Length == 5)
            {
                firstItemToCompare = int.Parse(tocompare.Substring(0, 1));
                secondItemToCompare = int.Parse(tocompare.Substring(1, 2));
                thirdItemToCompare = int.Parse(tocompare.Substring(3, 2));
            }
            else
            {
                firstItemToCompare = int.Parse(tocompare.Substring(0, 2));
                secondItemToCompare = int.Parse(tocompare.Substring(2, 2));
                thirdItemToCompare = int.Parse(tocompare.Substring(4, 2));
            }

            if (target.Length == 5)
            {
                firstItemTarget = int.Parse(target.Substring(0, 1));
                secondItemTarget = int.Parse(target.Substring(1, 2));
                thirdItemTarget = int.Parse(target.Substring(3, 2));
            }
            else
            {
                firstItemTarget = int.Parse(target.Substring(0, 2));
                secondItemTarget = int.Parse(target.Substring(2, 2));
                thirdItemTarget = int.Parse(target.Substring(4, 2));
            }


            // Check specific item by item
            if (firstItemToCompare < firstItemTarget)
            {
                result = true;
            }
            else if (firstItemToCompare == firstItemTarget)
            {
                if (secondItemToCompare < secondItemTarget)
                {
                    result = true;
                }
                else if (secondItemToCompare == secondItemTarget)
                {
                    if (thirdItemToCompare <= thirdItemTarget)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Check if the passed version is lesser then the other.
        /// </summary>
        /// <param name="ToCompare">Version to compare ex:01.07.00.</param>
        /// <param name="Target">Version to compare ex:01.07.00.</param>
        /// <returns>True if the first version is lesser than the second one, false if not.</returns>
        public static bool IsVersionLesser(string ToCompare, string Target)
        {
            bool result = false;

            // Removes the periods
            string target = Target.Replace(".", "");
            string tocompare = ToCompare.Replace(".", "");

            int firstItemToCompare = -1;
            int secondItemToCompare = -1;
            int thirdItemToCompare = -1;

            int firstItemTarget = -1;
            int secondItemTarget = -1;
            int thirdItemTarget = -1;

            // Both variables must follow this format 01.02.03, cannot have 2 digits major and 1 digit minor 10.6.28
            // We need 6 digits for the compare
            if (tocompare.Length == 5)
            {
                firstItemToCompare = int.Parse(tocompare.Substring(0, 1));
                secondItemToCompare = int.Parse(tocompare.Substring(1, 2));
                thirdItemToCompare = int.Parse(tocompare.Substring(3, 2));
            }
            else
            {
                firstItemToCompare = int.Parse(tocompare.Substring(0, 2));
                secondItemToCompare = int.Parse(tocompare.Substring(2, 2));
                thirdItemToCompare = int.Parse(tocompare.Substring(4, 2));
            }

            if (target.Length == 5)
            {
                firstItemTarget = int.Parse(target.Substring(0, 1));
                secondItemTarget = int.Parse(target.Substring(1, 2));
                thirdItemTarget = int.Parse(target.Substring(3, 2));
            }
            else
            {
                firstItemTarget = int.Parse(target.Substring(0, 2));
                secondItemTarget = int.Parse(target.Substring(2, 2));
                thirdItemTarget = int.Parse(target.Substring(4, 2));
            }

            // Check specific item by item
            if (firstItemToCompare < firstItemTarget)
            {
                result = true;
            }
            else if (firstItemToCompare == firstItemTarget)
            {
                if (secondItemToCompare < secondItemTarget)
                {
                    result = true;
                }
                else if (secondItemToCompare == secondItemTarget)
                {
                    if (thirdItemToCompare < thirdItemTarget)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }
    }
}
