/*
 * Serializes and parses a joystick snapshot held in CJoystickValue: sixteen button values followed
 * by six float axes. Both methods go through the JoystickValue property, so the same object is
 * written out and filled in place.
 */
using System;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    public class CSendJoystickFuncSwCmd : CTalviNiawareCommand
    {
        private Velribex.DLL.Data.Jaco.CJoystickValue m_JoystickValue;

        public CSendJoystickFuncSwCmd():base()
        {
            m_Type = General.CDataType.SwCommandType.ExecuteJoystickFunctionnalities;
            // The value object is created here because both methods dereference it without a null
            // check.
            m_JoystickValue = new Data.Jaco.CJoystickValue();
        }

        protected override byte[] GetSpecificRawData()
        {
            byte[] RawData = new byte[0];
            // Sixteen button entries go first, so ButtonValue must have at least sixteen elements.
            for (int i = 0; i < 16; i++)
                RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(JoystickValue.ButtonValue[i]));
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(JoystickValue.InclineLR));
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(JoystickValue.InclineFB));
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(JoystickValue.Rotate));
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(JoystickValue.MoveLR));
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(JoystickValue.MoveFB));
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(JoystickValue.PushPull));
            return RawData;
        }

        /// <summary>
        /// Reads 16 buttons × 2 bytes = 32 bytes, then six 4-byte floats = 24 bytes, so 56 bytes
        /// from index, with InclineLR at index + 32 and PushPull at index + 52.
        /// </summary>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
        	for(int i=0; i<16; i++)
        	{
            	// Each button is read as an unsigned 16-bit value and cast to Int16; in the
            	// default unchecked context, raw 0xFFFF becomes -1 rather than 65535.
            	JoystickValue.ButtonValue[i] = (Int16) System.BitConverter.ToUInt16(rawData, index);
            	index += 2;
        	}
        	
        	JoystickValue.InclineLR = System.BitConverter.ToSingle(rawData, index);
            index += 4;
            
            JoystickValue.InclineFB = System.BitConverter.ToSingle(rawData, index);
            index += 4;
            
            JoystickValue.Rotate = System.BitConverter.ToSingle(rawData, index);
            index += 4;
            
            JoystickValue.MoveLR = System.BitConverter.ToSingle(rawData, index);
            index += 4;
            
            JoystickValue.MoveFB = System.BitConverter.ToSingle(rawData, index);
            index += 4;
            
            JoystickValue.PushPull = System.BitConverter.ToSingle(rawData, index);
            index += 4;
            
        }
        #region Properties

        public Velribex.DLL.Data.Jaco.CJoystickValue JoystickValue
        {
            get { return m_JoystickValue; }
            set { m_JoystickValue = value; }
        }

        #endregion
    }
}
