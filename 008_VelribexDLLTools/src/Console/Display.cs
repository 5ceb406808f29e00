/*
 * Dumps the fields of arm configuration, control mapping, position, zone, vector and error objects
 * to the console as "Name = value" lines, with one public static Show overload for each input
 * type. The overloads share no state. Each reads only its arguments and writes straight to
 * System.Console, so calls may come in any order and output appears in call order. Nested
 * collections are walked with index loops and labelled with bracketed index paths, while scalar
 * arrays are printed inline between square brackets. The two error overloads call back into the
 * two-argument Show overloads for each entry of an error's Positions when flagPosition is true.
 */
using System;

using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.Data.Util;
using Velribex.DLL.Data.Jaco.Config;


namespace Velribex.DLL.Tools.Console
{
	/// <summary>
	/// Has only static Show overloads and no fields, so nothing is kept between calls and no
	/// instance is needed. The compiler picks the overload from the argument's static type, so a
	/// value held as object matches none of them and fails to compile. Console calls are written as
	/// System.Console because, inside the enclosing Velribex.DLL.Tools.Console namespace, the bare
	/// name Console would resolve to that namespace and not to the System type.
	/// </summary>
	public class Display
	{
		/// <summary>
		/// Prints the configuration in a fixed order between underscore rules. Each scalar becomes
		/// text through string concatenation, which calls the value's ToString and turns a null
		/// reference into an empty string, so a null ClientName shows as "ClientName = ". A null
		/// config, Expansion or RetractPositions throws NullReferenceException at its first member
		/// access, after all earlier lines have already been written.
		/// </summary>
		public static void Show(CClientConfigurations config)
		{
			// The heading and the closing rule at the end frame the dump, so several
			// configurations printed in a row stay separate.
			System.Console.WriteLine( "_____________________________");
			System.Console.WriteLine( "Client configurations display");
			System.Console.WriteLine( "_____________________________");

			System.Console.WriteLine("AngleRetractedPosition = " + config.AngleRetractedPosition);
			System.Console.WriteLine("ClientName = " + config.ClientName);
			System.Console.WriteLine("ClientNo = " + config.ClientNo);
			System.Console.WriteLine("ComplexRetractActive = " + config.ComplexRetractActive);
			System.Console.WriteLine("DrinkingDistance = " + config.DrinkingDistance);
			System.Console.WriteLine("DrinkingHeight = " + config.DrinkingHeight);
			System.Console.WriteLine("DrinkingLength = " + config.DrinkingLength);

			// Write rather than WriteLine keeps the elements on one line, and the closing
			// bracket's WriteLine ends it. Each element is followed by a comma, including the
			// last, so {1, 2, 3} prints as "Expansion = [1,2,3,]" and an empty array prints as
			// "Expansion = []".
			System.Console.Write("Expansion = [");
			for (int i = 0; i < config.Expansion.Length; i++)
			{
				System.Console.Write(config.Expansion[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("Fingers2and3inverted = " + config.Fingers2and3inverted);
			System.Console.WriteLine("Laterality = " + config.Laterality);
			System.Console.WriteLine("MaxAngularAcceleration = " + config.MaxAngularAcceleration);
			System.Console.WriteLine("MaxAngularSpeed = " + config.MaxAngularSpeed);
			System.Console.WriteLine("MaxForce = " + config.MaxForce);
			System.Console.WriteLine("MaxLinearAcceleration = " + config.MaxLinearAcceleration);
			System.Console.WriteLine("MaxLinearSpeed = " + config.MaxLinearSpeed);
			System.Console.WriteLine("ModelNo = " + config.ModelNo);
			System.Console.WriteLine("Organization = " + config.Organization);

			// Each entry of RetractPositions gets its own block headed by its zero-based index, so
			// two entries give blocks headed "AngleRetractedPosition # 0" and
			// "AngleRetractedPosition # 1". An empty list prints nothing between the Organization
			// and Sensibility lines.
			for (int i = 0; i < config.RetractPositions.Count; i++)
			{
				System.Console.WriteLine("AngleRetractedPosition # " + i);
				// The loop is bounded by Angle.Length and not by NbAngle, so every slot of the
				// array is printed whatever NbAngle holds. NbAngle follows on its own line, so the
				// count and the printed elements can be compared.
				for (int j = 0; j < config.RetractPositions[i].AnglesJoints.Angle.Length; j++)
				{
					System.Console.WriteLine("AnglesJoints.Angle[" + j + "] = " + config.RetractPositions[i].AnglesJoints.Angle[j]);
				}
				System.Console.WriteLine("AnglesJoints.NbAngle = " + config.RetractPositions[i].AnglesJoints.NbAngle);

				// Unlike the top-level Expansion array, finger positions are printed one per line
				// with their index, so an entry with three fingers adds three lines.
				for (int j = 0; j < config.RetractPositions[i].FingerPosition.Length; j++)
				{
					System.Console.WriteLine("FingerPosition[" + j + "] = " + config.RetractPositions[i].FingerPosition[j]);
				}
			}
			// These fields come after the whole retract block, so with many retract positions they
			// appear far below the other scalar settings.
			System.Console.WriteLine("Sensibility = " + config.Sensibility);
			System.Console.WriteLine("SerialNo = " + config.SerialNo);

			System.Console.WriteLine("DeletePreProgrammedPositionsAtRetract = " + config.DeletePreProgrammedPositionsAtRetract);

			// The closing rule is written only once every field has printed, so a dump without it
			// was cut short by an exception.
			System.Console.WriteLine("_____________________________");
		}

		/// <summary>
		/// Prints ActualControlMapping and then, for each entry of ControlMapping, the fields that
		/// Show(CControlMapping) prints, with each label prefixed by the entry's index, for example
		/// "ControlMapping[1].Mode = ...". It writes a header block but no closing rule. A null
		/// list anywhere in the tree throws NullReferenceException partway through, leaving the
		/// earlier lines printed.
		/// </summary>
		public static void Show(CControlMappingCharts controlMappingCharts)
		{
			System.Console.WriteLine( "_____________________________");
			System.Console.WriteLine( "Control Mapping Charts");
			System.Console.WriteLine( "_____________________________");

			System.Console.WriteLine("ActualControlMapping = " + controlMappingCharts.ActualControlMapping);
			// Loops nest as i over mappings, j over ModeControlsA and then ModeControlsB, k over
			// ControlButtons and ControlSticks, and l over Expansion2. Each label repeats every
			// enclosing index, so a line such as
			// ControlMapping[0].ModeControlsA[2].ControlButtons[1].HoldDown can be traced back
			// into the tree.
			for (int i = 0; i < controlMappingCharts.ControlMapping.Count; i++)
			{
				// Marks the start of a mapping. The index is appended without brackets or a space,
				// so the first mapping prints as "ControlMapping0".
				System.Console.WriteLine("ControlMapping" + i);
				System.Console.WriteLine("ControlMapping[" + i + "].ActualModeA = " + controlMappingCharts.ControlMapping[i].ActualModeA);
				System.Console.WriteLine("ControlMapping[" + i + "].ActualModeB = " + controlMappingCharts.ControlMapping[i].ActualModeB);
				System.Console.WriteLine("ControlMapping[" + i + "].Mode = " + controlMappingCharts.ControlMapping[i].Mode);
				System.Console.WriteLine("ControlMapping[" + i + "].ModeAQuantity = " + controlMappingCharts.ControlMapping[i].ModeAQuantity);
				System.Console.WriteLine("ControlMapping[" + i + "].ModeBQuantity = " + controlMappingCharts.ControlMapping[i].ModeBQuantity);

				// All A-side controls are printed before any B-side ones. For each control the
				// order is DiagonalsLocked and Expansion, then Expansion2 inline, then every
				// button's seven fields, then every stick's Minus and Plus.
				for (int j = 0; j < controlMappingCharts.ControlMapping[i].ModeControlsA.Count; j++)
				{

					System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsA[" + j + "].DiagonalsLocked = " + controlMappingCharts.ControlMapping[i].ModeControlsA[j].DiagonalsLocked);
					System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsA[" + j + "].Expansion = " + controlMappingCharts.ControlMapping[i].ModeControlsA[j].Expansion);

					// Expansion2 is printed on one line like the other scalar arrays, with a comma
					// after each element, and the WriteLine of the closing bracket ends the line.
					System.Console.Write("ControlMapping[" + i + "].ModeControlsA[" + j + "].Expansion2[ = ");
					for (int l = 0; l < controlMappingCharts.ControlMapping[i].ModeControlsA[j].Expansion2.Length; l++)
					{
						System.Console.Write(controlMappingCharts.ControlMapping[i].ModeControlsA[j].Expansion2[l] + ",");
					}
					System.Console.WriteLine("]");

					// Each button adds seven lines in a fixed order: HoldDown, HoldFourSec,
					// HoldOneSec, HoldThreeSec, HoldTwoSec, OneClick, TwoClick. A control with
					// three buttons therefore adds 21 lines.
					for (int k = 0; k < controlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons.Count; k++)
					{
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsA[" + j + "].ControlButtons[" + k + "].HoldDown = " + controlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldDown);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsA[" + j + "].ControlButtons[" + k + "].HoldFourSec = " + controlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldFourSec);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsA[" + j + "].ControlButtons[" + k + "].HoldOneSec = " + controlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldOneSec);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsA[" + j + "].ControlButtons[" + k + "].HoldThreeSec = " + controlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldThreeSec);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsA[" + j + "].ControlButtons[" + k + "].HoldTwoSec = " + controlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldTwoSec);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsA[" + j + "].ControlButtons[" + k + "].OneClick = " + controlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].OneClick);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsA[" + j + "].ControlButtons[" + k + "].TwoClick = " + controlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].TwoClick);
					}

					// Each stick adds two lines, Minus then Plus, so a control with six sticks
					// adds twelve lines after its buttons.
					for (int k = 0; k < controlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlSticks.Count; k++)
					{
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsA[" + j + "].ControlSticks[" + k + "].Minus = " + controlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlSticks[k].Minus);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsA[" + j + "].ControlSticks[" + k + "].Plus = " + controlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlSticks[k].Plus);
					}
				}

				// Same layout as the A-side block above, with B in every label. A field added to
				// one block must also be added here and in Show(CControlMapping) to keep the three
				// dumps alike.
				for (int j = 0; j < controlMappingCharts.ControlMapping[i].ModeControlsB.Count; j++)
				{
					System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsB[" + j + "].DiagonalsLocked = " + controlMappingCharts.ControlMapping[i].ModeControlsB[j].DiagonalsLocked);
					System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsB[" + j + "].Expansion = " + controlMappingCharts.ControlMapping[i].ModeControlsB[j].Expansion);

					System.Console.Write("ControlMapping[" + i + "].ModeControlsB[" + j + "].Expansion2[ = ");
					for (int l = 0; l < controlMappingCharts.ControlMapping[i].ModeControlsB[j].Expansion2.Length; l++)
					{
						System.Console.Write(controlMappingCharts.ControlMapping[i].ModeControlsB[j].Expansion2[l] + ",");
					}
					System.Console.WriteLine("]");

					for (int k = 0; k < controlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons.Count; k++)
					{
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsB[" + j + "].ControlButtons[" + k + "].HoldDown = " + controlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldDown);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsB[" + j + "].ControlButtons[" + k + "].HoldFourSec = " + controlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldFourSec);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsB[" + j + "].ControlButtons[" + k + "].HoldOneSec = " + controlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldOneSec);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsB[" + j + "].ControlButtons[" + k + "].HoldThreeSec = " + controlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldThreeSec);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsB[" + j + "].ControlButtons[" + k + "].HoldTwoSec = " + controlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldTwoSec);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsB[" + j + "].ControlButtons[" + k + "].OneClick = " + controlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].OneClick);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsB[" + j + "].ControlButtons[" + k + "].TwoClick = " + controlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].TwoClick);
					}

					for (int k = 0; k < controlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlSticks.Count; k++)
					{
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsB[" + j + "].ControlSticks[" + k + "].Minus = " + controlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlSticks[k].Minus);
						System.Console.WriteLine("ControlMapping[" + i + "].ModeControlsB[" + j + "].ControlSticks[" + k + "].Plus = " + controlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlSticks[k].Plus);
					}
				}
			}
		}

		/// <summary>
		/// Prints one mapping with labels rooted at "ControlMapping." and no index, and without a
		/// header or closing rule, so it can sit inside other output. Its body matches the
		/// per-entry body of Show(CControlMappingCharts), and the two must be changed together to
		/// keep their labels matching.
		/// </summary>
		public static void Show(CControlMapping controlMapping)
		{
			System.Console.WriteLine("ControlMapping.ActualModeA = " + controlMapping.ActualModeA);
			System.Console.WriteLine("ControlMapping.ActualModeB = " + controlMapping.ActualModeB);
			System.Console.WriteLine("ControlMapping.Mode = " + controlMapping.Mode);
			System.Console.WriteLine("ControlMapping.ModeAQuantity = " + controlMapping.ModeAQuantity);
			System.Console.WriteLine("ControlMapping.ModeBQuantity = " + controlMapping.ModeBQuantity);
			// Labels carry only the control index i and the button or stick index k, because there
			// is no outer mapping index here.
			for (int i = 0; i < controlMapping.ModeControlsA.Count; i++)
			{

				System.Console.WriteLine("ControlMapping.ModeControlsA[" + i + "].DiagonalsLocked = " + controlMapping.ModeControlsA[i].DiagonalsLocked);
				System.Console.WriteLine("ControlMapping.ModeControlsA[" + i + "].Expansion = " + controlMapping.ModeControlsA[i].Expansion);

				// The elements go on the same line as the label and each one is followed by a
				// comma.
				System.Console.Write("ControlMapping.ModeControlsA[" + i + "].Expansion2[ = ");
				for (int l = 0; l < controlMapping.ModeControlsA[i].Expansion2.Length; l++)
				{
					System.Console.Write(controlMapping.ModeControlsA[i].Expansion2[l] + ",");
				}
				System.Console.WriteLine("]");

				// Seven lines per button, in the same order as the chart overload, so output from
				// the two overloads can be compared line by line.
				for (int k = 0; k < controlMapping.ModeControlsA[i].ControlButtons.Count; k++)
				{
					System.Console.WriteLine("ControlMapping.ModeControlsA[" + i + "].ControlButtons[" + k + "].HoldDown = " + controlMapping.ModeControlsA[i].ControlButtons[k].HoldDown);
					System.Console.WriteLine("ControlMapping.ModeControlsA[" + i + "].ControlButtons[" + k + "].HoldFourSec = " + controlMapping.ModeControlsA[i].ControlButtons[k].HoldFourSec);
					System.Console.WriteLine("ControlMapping.ModeControlsA[" + i + "].ControlButtons[" + k + "].HoldOneSec = " + controlMapping.ModeControlsA[i].ControlButtons[k].HoldOneSec);
					System.Console.WriteLine("ControlMapping.ModeControlsA[" + i + "].ControlButtons[" + k + "].HoldThreeSec = " + controlMapping.ModeControlsA[i].ControlButtons[k].HoldThreeSec);
					System.Console.WriteLine("ControlMapping.ModeControlsA[" + i + "].ControlButtons[" + k + "].HoldTwoSec = " + controlMapping.ModeControlsA[i].ControlButtons[k].HoldTwoSec);
					System.Console.WriteLine("ControlMapping.ModeControlsA[" + i + "].ControlButtons[" + k + "].OneClick = " + controlMapping.ModeControlsA[i].ControlButtons[k].OneClick);
					System.Console.WriteLine("ControlMapping.ModeControlsA[" + i + "].ControlButtons[" + k + "].TwoClick = " + controlMapping.ModeControlsA[i].ControlButtons[k].TwoClick);
				}

				// Minus is printed before Plus for each stick, matching the chart overload.
				for (int k = 0; k < controlMapping.ModeControlsA[i].ControlSticks.Count; k++)
				{
					System.Console.WriteLine("ControlMapping.ModeControlsA[" + i + "].ControlSticks[" + k + "].Minus = " + controlMapping.ModeControlsA[i].ControlSticks[k].Minus);
					System.Console.WriteLine("ControlMapping.ModeControlsA[" + i + "].ControlSticks[" + k + "].Plus = " + controlMapping.ModeControlsA[i].ControlSticks[k].Plus);
				}
			}

			// Same steps as the A-side loop, applied to ModeControlsB.
			for (int i = 0; i < controlMapping.ModeControlsB.Count; i++)
			{
				System.Console.WriteLine("ControlMapping.ModeControlsB[" + i + "].DiagonalsLocked = " + controlMapping.ModeControlsB[i].DiagonalsLocked);
				System.Console.WriteLine("ControlMapping.ModeControlsB[" + i + "].Expansion = " + controlMapping.ModeControlsB[i].Expansion);

				System.Console.Write("ControlMapping.ModeControlsB[" + i + "].Expansion2[ = ");
				for (int l = 0; l < controlMapping.ModeControlsB[i].Expansion2.Length; l++)
				{
					System.Console.Write(controlMapping.ModeControlsB[i].Expansion2[l] + ",");
				}
				System.Console.WriteLine("]");

				for (int k = 0; k < controlMapping.ModeControlsB[i].ControlButtons.Count; k++)
				{
					System.Console.WriteLine("ControlMapping.ModeControlsB[" + i + "].ControlButtons[" + k + "].HoldDown = " + controlMapping.ModeControlsB[i].ControlButtons[k].HoldDown);
					System.Console.WriteLine("ControlMapping.ModeControlsB[" + i + "].ControlButtons[" + k + "].HoldFourSec = " + controlMapping.ModeControlsB[i].ControlButtons[k].HoldFourSec);
					System.Console.WriteLine("ControlMapping.ModeControlsB[" + i + "].ControlButtons[" + k + "].HoldOneSec = " + controlMapping.ModeControlsB[i].ControlButtons[k].HoldOneSec);
					System.Console.WriteLine("ControlMapping.ModeControlsB[" + i + "].ControlButtons[" + k + "].HoldThreeSec = " + controlMapping.ModeControlsB[i].ControlButtons[k].HoldThreeSec);
					System.Console.WriteLine("ControlMapping.ModeControlsB[" + i + "].ControlButtons[" + k + "].HoldTwoSec = " + controlMapping.ModeControlsB[i].ControlButtons[k].HoldTwoSec);
					System.Console.WriteLine("ControlMapping.ModeControlsB[" + i + "].ControlButtons[" + k + "].OneClick = " + controlMapping.ModeControlsB[i].ControlButtons[k].OneClick);
					System.Console.WriteLine("ControlMapping.ModeControlsB[" + i + "].ControlButtons[" + k + "].TwoClick = " + controlMapping.ModeControlsB[i].ControlButtons[k].TwoClick);
				}

				for (int k = 0; k < controlMapping.ModeControlsB[i].ControlSticks.Count; k++)
				{
					System.Console.WriteLine("ControlMapping.ModeControlsB[" + i + "].ControlSticks[" + k + "].Minus = " + controlMapping.ModeControlsB[i].ControlSticks[k].Minus);
					System.Console.WriteLine("ControlMapping.ModeControlsB[" + i + "].ControlSticks[" + k + "].Plus = " + controlMapping.ModeControlsB[i].ControlSticks[k].Plus);
				}
			}
		}

		/// <summary>
		/// Prints every field of a position snapshot between long underscore rules: scalars as
		/// "Name = value", fixed arrays inline with a comma after each element, and the four nested
		/// groups UserCommand, UserCurrent, UserForce and UserPosition in identical sub-blocks. The
		/// body is line for line the same as Show(CPosition, string) apart from the heading, which
		/// carries no name here, so a change to the field list belongs in both.
		/// </summary>
		public static void Show(CPosition position)
		{
			System.Console.WriteLine( "________________________________________________________________");
			System.Console.WriteLine( "Position display");
			System.Console.WriteLine( "________________________________________________________________");
			System.Console.WriteLine("AccelerationCaptorX = " + position.AccelerationCaptorX);
			System.Console.WriteLine("AccelerationCaptorY = " + position.AccelerationCaptorY);
			System.Console.WriteLine("AccelerationCaptorZ = " + position.AccelerationCaptorZ);
			// ActualLimitation is read nine times through the same property path. If it is null,
			// NullReferenceException is thrown after the three acceleration lines have already
			// been written.
			System.Console.WriteLine("ActualLimitation.AngularAcceleration = " + position.ActualLimitation.AngularAcceleration);
			System.Console.WriteLine("ActualLimitation.AngularForce = " + position.ActualLimitation.AngularForce);
			System.Console.WriteLine("ActualLimitation.AngularSpeed = " + position.ActualLimitation.AngularSpeed);
			System.Console.WriteLine("ActualLimitation.FingersAcceleration = " + position.ActualLimitation.FingersAcceleration);
			System.Console.WriteLine("ActualLimitation.FingersForce = " + position.ActualLimitation.FingersForce);
			System.Console.WriteLine("ActualLimitation.FingersSpeed = " + position.ActualLimitation.FingersSpeed);
			System.Console.WriteLine("ActualLimitation.LinearAcceleration = " + position.ActualLimitation.LinearAcceleration);
			System.Console.WriteLine("ActualLimitation.LinearForce = " + position.ActualLimitation.LinearForce);
			System.Console.WriteLine("ActualLimitation.LinearSpeed = " + position.ActualLimitation.LinearSpeed);

			// Temperature, expansion, increment, button and peripheral arrays all use this inline
			// form. Their loops run to each array's Length, so an empty array prints "[]" and a
			// null one throws.
			System.Console.Write("ActuatorsTemperatures = [");
			for (int i = 0; i < position.ActuatorsTemperatures.Length; i++)
			{
				System.Console.Write(position.ActuatorsTemperatures[i] + ",");
			}
			System.Console.WriteLine("]");

			// A run of single scalar lines follows. Each value becomes text through its own
			// ToString.
			System.Console.WriteLine("AveragePower = " + position.AveragePower);
			System.Console.WriteLine("CodeRevision = " + position.CodeRevision);
			System.Console.WriteLine("CodeVersion = " + position.CodeVersion);
			System.Console.WriteLine("ConnectedJointQuantity = " + position.ConnectedJointQuantity);
			System.Console.WriteLine("ControlMode = " + position.ControlMode);
			System.Console.WriteLine("ControlOperator = " + position.ControlOperator);
			System.Console.WriteLine("CurrentConsumed = " + position.CurrentConsumed);
			System.Console.WriteLine("ExpansionCaptor1 = " + position.ExpansionCaptor1);
			System.Console.WriteLine("ExpansionCaptor2 = " + position.ExpansionCaptor2);
			System.Console.WriteLine("ExpansionCaptor3 = " + position.ExpansionCaptor3);
			System.Console.WriteLine("ExpansionFloat = " + position.ExpansionFloat);
			System.Console.WriteLine("ExpansionLong1 = " + position.ExpansionLong1);

			// The bytes are printed as decimal numbers, one per slot and each followed by a comma,
			// so {0, 16, 255} prints as "[0,16,255,]".
			System.Console.Write("ExpansionsBytes = [");
			for (int i = 0; i < position.ExpansionsBytes.Length; i++)
			{
				System.Console.Write(position.ExpansionsBytes[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("FingersTemperatures = [");
			for (int i = 0; i < position.FingersTemperatures.Length; i++)
			{
				System.Console.Write(position.FingersTemperatures[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("FutureTemperatures = " + position.FutureTemperatures);
			// FutureTemperatures is printed element by element, in the same inline form as the
			// temperature arrays above.
			System.Console.Write("FutureTemperatures = [");
			for (int i = 0; i < position.FutureTemperatures.Length; i++)
			{
				System.Console.Write(position.FutureTemperatures[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("HandMode = " + position.HandMode);
			// IncrementControl and the IncrementFingersControl below are printed as two separate
			// inline arrays, each on its own line.
			System.Console.Write("IncrementControl = [");
			for (int i = 0; i < position.IncrementControl.Length; i++)
			{
				System.Console.Write(position.IncrementControl[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("IncrementFingersControl = [");
			for (int i = 0; i < position.IncrementFingersControl.Length; i++)
			{
				System.Console.Write(position.IncrementFingersControl[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.WriteLine("IndexStartup = " + position.IndexStartup);
			// The six joystick axes are printed one per line. ButtonValue, the array of button
			// readings, follows on a single inline line.
			System.Console.WriteLine("JoystickValue.InclineFB = " + position.JoystickValue.InclineFB);
			System.Console.WriteLine("JoystickValue.InclineLR = " + position.JoystickValue.InclineLR);
			System.Console.WriteLine("JoystickValue.MoveFB = " + position.JoystickValue.MoveFB);
			System.Console.WriteLine("JoystickValue.MoveLR = " + position.JoystickValue.MoveLR);
			System.Console.WriteLine("JoystickValue.PushPull = " + position.JoystickValue.PushPull);
			System.Console.WriteLine("JoystickValue.Rotate = " + position.JoystickValue.Rotate);

			System.Console.Write("JoystickValue.ButtonValue = [");
			for (int i = 0; i < position.JoystickValue.ButtonValue.Length; i++)
			{
				System.Console.Write(position.JoystickValue.ButtonValue[i] + ",");
			}
			System.Console.WriteLine("]");

			// The six error counters are printed in a fixed order, CAN counters first and then SPI
			// counters.
			System.Console.WriteLine("NbErrorsCanExternal = " + position.NbErrorsCanExternal);
			System.Console.WriteLine("NbErrorsCanPrincipal = " + position.NbErrorsCanPrincipal);
			System.Console.WriteLine("NbErrorsSpiExpansion1 = " + position.NbErrorsSpiExpansion1);
			System.Console.WriteLine("NbErrorsSpiExpansion2 = " + position.NbErrorsSpiExpansion2);
			System.Console.WriteLine("NbErrorsSpiExternal = " + position.NbErrorsSpiExternal);
			System.Console.WriteLine("NbErrorsSpiPrincipal = " + position.NbErrorsSpiPrincipal);

			// PeripheralsConnected and PeripheralsDeviceID are printed as separate inline arrays.
			// Lining up elements at the same position across the two lines is left to the reader.
			System.Console.Write("PeripheralsConnected = [");
			for (int i = 0; i < position.PeripheralsConnected.Length; i++)
			{
				System.Console.Write(position.PeripheralsConnected[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("PeripheralsDeviceID = [");
			for (int i = 0; i < position.PeripheralsDeviceID.Length; i++)
			{
				System.Console.Write(position.PeripheralsDeviceID[i] + ",");
			}
			System.Console.WriteLine("]");

			// These scalars come before the status flags, which all read through SystemStatus and
			// so need it to be non-null.
			System.Console.WriteLine("PositionType = " + position.PositionType);
			System.Console.WriteLine("PowerConsumed = " + position.PowerConsumed);
			System.Console.WriteLine("Status = " + position.Status);
			System.Console.WriteLine("SupplyVoltage = " + position.SupplyVoltage);
			// Eleven flags read from SystemStatus, each on its own line. A null SystemStatus
			// throws before any of them is written.
			System.Console.WriteLine("SystemStatus.ArmLaterality) = " + position.SystemStatus.ArmLaterality);
			System.Console.WriteLine("SystemStatus.DrinkingMode) = " + position.SystemStatus.DrinkingMode);
			System.Console.WriteLine("SystemStatus.FingersActive) = " + position.SystemStatus.FingersActive);
			System.Console.WriteLine("SystemStatus.JoystickActive) = " + position.SystemStatus.JoystickActive);
			System.Console.WriteLine("SystemStatus.MajorErrorOccured) = " + position.SystemStatus.MajorErrorOccured);
			System.Console.WriteLine("SystemStatus.RetractStatus) = " + position.SystemStatus.RetractStatus);
			System.Console.WriteLine("SystemStatus.RotationActive) = " + position.SystemStatus.RotationActive);
			System.Console.WriteLine("SystemStatus.TranslationActive) = " + position.SystemStatus.TranslationActive);
			System.Console.WriteLine("SystemStatus.WarningLowVoltage) = " + position.SystemStatus.WarningLowVoltage);
			System.Console.WriteLine("SystemStatus.WarningOverchargeFingers) = " + position.SystemStatus.WarningOverchargeFingers);
			System.Console.WriteLine("SystemStatus.WarningOverchargeForce) = " + position.SystemStatus.WarningOverchargeForce);

			// The three time values are printed as they are, with no formatting applied.
			System.Console.WriteLine("TimeAbsolute = " + position.TimeAbsolute);
			System.Console.WriteLine("TimeFromStartup = " + position.TimeFromStartup);
			System.Console.WriteLine("TimeStampSavings = " + position.TimeStampSavings);
			// Each of the four nested groups prints NbAngle before the Angle elements and
			// NbPosition and NbRotation before the Position and Rotation elements. The element
			// loops stop at the array Length, so the printed counts and the number of printed
			// elements can differ: an NbAngle of 6 with an Angle array of length 7 prints seven
			// values.
			System.Console.WriteLine("UserCommand.AnglesJoints.NbAngle = " + position.UserCommand.AnglesJoints.NbAngle);

			System.Console.Write("UserCommand.AnglesJoints.Angle = [");
			for (int i = 0; i < position.UserCommand.AnglesJoints.Angle.Length; i++)
			{
				System.Console.Write(position.UserCommand.AnglesJoints.Angle[i] + ",");
			}
			System.Console.WriteLine("]");

			// Finger positions of the command group are printed inline, unlike the configuration
			// dump, which prints them one per line.
			System.Console.Write("UserCommand.FingerPosition = [");
			for (int i = 0; i < position.UserCommand.FingerPosition.Length; i++)
			{
				System.Console.Write(position.UserCommand.FingerPosition[i] + ",");
			}
			System.Console.WriteLine("]");

			// HandMode and the two position counts of the command group come before its Position
			// and Rotation arrays.
			System.Console.WriteLine("UserCommand.HandMode = " + position.UserCommand.HandMode);
			System.Console.WriteLine("UserCommand.Position.NbPosition = " + position.UserCommand.Position.NbPosition);
			System.Console.WriteLine("UserCommand.Position.NbRotation = " + position.UserCommand.Position.NbRotation);

			// Position and the Rotation that follows are separate arrays, each printed on its own
			// bracketed line.
			System.Console.Write("UserCommand.Position.Position = [");
			for (int i = 0; i < position.UserCommand.Position.Position.Length; i++)
			{
				System.Console.Write(position.UserCommand.Position.Position[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserCommand.Position.Rotation = [");
			for (int i = 0; i < position.UserCommand.Position.Rotation.Length; i++)
			{
				System.Console.Write(position.UserCommand.Position.Rotation[i] + ",");
			}
			System.Console.WriteLine("]");
			// Spacer1 and Spacer2 end each group, so they mark where one group stops and the next
			// begins.
			System.Console.WriteLine("UserCommand.Position.Spacer1 = " + position.UserCommand.Position.Spacer1);
			System.Console.WriteLine("UserCommand.Position.Spacer2 = " + position.UserCommand.Position.Spacer2);

			// The UserCurrent group follows the same order as UserCommand, so the lines of the two
			// groups line up field by field.
			System.Console.WriteLine("UserCurrent.AnglesJoints.NbAngle = " + position.UserCurrent.AnglesJoints.NbAngle);

			System.Console.Write("UserCurrent.AnglesJoints.Angle = [");
			for (int i = 0; i < position.UserCurrent.AnglesJoints.Angle.Length; i++)
			{
				System.Console.Write(position.UserCurrent.AnglesJoints.Angle[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserCurrent.FingerPosition = [");
			for (int i = 0; i < position.UserCurrent.FingerPosition.Length; i++)
			{
				System.Console.Write(position.UserCurrent.FingerPosition[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserCurrent.HandMode = " + position.UserCurrent.HandMode);
			System.Console.WriteLine("UserCurrent.Position.NbPosition = " + position.UserCurrent.Position.NbPosition);
			System.Console.WriteLine("UserCurrent.Position.NbRotation = " + position.UserCurrent.Position.NbRotation);

			System.Console.Write("UserCurrent.Position.Position = [");
			for (int i = 0; i < position.UserCurrent.Position.Position.Length; i++)
			{
				System.Console.Write(position.UserCurrent.Position.Position[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserCurrent.Position.Rotation = [");
			for (int i = 0; i < position.UserCurrent.Position.Rotation.Length; i++)
			{
				System.Console.Write(position.UserCurrent.Position.Rotation[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserCurrent.Position.Spacer1 = " + position.UserCurrent.Position.Spacer1);
			System.Console.WriteLine("UserCurrent.Position.Spacer2 = " + position.UserCurrent.Position.Spacer2);

			// The UserForce group repeats that order again.
			System.Console.WriteLine("UserForce.AnglesJoints.NbAngle = " + position.UserForce.AnglesJoints.NbAngle);

			System.Console.Write("UserForce.AnglesJoints.Angle = [");
			for (int i = 0; i < position.UserForce.AnglesJoints.Angle.Length; i++)
			{
				System.Console.Write(position.UserForce.AnglesJoints.Angle[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserForce.FingerPosition = [");
			for (int i = 0; i < position.UserForce.FingerPosition.Length; i++)
			{
				System.Console.Write(position.UserForce.FingerPosition[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserForce.HandMode = " + position.UserForce.HandMode);
			System.Console.WriteLine("UserForce.Position.NbPosition = " + position.UserForce.Position.NbPosition);
			System.Console.WriteLine("UserForce.Position.NbRotation = " + position.UserForce.Position.NbRotation);

			System.Console.Write("UserForce.Position.Position = [");
			for (int i = 0; i < position.UserForce.Position.Position.Length; i++)
			{
				System.Console.Write(position.UserForce.Position.Position[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserForce.Position.Rotation = [");
			for (int i = 0; i < position.UserForce.Position.Rotation.Length; i++)
			{
				System.Console.Write(position.UserForce.Position.Rotation[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserForce.Position.Spacer1 = " + position.UserForce.Position.Spacer1);
			System.Console.WriteLine("UserForce.Position.Spacer2 = " + position.UserForce.Position.Spacer2);
			// UserPosition is the last group, and its Spacer2 line is the final field before the
			// closing rule.
			System.Console.WriteLine("UserPosition.AnglesJoints.NbAngle = " + position.UserPosition.AnglesJoints.NbAngle);

			System.Console.Write("UserPosition.AnglesJoints.Angle = [");
			for (int i = 0; i < position.UserPosition.AnglesJoints.Angle.Length; i++)
			{
				System.Console.Write(position.UserPosition.AnglesJoints.Angle[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserPosition.FingerPosition = [");
			for (int i = 0; i < position.UserPosition.FingerPosition.Length; i++)
			{
				System.Console.Write(position.UserPosition.FingerPosition[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserPosition.HandMode = " + position.UserPosition.HandMode);
			System.Console.WriteLine("UserPosition.Position.NbPosition = " + position.UserPosition.Position.NbPosition);
			System.Console.WriteLine("UserPosition.Position.NbRotation = " + position.UserPosition.Position.NbRotation);

			System.Console.Write("UserPosition..Position.Position = [");
			for (int i = 0; i < position.UserPosition.Position.Position.Length; i++)
			{
				System.Console.Write(position.UserPosition.Position.Position[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserPosition.Position.Rotation = [");
			for (int i = 0; i < position.UserPosition.Position.Rotation.Length; i++)
			{
				System.Console.Write(position.UserPosition.Position.Rotation[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserPosition.Position.Spacer1 = " + position.UserPosition.Position.Spacer1);
			System.Console.WriteLine("UserPosition.Position.Spacer2 = " + position.UserPosition.Position.Spacer2);
			// The closing rule is written only after every group has printed, so a dump without it
			// was cut short by an exception.
			System.Console.WriteLine( "________________________________________________________________");
		}

		/// <summary>
		/// Gives the same dump as Show(CPosition) with the caller's name in the heading, so a name
		/// of "# 2" gives "POSITION DISPLAY - # 2", and a null name concatenates as empty, giving
		/// "POSITION DISPLAY - ". The error overloads pass labels such as "# 0" or
		/// "errs[0].Position[1]" as the name when they print the entries of Positions.
		/// </summary>
		public static void Show(CPosition position, string name)
		{
			System.Console.WriteLine( "________________________________________________________________");
			System.Console.WriteLine( "POSITION DISPLAY - "+name);
			System.Console.WriteLine( "________________________________________________________________");
			// From here to the closing rule the lines match the unnamed overload exactly, so the
			// two dumps can be compared line by line.
			System.Console.WriteLine("AccelerationCaptorX = " + position.AccelerationCaptorX);
			System.Console.WriteLine("AccelerationCaptorY = " + position.AccelerationCaptorY);
			System.Console.WriteLine("AccelerationCaptorZ = " + position.AccelerationCaptorZ);
			System.Console.WriteLine("ActualLimitation.AngularAcceleration = " + position.ActualLimitation.AngularAcceleration);
			System.Console.WriteLine("ActualLimitation.AngularForce = " + position.ActualLimitation.AngularForce);
			System.Console.WriteLine("ActualLimitation.AngularSpeed = " + position.ActualLimitation.AngularSpeed);
			System.Console.WriteLine("ActualLimitation.FingersAcceleration = " + position.ActualLimitation.FingersAcceleration);
			System.Console.WriteLine("ActualLimitation.FingersForce = " + position.ActualLimitation.FingersForce);
			System.Console.WriteLine("ActualLimitation.FingersSpeed = " + position.ActualLimitation.FingersSpeed);
			System.Console.WriteLine("ActualLimitation.LinearAcceleration = " + position.ActualLimitation.LinearAcceleration);
			System.Console.WriteLine("ActualLimitation.LinearForce = " + position.ActualLimitation.LinearForce);
			System.Console.WriteLine("ActualLimitation.LinearSpeed = " + position.ActualLimitation.LinearSpeed);

			// Same inline form as above: each element is followed by a comma, so two readings of
			// 30 and 31 print as "[30,31,]".
			System.Console.Write("ActuatorsTemperatures = [");
			for (int i = 0; i < position.ActuatorsTemperatures.Length; i++)
			{
				System.Console.Write(position.ActuatorsTemperatures[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.WriteLine("AveragePower = " + position.AveragePower);
			System.Console.WriteLine("CodeRevision = " + position.CodeRevision);
			System.Console.WriteLine("CodeVersion = " + position.CodeVersion);
			System.Console.WriteLine("ConnectedJointQuantity = " + position.ConnectedJointQuantity);
			System.Console.WriteLine("ControlMode = " + position.ControlMode);
			System.Console.WriteLine("ControlOperator = " + position.ControlOperator);
			System.Console.WriteLine("CurrentConsumed = " + position.CurrentConsumed);
			System.Console.WriteLine("ExpansionCaptor1 = " + position.ExpansionCaptor1);
			System.Console.WriteLine("ExpansionCaptor2 = " + position.ExpansionCaptor2);
			System.Console.WriteLine("ExpansionCaptor3 = " + position.ExpansionCaptor3);
			System.Console.WriteLine("ExpansionFloat = " + position.ExpansionFloat);
			System.Console.WriteLine("ExpansionLong1 = " + position.ExpansionLong1);

			System.Console.Write("ExpansionsBytes = [");
			for (int i = 0; i < position.ExpansionsBytes.Length; i++)
			{
				System.Console.Write(position.ExpansionsBytes[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("FingersTemperatures = [");
			for (int i = 0; i < position.FingersTemperatures.Length; i++)
			{
				System.Console.Write(position.FingersTemperatures[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("FutureTemperatures = " + position.FutureTemperatures);
			System.Console.Write("FutureTemperatures = [");
			for (int i = 0; i < position.FutureTemperatures.Length; i++)
			{
				System.Console.Write(position.FutureTemperatures[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("HandMode = " + position.HandMode);
			System.Console.Write("IncrementControl = [");
			for (int i = 0; i < position.IncrementControl.Length; i++)
			{
				System.Console.Write(position.IncrementControl[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("IncrementFingersControl = [");
			for (int i = 0; i < position.IncrementFingersControl.Length; i++)
			{
				System.Console.Write(position.IncrementFingersControl[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.WriteLine("IndexStartup = " + position.IndexStartup);
			System.Console.WriteLine("JoystickValue.InclineFB = " + position.JoystickValue.InclineFB);
			System.Console.WriteLine("JoystickValue.InclineLR = " + position.JoystickValue.InclineLR);
			System.Console.WriteLine("JoystickValue.MoveFB = " + position.JoystickValue.MoveFB);
			System.Console.WriteLine("JoystickValue.MoveLR = " + position.JoystickValue.MoveLR);
			System.Console.WriteLine("JoystickValue.PushPull = " + position.JoystickValue.PushPull);
			System.Console.WriteLine("JoystickValue.Rotate = " + position.JoystickValue.Rotate);

			System.Console.Write("JoystickValue.ButtonValue = [");
			for (int i = 0; i < position.JoystickValue.ButtonValue.Length; i++)
			{
				System.Console.Write(position.JoystickValue.ButtonValue[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.WriteLine("NbErrorsCanExternal = " + position.NbErrorsCanExternal);
			System.Console.WriteLine("NbErrorsCanPrincipal = " + position.NbErrorsCanPrincipal);
			System.Console.WriteLine("NbErrorsSpiExpansion1 = " + position.NbErrorsSpiExpansion1);
			System.Console.WriteLine("NbErrorsSpiExpansion2 = " + position.NbErrorsSpiExpansion2);
			System.Console.WriteLine("NbErrorsSpiExternal = " + position.NbErrorsSpiExternal);
			System.Console.WriteLine("NbErrorsSpiPrincipal = " + position.NbErrorsSpiPrincipal);

			System.Console.Write("PeripheralsConnected = [");
			for (int i = 0; i < position.PeripheralsConnected.Length; i++)
			{
				System.Console.Write(position.PeripheralsConnected[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("PeripheralsDeviceID = [");
			for (int i = 0; i < position.PeripheralsDeviceID.Length; i++)
			{
				System.Console.Write(position.PeripheralsDeviceID[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.WriteLine("PositionType = " + position.PositionType);
			System.Console.WriteLine("PowerConsumed = " + position.PowerConsumed);
			System.Console.WriteLine("Status = " + position.Status);
			System.Console.WriteLine("SupplyVoltage = " + position.SupplyVoltage);
			System.Console.WriteLine("SystemStatus.ArmLaterality) = " + position.SystemStatus.ArmLaterality);
			System.Console.WriteLine("SystemStatus.DrinkingMode) = " + position.SystemStatus.DrinkingMode);
			System.Console.WriteLine("SystemStatus.FingersActive) = " + position.SystemStatus.FingersActive);
			System.Console.WriteLine("SystemStatus.JoystickActive) = " + position.SystemStatus.JoystickActive);
			System.Console.WriteLine("SystemStatus.MajorErrorOccured) = " + position.SystemStatus.MajorErrorOccured);
			System.Console.WriteLine("SystemStatus.RetractStatus) = " + position.SystemStatus.RetractStatus);
			System.Console.WriteLine("SystemStatus.RotationActive) = " + position.SystemStatus.RotationActive);
			System.Console.WriteLine("SystemStatus.TranslationActive) = " + position.SystemStatus.TranslationActive);
			System.Console.WriteLine("SystemStatus.WarningLowVoltage) = " + position.SystemStatus.WarningLowVoltage);
			System.Console.WriteLine("SystemStatus.WarningOverchargeFingers) = " + position.SystemStatus.WarningOverchargeFingers);
			System.Console.WriteLine("SystemStatus.WarningOverchargeForce) = " + position.SystemStatus.WarningOverchargeForce);

			System.Console.WriteLine("TimeAbsolute = " + position.TimeAbsolute);
			System.Console.WriteLine("TimeFromStartup = " + position.TimeFromStartup);
			System.Console.WriteLine("TimeStampSavings = " + position.TimeStampSavings);
			System.Console.WriteLine("UserCommand.AnglesJoints.NbAngle = " + position.UserCommand.AnglesJoints.NbAngle);

			System.Console.Write("UserCommand.AnglesJoints.Angle = [");
			for (int i = 0; i < position.UserCommand.AnglesJoints.Angle.Length; i++)
			{
				System.Console.Write(position.UserCommand.AnglesJoints.Angle[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserCommand.FingerPosition = [");
			for (int i = 0; i < position.UserCommand.FingerPosition.Length; i++)
			{
				System.Console.Write(position.UserCommand.FingerPosition[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.WriteLine("UserCommand.HandMode = " + position.UserCommand.HandMode);
			System.Console.WriteLine("UserCommand.Position.NbPosition = " + position.UserCommand.Position.NbPosition);
			System.Console.WriteLine("UserCommand.Position.NbRotation = " + position.UserCommand.Position.NbRotation);

			System.Console.Write("UserCommand.Position.Position = [");
			for (int i = 0; i < position.UserCommand.Position.Position.Length; i++)
			{
				System.Console.Write(position.UserCommand.Position.Position[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserCommand.Position.Rotation = [");
			for (int i = 0; i < position.UserCommand.Position.Rotation.Length; i++)
			{
				System.Console.Write(position.UserCommand.Position.Rotation[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserCommand.Position.Spacer1 = " + position.UserCommand.Position.Spacer1);
			System.Console.WriteLine("UserCommand.Position.Spacer2 = " + position.UserCommand.Position.Spacer2);

			System.Console.WriteLine("UserCurrent.AnglesJoints.NbAngle = " + position.UserCurrent.AnglesJoints.NbAngle);

			System.Console.Write("UserCurrent.AnglesJoints.Angle = [");
			for (int i = 0; i < position.UserCurrent.AnglesJoints.Angle.Length; i++)
			{
				System.Console.Write(position.UserCurrent.AnglesJoints.Angle[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserCurrent.FingerPosition = [");
			for (int i = 0; i < position.UserCurrent.FingerPosition.Length; i++)
			{
				System.Console.Write(position.UserCurrent.FingerPosition[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserCurrent.HandMode = " + position.UserCurrent.HandMode);
			System.Console.WriteLine("UserCurrent.Position.NbPosition = " + position.UserCurrent.Position.NbPosition);
			System.Console.WriteLine("UserCurrent.Position.NbRotation = " + position.UserCurrent.Position.NbRotation);

			System.Console.Write("UserCurrent.Position.Position = [");
			for (int i = 0; i < position.UserCurrent.Position.Position.Length; i++)
			{
				System.Console.Write(position.UserCurrent.Position.Position[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserCurrent.Position.Rotation = [");
			for (int i = 0; i < position.UserCurrent.Position.Rotation.Length; i++)
			{
				System.Console.Write(position.UserCurrent.Position.Rotation[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserCurrent.Position.Spacer1 = " + position.UserCurrent.Position.Spacer1);
			System.Console.WriteLine("UserCurrent.Position.Spacer2 = " + position.UserCurrent.Position.Spacer2);

			System.Console.WriteLine("UserForce.AnglesJoints.NbAngle = " + position.UserForce.AnglesJoints.NbAngle);

			System.Console.Write("UserForce.AnglesJoints.Angle = [");
			for (int i = 0; i < position.UserForce.AnglesJoints.Angle.Length; i++)
			{
				System.Console.Write(position.UserForce.AnglesJoints.Angle[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserForce.FingerPosition = [");
			for (int i = 0; i < position.UserForce.FingerPosition.Length; i++)
			{
				System.Console.Write(position.UserForce.FingerPosition[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserForce.HandMode = " + position.UserForce.HandMode);
			System.Console.WriteLine("UserForce.Position.NbPosition = " + position.UserForce.Position.NbPosition);
			System.Console.WriteLine("UserForce.Position.NbRotation = " + position.UserForce.Position.NbRotation);

			System.Console.Write("UserForce.Position.Position = [");
			for (int i = 0; i < position.UserForce.Position.Position.Length; i++)
			{
				System.Console.Write(position.UserForce.Position.Position[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserForce.Position.Rotation = [");
			for (int i = 0; i < position.UserForce.Position.Rotation.Length; i++)
			{
				System.Console.Write(position.UserForce.Position.Rotation[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserForce.Position.Spacer1 = " + position.UserForce.Position.Spacer1);
			System.Console.WriteLine("UserForce.Position.Spacer2 = " + position.UserForce.Position.Spacer2);
			System.Console.WriteLine("UserPosition.AnglesJoints.NbAngle = " + position.UserPosition.AnglesJoints.NbAngle);

			System.Console.Write("UserPosition.AnglesJoints.Angle = [");
			for (int i = 0; i < position.UserPosition.AnglesJoints.Angle.Length; i++)
			{
				System.Console.Write(position.UserPosition.AnglesJoints.Angle[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserPosition.FingerPosition = [");
			for (int i = 0; i < position.UserPosition.FingerPosition.Length; i++)
			{
				System.Console.Write(position.UserPosition.FingerPosition[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserPosition.HandMode = " + position.UserPosition.HandMode);
			System.Console.WriteLine("UserPosition.Position.NbPosition = " + position.UserPosition.Position.NbPosition);
			System.Console.WriteLine("UserPosition.Position.NbRotation = " + position.UserPosition.Position.NbRotation);

			System.Console.Write("UserPosition..Position.Position = [");
			for (int i = 0; i < position.UserPosition.Position.Position.Length; i++)
			{
				System.Console.Write(position.UserPosition.Position.Position[i] + ",");
			}
			System.Console.WriteLine("]");

			System.Console.Write("UserPosition.Position.Rotation = [");
			for (int i = 0; i < position.UserPosition.Position.Rotation.Length; i++)
			{
				System.Console.Write(position.UserPosition.Position.Rotation[i] + ",");
			}
			System.Console.WriteLine("]");
			System.Console.WriteLine("UserPosition.Position.Spacer1 = " + position.UserPosition.Position.Spacer1);
			System.Console.WriteLine("UserPosition.Position.Spacer2 = " + position.UserPosition.Position.Spacer2);
			System.Console.WriteLine( "________________________________________________________________");
		}

		/// <summary>
		/// Prints a blank line and then the array on one line, with " , " between elements and no
		/// trailing separator. With flagHexa set, values use uppercase hexadecimal with no prefix
		/// or padding, so {10, 255, -1} prints as "[A , FF , FFFFFFFF]", negative values showing
		/// their 32-bit two's-complement form. Without it, the same array prints "[10 , 255 , -1]".
		/// An empty array prints "[]", and a null one throws when Length is read, after the blank
		/// line.
		/// </summary>
		public static void Show(Int32[] array, bool flagHexa)
		{
			System.Console.WriteLine("");
			System.Console.Write("[");
			for (int i = 0; i < array.Length; i++)
			{
				// The first element is handled on its own so that the separator goes between
				// elements instead of after each one, unlike the comma lists in the other
				// overloads.
				if (i == 0)
				{
					if (flagHexa)
					{
						// The "X" format gives uppercase hexadecimal digits with no leading zeros,
						// so 4096 prints as 1000 and 0 prints as 0.
						System.Console.Write(array[i].ToString("X"));
					}
					else
					{
						System.Console.Write(array[i]);
					}
				}
				else
				{
					if (flagHexa)
					{
						// Every later element gets the separator in front of it. For {1, 2} the
						// output is "[1 , 2]".
						System.Console.Write(" , " + array[i].ToString("X"));
					}
					else
					{
						System.Console.Write(" , " + array[i]);
					}
				}
			}
			// WriteLine closes the bracket and ends the line, so later output starts on a fresh
			// line.
			System.Console.WriteLine("]");
		}

		/// <summary>
		/// Prints the two counts and then the Position and Rotation elements one per line, each
		/// label prefixed by the caller's name, so "target" yields "target.Position[0] = ...". The
		/// loops run to each array's Length, not to NbPosition or NbRotation. Blank lines frame the
		/// output instead of rules, so several vectors can be listed in a row.
		/// </summary>
		public static void Show(CVectorEuler vector, string name)
		{
			System.Console.WriteLine("");
			System.Console.WriteLine(name + ".NbPosition = " + vector.NbPosition);
			System.Console.WriteLine(name + ".NbRotation = " + vector.NbRotation);
			// With a Position array of length 3 this writes Position[0] through Position[2],
			// whatever NbPosition holds.
			for (int i = 0; i < vector.Position.Length; i++)
			{
				System.Console.WriteLine(name + ".Position[" + i + "] = " + vector.Position[i]);
			}
			for (int i = 0; i < vector.Rotation.Length; i++)
			{
				System.Console.WriteLine(name + ".Rotation[" + i + "] = " + vector.Rotation[i]);
			}
			// The two spacer fields are printed last, after the Rotation elements.
			System.Console.WriteLine(name + ".Spacer1 = " + vector.Spacer1);
			System.Console.WriteLine(name + ".Spacer2 = " + vector.Spacer2);
			System.Console.WriteLine("");
		}

		/// <summary>
		/// Prints NbAngle and then every element of Angle one per line, labelled with the caller's
		/// name. The loop runs to Angle.Length, so an NbAngle of 0 with a six-slot array still
		/// prints six values.
		/// </summary>
		public static void Show(CVectorAngle vector, string name)
		{
			System.Console.WriteLine("");
			System.Console.WriteLine(name + ".NbAngle) = " + vector.NbAngle);
			for (int i = 0; i < vector.Angle.Length; i++)
			{
				System.Console.WriteLine(name + ".Angle[" + i + "] = " + vector.Angle[i]);
			}
			System.Console.WriteLine("");
		}

		/// <summary>
		/// Prints the list's own fields and then each active zone with its limits, its shape and
		/// every point of that shape, each label prefixed by the caller's name. Blank lines frame
		/// the output, and no header or rule is written.
		/// </summary>
		public static void Show(CZoneList zoneList, string name)
		{
			System.Console.WriteLine("");
			System.Console.WriteLine(name + ".Expansion1 = " + zoneList.Expansion1);
			System.Console.WriteLine(name + ".NbZoneActive = " + zoneList.NbZoneActive);
			// The loop is bounded by NbZoneActive and not by the size of Zones, so only the first
			// NbZoneActive zones are printed. NbZoneActive must not exceed the number of entries
			// in Zones, or indexing past the end throws. A count of zero or less prints no zones.
			for (int i = 0; i < zoneList.NbZoneActive; i++)
			{
				// With a name of "zl" and two active zones, labels run from
				// "zl.Zones[0].Expansion1" to "zl.Zones[1]...", each zone printing its full block
				// before the next starts.
				System.Console.WriteLine(name + ".Zones[" + i + "].Expansion1 = " + zoneList.Zones[i].Expansion1);
				System.Console.WriteLine(name + ".Zones[" + i + "].Expansion2 = " + zoneList.Zones[i].Expansion2);
				System.Console.WriteLine(name + ".Zones[" + i + "].ID = " + zoneList.Zones[i].ID);
				// The nine limits are printed in the same order as ActualLimitation in the
				// position dump, so the zone limits and the current limits can be compared line by
				// line.
				System.Console.WriteLine(name + ".Zones[" + i + "].ZoneLimitation.AngularAcceleration = " + zoneList.Zones[i].ZoneLimitation.AngularAcceleration);
				System.Console.WriteLine(name + ".Zones[" + i + "].ZoneLimitation.AngularForce = " + zoneList.Zones[i].ZoneLimitation.AngularForce);
				System.Console.WriteLine(name + ".Zones[" + i + "].ZoneLimitation.AngularSpeed = " + zoneList.Zones[i].ZoneLimitation.AngularSpeed);
				System.Console.WriteLine(name + ".Zones[" + i + "].ZoneLimitation.FingersAcceleration = " + zoneList.Zones[i].ZoneLimitation.FingersAcceleration);
				System.Console.WriteLine(name + ".Zones[" + i + "].ZoneLimitation.FingersForce = " + zoneList.Zones[i].ZoneLimitation.FingersForce);
				System.Console.WriteLine(name + ".Zones[" + i + "].ZoneLimitation.FingersSpeed = " + zoneList.Zones[i].ZoneLimitation.FingersSpeed);
				System.Console.WriteLine(name + ".Zones[" + i + "].ZoneLimitation.LinearAcceleration = " + zoneList.Zones[i].ZoneLimitation.LinearAcceleration);
				System.Console.WriteLine(name + ".Zones[" + i + "].ZoneLimitation.LinearForce = " + zoneList.Zones[i].ZoneLimitation.LinearForce);
				System.Console.WriteLine(name + ".Zones[" + i + "].ZoneLimitation.LinearSpeed = " + zoneList.Zones[i].ZoneLimitation.LinearSpeed);
				System.Console.WriteLine(name + ".Zones[" + i + "].ZoneShape.Expansion1 = " + zoneList.Zones[i].ZoneShape.Expansion1);
				System.Console.WriteLine(name + ".Zones[" + i + "].ZoneShape.ShapeType = " + zoneList.Zones[i].ZoneShape.ShapeType);

				// Unlike the zone loop, the point loop uses the list's Count, so every stored
				// point is printed. Each point gives its two counts, its Position and Rotation
				// elements one per line, and its two spacers.
				for (int k = 0; k < zoneList.Zones[i].ZoneShape.Point.Count; k++)
				{
					System.Console.WriteLine(name + ".Zones[" + i + "].ZoneShape.Point[" + k + "].NbPosition = " + zoneList.Zones[i].ZoneShape.Point[k].NbPosition);
					System.Console.WriteLine(name + ".Zones[" + i + "].ZoneShape.Point[" + k + "].NbRotation = " + zoneList.Zones[i].ZoneShape.Point[k].NbRotation);
					// The index j counts array elements and k counts points, so labels read
					// Point[k].Position[j].
					for (int j = 0; j < zoneList.Zones[i].ZoneShape.Point[k].Position.Length; j++)
					{
						System.Console.WriteLine(name + ".Zones[" + i + "].ZoneShape.Point[" + k + "].Position[" + j + "] = " + zoneList.Zones[i].ZoneShape.Point[k].Position[j]);
					}
					for (int j = 0; j < zoneList.Zones[i].ZoneShape.Point[k].Rotation.Length; j++)
					{
						System.Console.WriteLine(name + ".Zones[" + i + "].ZoneShape.Point[" + k + "].Rotation[" + j + "] = " + zoneList.Zones[i].ZoneShape.Point[k].Rotation[j]);
					}
					System.Console.WriteLine(name + ".Zones[" + i + "].ZoneShape.Point[" + k + "].Spacer1 = " + zoneList.Zones[i].ZoneShape.Point[k].Spacer1);
					System.Console.WriteLine(name + ".Zones[" + i + "].ZoneShape.Point[" + k + "].Spacer2 = " + zoneList.Zones[i].ZoneShape.Point[k].Spacer2);
				}
			}
			// The trailing blank line separates this list from whatever is printed next.
			System.Console.WriteLine("");
		}

		/// <summary>
		/// Prints ErrorCode, then CodeVersion in uppercase hexadecimal (a CodeVersion of 255 prints
		/// as FF), then Buffer inline with a comma after each element. When flagPosition is true it
		/// prints each entry of Positions through the two-argument Show overload picked by the
		/// element type, labelled "# 0", "# 1" and so on. When it is false, Positions is never
		/// read, so a null list causes no exception.
		/// </summary>
		public static void Show(CError error, string name, bool flagPosition)
		{
            System.Console.WriteLine("_____________________________");
            System.Console.WriteLine("Error display");
            System.Console.WriteLine("_____________________________");
            System.Console.WriteLine(name + ".ErrorCode = " + error.ErrorCode);
            // ToString("X") needs CodeVersion to be an integral type. The ErrorCode above is
            // printed with its plain ToString.
            System.Console.WriteLine(name + ".CodeVersion = " + error.CodeVersion.ToString("X"));

            // The buffer line carries no name prefix, so it belongs to the ErrorCode line printed
            // just above it.
            System.Console.Write(".Buffer = [");
            for (int b = 0; b < error.Buffer.Length; b++)
            {
                System.Console.Write(error.Buffer[b] + ",");
            }
            System.Console.WriteLine("]");

            if (flagPosition)
            {
                // Positions are printed in list order. The labels hold only the position index, so
                // dumps of two different errors both start at "# 0".
                for (int p = 0; p < error.Positions.Count; p++)
                {
                    // Overload resolution picks the two-argument Show whose first parameter
                    // matches the element type of Positions, so each entry gets its own headed
                    // dump.
                    Show(error.Positions[p], "# " + p);
                }
            }
		}

		/// <summary>
		/// Prints one header and then each error in list order, with labels that carry the index,
		/// so a name of "errs" gives "errs[0].ErrorCode = ...". It does not call Show(CError, ...),
		/// so its layout differs: there is no header per error and position labels take the form
		/// errs[0].Position[1]. An empty list prints only the header, and a null entry throws when
		/// its ErrorCode is read.
		/// </summary>
		public static void Show(System.Collections.Generic.List<CError> list, string name, bool flagPosition)
		{
			System.Console.WriteLine("_____________________________");
			System.Console.WriteLine( "ERROR LIST DISPLAY");
			System.Console.WriteLine( "_____________________________");

			// Each pass prints one error completely, including its positions when flagPosition is
			// set, before the next error starts.
			for (int i = 0; i < list.Count; i++)
			{
				System.Console.WriteLine(name + "[" + i + "].ErrorCode = " + list[i].ErrorCode);
				// CodeVersion is shown in uppercase hexadecimal, the same as in the single-error
				// overload, so both outputs match for the same error.
				System.Console.WriteLine(name + "[" + i + "].CodeVersion = " + list[i].CodeVersion.ToString("X"));

				// The buffer label carries the error index in brackets but not the name, for
				// example ".Buffer[0] = [".
				System.Console.Write(".Buffer[" + i + "] = [");
				for (int b = 0; b < list[i].Buffer.Length; b++)
				{
					System.Console.Write(list[i].Buffer[b] + ",");
				}
				System.Console.WriteLine("]");

				// When flagPosition is false, the Positions list of each error is never touched.
				if (flagPosition)
				{
					for (int p = 0; p < list[i].Positions.Count; p++)
					{
						// Each position label holds both the error index and the position index,
						// so every position heading stays unique when several errors each have
						// several positions.
						Show(list[i].Positions[p], name + "[" + i + "].Position[" + p + "]");
					}
				}
			}
		}
	}
}
