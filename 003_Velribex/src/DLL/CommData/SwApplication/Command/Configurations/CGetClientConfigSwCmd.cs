/*
 * Carries a client configuration record as the payload of a GetClientConfig command and converts
 * it to and from a fixed binary layout. GetSpecificRawData appends the fields in order: five
 * strings, the speed, force and drinking settings, a retract-position count, exactly 20 fixed-size
 * position slots (unused ones filled with fixed values), four trailing settings and 200 expansion
 * floats. DeserializeSpecific walks the same layout with a running index, builds a fresh record
 * and only then replaces m_ClientConfig. The two methods must stay field-for-field in step,
 * because nothing in the byte stream marks where a field begins.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Util;
using Velribex.DLL.Tools.Data;
using Velribex.DLL.Tools.String;

namespace Velribex.DLL.CommData.SwApplication.Command.Configurations
{
    public class CGetClientConfigSwCmd : CProductCommand
    {
        #region -- Member --
        /// <summary>
        /// This record is the source that GetSpecificRawData encodes and the target that
        /// DeserializeSpecific replaces; it is exposed through ClientConfig.
        /// </summary>
        private CClientConfigurations m_ClientConfig;
        #endregion

        #region -- Constructors -- 
        public CGetClientConfigSwCmd()
        {
            m_Type = Velribex.DLL.CommData.General.CDataType.SwCommandType.GetClientConfig;
            // A default record is created so that m_ClientConfig is not null before a
            // configuration is assigned or parsed.
            m_ClientConfig = new CClientConfigurations();
        }
        #endregion

        #region -- Serialisation / Deserialisation --
        protected override byte[] GetSpecificRawData()
        {
            // The five strings go through CJacoStructures.StringFormat and are assigned back
            // before encoding. DeserializeSpecific reads each string as a fixed 20-byte field, so
            // each encoded string must take exactly 20 bytes for every later offset to line up.
            CClientConfigurations configData = m_ClientConfig;
            configData.ClientNo = CJacoStructures.StringFormat(configData.ClientNo);
            configData.ClientName = CJacoStructures.StringFormat(configData.ClientName);
            configData.Organization = CJacoStructures.StringFormat(configData.Organization);
            configData.SerialNo = CJacoStructures.StringFormat(configData.SerialNo);
            configData.ModelNo = CJacoStructures.StringFormat(configData.ModelNo);
            

            byte[] data = new byte[0];
            // At 20 bytes each, the five strings fill payload offsets 0 to 99, which puts
            // Laterality at offset 100.
            data = CDataManipulator.AppendArrays(data, CDataManipulator.StrToByteArray(configData.ClientNo));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.StrToByteArray(configData.ClientName));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.StrToByteArray(configData.Organization));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.StrToByteArray(configData.SerialNo));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.StrToByteArray(configData.ModelNo));
            // Laterality is written as its int value; when reading, 0 and 1 are the only values
            // mapped back.
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)(configData.Laterality)));
            // DeserializeSpecific reads the seven values from MaxLinearSpeed to DrinkingHeight as
            // floats at offsets 104 to 128, ComplexRetractActive as an int at 132 and
            // AngleRetractedPosition as a float at 136.
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.MaxLinearSpeed));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.MaxAngularSpeed));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.MaxLinearAcceleration));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.MaxAngularAcceleration));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.MaxForce));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.Sensibility));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.DrinkingHeight));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.ComplexRetractActive));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.AngleRetractedPosition));
            // The count holds the list's real size and sits at offset 140. The loop below always
            // emits exactly 20 slots, so the slot block has the same length whatever the count; a
            // list longer than 20 has only its first 20 entries written.
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions.Count));
            // Each slot takes 104 bytes: 4 type, 4 delay, 8 position count, 12 position, 4 spacer,
            // 8 rotation count, 12 rotation, 4 spacer, 8 angle count, 24 angles, 4 hand mode and
            // 12 finger values. The 20 slots take 2080 bytes and end at offset 2224.
            for (int i = 0; i < 20; i++)
            {
                if (i < configData.RetractPositions.Count)
                {
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)(configData.RetractPositions[i].PositionType)));
                    // Delay is cast to float so it takes the 4 bytes that ToSingle reads back.
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((float)(configData.RetractPositions[i].Delay)));
                    // NbPosition is read back as a ulong, so this field takes 8 bytes.
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions[i].Position.NbPosition));
                    for (ulong j = 0; j < 3; j++)
                    {
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions[i].Position.Position[j]));
                    }
                    // This spacer follows the three position values and keeps the next 8-byte
                    // count on a multiple of 8 within the slot: 4 + 4 + 8 + 12 = 28, and 4 more
                    // gives 32.
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions[i].Position.Spacer1));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions[i].Position.NbRotation));
                    for (ulong j = 0; j < 3; j++)
                    {
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions[i].Position.Rotation[j]));
                    }
                    // This second 4-byte spacer follows the rotation values and moves the slot
                    // offset from 52 to 56, just before the 8-byte angle count.
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions[i].Position.Spacer1));
                    // Each slot here carries an angle count before its six joint angles; the
                    // trajectory command's layout has no such count.
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions[i].AnglesJoints.NbAngle));
                    for (ulong j = 0; j < 6; j++)
                    {
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions[i].AnglesJoints.Angle[j]));
                    }
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)(configData.RetractPositions[i].HandMode)));
                    // The three finger values bring the slot to its full 104 bytes.
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions[i].FingerPosition[0]));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions[i].FingerPosition[1]));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.RetractPositions[i].FingerPosition[2]));
                }
                else
                {
                    // For a slot past the end of the list, fixed values are written with the same
                    // sizes as a real entry, so later fields keep their offsets. The type field
                    // gets 3, the hand-mode field gets 6, and every other field gets zero.
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(3));
                    // This int 0 fills the Delay position and has the same 4-byte size as a float.
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0UL));
                    for (ulong j = 0; j < 3; j++)
                    {
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0.0f));
                    }
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0.0f));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0UL));
                    for (ulong j = 0; j < 3; j++)
                    {
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0.0f));
                    }
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0.0f));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0UL));
                    for (ulong j = 0; j < 6; j++)
                    {
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0.0f));
                    }
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(6));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0.0f));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0.0f));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0.0f));
                }
            }
            // When Expansion is absent, an array of 200 zeros is supplied so the loop below has
            // values to write. A non-null array with fewer than 200 elements makes that loop throw
            // IndexOutOfRangeException.
            if( configData.Expansion == null )
                configData.Expansion = new float[200];
            // The trailing fields start at offset 2224: DrinkingDistance, Fingers2and3inverted,
            // DrinkingLength and DeletePreProgrammedPositionsAtRetract take 4 bytes each. The
            // expansion block then fills offsets 2240 to 3039, for a 3040-byte payload.
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.DrinkingDistance));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.Fingers2and3inverted));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.DrinkingLength));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.DeletePreProgrammedPositionsAtRetract));
            for (int i = 0; i < 200; i++)
            {
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configData.Expansion[i]));                
            }

            // Padding not required as previously everything is aligned on 32 bits boundaries.

            return data;
        }

        /// <summary>
        /// Parses the payload starting at index into a new record. BitConverter reads values in the
        /// machine's byte order and throws if a field would run past the end of rawData. In that
        /// case m_ClientConfig keeps its previous value, because it is only assigned at the very
        /// end.
        /// </summary>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            CClientConfigurations configData = new CClientConfigurations();
            // Expansion is allocated here because the loop near the end fills it element by
            // element.
            configData.Expansion = new float[200];
            // ASCIIEncoding turns any byte above 127 into '?'.
            ASCIIEncoding enc = new ASCIIEncoding();
            int endStrIndex = CStringParser.GetEndStringIndex(rawData, index, 20);
            // Each string is decoded from all 20 bytes, including any NUL padding; the NULs are
            // trimmed only after the whole payload has been read.
            configData.ClientNo = enc.GetString(rawData, index, 20);
            index += 20;
            configData.ClientName = enc.GetString(rawData, index, 20);
            index += 20;
            configData.Organization = enc.GetString(rawData, index, 20);
            index += 20;
            configData.SerialNo = enc.GetString(rawData, index, 20);
            index += 20;
            configData.ModelNo = enc.GetString(rawData, index, 20);
            index += 20;
            int lat = System.BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            // Only 0 and 1 are mapped; any other value leaves Laterality as the
            // CClientConfigurations constructor set it.
            switch (lat)
            {
                case 0:
                    configData.Laterality = CJacoStructures.ArmLaterality.RightHandedness;
                    break;
                case 1:
                    configData.Laterality = CJacoStructures.ArmLaterality.LeftHandedness;
                    break;
            }
            configData.MaxLinearSpeed = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            configData.MaxAngularSpeed = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            configData.MaxLinearAcceleration = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            configData.MaxAngularAcceleration = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            configData.MaxForce = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            configData.Sensibility = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            configData.DrinkingHeight = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            configData.ComplexRetractActive = System.BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            configData.AngleRetractedPosition = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            // count decides how many of the 20 slots become entries. A value of 0 or below skips
            // them all, and a value above 20 still yields at most 20 entries.
            int count = System.BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            // Clearing first keeps list positions equal to slot numbers, so RetractPositions[i]
            // below is always the entry just added.
            configData.RetractPositions.Clear();
            for (int i = 0; i < 20; i++)
            {
                if (i < count)
                {
                    configData.RetractPositions.Add(new CUserPosition());
                    configData.RetractPositions[i].PositionType = (CJacoStructures.PositionType)System.BitConverter.ToInt32(rawData, index);
                    index += sizeof(int);
                    configData.RetractPositions[i].Delay = System.BitConverter.ToSingle(rawData, index);
                    index += sizeof(float);
                    // A new CVectorEuler is created for each entry before its position and
                    // rotation are filled in.
                    configData.RetractPositions[i].Position = new CVectorEuler();
                    configData.RetractPositions[i].Position.NbPosition = System.BitConverter.ToUInt64(rawData, index);
                    index += sizeof(ulong);
                    for (ulong j = 0; j < 3; j++)
                    {
                        configData.RetractPositions[i].Position.Position[j] = System.BitConverter.ToSingle(rawData, index);
                        index += sizeof(float);
                    }
                    // Skips the 4-byte spacer that follows the position values.
                    index += sizeof(float);
                    configData.RetractPositions[i].Position.NbRotation = System.BitConverter.ToUInt64(rawData, index);
                    index += sizeof(ulong);
                    for (ulong j = 0; j < 3; j++)
                    {
                        configData.RetractPositions[i].Position.Rotation[j] = System.BitConverter.ToSingle(rawData, index);
                        index += sizeof(float);
                    }
                    // Skips the spacer that follows the rotation values.
                    index += sizeof(float);
                    configData.RetractPositions[i].AnglesJoints = new CVectorAngle();
                    configData.RetractPositions[i].AnglesJoints.NbAngle = System.BitConverter.ToUInt64(rawData, index);
                    index += sizeof(ulong);
                    for (ulong j = 0; j < 6; j++)
                    {
                        configData.RetractPositions[i].AnglesJoints.Angle[j] = System.BitConverter.ToSingle(rawData, index);
                        index += sizeof(float);
                    }
                    configData.RetractPositions[i].HandMode = (CJacoStructures.HandMode)System.BitConverter.ToInt32(rawData, index);
                    index += sizeof(int);
                    configData.RetractPositions[i].FingerPosition[0] = System.BitConverter.ToSingle(rawData, index);
                    index += sizeof(float);
                    configData.RetractPositions[i].FingerPosition[1] = System.BitConverter.ToSingle(rawData, index);
                    index += sizeof(float);
                    configData.RetractPositions[i].FingerPosition[2] = System.BitConverter.ToSingle(rawData, index);
                    index += sizeof(float);
                }
                else
                {
                    // Slots at or beyond count are stepped over field by field. This moves index
                    // by the same 104 bytes a real entry uses, so the trailing fields are still
                    // found at the right offset.
                    index += sizeof(int);//-- CUserPosition[i].PositionType
                    index += sizeof(float); //-- CUserPosition[i].Delay

                    index += sizeof(ulong); //-- CUserPosition[i].Position.NbPosition
                    for (ulong j = 0; j < 3; j++)
                    {
                        index += sizeof(float); //--CUserPosition[i].Position.Position[j]
                    }
                    index += sizeof(float); //-- CUserPosition[i].Position.Spacer1

                    index += sizeof(ulong);
                    for (ulong j = 0; j < 3; j++)
                    {
                        index += sizeof(float);
                    }
                    index += sizeof(float);

                    index += sizeof(ulong);
                    for (ulong j = 0; j < 6; j++)
                    {
                        index += sizeof(float);
                    }

                    index += sizeof(int); //--CUserPosition[i].HandMode
                    index += sizeof(float); //--CUserPosition[i].FingerPosition[0]
                    index += sizeof(float); //--CUserPosition[i].FingerPosition[1]
                    index += sizeof(float); //--CUserPosition[i].FingerPosition[2]
                }  
            }
            // After the 20 slots, index is 2224 bytes past its starting value, which is the offset
            // of DrinkingDistance.
            configData.DrinkingDistance = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            configData.Fingers2and3inverted = System.BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            configData.DrinkingLength = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            configData.DeletePreProgrammedPositionsAtRetract = System.BitConverter.ToInt32(rawData, index);
            index += sizeof(int);
            // The 200 expansion floats take the last 800 bytes of the payload.
            for (ulong i = 0; i < 200; i++)
            {
                configData.Expansion[i] = System.BitConverter.ToSingle(rawData, index);
                index += sizeof(float);
            }
            // Padding not required as previously everything is aligned on 32 bits boundaries.

            //--Clear the strings
            if (configData.ClientNo.IndexOf('\0') >= 0)
                configData.ClientNo = configData.ClientNo.Remove(configData.ClientNo.IndexOf('\0'));
            // Each string is cut at its first NUL, which drops the field's padding; a string with
            // no NUL keeps all 20 characters.
            if (configData.ClientName.IndexOf('\0') >= 0)
                configData.ClientName = configData.ClientName.Remove(configData.ClientName.IndexOf('\0'));
            if (configData.Organization.IndexOf('\0') >= 0)
                configData.Organization = configData.Organization.Remove(configData.Organization.IndexOf('\0'));
            if (configData.SerialNo.IndexOf('\0') >= 0)
                configData.SerialNo = configData.SerialNo.Remove(configData.SerialNo.IndexOf('\0'));
            if (configData.ModelNo.IndexOf('\0') >= 0)
                configData.ModelNo = configData.ModelNo.Remove(configData.ModelNo.IndexOf('\0'));

            //--Assignation--//
            m_ClientConfig = configData;
        }
        #endregion

        #region -- Properties -- 
        /// <summary>
        /// The getter returns the record that GetSpecificRawData encodes and DeserializeSpecific
        /// replaces.
        /// </summary>
        public CClientConfigurations ClientConfig
        {
            get { return m_ClientConfig; }
            set { m_ClientConfig = value; }
        }

        #endregion
    }
}
