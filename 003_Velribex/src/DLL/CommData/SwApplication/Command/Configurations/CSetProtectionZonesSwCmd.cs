/*
 * Builds and parses the payload for a SetProtectionZoneList command. The payload is a fixed-layout
 * block with a zone count, a spare field and exactly ten zones. GetSpecificRawData writes the
 * Zones property field by field through CDataManipulator. DeserializeSpecific walks the same order
 * with BitConverter, keeping a running byte index. Any field that is added, removed or reordered
 * must be changed in both methods together.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.Data.Jaco.Config;

namespace Velribex.DLL.CommData.SwApplication.Command.Configurations
{
    /// <summary>
    /// Set protection zones.
    /// </summary>
    public class CSetProtectionZonesSwCmd : CTalviNiawareCommand
    {
        /// <summary>
        /// Zone list that GetSpecificRawData serializes and DeserializeSpecific replaces wholesale;
        /// it is shared by reference through the Zones property.
        /// </summary>
        private Velribex.DLL.Data.Jaco.Config.CZoneList m_Zones;

        public CSetProtectionZonesSwCmd()
            : base()
        {
            m_Type = General.CDataType.SwCommandType.SetProtectionZoneList;
            // Starts with a new list so the field is not null before a caller sets Zones or a
            // payload is deserialized.
            m_Zones = new Data.Jaco.Config.CZoneList();
        }

        protected override byte[] GetSpecificRawData()
        {
            byte[] RawData = new byte[0];
            RawData =  Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.NbZoneActive));
            RawData =  Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Expansion1));

            // All ten zones are written whatever NbZoneActive holds, so Zones must have at least
            // ten entries and each zone's Point at least eight; the count is sent as a value and
            // does not bound this loop.
            for (int i = 0; i < 10; i++)
            {
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ID));
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].Expansion1));
                // The shape type enum is cast to int so RawSerialize receives a plain integer
                // instead of the enum.
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize((int)m_Zones.Zones[i].ZoneShape.ShapeType));
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Expansion1));
                
                // Each zone carries eight points, each written as a count, three position values,
                // a spacer, a second count, three rotation values and a second spacer, in that
                // order.
                for (int j = 0; j < 8; j++)
                {
                    RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].NbPosition));
                    for (ulong k = 0; k < 3; k++)
                    {
                        RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].Position[k]));
                    }
                    RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].Spacer1));	// Spacing
                    RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].NbRotation));
                    for (ulong k = 0; k < 3; k++)
                    {
                        RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].Rotation[k]));
                    }
                    RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneShape.Point[j].Spacer2));	// spacing
                }

                // Nine limitation values for speed, force and acceleration follow the points, then
                // the zone's trailing Expansion2 field.
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.LinearSpeed));
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.AngularSpeed));
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.FingersSpeed));
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.LinearForce));
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.AngularForce));
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.FingersForce));
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.LinearAcceleration));
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.AngularAcceleration));
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].ZoneLimitation.FingersAcceleration));
                RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_Zones.Zones[i].Expansion2));
            }
            return RawData;
        }

        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // Results go into a fresh CZoneList and are assigned to m_Zones only at the end, so if
            // BitConverter throws on a too-short array partway through, the previous zones stay in
            // place.
            CZoneList Zones = new CZoneList();

            // Each header value is read with ToInt16 from the first two bytes of its slot, then
            // the index moves four bytes, so each header field takes a 4-byte slot.
            Zones.NbZoneActive = System.BitConverter.ToInt16(rawData, index);
            index += 4;
            Zones.Expansion1 = System.BitConverter.ToInt16(rawData, index);
            index += 4;

            List<CZone> ZoneList = new List<CZone>();

            // Exactly ten zones are read. Each zone spans 16 header bytes, eight points of 48
            // bytes (384), and 40 bytes of limits and Expansion2, for 440 bytes per zone. That
            // gives 8 + 4400 = 4408 bytes from the start index.
            for (int i = 0; i < 10; i++)
            {
                // Shape and point values are written into the ZoneShape of this new CZone, so
                // construction must already supply ZoneShape and eight Point entries with Position
                // and Rotation arrays.
                CZone TmpZone = new CZone();
                TmpZone.ID = System.BitConverter.ToInt16(rawData, index);
                index += 4;
                TmpZone.Expansion1 = System.BitConverter.ToInt32(rawData, index);
                index += 4;
                int ShapeType = System.BitConverter.ToInt16(rawData, index);
                index += 4;
                // The integer is cast straight to ShapeType with no range check, so a value
                // outside the enum is kept as-is.
                TmpZone.ZoneShape.ShapeType = (Velribex.DLL.Data.Jaco.CJacoStructures.ShapeType)(ShapeType);
                TmpZone.ZoneShape.Expansion1 = System.BitConverter.ToInt16(rawData, index);
                index += 4;

                for (int j = 0; j < 8; j++)
                {
                    TmpZone.ZoneShape.Point[j].NbPosition = System.BitConverter.ToUInt64(rawData, index);
                    index += sizeof(UInt64);
                    for (ulong k = 0; k < 3; k++)
                    {
                        TmpZone.ZoneShape.Point[j].Position[k] = System.BitConverter.ToSingle(rawData, index);
                        index += sizeof(Single);
                    }
                    // Skipping the 4-byte slot written from Spacer1 keeps the reader aligned, so
                    // NbRotation starts at offset 24 within the point.
                    index += 4;	// spacing
                    TmpZone.ZoneShape.Point[j].NbRotation = System.BitConverter.ToUInt64(rawData, index);
                    index += sizeof(UInt64);
                    for (ulong k = 0; k < 3; k++)
                    {
                        TmpZone.ZoneShape.Point[j].Rotation[k] = System.BitConverter.ToSingle(rawData, index);
                        index += sizeof(Single);
                    }
                    // Skipping Spacer2 brings the index to the next point, 48 bytes after the
                    // start of this one.
                    index += 4; // Spacing
                }

                TmpZone.ZoneLimitation.LinearSpeed = System.BitConverter.ToSingle(rawData, index);
                index += 4;
                TmpZone.ZoneLimitation.AngularSpeed = System.BitConverter.ToSingle(rawData, index);
                index += 4;
                TmpZone.ZoneLimitation.FingersSpeed = System.BitConverter.ToSingle(rawData, index);
                index += 4;
                TmpZone.ZoneLimitation.LinearForce = System.BitConverter.ToSingle(rawData, index);
                index += 4;
                TmpZone.ZoneLimitation.AngularForce = System.BitConverter.ToSingle(rawData, index);
                index += 4;
                TmpZone.ZoneLimitation.FingersForce = System.BitConverter.ToSingle(rawData, index);
                index += 4;
                TmpZone.ZoneLimitation.LinearAcceleration = System.BitConverter.ToSingle(rawData, index);
                index += 4;
                TmpZone.ZoneLimitation.AngularAcceleration = System.BitConverter.ToSingle(rawData, index);
                index += 4;
                TmpZone.ZoneLimitation.FingersAcceleration = System.BitConverter.ToSingle(rawData, index);
                index += 4;
                TmpZone.Expansion2 = System.BitConverter.ToInt32(rawData, index);
                index += 4;

                ZoneList.Add(TmpZone);
            }
            Zones.Zones = ZoneList;
            m_Zones = Zones;
        }
        #region Properties

        /// <summary>
        /// Returns the stored list itself, so edits made through it change what the next
        /// GetSpecificRawData call sends; a null value makes serialization throw on its first
        /// field.
        /// </summary>
        public Velribex.DLL.Data.Jaco.Config.CZoneList Zones
        {
            get { return m_Zones; }
            set { m_Zones = value; }
        }

        #endregion
    }
}
