/*
 * Carries an error count for the GetErrorCount command, writing it as a 32-bit unsigned value and
 * reading it back from the same four bytes.
 */
using System;

using Velribex.DLL.CommData;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Data;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Diagnostic
{
    public class CGetErrorCountSwCmd : CTalviNiawareCommand
    {
        #region ==============================================================Variables
        /// <summary>
        /// Held as a ulong, but only 32 bits travel in the payload, so the values that survive a
        /// round trip are 0 to 4294967295.
        /// </summary>
        ulong m_ErrorCount;

        #endregion =========================================================================

        #region =================================================================Constructors
        public CGetErrorCountSwCmd()
            : base()
        {
            this.m_Type = CDataType.SwCommandType.GetErrorCount;

            m_ErrorCount = 0;
        }

        #endregion =========================================================================

        #region ====================================================================Methodes
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];

            // The cast to uint drops the upper 32 bits: a count of 4294967297 is written as 1.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((uint)m_ErrorCount));

            return rawData;
        }

        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // Reads four bytes starting at index; the increment after it only changes the local
            // copy of index.
            m_ErrorCount = BitConverter.ToUInt32(rawData, index); index += 4;
        }

        #endregion =========================================================================
        #region ===========================================================Getters / Setters
        public ulong ErrorCount
        {
            get
            {
                return m_ErrorCount;
            }
            set
            {
                m_ErrorCount = value;
            }
        }
        #endregion =========================================================================


    }
}
