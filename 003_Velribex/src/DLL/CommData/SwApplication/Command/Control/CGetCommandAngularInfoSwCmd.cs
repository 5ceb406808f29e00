/*
 * Carries nine float values as the payload of a GetCommandAngularInfo command: six joint values
 * followed by three finger values. GetSpecificRawData appends them in that order, and
 * DeserializeSpecific reads them back in 4-byte steps. The payload is therefore 36 bytes: Joint1
 * at offset 0 through Joint6 at 20, then Finger1 at 24, Finger2 at 28 and Finger3 at 32.
 */
using System;
using Velribex.DLL.Data.Util;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    /// <summary>
    /// This request gets the command angular position.
    /// 
    /// Response Data :
    ///  - CAngularInfo CommandAngular : the command angular position.
    /// </summary>
    public class CGetCommandAngularInfoSwCmd : CTalviNiawareCommand
    {
        #region -- Member --
        private CAngularInfo m_CommandAngular;
        #endregion

        public CGetCommandAngularInfoSwCmd()
        {
            m_Type = Velribex.DLL.CommData.General.CDataType.SwCommandType.GetCommandAngularInfo;

            // Gives both methods a record to work with before CommandAngular is assigned.
            m_CommandAngular = new CAngularInfo();
        }

        /// <summary>
        /// Goes through the CommandAngular property rather than the field, so the object most
        /// recently assigned through the setter is the one encoded.
        /// </summary>
        protected override byte[] GetSpecificRawData()
        {
            byte[] data = new byte[0];
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(CommandAngular.Joint1));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(CommandAngular.Joint2));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(CommandAngular.Joint3));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(CommandAngular.Joint4));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(CommandAngular.Joint5));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(CommandAngular.Joint6));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(CommandAngular.Finger1));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(CommandAngular.Finger2));
            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(CommandAngular.Finger3));

            return data;
        }

        /// <summary>
        /// Writes into the current CommandAngular object in place. If rawData holds fewer than 36
        /// bytes from index, BitConverter throws, and the values read before that point stay
        /// updated.
        /// </summary>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            CommandAngular.Joint1 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            CommandAngular.Joint2 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            CommandAngular.Joint3 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            CommandAngular.Joint4 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            CommandAngular.Joint5 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            CommandAngular.Joint6 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            CommandAngular.Finger1 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            CommandAngular.Finger2 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            CommandAngular.Finger3 = System.BitConverter.ToSingle(rawData, index);
            // This last advance only updates the local copy of index, which is passed by value, so
            // the caller does not see it.
            index += sizeof(float);
        }

        #region -- Properties --
        public CAngularInfo CommandAngular
        {
            get { return m_CommandAngular; }
            set { m_CommandAngular = value; }
        }
        #endregion -- Properties --

    }
}
