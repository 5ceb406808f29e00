/*
 * Decides whether configuration objects from the Jaco config namespace still hold factory values,
 * and whether two such objects hold the same content. The two IsDefaultFactory overloads test one
 * object against fixed literals. The three AreEquals overloads walk two objects of the same type
 * in parallel, field by field and element by element, and stop at the first difference. Every
 * method is static and stateless, so calls can come in any order. All comparisons use the == and
 * != operators, so floats must match exactly and lists are compared by position rather than by
 * content regardless of order.
 */
using System;
using System.Linq;
using Velribex.DLL.Data.Jaco.Config;

namespace Velribex.DLL.Tools.JacoStructures
{
    /// <summary>
    /// Holds only static helpers with no fields, so instances of this class carry nothing and the
    /// methods can be called from any thread without coordination on its part.
    /// </summary>
    public class CJacoStructuresToolkit
    {
        /// <summary>
        /// Check if the client list has Factory Values
        /// </summary>
        /// <param name="client">The client configuration to check</param>
        /// <returns>True if default, False if not</returns>
        public static bool IsDefaultFactory(CClientConfigurations client)
        {
            // Starts as true and is only ever cleared, so the result is true exactly when none of
            // the checks below fail; there is no early return, so every field is read even after a
            // mismatch.
            bool result = true;

            // Each check compares one field with its factory literal; a single differing field,
            // for example AngleRetractedPosition at 59, makes the whole result false.
            if (client.AngleRetractedPosition != 60)
            {
                result = false;
            }

            if (client.ClientName != "DefaultClientName")
            {
                result = false;
            }

            if (client.ClientNo != "DefaultClient")
            {
                result = false;
            }

            // The expected strings are compared with the string != operator, so case and length
            // must match exactly; a trailing space or a different spelling counts as non-default.
            if (client.Organization != "DefaultOrganizat")
            {
                result = false;
            }

            // The casts turn the double literals into floats before comparing, so a field written
            // as the float nearest to the literal matches; any value off by even one float step
            // does not count as default.
            if (client.MaxLinearSpeed != (float)0.15)
            {
                result = false;
            }

            if (client.MaxAngularSpeed != (float)0.6)
            {
                result = false;
            }

            if (client.MaxForce != (float)20)
            {
                result = false;
            }

            if (client.MaxLinearAcceleration != (float)0.8)
            {
                result = false;
            }

            if (client.MaxAngularAcceleration != (float)2)
            {
                result = false;
            }

            if (client.Sensibility != 100)
            {
                result = false;
            }

            // Only the right-handed laterality counts as factory; any other enumeration value
            // clears the result.
            if (client.Laterality != Velribex.DLL.Data.Jaco.CJacoStructures.ArmLaterality.RightHandedness)
            {
                result = false;
            }

            if (client.DrinkingHeight != (float)0.06)
            {
                result = false;
            }

            if (client.DrinkingDistance != (float)0.02)
            {
                result = false;
            }

            // These integer-valued flags and lengths must all be zero for the configuration to
            // count as factory.
            if (client.DrinkingLength != 0)
            {
                result = false;
            }

            if (client.Fingers2and3inverted != 0)
            {
                result = false;
            }

            if (client.ComplexRetractActive != 0)
            {
                result = false;
            }

            if (client.DeletePreProgrammedPositionsAtRetract != 0)
            {
                result = false;
            }

            // True only if all seventeen field checks above matched their literals.
            return result;
        }

        /// <summary>
        /// Check is the setting in the zone list is default or not.
        /// </summary>
        /// <param name="list">The list to check.</param>
        /// <returns>True if default, false if not.</returns>
        public static bool IsDefaultFactory(CZoneList list)
        {
            // The initial value is always overwritten by the branch below, so the result depends
            // only on NbZoneActive.
            bool result = true;

            // A zone list counts as factory when it reports no active zones; the Zones collection
            // itself is not inspected, so a list with stored zones but NbZoneActive of 0 still
            // returns true.
            if (list.NbZoneActive == 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// This function check if two passed CZoneList are equal or not.
        /// </summary>
        /// <param name="listA">The first list to test.</param>
        /// <param name="listB">The second list to test.</param>
        /// <returns>True if equal, false if not.</returns>
        public static bool AreEquals(CZoneList listA, CZoneList listB)
        {
            // Never changed below: every mismatch returns false directly, so reaching the end
            // means equality.
            bool result = true;

            // The zone counts must match first, because the loop below indexes both lists with the
            // same i; with counts 3 and 2 the method returns false before any zone is touched.
            if (listA.Zones.Count == listB.Zones.Count)
            {
                // The stored active-zone count is compared separately from Zones.Count, so two
                // lists with the same zones but different NbZoneActive are unequal.
                if (listA.NbZoneActive == listB.NbZoneActive)
                {
                    //Check Expansion1
                    if (listA.Expansion1 != listB.Expansion1)
                    {
                        // Returns as soon as the list-level Expansion1 differs, before any zone is
                        // visited.
                        return false; //Is not equal, return false.
                    }

                    //Check all other values for each zone.
                    for (int i = 0; i < listA.Zones.Count; i++)
                    {
                        //Check Zone ID and Expansions.
                        if ((listA.Zones[i].Expansion1 != listB.Zones[i].Expansion1)
                            || (listA.Zones[i].Expansion2 != listB.Zones[i].Expansion2))
                        {
                            // Zones are matched by index, so the same zones stored in a different
                            // order make the lists unequal.
                            return false; //Is not equal, return false.
                        }

                        // Zone IDs are compared as values at the same index; matching IDs at
                        // different positions do not help.
                        if (listA.Zones[i].ID != listB.Zones[i].ID) //check the zone ID
                        {
                            return false; //Is not equal, return false.
                        }

                        //Check Limitation.
                        if ((listA.Zones[i].ZoneLimitation.AngularAcceleration != listB.Zones[i].ZoneLimitation.AngularAcceleration)
                            || (listA.Zones[i].ZoneLimitation.AngularForce != listB.Zones[i].ZoneLimitation.AngularForce)
                            || (listA.Zones[i].ZoneLimitation.AngularSpeed != listB.Zones[i].ZoneLimitation.AngularSpeed)
                            || (listA.Zones[i].ZoneLimitation.FingersAcceleration != listB.Zones[i].ZoneLimitation.FingersAcceleration)
                            || (listA.Zones[i].ZoneLimitation.FingersForce != listB.Zones[i].ZoneLimitation.FingersForce)
                            || (listA.Zones[i].ZoneLimitation.FingersSpeed != listB.Zones[i].ZoneLimitation.FingersSpeed)
                            || (listA.Zones[i].ZoneLimitation.LinearAcceleration != listB.Zones[i].ZoneLimitation.LinearAcceleration)
                            || (listA.Zones[i].ZoneLimitation.LinearForce != listB.Zones[i].ZoneLimitation.LinearForce)
                            || (listA.Zones[i].ZoneLimitation.LinearSpeed != listB.Zones[i].ZoneLimitation.LinearSpeed))
                        {
                            // All nine limitation values of the zone must match exactly; they are
                            // floats or integers compared with !=, so no tolerance applies.
                            return false; //Is not equal, return false.
                        }

                        //Check Shape.
                        if (listA.Zones[i].ZoneShape.Expansion1 != listB.Zones[i].ZoneShape.Expansion1)
                        {
                            // The shape is compared in two steps: its Expansion1 and type here and
                            // below, then its points.
                            return false; //Is not equal, return false.
                        }

                        // A zone whose shape type differs is unequal even if its point data
                        // happens to match.
                        if (listA.Zones[i].ZoneShape.ShapeType != listB.Zones[i].ZoneShape.ShapeType)
                        {
                            return false; //Is not equal, return false.
                        }

                        // Point counts are checked before the loop so that Point[j] is valid for
                        // both shapes at every j.
                        if (listA.Zones[i].ZoneShape.Point.Count == listB.Zones[i].ZoneShape.Point.Count)
                        {
                            // Each point is compared by its stored position and rotation counts
                            // and its two spacer fields before its coordinate arrays.
                            for (int j = 0; j < listA.Zones[i].ZoneShape.Point.Count; j++)
                            {
                                //Check Position and Rotation Count.
                                if ((listA.Zones[i].ZoneShape.Point[j].NbPosition != listB.Zones[i].ZoneShape.Point[j].NbPosition)
                                    || (listA.Zones[i].ZoneShape.Point[j].NbRotation != listB.Zones[i].ZoneShape.Point[j].NbRotation)
                                    || (listA.Zones[i].ZoneShape.Point[j].Spacer1 != listB.Zones[i].ZoneShape.Point[j].Spacer1)
                                    || (listA.Zones[i].ZoneShape.Point[j].Spacer2 != listB.Zones[i].ZoneShape.Point[j].Spacer2))
                                {
                                    return false; //Is not equal, return false.
                                }

                                // The Position arrays must have equal length so that the element
                                // loop can index both with k.
                                if (listA.Zones[i].ZoneShape.Point[j].Position.Length == listB.Zones[i].ZoneShape.Point[j].Position.Length)
                                {
                                    // Compares coordinates one by one in order; the first
                                    // differing element ends the whole comparison.
                                    for (int k = 0; k < listA.Zones[i].ZoneShape.Point[j].Position.Length; k++)
                                    {
                                        if (listA.Zones[i].ZoneShape.Point[j].Position[k] != listB.Zones[i].ZoneShape.Point[j].Position[k]) //check each position
                                        {
                                            return false; //Is not equal, return false.
                                        }
                                    }

                                    for (int k = 0; k < listA.Zones[i].ZoneShape.Point[j].Position.Length; k++)
                                    {
                                        if (listA.Zones[i].ZoneShape.Point[j].Rotation[k] != listB.Zones[i].ZoneShape.Point[j].Rotation[k]) //check each rotation
                                        {
                                            return false; //Is not equal, return false.
                                        }
                                    }
                                }
                                else
                                {
                                    // Different Position array lengths make the points, and
                                    // therefore the lists, unequal.
                                    return false; //Is not equal, return false.
                                }
                            }
                        }
                        else
                        {
                            // Different point counts in a zone's shape make the lists unequal.
                            return false; //Is not equal, return false.
                        }
                    }
                }
                else
                {
                    // Equal zone counts but different NbZoneActive values land here.
                    return false; //Is not equal, return false.
                }
            }
            else
            {
                // Reached when the two lists hold a different number of zones.
                return false; //Is not equal, return false.
            }

            // Only reached after every zone, shape and point matched, so this always returns true.
            return result;
        }

        /// <summary>
        /// This function check if two passed CClientConfigurations are equal or not.
        /// </summary>
        /// <param name="clientA">The first configuration to test.</param>
        /// <param name="clientB">The second configuration to test.</param>
        /// <returns>True if equal, false if not.</returns>
        public static bool AreEquals(CClientConfigurations clientA, CClientConfigurations clientB)
        {
            // Never cleared; every difference returns false directly, so falling through to the
            // end means the two configurations are equal.
            bool result = true;

            //Test main struct values like retract position and all.
            if (clientA.AngleRetractedPosition != clientB.AngleRetractedPosition)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.ComplexRetractActive != clientB.ComplexRetractActive)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.DrinkingDistance != clientB.DrinkingDistance)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.DrinkingHeight != clientB.DrinkingHeight)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.DrinkingLength != clientB.DrinkingLength)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.DeletePreProgrammedPositionsAtRetract != clientB.DeletePreProgrammedPositionsAtRetract)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.Fingers2and3inverted != clientB.Fingers2and3inverted)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.Laterality != clientB.Laterality)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.MaxAngularAcceleration != clientB.MaxAngularAcceleration)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.MaxAngularSpeed != clientB.MaxAngularSpeed)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.MaxForce != clientB.MaxForce)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.MaxLinearAcceleration != clientB.MaxLinearAcceleration)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.MaxLinearSpeed != clientB.MaxLinearSpeed)
            {
                return false; //Is not equal, return false.
            }
            if (clientA.Sensibility != clientB.Sensibility)
            {
                return false; //Is not equal, return false.
            }

            // The Expansion arrays must have the same length before the byte-by-byte loop can
            // index both with i.
            if (clientA.Expansion.Length != clientB.Expansion.Length)
            {
                return false; //Is not equal, return false.
            }
            // Byte order matters: the same bytes in a different order are unequal.
            for (int i = 0; i < clientA.Expansion.Length; i++) //Check each bytes.
            {
                if (clientA.Expansion[i] != clientB.Expansion[i])
                {
                    return false; //Is not equal, return false.
                }
            }

            // Retract positions are compared by index, so this count check keeps
            // RetractPositions[i] valid for both sides.
            if (clientA.RetractPositions.Count != clientB.RetractPositions.Count)
            {
                return false; //Is not equal, return false.
            }

            //Check each retract predefined position.
            for (int i = 0; i < clientA.RetractPositions.Count; i++)
            {
                // For each retract position, its hand mode, position type and delay are compared
                // before its joint angles, finger positions and pose.
                if ((clientA.RetractPositions[i].HandMode != clientB.RetractPositions[i].HandMode)
                    || (clientA.RetractPositions[i].PositionType != clientB.RetractPositions[i].PositionType)
                    || (clientA.RetractPositions[i].Delay != clientB.RetractPositions[i].Delay))
                {
                    return false; //Is not equal, return false.
                }

                // The stored angle count is compared on its own, apart from the length of the
                // Angle array checked next.
                if (clientA.RetractPositions[i].AnglesJoints.NbAngle != clientB.RetractPositions[i].AnglesJoints.NbAngle)
                {
                    return false; //Is not equal, return false.
                }

                // Equal lengths are required so the loop below can read Angle[j] from both sides.
                if (clientA.RetractPositions[i].AnglesJoints.Angle.Length != clientB.RetractPositions[i].AnglesJoints.Angle.Length)
                {
                    return false; //Is not equal, return false.
                }

                // Angles are compared exactly and in order; for example, {10, 20} and {20, 10} are
                // unequal.
                for (int j = 0; j < clientA.RetractPositions[i].AnglesJoints.Angle.Length; j++)
                {
                    if (clientA.RetractPositions[i].AnglesJoints.Angle[j] != clientB.RetractPositions[i].AnglesJoints.Angle[j])
                    { 
                        return false; //Is not equal, return false.
                    }
                }

                // The finger position arrays are checked for length and then element by element,
                // like the angles.
                if (clientA.RetractPositions[i].FingerPosition.Length != clientB.RetractPositions[i].FingerPosition.Length)
                {
                    return false; //Is not equal, return false.
                }

                for (int j = 0; j < clientA.RetractPositions[i].FingerPosition.Length; j++)
                {
                    if (clientA.RetractPositions[i].FingerPosition[j] != clientB.RetractPositions[i].FingerPosition[j])
                    {
                        return false; //Is not equal, return false.
                    }
                }

                // The pose's position and rotation counts and its two spacers are compared before
                // its Position and Rotation arrays.
                if ((clientA.RetractPositions[i].Position.NbPosition != clientB.RetractPositions[i].Position.NbPosition)
                    || (clientA.RetractPositions[i].Position.NbRotation != clientB.RetractPositions[i].Position.NbRotation)
                    || (clientA.RetractPositions[i].Position.Spacer1 != clientB.RetractPositions[i].Position.Spacer1)
                    || (clientA.RetractPositions[i].Position.Spacer2 != clientB.RetractPositions[i].Position.Spacer2))
                {
                    return false; //Is not equal, return false.
                }

                // The Position and Rotation arrays each get their own length check, so a
                // difference in either array's size makes the configurations unequal.
                if (clientA.RetractPositions[i].Position.Position.Length != clientB.RetractPositions[i].Position.Position.Length)
                {
                    return false; //Is not equal, return false.
                }

                for (int j = 0; j < clientA.RetractPositions[i].Position.Position.Length; j++)
                {
                    if (clientA.RetractPositions[i].Position.Position[j] != clientB.RetractPositions[i].Position.Position[j])
                    {
                        return false; //Is not equal, return false.
                    }
                }

                if (clientA.RetractPositions[i].Position.Rotation.Length != clientB.RetractPositions[i].Position.Rotation.Length)
                {
                    return false; //Is not equal, return false.
                }

                for (int j = 0; j < clientA.RetractPositions[i].Position.Rotation.Length; j++)
                {
                    if (clientA.RetractPositions[i].Position.Rotation[j] != clientB.RetractPositions[i].Position.Rotation[j])
                    {
                        return false; //Is not equal, return false.
                    }
                }
            }

            // Only reached when every scalar field, every expansion byte and every retract
            // position matched, so this is always true.
            return result;
        }

        /// <summary>
        /// This function check if two passed CControlMappingCharts are equal or not.
        /// </summary>
        /// <param name="mappingA">The first mapping to test.</param>
        /// <param name="mappingB">The second mapping to test.</param>
        /// <returns>True if equal, false if not.</returns>
        public static bool AreEquals(CControlMappingCharts mappingA, CControlMappingCharts mappingB)
        {
            // Like the other AreEquals overloads, this is never set to false; any difference
            // returns false at once.
            bool result = true;

            // The charts must hold the same number of control mappings, since the loop indexes
            // both lists by the same i.
            if (mappingA.ControlMapping.Count != mappingB.ControlMapping.Count)
            {
                return false; //Return false.
            }

            // Mappings are paired by position, so the same mappings in a different order make the
            // charts unequal.
            for (int i = 0; i < mappingA.ControlMapping.Count; i++)
            {
                #region struct CControlMapping [mode]
                
                // The mode and the two stored quantities must match before the per-mode control
                // lists are examined; the quantities are compared apart from the Count of the
                // lists below.
                if ((mappingA.ControlMapping[i].Mode != mappingB.ControlMapping[i].Mode)
                    || (mappingA.ControlMapping[i].ModeAQuantity != mappingB.ControlMapping[i].ModeAQuantity)
                    || (mappingA.ControlMapping[i].ModeBQuantity != mappingB.ControlMapping[i].ModeBQuantity))
                {
                    return false; //Return false.
                }

                #region struct ModeAQuantity
                // The A controls are compared first; the B block below repeats the same steps for
                // ModeControlsB.
                if (mappingA.ControlMapping[i].ModeControlsA.Count == mappingB.ControlMapping[i].ModeControlsA.Count)
                {

                    // Each A control is compared by its diagonal lock and expansion, then its
                    // Expansion2 bytes, sticks and buttons, in that order.
                    for (int j = 0; j < mappingA.ControlMapping[i].ModeControlsA.Count; j++)
                    {
                        if ((mappingA.ControlMapping[i].ModeControlsA[j].DiagonalsLocked != mappingB.ControlMapping[i].ModeControlsA[j].DiagonalsLocked)
                            || (mappingA.ControlMapping[i].ModeControlsA[j].Expansion != mappingB.ControlMapping[i].ModeControlsA[j].Expansion))
                        {
                            return false; //Return false.
                        }

                        // Expansion2 must have equal length on both sides before the element loop
                        // indexes it.
                        if (mappingA.ControlMapping[i].ModeControlsA[j].Expansion2.Length == mappingB.ControlMapping[i].ModeControlsA[j].Expansion2.Length)
                        {
                            for (int k = 0; k < mappingA.ControlMapping[i].ModeControlsA[j].Expansion2.Length; k++)
                            {
                                if (mappingA.ControlMapping[i].ModeControlsA[j].Expansion2[k] != mappingB.ControlMapping[i].ModeControlsA[j].Expansion2[k])
                                {
                                    return false; //Return false.
                                }
                            }
                        }
                        else
                        {
                            return false; //Return false.
                        }

                        // Sticks are compared by index, each by its Minus and Plus assignments.
                        if (mappingA.ControlMapping[i].ModeControlsA[j].ControlSticks.Count == mappingB.ControlMapping[i].ModeControlsA[j].ControlSticks.Count)
                        {
                            for (int k = 0; k < mappingA.ControlMapping[i].ModeControlsA[j].ControlSticks.Count; k++)
                            {
                                if ((mappingA.ControlMapping[i].ModeControlsA[j].ControlSticks[k].Minus != mappingB.ControlMapping[i].ModeControlsA[j].ControlSticks[k].Minus)
                                    || (mappingA.ControlMapping[i].ModeControlsA[j].ControlSticks[k].Plus != mappingB.ControlMapping[i].ModeControlsA[j].ControlSticks[k].Plus))
                                {
                                    return false; //Return false.
                                }
                            }
                        }
                        else
                        {
                            return false; //Return false.
                        }

                        // Buttons are compared by index, and each button's seven action fields
                        // must all match.
                        if (mappingA.ControlMapping[i].ModeControlsA[j].ControlButtons.Count == mappingB.ControlMapping[i].ModeControlsA[j].ControlButtons.Count)
                        {
                            for (int k = 0; k < mappingA.ControlMapping[i].ModeControlsA[j].ControlButtons.Count; k++)
                            {
                                if ((mappingA.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldDown != mappingB.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldDown)
                                    || (mappingA.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldFourSec != mappingB.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldFourSec)
                                    || (mappingA.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldOneSec != mappingB.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldOneSec)
                                    || (mappingA.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldThreeSec != mappingB.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldThreeSec)
                                    || (mappingA.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldTwoSec != mappingB.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldTwoSec)
                                    || (mappingA.ControlMapping[i].ModeControlsA[j].ControlButtons[k].OneClick != mappingB.ControlMapping[i].ModeControlsA[j].ControlButtons[k].OneClick)
                                    || (mappingA.ControlMapping[i].ModeControlsA[j].ControlButtons[k].TwoClick != mappingB.ControlMapping[i].ModeControlsA[j].ControlButtons[k].TwoClick))
                                {
                                    return false; //Return false.
                                }
                            }
                        }
                        else
                        {
                            return false; //Return false.
                        }
                    }
                }
                else
                {
                    // Different ModeControlsA counts for the same mapping make the charts unequal.
                    return false; //Return false.
                }
                #endregion struct ModeAQuantity

                #region struct ModeBQuantity
                // Same walk as for ModeControlsA: count, then for each control its flags,
                // Expansion2 bytes, sticks and buttons.
                if (mappingA.ControlMapping[i].ModeControlsB.Count == mappingB.ControlMapping[i].ModeControlsB.Count)
                {

                    for (int j = 0; j < mappingA.ControlMapping[i].ModeControlsB.Count; j++)
                    {
                        if ((mappingA.ControlMapping[i].ModeControlsB[j].DiagonalsLocked != mappingB.ControlMapping[i].ModeControlsB[j].DiagonalsLocked)
                            || (mappingA.ControlMapping[i].ModeControlsB[j].Expansion != mappingB.ControlMapping[i].ModeControlsB[j].Expansion))
                        {
                            return false; //Return false.
                        }

                        if (mappingA.ControlMapping[i].ModeControlsB[j].Expansion2.Length == mappingB.ControlMapping[i].ModeControlsB[j].Expansion2.Length)
                        {
                            for (int k = 0; k < mappingA.ControlMapping[i].ModeControlsB[j].Expansion2.Length; k++)
                            {
                                if (mappingA.ControlMapping[i].ModeControlsB[j].Expansion2[k] != mappingB.ControlMapping[i].ModeControlsB[j].Expansion2[k])
                                {
                                    return false; //Return false.
                                }
                            }
                        }
                        else
                        {
                            return false; //Return false.
                        }

                        if (mappingA.ControlMapping[i].ModeControlsB[j].ControlSticks.Count == mappingB.ControlMapping[i].ModeControlsB[j].ControlSticks.Count)
                        {
                            for (int k = 0; k < mappingA.ControlMapping[i].ModeControlsB[j].ControlSticks.Count; k++)
                            {
                                if ((mappingA.ControlMapping[i].ModeControlsB[j].ControlSticks[k].Minus != mappingB.ControlMapping[i].ModeControlsB[j].ControlSticks[k].Minus)
                                    || (mappingA.ControlMapping[i].ModeControlsB[j].ControlSticks[k].Plus != mappingB.ControlMapping[i].ModeControlsB[j].ControlSticks[k].Plus))
                                {
                                    return false; //Return false.
                                }
                            }
                        }
                        else
                        {
                            return false; //Return false.
                        }

                        if (mappingA.ControlMapping[i].ModeControlsB[j].ControlButtons.Count == mappingB.ControlMapping[i].ModeControlsB[j].ControlButtons.Count)
                        {
                            for (int k = 0; k < mappingA.ControlMapping[i].ModeControlsB[j].ControlButtons.Count; k++)
                            {
                                if ((mappingA.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldDown != mappingB.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldDown)
                                    || (mappingA.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldFourSec != mappingB.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldFourSec)
                                    || (mappingA.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldOneSec != mappingB.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldOneSec)
                                    || (mappingA.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldThreeSec != mappingB.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldThreeSec)
                                    || (mappingA.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldTwoSec != mappingB.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldTwoSec)
                                    || (mappingA.ControlMapping[i].ModeControlsB[j].ControlButtons[k].OneClick != mappingB.ControlMapping[i].ModeControlsB[j].ControlButtons[k].OneClick)
                                    || (mappingA.ControlMapping[i].ModeControlsB[j].ControlButtons[k].TwoClick != mappingB.ControlMapping[i].ModeControlsB[j].ControlButtons[k].TwoClick))
                                {
                                    return false; //Return false.
                                }
                            }
                        }
                        else
                        {
                            return false; //Return false.
                        }
                    }
                }
                else
                {
                    // Different ModeControlsB counts for the same mapping make the charts unequal.
                    return false; //Return false.
                }
                #endregion
                #endregion struct CControlMapping
            }

            // Only reached when every mapping and its A and B controls matched, so this always
            // returns true.
            return result;
        }
    }
}
