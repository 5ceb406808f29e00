/*
 * Carries a CAngularInfo of nine floats, six joints followed by three fingers. GetSpecificRawData
 * writes them in that order, and DeserializeSpecific reads them back in the same order, four bytes
 * each, into the existing object rather than a new one.
 */
namespace Velribex.DLL.CommData.SwApplication.Command.Control
{
    public class CGetCurrentAngularInfoSwCmd : CTalviNiawareCommand
    {
        /// <summary>
        /// Created in the constructor and filled in place by DeserializeSpecific, so references
        /// obtained earlier through CurrentAngular see the new values.
        /// </summary>
        private Velribex.DLL.Data.Util.CAngularInfo m_CurrentAngular;

        public CGetCurrentAngularInfoSwCmd()
            : base()
        {
            m_Type = General.CDataType.SwCommandType.GetCurrentAngularInfo;
            m_CurrentAngular = new Data.Util.CAngularInfo();
        }
        protected override byte[] GetSpecificRawData()
        {
            byte[] RawData = new byte[0];
            // Joints 1 to 6 precede fingers 1 to 3; DeserializeSpecific expects exactly this
            // order.
            RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_CurrentAngular.Joint1));
            RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_CurrentAngular.Joint2));
            RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_CurrentAngular.Joint3));
            RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_CurrentAngular.Joint4));
            RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_CurrentAngular.Joint5));
            RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_CurrentAngular.Joint6));
            RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_CurrentAngular.Finger1));
            RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_CurrentAngular.Finger2));
            RawData = Tools.Data.CDataManipulator.AppendArrays(RawData, Tools.Data.CDataManipulator.RawSerialize(m_CurrentAngular.Finger3));
            return RawData;
        }

        /// <summary>
        /// Reads 36 bytes from index: nine floats of 4 bytes each, with Finger3 at index + 32. An
        /// array shorter than index + 36 makes BitConverter throw after the earlier fields are
        /// already overwritten.
        /// </summary>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            m_CurrentAngular.Joint1 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_CurrentAngular.Joint2 = System.BitConverter.ToSingle(rawData, index); 
            index += sizeof(float);
            m_CurrentAngular.Joint3 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_CurrentAngular.Joint4 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_CurrentAngular.Joint5 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_CurrentAngular.Joint6 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_CurrentAngular.Finger1 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_CurrentAngular.Finger2 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
            m_CurrentAngular.Finger3 = System.BitConverter.ToSingle(rawData, index);
            index += sizeof(float);
        }
        #region Properties

        /// <summary>
        /// Replacing the object here changes which instance DeserializeSpecific writes into; a null
        /// value makes either method throw on its first field.
        /// </summary>
        public Velribex.DLL.Data.Util.CAngularInfo CurrentAngular
        {
            get { return m_CurrentAngular; }
            set { m_CurrentAngular = value; }
        }

        #endregion
    }
}
