/*
 * Converts the protection-zone list of a GetProtectionZoneList command between a CZoneList object
 * and a flat byte sequence. GetSpecificRawData appends the list header and then exactly ten zones,
 * each with eight shape points, nine limitation values and an expansion value. DeserializeSpecific
 * reads the same field order back into a freshly built CZoneList. Both methods work on m_Zones,
 * which the constructor fills with an initialised list and the Zones property exposes.
 */
using System;
using System.Collections.Generic;

using Velribex.DLL.CommData;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Data;
using Velribex.DLL.Tools.Data;
using Velribex.DLL.Data.Jaco.Config;

namespace Velribex.DLL.CommData.SwApplication.Command.Configurations
{
    public class CGetProtectionZonesSwCmd : CTalviNiawareCommand
    {
        #region ==============================================================Variables

        /// <summary>
        /// Zone list shared by both directions: GetSpecificRawData reads it, DeserializeSpecific
        /// replaces it with a new object, and the Zones property gets or swaps it.
        /// </summary>
        CZoneList m_Zones;
        #endregion =========================================================================

        #region =================================================================Constructors
        /// <summary>
        /// Tags the command with the GetProtectionZoneList type and starts from a CZoneList on
        /// which Init has been called, so serialising right after construction works on that list
        /// rather than on a null reference.
        /// </summary>
        public CGetProtectionZonesSwCmd():base()
        {
            this.m_Type = CDataType.SwCommandType.GetProtectionZoneList;

            m_Zones = new CZoneList();
            m_Zones.Init();
        }

        #endregion =========================================================================
        #region ====================================================================Methodes
        /// <summary>
        /// Appends every field in the order DeserializeSpecific reads them. The loops are fixed at
        /// ten zones, eight points and three components, so m_Zones.Zones must hold at least ten
        /// zones and each shape at least eight points, or the indexing throws. NbZoneActive does
        /// not limit how many zones are written.
        /// </summary>
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];



            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.NbZoneActive));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Expansion1));

            for (int i = 0; i < 10; i++)
            {
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ID));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].Expansion1));
                // The shape type goes out as an int; the reader decodes it and casts it back to
                // ShapeType.
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((int)m_Zones.Zones[i].ZoneShape.ShapeType));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Expansion1));

                for (int j = 0; j < 8; j++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].NbPosition));
                    for (ulong k = 0; k < 3; k++)
                    {
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].Position[k]));
                    }
                    // Spacer1 here and Spacer2 below are written, but DeserializeSpecific skips
                    // four bytes at each of these two slots instead of reading them back.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].Spacer1));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].NbRotation));
                    for (ulong k = 0; k < 3; k++)
                    {
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].Rotation[k]));
                    }
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].Spacer2));
                }
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.LinearSpeed));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.AngularSpeed));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.FingersSpeed));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.LinearForce));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.AngularForce));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.FingersForce));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.LinearAcceleration));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.AngularAcceleration));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.FingersAcceleration));

                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Zones.Zones[i].Expansion2));
            }

            return rawData;
        }

        /// <summary>
        /// Reads from index in the order GetSpecificRawData writes. It consumes 8 header bytes plus
        /// 440 bytes per zone: 16 for ID, Expansion1, shape type and shape Expansion1, then 8
        /// points of 48 bytes, then 36 for the nine limitation floats, then 4 for Expansion2. That
        /// makes 8 + 10 × 440 = 4408 bytes, and a shorter buffer makes BitConverter throw. The
        /// index parameter is a copy, so the caller sees none of these advances.
        /// </summary>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            CZoneList zones  = new CZoneList();

            // NbZoneActive and Expansion1 each take a four-byte slot, but only its first two bytes
            // are decoded, as a 16-bit integer; index still moves by four so the next field stays
            // aligned.
            zones.NbZoneActive = System.BitConverter.ToInt16(rawData, index);   index += 4;
            zones.Expansion1 =   System.BitConverter.ToInt16(rawData, index);   index += 4;

            List<CZone> tmpZones = new List<CZone>();

            for (int i = 0; i < 10; i++)
            {
                CZone zone = new CZone();

                zone.ID =               System.BitConverter.ToInt16(rawData, index);    index += 4;
                // Zone Expansion1 is decoded from all four bytes, whereas ID, the shape type and
                // the shape's Expansion1 use only the first two bytes of their four-byte slots.
                zone.Expansion1 =     System.BitConverter.ToInt32(rawData, index);    index += 4;

                int shapeType =       System.BitConverter.ToInt16(rawData, index);    index += 4;
                // Any 16-bit value converts to ShapeType, including one that matches no named
                // member.
                zone.ZoneShape.ShapeType = (Velribex.DLL.Data.Jaco.CJacoStructures.ShapeType)shapeType;
                zone.ZoneShape.Expansion1 = System.BitConverter.ToInt16(rawData, index);    index += 4;

                for (int j = 0; j < 8; j++)
                {
                    zone.ZoneShape.Point[j].NbPosition =  System.BitConverter.ToUInt64(rawData, index);    index += 8;

                    for (ulong k = 0; k < 3; k++)
                    {
                        zone.ZoneShape.Point[j].Position[k] = System.BitConverter.ToSingle(rawData, index);    index += 4;
                    }

                    // Skips the slot where GetSpecificRawData writes Spacer1, so the new point
                    // keeps the Spacer1 value it was created with; the skip at the end of the
                    // point does the same for Spacer2.
                    index += 4;

                    zone.ZoneShape.Point[j].NbRotation = System.BitConverter.ToUInt64(rawData, index);    index += 8;

                    for (ulong k = 0; k < 3; k++)
                    {
                        zone.ZoneShape.Point[j].Rotation[k] = System.BitConverter.ToSingle(rawData, index);    index += 4;
                    }

                    index += 4;
                }

                zone.ZoneLimitation.LinearSpeed =           System.BitConverter.ToSingle(rawData, index);    index += 4;
                zone.ZoneLimitation.AngularSpeed =          System.BitConverter.ToSingle(rawData, index);    index += 4;
                zone.ZoneLimitation.FingersSpeed =          System.BitConverter.ToSingle(rawData, index);    index += 4;
                zone.ZoneLimitation.LinearForce =           System.BitConverter.ToSingle(rawData, index);    index += 4;
                zone.ZoneLimitation.AngularForce =          System.BitConverter.ToSingle(rawData, index);    index += 4;
                zone.ZoneLimitation.FingersForce =          System.BitConverter.ToSingle(rawData, index);    index += 4;
                zone.ZoneLimitation.LinearAcceleration =    System.BitConverter.ToSingle(rawData, index);    index += 4;
                zone.ZoneLimitation.AngularAcceleration =   System.BitConverter.ToSingle(rawData, index);    index += 4;
                zone.ZoneLimitation.FingersAcceleration =   System.BitConverter.ToSingle(rawData, index);    index += 4;

                zone.Expansion2 =     System.BitConverter.ToInt32(rawData, index);    index += 4;

                tmpZones.Add(zone);
            }

            // m_Zones is replaced only after all ten zones are decoded, so if BitConverter throws
            // on a short buffer the previous list stays in place.
            zones.Zones = tmpZones;

            m_Zones = zones;
        }


        #endregion =========================================================================
        #region ===========================================================Getters / Setters
        /// <summary>
        /// A list assigned here is what the next GetSpecificRawData call writes; a later
        /// DeserializeSpecific call replaces it.
        /// </summary>
        public CZoneList Zones
        {
            get
            {
                return m_Zones;
            }
            set
            {
                m_Zones = value;
            }
        }
        #endregion =========================================================================


    }
}
