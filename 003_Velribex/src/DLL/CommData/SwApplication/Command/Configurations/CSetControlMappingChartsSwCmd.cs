/*
 * Builds and parses the payload of the command that sets control mapping charts.
 * GetSpecificRawData flattens m_ControlMappingCharts into bytes in a fixed nested order: a count,
 * the ActualControlMapping value, then six mappings. Each mapping holds five integers followed by
 * six A mode maps and six B mode maps of stick and button assignments. DeserializeSpecific
 * reverses that layout and hands each mapping to DeserializeControlMapping, which advances a
 * shared index by reference so each call starts where the previous one ended. The write order and
 * the read order must match field by field, or every value after the first difference is read from
 * the wrong offset.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Velribex.DLL.CommData.General;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using System.Diagnostics;
using Velribex.DLL.Tools.Data;


namespace Velribex.DLL.CommData.SwApplication.Command.Configurations
{
    /// <summary>
    /// Class contains commands to write in order to manage control mapping.
    /// </summary>
    public class CSetControlMappingChartsSwCmd:CTalviNiawareCommand
    {
        /// <summary>
        /// Chart that GetSpecificRawData walks and DeserializeSpecific replaces. The constructor
        /// creates it, so it is only null if a caller assigns null through the ControlMappingCharts
        /// property.
        /// </summary>
        private CControlMappingCharts m_ControlMappingCharts;

        #region Constructors & Destructor
        /// <summary>
        /// Initializes a new instance of the CSetControlMappingChartsSwCmd class.
        /// </summary>
        public CSetControlMappingChartsSwCmd()
        {
            m_Type = CDataType.SwCommandType.SetControlMappingCharts;
            m_ControlMappingCharts = new CControlMappingCharts();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Each field is appended with AppendArrays and rawData is reassigned to the combined
        /// result after every call. The nested loops index 6 mappings, 6 mode maps per side, 6
        /// sticks and 26 buttons per map, so the chart must hold at least that many of each or
        /// indexing throws.
        /// </summary>
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];
            
            // Control mapping count
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(CControlMappingCharts.CONTROLMAPPING_QUANTITY));

            // Actual Control Mapping
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ActualControlMapping));

            // The bounds are fixed at six rather than taken from CONTROLMAPPING_QUANTITY or the
            // list sizes, which matches the six mappings DeserializeSpecific reads back.
            for (int i = 0; i < 6; i++)
            {
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeAQuantity));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeBQuantity));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ActualModeA));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ActualModeB));
                // Mode is written as its int value; the reader casts the Int32 it reads back to
                // ControlMappingMode.
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((int)m_ControlMappingCharts.ControlMapping[i].Mode));

                // Six A mode maps, each written as DiagonalsLocked, Expansion, the stick pairs,
                // the button sets and two Expansion2 entries. The B loop below repeats the same
                // layout.
                for (int j = 0; j < 6; j++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].DiagonalsLocked));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].Expansion));

                    for (int k = 0; k < 6; k++)
                    {
                        // The cast to byte makes each stick assignment one byte on the wire, and
                        // the reader advances one byte per value.
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlSticks[k].Minus));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlSticks[k].Plus));
                    }

                    for (int k = 0; k < 26; k++)
                    {
                        // Seven one-byte assignments per button in this fixed order. 26 buttons
                        // make 182 bytes per mode map, the amount the reader consumes.
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].OneClick));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].TwoClick));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldOneSec));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldTwoSec));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldThreeSec));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldFourSec));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldDown));
                    }

                    // Only the first two Expansion2 entries are written, matching the two bytes
                    // the reader takes.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].Expansion2[0]));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsA[j].Expansion2[1]));
                }

                // Same layout as the A loop but taken from ModeControlsB. A and B blocks have the
                // same shape, so only their position tells them apart.
                for (int j = 0; j < 6; j++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].DiagonalsLocked));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].Expansion));

                    for (int k = 0; k < 6; k++)
                    {
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlSticks[k].Minus));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlSticks[k].Plus));
                    }

                    for (int k = 0; k < 26; k++)
                    {
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].OneClick));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].TwoClick));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldOneSec));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldTwoSec));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldThreeSec));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldFourSec));
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((byte)m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldDown));
                    }

                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].Expansion2[0]));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ControlMappingCharts.ControlMapping[i].ModeControlsB[j].Expansion2[1]));
                }
            }

            return rawData;
        }

        /// <summary>
        /// index arrives by value, so the advances made through the ref calls below stay local to
        /// this method.
        /// </summary>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // The new chart is assigned to m_ControlMappingCharts only at the end, so an exception
            // partway through leaves the previous chart in place.
            CControlMappingCharts mapping = new CControlMappingCharts();

            // The count that GetSpecificRawData writes is skipped unread, so exactly six mappings
            // are read whatever value it holds.
            index += 4; // count

            mapping.ActualControlMapping = BitConverter.ToInt32(rawData, index);
            index += 4;

            List<CControlMapping> cm = new List<CControlMapping>();

            // Each call consumes 2468 bytes: 20 for the five leading integers plus 12 mode maps of
            // 204 bytes. After the loop, index has moved 8 + 6 × 2468 = 14816 bytes past its
            // start.
            for (int i = 0; i < 6; i++)
            {
                cm.Add(DeserializeControlMapping(ref index, rawData));
            }

            mapping.ControlMapping = cm;

            m_ControlMappingCharts = mapping;

        }

        /// <summary>
        /// Reads one mapping starting at index and leaves index just past it, so consecutive calls
        /// walk consecutive mappings. Being public, it can also be called with any buffer and
        /// offset.
        /// </summary>
        public CControlMapping DeserializeControlMapping(ref int index, byte[] cfgMapping)
        {
            // Every catch rethrows, so a null array or one too short for the bytes read reaches
            // the caller, and no partial mapping is returned.
            try
            {
                CControlMapping controlMapping = new CControlMapping();

                ASCIIEncoding enc = new ASCIIEncoding();

                // BitConverter reads in the machine's byte order, which must match the order the
                // writer used.
                controlMapping.ModeAQuantity = BitConverter.ToInt32(cfgMapping, index);
                index = index + 4;

                controlMapping.ModeBQuantity = BitConverter.ToInt32(cfgMapping, index);
                index = index + 4;

                controlMapping.ActualModeA = BitConverter.ToInt32(cfgMapping, index);
                index = index + 4;

                controlMapping.ActualModeB = BitConverter.ToInt32(cfgMapping, index);
                index = index + 4;

                // The integer is cast without a range check, so an unknown value is kept as an
                // undefined ControlMappingMode.
                controlMapping.Mode = (CJacoStructures.ControlMappingMode)(BitConverter.ToInt32(cfgMapping, index));
                index = index + 4;

                List<CControlsModeMap> controlModesA = new List<CControlsModeMap>();
                List<CControlsModeMap> controlModesB = new List<CControlsModeMap>();

                for (int i = 0; i < 6; i++)
                {
                    // Each mode map occupies 204 bytes: 4 + 4 for the two integers, 6 × 2 for
                    // sticks, 26 × 7 for buttons and 2 for Expansion2.
                    CControlsModeMap mapA = new CControlsModeMap();

                    mapA.DiagonalsLocked = BitConverter.ToInt32(cfgMapping, index);
                    index = index + 4;

                    mapA.Expansion = BitConverter.ToInt32(cfgMapping, index);
                    index = index + 4;

                    // Stick Controls
                    List<CStickEvents> controlSticksA = new List<CStickEvents>();

                    for (int j = 0; j < 6; j++)
                    {
                        CStickEvents stickEventA = new CStickEvents();

                        // ToInt32 reads four bytes, but the byte cast keeps only the low-order
                        // one, which on a little-endian machine is the byte at index. The index
                        // then moves by one, so the next value starts at the following byte.
                        stickEventA.Minus = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToInt32(cfgMapping, index));
                        index = index + 1;
                        stickEventA.Plus = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToInt32(cfgMapping, index));
                        index = index + 1;

                        controlSticksA.Add(stickEventA);
                    }

                    mapA.ControlSticks = controlSticksA;

                    // Button Controls
                    List<CButtonsEvents> controlButtonsA = new List<CButtonsEvents>();

                    for (int j = 0; j < 26; j++)
                    {
                        CButtonsEvents btnEventA = new CButtonsEvents();

                        // ToChar reads two bytes as one UTF-16 unit, and the byte cast keeps its
                        // low-order byte, the one at index on a little-endian machine. Only one
                        // byte is consumed per value.
                        btnEventA.OneClick = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventA.TwoClick = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventA.HoldOneSec = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventA.HoldTwoSec = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventA.HoldThreeSec = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventA.HoldFourSec = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventA.HoldDown = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;

                        controlButtonsA.Add(btnEventA);
                    }

                    // Stored into the Expansion2 array that mapA already holds; no new array is
                    // assigned.
                    mapA.Expansion2[0] = (byte)(BitConverter.ToChar(cfgMapping, index));
                    index = index + 1;
                    mapA.Expansion2[1] = (byte)(BitConverter.ToChar(cfgMapping, index));                    
                    index = index + 1;
                    
                    mapA.ControlButtons = controlButtonsA;

                    controlModesA.Add(mapA);
                }

                //Process Mode B

                for (int i = 0; i < 6; i++)
                {
                    CControlsModeMap mapB = new CControlsModeMap();

                    mapB.DiagonalsLocked = BitConverter.ToInt32(cfgMapping, index);
                    index = index + 4;

                    mapB.Expansion = BitConverter.ToInt32(cfgMapping, index);
                    index = index + 4;

                    // Stick Controls
                    List<CStickEvents> controlSticksB = new List<CStickEvents>();

                    for (int j = 0; j < 6; j++)
                    {
                        CStickEvents stickEventB = new CStickEvents();

                        // Side B reads stick values through ToChar where side A uses ToInt32. On a
                        // little-endian machine both give the byte at index.
                        stickEventB.Minus = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        stickEventB.Plus = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;

                        controlSticksB.Add(stickEventB);
                    }

                    mapB.ControlSticks = controlSticksB;

                    // Button Controls
                    List<CButtonsEvents> controlButtonsB = new List<CButtonsEvents>();

                    for (int j = 0; j < 26; j++)
                    {
                        CButtonsEvents btnEventB = new CButtonsEvents();

                        btnEventB.OneClick = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventB.TwoClick = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventB.HoldOneSec = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventB.HoldTwoSec = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventB.HoldThreeSec = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventB.HoldFourSec = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;
                        btnEventB.HoldDown = (CJacoStructures.ControlFunctionnalityValues)((byte)BitConverter.ToChar(cfgMapping, index));
                        index = index + 1;

                        controlButtonsB.Add(btnEventB);
                    }

                    mapB.Expansion2[0] = (byte)(BitConverter.ToChar(cfgMapping, index));
                    index = index + 1;
                    mapB.Expansion2[1] = (byte)(BitConverter.ToChar(cfgMapping, index));
                    index = index + 1;

                    mapB.ControlButtons = controlButtonsB;

                    controlModesB.Add(mapB);
                }

                controlMapping.ModeControlsA = controlModesA;
                controlMapping.ModeControlsB = controlModesB;

                return controlMapping;
                
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw ex;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set this before serializing. After DeserializeSpecific runs, it returns the newly parsed
        /// chart.
        /// </summary>
        public CControlMappingCharts ControlMappingCharts
        {
            get { return m_ControlMappingCharts; }
            set { m_ControlMappingCharts = value; }
        }
        #endregion
    }
}
