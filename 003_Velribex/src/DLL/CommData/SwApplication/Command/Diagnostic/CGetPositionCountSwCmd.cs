/*
 * Carries a position count for the GetPositionCount command as a signed 32-bit integer, written
 * with RawSerialize and read back with BitConverter.ToInt32 at the given index.
 */
using System;

using Velribex.DLL.CommData;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Data;
using Velribex.DLL.Tools.Data;

namespace Velribex.DLL.CommData.SwApplication.Command.Diagnostic
{
    public class CGetPositionCountSwCmd : CTalviNiawareCommand
    {
        #region ==============================================================Variables
        int m_PositionCount;



        #endregion =========================================================================

        #region =================================================================Constructors
        public CGetPositionCountSwCmd()
            : base()
        {
            // Tags the command type and starts the count at zero, so serialising before any value
            // is set or received sends zero.
            this.m_Type = CDataType.SwCommandType.GetPositionCount;

            m_PositionCount = 0;
        }

        #endregion =========================================================================

        #region ====================================================================Methodes
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];

            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_PositionCount));

            return rawData;
        }

        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // Consumes four bytes starting at index; a buffer with fewer than four bytes left
            // there makes BitConverter throw, and the increment after it only changes the local
            // copy of index.
            m_PositionCount = BitConverter.ToInt32(rawData, index); index += 4;
        }

        #endregion =========================================================================
        #region ===========================================================Getters / Setters
        public int PositionCount
        {
            get
            {
                return m_PositionCount;
            }
            set
            {
                m_PositionCount = value;
            }
        }
        #endregion =========================================================================


    }
}
