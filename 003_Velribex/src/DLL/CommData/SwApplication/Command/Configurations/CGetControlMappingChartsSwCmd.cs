/*
 * Packs and unpacks the payload of a software command that carries a complete control-mapping
 * configuration. GetSpecificRawData flattens the held CControlMappingCharts into a fixed nested
 * layout: a count field, the ActualControlMapping value, then six mappings. Each mapping has five
 * header integers, six A-side mode maps and six B-side mode maps of stick and button events.
 * DeserializeSpecific walks the same layout from the given index, hands each mapping to
 * DeserializeControlMapping through a shared ref index, and then replaces the held charts. No
 * field markers or lengths are written, so the writer and the reader must keep the same field
 * order and byte widths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Velribex.DLL.CommData.SwApplication.Command.Configurations
{
    public class CGetControlMappingChartsSwCmd : CTalviNiawareCommand
    {
        /// <summary>
        /// Stores the control mapping chart parameter values
        /// </summary>
        private Velribex.DLL.Data.Jaco.Config.CControlMappingCharts m_ControlMappingCharts;

        /// <summary>
        /// Tags the message as GetControlMappingCharts and creates a charts object, so a new
        /// command holds one before any caller assigns another.
        /// </summary>
        public CGetControlMappingChartsSwCmd() : base()
        {
            m_Type = Velribex.DLL.CommData.General.CDataType.SwCommandType.GetControlMappingCharts;

			m_ControlMappingCharts = new Velribex.DLL.Data.Jaco.Config.CControlMappingCharts();
        }

		/// <summary>
		/// Builds the payload by appending each field's serialized bytes in turn with AppendArrays.
		/// Nothing separates the fields, so the order here is the whole format that
		/// DeserializeSpecific relies on.
		/// </summary>
		protected override byte[] GetSpecificRawData()
		{
	
			byte[] rawData = new byte[0];
            // The count goes first. DeserializeSpecific skips it by advancing four bytes rather
            // than reading it, so it must keep a four-byte width for the later offsets to line up.
            rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(Velribex.DLL.Data.Jaco.Config.CControlMappingCharts.CONTROLMAPPING_QUANTITY));
			rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ActualControlMapping));

			// Exactly six mappings are written, whatever the list holds. ControlMapping needs at
			// least six entries, and each needs six A and six B mode maps with six sticks and 26
			// buttons; otherwise the indexing throws.
			for (int i = 0; i < 6; i++)
			{
				rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeAQuantity));
				rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeBQuantity));
				rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ActualModeA));
				rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ActualModeB));
				
				// Mode is cast to int so it is serialized as an integer, matching the reader's
				// ToInt32 conversion back to ControlMappingMode.
				rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((int)m_ControlMappingCharts.ControlMapping[i].Mode));

				// All six A-side mode maps are written first, then the six B-side ones, which is
				// the order the reader fills ModeControlsA and ModeControlsB.
				for (int index = 0; index < 6; index++)
				{
					rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].DiagonalsLocked));
					rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].Expansion));

					// Each stick writes Minus and then Plus cast to byte. The reader advances one
					// byte per value, so the six sticks take 12 bytes.
					for (int j = 0; j < 6; j++)
					{
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].ControlSticks[j].Minus));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].ControlSticks[j].Plus));
					}

					// Each of the 26 buttons writes seven event values as single bytes, in the
					// order OneClick, TwoClick, HoldOneSec, HoldTwoSec, HoldThreeSec, HoldFourSec,
					// HoldDown. By the reader's count that is 182 bytes per mode map.
					for (int j = 0; j < 26; j++)
					{
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].ControlButtons[j].OneClick));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].ControlButtons[j].TwoClick));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].ControlButtons[j].HoldOneSec));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].ControlButtons[j].HoldTwoSec));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].ControlButtons[j].HoldThreeSec));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].ControlButtons[j].HoldFourSec));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].ControlButtons[j].HoldDown));
					}

					// The two Expansion2 entries close each mode map. With the two leading
					// integers, sticks and buttons, the reader consumes 8 + 12 + 182 + 2 = 204
					// bytes per map.
					rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].Expansion2[0]));
					rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsA[index].Expansion2[1]));
				}

				// B-side maps use the same per-map layout as the A side, so a field change must be
				// made in both writer loops and both reader loops.
				for (int m = 0; m < 6; m++)
				{
					rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].DiagonalsLocked));
					rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].Expansion));

					for (int j = 0; j < 6; j++)
					{
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].ControlSticks[j].Minus));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].ControlSticks[j].Plus));
					}

					for (int j = 0; j < 26; j++)
					{
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].ControlButtons[j].OneClick));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].ControlButtons[j].TwoClick));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].ControlButtons[j].HoldOneSec));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].ControlButtons[j].HoldTwoSec));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].ControlButtons[j].HoldThreeSec));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].ControlButtons[j].HoldFourSec));
						rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].ControlButtons[j].HoldDown));
					}

					rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].Expansion2[0]));
					rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsB[m].Expansion2[1]));
				}
			}
				// By the reader's widths, the array holds 8 header bytes plus six mappings of 20 +
				// 12 × 204 = 2468 bytes each, 14816 bytes in all.
				return rawData;
		}

		/// <summary>
		/// Deserializes the specific data of the command.
		/// </summary>
		/// <param name="rawData">The raw data of the command.</param>
		/// <param name="index">The index in the raw data from which the command specific datat is located.</param>
		protected override void DeserializeSpecific(byte[] rawData, int index)
		{
			// The result is built in a local object and assigned to the field only at the end. An
			// exception from a short buffer therefore leaves the previously held charts unchanged.
			Velribex.DLL.Data.Jaco.Config.CControlMappingCharts controlMapping = new Velribex.DLL.Data.Jaco.Config.CControlMappingCharts();
			// Skips the four-byte count written first by GetSpecificRawData. Its value is never
			// read, and exactly six mappings are parsed whatever it holds.
			index += 4;
            controlMapping.ActualControlMapping = BitConverter.ToInt32(rawData, index);
			index += 4;
			// The parsed mappings go into a new list that replaces ControlMapping as a whole,
			// rather than updating the existing entries.
			List<Data.Jaco.Config.CControlMapping> ctrlList = new List<Data.Jaco.Config.CControlMapping>();
			for (int i = 0; i < 6; i++)
			{
				// index is passed by ref, so each call resumes where the previous mapping ended.
				// By the reader's widths, each call moves it forward 2468 bytes.
				ctrlList.Add(DeserializeControlMapping(ref index, rawData));
			}
			controlMapping.ControlMapping = ctrlList;
            m_ControlMappingCharts = controlMapping;
		}

		/// <summary>
		/// Deserializes the control mapping charts.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="cfgMapping">The CFG mapping.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown when data (that is to be deserialized) exceeds the size of the deserialized structure.</exception>
		public Velribex.DLL.Data.Jaco.Config.CControlMapping DeserializeControlMapping(ref int index, byte[] cfgMapping)
		{
			try
			{
                // Reads one mapping starting at index and leaves index just past it, which is how
                // DeserializeSpecific chains its six calls. Because the method is public, it can
                // also be called on its own with any buffer and start offset.
                Velribex.DLL.Data.Jaco.Config.CControlMapping newMapping = new Velribex.DLL.Data.Jaco.Config.CControlMapping();
				System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();

                // The five header integers are read in the writer's order: ModeAQuantity,
                // ModeBQuantity, ActualModeA, ActualModeB, then Mode. Together they take 20 bytes.
                newMapping.ModeAQuantity = BitConverter.ToInt32(cfgMapping, index);
				index += 4;
                newMapping.ModeBQuantity = BitConverter.ToInt32(cfgMapping, index);
				index += 4;
                newMapping.ActualModeA = BitConverter.ToInt32(cfgMapping, index);
				index += 4;
                newMapping.ActualModeB = BitConverter.ToInt32(cfgMapping, index);
				index += 4;
                // Mode is cast directly from the integer read. No check is made that the value is
                // a defined ControlMappingMode member.
                newMapping.Mode = (Data.Jaco.CJacoStructures.ControlMappingMode)BitConverter.ToInt32(cfgMapping, index);
				index += 4;

				// Both sides are collected in new lists, and each is filled with exactly six maps
				// before being attached to newMapping.
				List<Data.Jaco.Config.CControlsModeMap> listControlsModeMapA = new List<Data.Jaco.Config.CControlsModeMap>();
				List<Data.Jaco.Config.CControlsModeMap> listControlsModeMapB = new List<Data.Jaco.Config.CControlsModeMap>();
				for (int i = 0; i < 6; i++)
				{
					Data.Jaco.Config.CControlsModeMap cm = new Data.Jaco.Config.CControlsModeMap();
					cm.DiagonalsLocked = BitConverter.ToInt32(cfgMapping, index);
					index += 4;
					cm.Expansion = BitConverter.ToInt32(cfgMapping, index);
					index += 4;

					List<Data.Jaco.Config.CStickEvents> stickList = new List<Data.Jaco.Config.CStickEvents>();
					for (int j = 0; j < 6; j++)
					{
						Data.Jaco.Config.CStickEvents se = new Data.Jaco.Config.CStickEvents();
						// Only the low-order byte of the converted value is kept, and index then
						// advances one byte, so each stick field is one byte wide.
						se.Minus = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToInt32(cfgMapping, index);
						index += 1;
						se.Plus = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToInt32(cfgMapping, index);
						index += 1;

						stickList.Add(se);
					}
					cm.ControlSticks = stickList;

					List<Data.Jaco.Config.CButtonsEvents> bListEvent = new List<Data.Jaco.Config.CButtonsEvents>();

					// Button events follow the same one-byte rule, using ToChar. Each button has
					// seven values in writer order, so the 26 buttons take 182 bytes.
					for (int j = 0; j < 26; j++)
					{
						Data.Jaco.Config.CButtonsEvents b = new Data.Jaco.Config.CButtonsEvents();
						b.OneClick = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						b.TwoClick = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						b.HoldOneSec = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						b.HoldTwoSec = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						b.HoldThreeSec = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						b.HoldFourSec = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						b.HoldDown = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						bListEvent.Add(b);
					}
					// Expansion2 must already hold at least two elements when CControlsModeMap is
					// constructed, because the code writes into it by index and does not create
					// it.
					cm.Expansion2[0] = (byte)BitConverter.ToChar(cfgMapping, index);
					index += 1;
					cm.Expansion2[1] = (byte)BitConverter.ToChar(cfgMapping, index);
					index += 1;

					cm.ControlButtons = bListEvent;
					// Each completed map has consumed 204 bytes, so the six A-side maps advance
					// index by 1224 bytes in total.
					listControlsModeMapA.Add(cm);
				}

				// The B-side loop repeats the A-side layout exactly and starts right after the
				// last A-side map.
				for (int i = 0; i < 6; i++)
				{
					Data.Jaco.Config.CControlsModeMap cm = new Data.Jaco.Config.CControlsModeMap();
					cm.DiagonalsLocked = BitConverter.ToInt32(cfgMapping, index);
					index += 4;
					cm.Expansion = BitConverter.ToInt32(cfgMapping, index);
					index += 4;

					List<Data.Jaco.Config.CStickEvents> stickList = new List<Data.Jaco.Config.CStickEvents>();
					for (int j = 0; j < 6; j++)
					{
						Data.Jaco.Config.CStickEvents se = new Data.Jaco.Config.CStickEvents();
						se.Minus = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						se.Plus = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;

						stickList.Add(se);
					}
					cm.ControlSticks = stickList;

					List<Data.Jaco.Config.CButtonsEvents> bListEvent = new List<Data.Jaco.Config.CButtonsEvents>();

					for (int j = 0; j < 26; j++)
					{
						Data.Jaco.Config.CButtonsEvents b = new Data.Jaco.Config.CButtonsEvents();
						b.OneClick = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						b.TwoClick = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						b.HoldOneSec = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index); 
						index += 1;
						b.HoldTwoSec = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						b.HoldThreeSec = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						b.HoldFourSec = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						b.HoldDown = (Data.Jaco.CJacoStructures.ControlFunctionnalityValues)(Byte)BitConverter.ToChar(cfgMapping, index);
						index += 1;
						bListEvent.Add(b);
					}
					cm.Expansion2[0] = (byte)BitConverter.ToChar(cfgMapping, index);
					index += 1;
					cm.Expansion2[1] = (byte)BitConverter.ToChar(cfgMapping, index);
					index += 1;

					cm.ControlButtons = bListEvent;
					listControlsModeMapB.Add(cm);
				}

                // Both lists are attached only after both sides have parsed, so a partly read
                // mapping is never returned.
                newMapping.ModeControlsA = listControlsModeMapA;
                newMapping.ModeControlsB = listControlsModeMapB;

				return newMapping;
			}
			catch (ArgumentOutOfRangeException argEx)
			{
				// Each handler rethrows, so a truncated or null buffer surfaces to the caller as
				// the original exception type and no mapping is returned.
				throw argEx;
			}
			catch (ArgumentNullException argNulEx)
			{
				throw argNulEx;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// Gets or Sets the control mapping chart parameter values.
        /// </summary>
        public Velribex.DLL.Data.Jaco.Config.CControlMappingCharts ControlMappingCharts
        {
            // The getter returns the held instance itself, so changes made through it appear in
            // the next GetSpecificRawData. If null is assigned, that call throws
            // NullReferenceException.
            get { return m_ControlMappingCharts; }
            set { m_ControlMappingCharts = value; }
        }
    }
}
