/*
 * Carries a set of sensor readings as the command-specific payload of the common command format.
 * GetSpecificRawData writes fourteen float fields in a fixed order: supply voltage, current, three
 * acceleration axes, six actuator temperatures and three finger temperatures. DeserializeSpecific
 * reads them back in that same order as 4-byte floats, starting at the offset the base class
 * passes in. Both methods work on the object held in m_CaptorsInfo, so any change to the field
 * order must be made in both.
 */
using System;

using Velribex.DLL.Tools.Data;
using Velribex.DLL.CommData.SwApplication.Command;
using static Velribex.DLL.CommData.General.CDataType;
using Velribex.DLL.Data.Jaco.Diagnostic;


namespace Velribex.DLL.CommData.SwApplication.Command.Diagnostic
{
    public class CGetSensorsInfoSwCmd : CTalviNiawareCommand
    {
        private CCaptorsInfo m_CaptorsInfo;

        public CGetSensorsInfoSwCmd()
        {
            m_Type = SwCommandType.GetSensorsInfo;
            // An empty info object is created so that serializing before any values are assigned
            // still has an object to read from.
            m_CaptorsInfo = new CCaptorsInfo();
        }

        protected override byte[] GetSpecificRawData()
        {
            // Starting from an empty array, each append adds one field, so the order of these
            // lines defines the payload layout.
            byte[] rawData = new byte[0];
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.SupplyVoltage));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.CurrentConsumed));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.AccelerationX));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.AccelerationY));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.AccelerationZ));
            // The six actuator temperatures follow the five supply and acceleration values, so
            // they start 20 bytes into the payload.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.ActuatorTemperature1));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.ActuatorTemperature2));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.ActuatorTemperature3));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.ActuatorTemperature4));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.ActuatorTemperature5));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.ActuatorTemperature6));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.FingerTemperature1));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.FingerTemperature2));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_CaptorsInfo.FingerTemperature3));
            return rawData;           
        }
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // Values are written into the existing info object rather than a new one, so callers
            // holding the object from CaptorsInfo see the new readings. If index is 40 on entry,
            // SupplyVoltage is read from bytes 40 to 43 and FingerTemperature3 from 92 to 95, so
            // the buffer needs at least 96 bytes or ToSingle throws.
            m_CaptorsInfo.SupplyVoltage = BitConverter.ToSingle(rawData, index);
            index += 4;
            m_CaptorsInfo.CurrentConsumed = BitConverter.ToSingle(rawData, index);
            index += 4;
            m_CaptorsInfo.AccelerationX = BitConverter.ToSingle(rawData, index);
            index += 4;
            m_CaptorsInfo.AccelerationY = BitConverter.ToSingle(rawData, index);
            index += 4;
            m_CaptorsInfo.AccelerationZ = BitConverter.ToSingle(rawData, index);
            index += 4;
            // Actuator temperatures begin 20 bytes past the entry offset, after the five values
            // above.
            m_CaptorsInfo.ActuatorTemperature1 = BitConverter.ToSingle(rawData, index);
            index += 4;
            m_CaptorsInfo.ActuatorTemperature2 = BitConverter.ToSingle(rawData, index);
            index += 4;
            m_CaptorsInfo.ActuatorTemperature3 = BitConverter.ToSingle(rawData, index);
            index += 4;
            m_CaptorsInfo.ActuatorTemperature4 = BitConverter.ToSingle(rawData, index);
            index += 4;
            m_CaptorsInfo.ActuatorTemperature5 = BitConverter.ToSingle(rawData, index);
            index += 4;
            m_CaptorsInfo.ActuatorTemperature6 = BitConverter.ToSingle(rawData, index);
            index += 4;
            // Finger temperatures begin 44 bytes past the entry offset and occupy the payload's
            // last 12 bytes.
            m_CaptorsInfo.FingerTemperature1 = BitConverter.ToSingle(rawData, index);
            index += 4;
            m_CaptorsInfo.FingerTemperature2 = BitConverter.ToSingle(rawData, index);
            index += 4;
            m_CaptorsInfo.FingerTemperature3 = BitConverter.ToSingle(rawData, index);
            index += 4;          
        }

        /// <summary>
        /// Setting this replaces the object that GetSpecificRawData reads and that
        /// DeserializeSpecific fills.
        /// </summary>
        public CCaptorsInfo CaptorsInfo
        {
            get
            {
                return m_CaptorsInfo;
            }
            set
            {
                m_CaptorsInfo = value;
            }
        }
    }
}
