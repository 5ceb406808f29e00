/*
 * Converts a client configuration to and from a fixed-layout byte block for the SetClientConfig
 * software command. GetSpecificRawData appends the fields in order: five strings, laterality and
 * scalar limits, a retract-position count, exactly 20 retract slots with unused ones zero-filled,
 * four drinking and finger fields, and 200 expansion floats. DeserializeSpecific walks the same
 * layout with a running index and builds a new CClientConfigurations, which it stores only at the
 * end. The two methods must change together, because adding, removing or resizing a field in one
 * shifts every offset after it in the other.
 */
using System;
using System.Text;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Util;
using Velribex.DLL.Tools.Data;
using Velribex.DLL.Tools.String;
using Velribex.DLL.Data.Jaco;

namespace Velribex.DLL.CommData.SwApplication.Command.Configurations
{
    /// <summary>
    /// Represents the SetClientConfig Jaco software command.
    /// </summary>
    public class CSetClientConfigSwCmd : CTalviNiawareCommand
    {
        //Fields
        private CClientConfigurations m_ClientConfig; //The data structure containing all configurations relative to the client (the user).

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>
        /// Class default Constructor.
        /// </remarks>
        public CSetClientConfigSwCmd()
        {
            // The command type is set here, so the base class always tags this instance as
            // SetClientConfig, whether it is built for sending or for deserializing.
            m_Type = CDataType.SwCommandType.SetClientConfig;
            // A default configuration is created so GetSpecificRawData has an object to read
            // before any deserialize or setter call; setting ClientConfig to null later makes
            // serialization throw when it reads ClientNo.
            m_ClientConfig = new CClientConfigurations();
        }

        /// <summary>
        /// Allow to get specific data of the command in raw byte format.
        /// </summary>
        /// <returns>Return the specific raw data.</returns>
        protected override byte[] GetSpecificRawData()
        {
            // All writes below read from this configuration. The string fields are reassigned with
            // the result of CJacoStructures.StringFormat before conversion, so the stored strings
            // may differ afterwards.
            CClientConfigurations clientConfig = m_ClientConfig;
            clientConfig.ClientNo = CJacoStructures.StringFormat(clientConfig.ClientNo);
            clientConfig.ClientName = CJacoStructures.StringFormat(clientConfig.ClientName);
            clientConfig.Organization = CJacoStructures.StringFormat(clientConfig.Organization);
            clientConfig.SerialNo = CJacoStructures.StringFormat(clientConfig.SerialNo);
            clientConfig.ModelNo = CJacoStructures.StringFormat(clientConfig.ModelNo);

            //We cannot pass a type we don't know the size yet to the serializer.
            byte[] rawData = new byte[0];
            // The strings are written in the order ClientNo, ClientName, Organization, SerialNo,
            // ModelNo. The reader takes each one as exactly 20 bytes, so the formatted byte arrays
            // must match that width or every later offset moves.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.StrToByteArray(clientConfig.ClientNo));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.StrToByteArray(clientConfig.ClientName));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.StrToByteArray(clientConfig.Organization));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.StrToByteArray(clientConfig.SerialNo));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.StrToByteArray(clientConfig.ModelNo));
            // Laterality is written as a 4-byte int. The reader maps 0 and 1 back to right and
            // left handedness.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(((int)(clientConfig.Laterality))));
            // The seven limits from here to DrinkingHeight are floats read back with ToSingle, 28
            // bytes in all.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.MaxLinearSpeed));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.MaxAngularSpeed));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.MaxLinearAcceleration));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.MaxAngularAcceleration));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.MaxForce));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.Sensibility));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.DrinkingHeight));
            // ComplexRetractActive is read back as an Int32, not a float.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.ComplexRetractActive));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.AngleRetractedPosition));

            //Fill 20 positions.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions.Count));
            // Exactly 20 slots are always written, whatever the list count, because the reader
            // loops 20 times at a fixed slot width. Positions past the twentieth are not written,
            // while the count written just above is the full list count.
            for (int i = 0; i < 20; i++)//MAX_RETRACT_POSITIONS
            {
                // Filled slots come first and empty ones follow. This matches the reader, which
                // treats slot i as filled only when i is below the stored count.
                if (i < clientConfig.RetractPositions.Count)
                {
                    // PositionType goes out as an int, and Delay is cast to float so its 4 bytes
                    // match the reader's ToSingle.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(((int)(clientConfig.RetractPositions[i].PositionType))));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((float)clientConfig.RetractPositions[i].Delay));
                    //**We have to serialize each values since we use a ulong type, which is not supported by the current serializer.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions[i].Position.NbPosition));
                    // Three position floats follow the ulong element count. The count is written
                    // alone because, as noted above, the serializer cannot take the whole vector.
                    for (ulong j = 0; j < 3; j++)//MAX_NB_ELEMENTS
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions[i].Position.Position[j]));
                    // A spacer value follows the three position floats. The reader skips 4 bytes
                    // at this point.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions[i].Position.Spacer1));
                    // Three rotation floats follow the ulong rotation count.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions[i].Position.NbRotation));
                    for (ulong j = 0; j < 3; j++)//MAX_NB_ELEMENTS_ROTATION
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions[i].Position.Rotation[j]));
                    // A second spacer value follows the rotations. The reader skips 4 bytes here
                    // too.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions[i].Position.Spacer1));
                    // Six joint-angle floats follow the ulong angle count.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions[i].AnglesJoints.NbAngle));
                    for (ulong j = 0; j < 6; j++)//MAX_NB_ELEMENTS_ANGLESJOINTS
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions[i].AnglesJoints.Angle[j]));
                    // HandMode is written as an int, followed by three finger floats.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(((int)(clientConfig.RetractPositions[i].HandMode))));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions[i].FingerPosition[0]));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions[i].FingerPosition[1]));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.RetractPositions[i].FingerPosition[2]));
                }
                else
                {
                    // An empty slot writes the same sequence of types as a filled one, so it takes
                    // the same 104 bytes the reader skips. The counts are:
                    // 4+4+8+12+4+8+12+4+8+24+4+12 = 104.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(((int)(CJacoStructures.PositionType.PositionNoMovements))));
                    // This is an int zero in the Delay position. Its four zero bytes read back as
                    // 0.0f.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0)));
                    //**We have to serialize each values since we use a ulong type, which is not supported by the current serializer.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0ul)));
                    for (ulong j = 0; j < 3; j++)//MAX_NB_ELEMENTS
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0f)));
                    // This zero float stands for the spacer after the positions.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0f)));
                    // This zero ulong stands for the rotation count.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0ul)));
                    for (ulong j = 0; j < 3; j++)//MAX_NB_ELEMENTS_ROTATION
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0f)));
                    // This zero float stands for the spacer after the rotations.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0f)));
                    // This zero ulong stands for the joint-angle count.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0ul)));
                    for (ulong j = 0; j < 6; j++)//MAX_NB_ELEMENTS_ANGLESJOINTS
                        rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0f)));
                    // Empty slots carry NoMovements as the hand mode, followed by three zero
                    // finger positions.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(((int)(CJacoStructures.HandMode.NoMovements))));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0.0f)));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0.0f)));
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((0.0f)));
                }
            }
            // A null Expansion is replaced by 200 zero floats so the loop below can index it. An
            // array shorter than 200 entries makes that loop throw.
            if (clientConfig.Expansion == null)
            {
                clientConfig.Expansion = new float[200];
            }
            // These four fields come after the retract block and before the expansion area, in the
            // same order the reader uses.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.DrinkingDistance));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.Fingers2and3inverted));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.DrinkingLength));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.DeletePreProgrammedPositionsAtRetract));

            // The expansion area is always 200 floats, or 800 bytes, as the reader expects.
            for (int i = 0; i < 200; i++)//CLIENTCONFIG_EXPANSIONSIZE
            {
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(clientConfig.Expansion[i]));
            }

            // The block is 3040 bytes long when each string takes 20 bytes.
            return rawData; //We return the serialized data.
        }

        /// <summary>
        /// Allow to deserialize specific data of the command.
        /// </summary>
        /// <param name="rawData">Raw byte array containing the header information to deserialize.</param>
        /// <param name="index">Index from where to start reading the raw buffer.</param>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // A new object is filled instead of m_ClientConfig, so a read that throws partway
            // leaves the previous configuration unchanged.
            CClientConfigurations clientConfig = new CClientConfigurations();
            // Expansion is allocated before the loop at the end, which writes all 200 entries.
            clientConfig.Expansion = new float[200];
            // Bytes above 127 decode as '?' with ASCIIEncoding, so non-ASCII names do not
            // round-trip.
            ASCIIEncoding enc = new ASCIIEncoding(); //We need to convert all bytes into characters.
            //We ensure the correct operation of the conversion parsing.
            CStringParser.GetEndStringIndex(rawData, index, 20);
            // Each string is read as a fixed 20-byte field and keeps any trailing NUL characters
            // until the trimming below.
            clientConfig.ClientNo = enc.GetString(rawData, index, 20);
            index += 20;
            clientConfig.ClientName = enc.GetString(rawData, index, 20);
            index += 20;
            clientConfig.Organization = enc.GetString(rawData, index, 20);
            index += 20;
            clientConfig.SerialNo = enc.GetString(rawData, index, 20);
            index += 20;
            clientConfig.ModelNo = enc.GetString(rawData, index, 20);
            index += 20;
            // This int holds the laterality value despite its name.
            int tempModelNo = BitConverter.ToInt32(rawData, index); index += 4;
            switch(tempModelNo)
            {
                // Only 0 and 1 are mapped. Any other value leaves Laterality at the default of the
                // new configuration.
                case 0:
                    clientConfig.Laterality = CJacoStructures.ArmLaterality.RightHandedness;
                    break;
                case 1:
                    clientConfig.Laterality = CJacoStructures.ArmLaterality.LeftHandedness;
                    break;
            }
            clientConfig.MaxLinearSpeed = BitConverter.ToSingle(rawData, index); index += 4;
            clientConfig.MaxAngularSpeed = BitConverter.ToSingle(rawData, index); index += 4;
            clientConfig.MaxLinearAcceleration = BitConverter.ToSingle(rawData, index); index += 4;
            clientConfig.MaxAngularAcceleration = BitConverter.ToSingle(rawData, index); index += 4;
            clientConfig.MaxForce = BitConverter.ToSingle(rawData, index); index += 4;
            clientConfig.Sensibility = BitConverter.ToSingle(rawData, index); index += 4;
            clientConfig.DrinkingHeight = BitConverter.ToSingle(rawData, index); index += 4;
            // ComplexRetractActive is read as Int32, matching how it is written.
            clientConfig.ComplexRetractActive = BitConverter.ToInt32(rawData, index); index += 4;
            clientConfig.AngleRetractedPosition = BitConverter.ToSingle(rawData, index); index += 4;
            //Retract.
            int tempSize = BitConverter.ToInt32(rawData, index); index += 4;
            // The list of the new object is cleared so that only the positions read below are
            // present.
            clientConfig.RetractPositions.Clear();
            for(int i = 0; i < 20; i++)
            {
                // A stored count of zero or less leaves all 20 slots skipped. A count above 20
                // treats all 20 as filled.
                if(i < tempSize)
                {
                    // Add is called before indexing with i. Filled slots form a prefix starting at
                    // zero, so the new item always sits at index i.
                    clientConfig.RetractPositions.Add(new CUserPosition());
                    clientConfig.RetractPositions[i].PositionType = (CJacoStructures.PositionType)BitConverter.ToInt32(rawData, index); index += 4;
                    clientConfig.RetractPositions[i].Delay = BitConverter.ToSingle(rawData, index); index += 4;
                    //**We read each values since we use a ulong type, which is not supported by the current deserializer.
                    clientConfig.RetractPositions[i].Position = new CVectorEuler();
                    // The position count is a 64-bit value, read as 8 bytes.
                    clientConfig.RetractPositions[i].Position.NbPosition = BitConverter.ToUInt64(rawData, index); index += 8;
                    for (ulong j = 0; j < 3; j++)
                    {
                        clientConfig.RetractPositions[i].Position.Position[j] = BitConverter.ToSingle(rawData, index); index += 4;
                    }
                    // This skips the 4-byte spacer that follows the three position floats.
                    index += 4; //Padding.
                    clientConfig.RetractPositions[i].Position.NbRotation = BitConverter.ToUInt64(rawData, index); index += 8;
                    for (ulong j = 0; j < 3; j++)//MAX_NB_ELEMENTS_ROTATION
                    {
                        clientConfig.RetractPositions[i].Position.Rotation[j] = BitConverter.ToSingle(rawData, index); index += 4;
                    }
                    // This skips the 4-byte spacer that follows the three rotation floats.
                    index += 4; //Padding.
                    clientConfig.RetractPositions[i].AnglesJoints = new CVectorAngle();
                    // The joint-angle count is also 8 bytes, followed by six floats, 24 bytes.
                    clientConfig.RetractPositions[i].AnglesJoints.NbAngle = BitConverter.ToUInt64(rawData, index); index += 8;
                    for (ulong j = 0; j < 6; j++)//MAX_NB_ELEMENTS_ANGLESJOINTS
                    {
                        clientConfig.RetractPositions[i].AnglesJoints.Angle[j] = BitConverter.ToSingle(rawData, index); index += 4;
                    }
                    // The hand mode is cast from its int value without a range check.
                    clientConfig.RetractPositions[i].HandMode = (CJacoStructures.HandMode)BitConverter.ToInt32(rawData, index); index += 4;
                    clientConfig.RetractPositions[i].FingerPosition[0] = BitConverter.ToSingle(rawData, index); index += 4;
                    clientConfig.RetractPositions[i].FingerPosition[1] = BitConverter.ToSingle(rawData, index); index += 4;
                    clientConfig.RetractPositions[i].FingerPosition[2] = BitConverter.ToSingle(rawData, index); index += 4;
                }
                else
                {
                    // An empty slot is skipped by its full width of 104 bytes, so the next slot
                    // starts at the right offset.
                    index += 104;
                }
            }
            //Retract fin
            clientConfig.DrinkingDistance = BitConverter.ToSingle(rawData, index); index += 4;
            // Fingers2and3inverted and DeletePreProgrammedPositionsAtRetract are ints, and the two
            // drinking values are floats.
            clientConfig.Fingers2and3inverted = BitConverter.ToInt32(rawData, index); index += 4;
            clientConfig.DrinkingLength = BitConverter.ToSingle(rawData, index); index += 4;
            clientConfig.DeletePreProgrammedPositionsAtRetract = BitConverter.ToInt32(rawData, index); index += 4;
            // Reading the 200 expansion floats brings the total consumed from the start index to
            // 3040 bytes. A shorter buffer makes BitConverter throw.
            for (int i = 0; i < 200; i++)
            {
                clientConfig.Expansion[i] = BitConverter.ToSingle(rawData, index); index += 4;
            }

            // Each string is cut at its first NUL. For example, "AB" followed by 18 NUL bytes
            // becomes "AB", while a 20-character field with no NUL is kept as is.
            if (clientConfig.ClientNo.IndexOf('\0') >= 0)
            {
                clientConfig.ClientNo = clientConfig.ClientNo.Remove(clientConfig.ClientNo.IndexOf('\0'));
            }

            if (clientConfig.ClientName.IndexOf('\0') >= 0)
            {
                clientConfig.ClientName = clientConfig.ClientName.Remove(clientConfig.ClientName.IndexOf('\0'));
            }

            if (clientConfig.Organization.IndexOf('\0') >= 0)
            {
                clientConfig.Organization = clientConfig.Organization.Remove(clientConfig.Organization.IndexOf('\0'));
            }

            if (clientConfig.SerialNo.IndexOf('\0') >= 0)
            {
                clientConfig.SerialNo = clientConfig.SerialNo.Remove(clientConfig.SerialNo.IndexOf('\0'));
            }

            if (clientConfig.ModelNo.IndexOf('\0') >= 0)
            {
                clientConfig.ModelNo = clientConfig.ModelNo.Remove(clientConfig.ModelNo.IndexOf('\0'));
            }

            // The configuration is stored only after every field has been read.
            m_ClientConfig = clientConfig;
        }

        //Properties
        /// <summary>
        /// Client Configurations.
        /// </summary>
        public CClientConfigurations ClientConfig
        {
            // The getter returns the stored configuration object.
            get { return m_ClientConfig; }
            // The setter replaces the configuration used by the next serialization. It must not be
            // null at that point.
            set { m_ClientConfig = value; }
        }
    }
}
