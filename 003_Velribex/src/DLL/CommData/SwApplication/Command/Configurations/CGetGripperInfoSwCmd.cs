/*
 * Packs and unpacks the payload of a software command that reports status for three gripper
 * fingers plus a model string. GetSpecificRawData passes each finger ID and the model through
 * StringFormat and stores the results back into the held gripper. It then appends every finger
 * field in a fixed order. DeserializeSpecific reads the same order back into the existing
 * CJacoGripper instance, treating each string as 20 bytes and each numeric field as 4 or 2 bytes.
 * Each finger therefore takes 120 bytes, and the whole payload 380.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Velribex.DLL.CommData.SwApplication.Command.Configurations
{
    public class CGetGripperInfoSwCmd : CTalviNiawareCommand
    {        
        /// <summary>
        /// Holds the gripper that both directions work on. DeserializeSpecific writes into this
        /// instance's Fingers rather than replacing it, so a gripper assigned through JacoGripper
        /// is overwritten in place.
        /// </summary>
        private Velribex.DLL.Data.Jaco.Control.CJacoGripper m_JacoGripper;

        public CGetGripperInfoSwCmd() : base()
        {
            // Tags the command as GetGripperStatusInformation and creates a gripper at once. Both
            // methods index Fingers 0 to 2, so this gripper must hold at least three fingers.
            m_Type = Velribex.DLL.CommData.General.CDataType.SwCommandType.GetGripperStatusInformation;
            
            m_JacoGripper = new Velribex.DLL.Data.Jaco.Control.CJacoGripper();
        }

        /// <summary>
        /// Builds the payload by appending each field in a fixed order with no lengths or markers.
        /// DeserializeSpecific reads it back by offset alone.
        /// </summary>
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];
            for (int x = 0; x < 3; x++)
            {
                // The StringFormat result is stored back into the finger, so serializing changes
                // the ID held by the command, not only the bytes sent. The reader takes exactly 20
                // bytes for this string.
                m_JacoGripper.Fingers[x].ID = Velribex.DLL.Data.Jaco.CJacoStructures.StringFormat(m_JacoGripper.Fingers[x].ID);
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.StrToByteArray(m_JacoGripper.Fingers[x].ID));

                // The eight Actual values that follow are each read back as a 4-byte float.
                // CommunicationErrors is then read as a 4-byte integer.
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].ActualCommand));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].ActualSpeed));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].ActualForce));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].ActualAcceleration));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].ActualCurrent));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].ActualPosition));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].ActualAverageCurrent));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].ActualTemperature));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].CommunicationErrors));

                // The reader treats OscillatorTuningValue as an int and the next eleven fields as
                // floats. DeviceID and CodeVersion are read as unsigned 4-byte integers.
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].OscillatorTuningValue));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].CycleCount));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].Runtime));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].PeakMaxTemp));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].PeakMinTemp));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].PeakCurrent));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].MaxSpeed));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].MaxForce));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].MaxAcceleration));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].MaxCurrent));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].MaxAngle));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].MinAngle));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].DeviceID));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].CodeVersion));
                // The last four finger fields are read back as 2-byte unsigned values. Their width
                // must stay 16 bits for the next finger's ID to start at the right offset.
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].FingerInit));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].Index));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].FingerAddress));
                rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.RawSerialize(m_JacoGripper.Fingers[x].IsConnected));

                
            }

            // The model is formatted and stored back like the finger IDs, and is appended once
            // after all three fingers.
            m_JacoGripper.Model = Velribex.DLL.Data.Jaco.CJacoStructures.StringFormat(m_JacoGripper.Model);
            rawData = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(rawData, Velribex.DLL.Tools.Data.CDataManipulator.StrToByteArray(m_JacoGripper.Model));
                       
          return rawData;
        }

        /// <summary>
        /// Reads in writer order: for each finger a 20-byte ID and 100 bytes of numbers, then the
        /// 20-byte model. For example, with index 10 the fingers start at 10, 130 and 250, and the
        /// model at 370.
        /// </summary>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();
            int stringLength = Velribex.DLL.Tools.String.CStringParser.GetEndStringIndex(rawData, index, 20);
            for (int x = 0; x < 3; x++)
            {

                // GetString decodes all 20 bytes without stopping at a terminator, so any trailing
                // zero bytes stay in the ID string. ASCII decoding turns bytes above 0x7F into
                // '?'.
                m_JacoGripper.Fingers[x].ID = encoder.GetString(rawData, index, 20);
                index += 20;
                // BitConverter reads in the host machine's byte order, so the sender and this
                // reader must use the same endianness for every numeric field.
                m_JacoGripper.Fingers[x].ActualCommand = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].ActualSpeed = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].ActualForce = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].ActualAcceleration = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].ActualCurrent = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].ActualPosition = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].ActualAverageCurrent = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].ActualTemperature = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].CommunicationErrors = BitConverter.ToInt32(rawData, index);
                index += 4;

                m_JacoGripper.Fingers[x].OscillatorTuningValue = BitConverter.ToInt32(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].CycleCount = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].Runtime = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].PeakMaxTemp = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].PeakMinTemp = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].PeakCurrent = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].MaxSpeed = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].MaxForce = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].MaxAcceleration = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].MaxCurrent = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].MaxAngle = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].MinAngle = BitConverter.ToSingle(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].DeviceID = BitConverter.ToUInt32(rawData, index);
                index += 4;
                m_JacoGripper.Fingers[x].CodeVersion = BitConverter.ToUInt32(rawData, index);
                index += 4;

                m_JacoGripper.Fingers[x].FingerInit = BitConverter.ToUInt16(rawData, index);
                index += 2;
                m_JacoGripper.Fingers[x].Index = BitConverter.ToUInt16(rawData, index);
                index += 2;
                m_JacoGripper.Fingers[x].FingerAddress = BitConverter.ToUInt16(rawData, index);
                index += 2;
                m_JacoGripper.Fingers[x].IsConnected = BitConverter.ToUInt16(rawData, index);
                // After IsConnected, index sits at the next finger's ID, 120 bytes past where this
                // finger began.
                index += 2;
            }


            // The model is decoded from a fixed 20 bytes in the same way as the finger IDs,
            // including any trailing zero bytes.
            m_JacoGripper.Model = encoder.GetString(rawData, index, 20);
            index += 20;
        }

        public Velribex.DLL.Data.Jaco.Control.CJacoGripper JacoGripper
        {
            // The getter returns the held instance itself. After a null assignment, both
            // serializing and deserializing throw NullReferenceException.
            get { return m_JacoGripper; }
            set { m_JacoGripper = value; }
        }
    }
}
