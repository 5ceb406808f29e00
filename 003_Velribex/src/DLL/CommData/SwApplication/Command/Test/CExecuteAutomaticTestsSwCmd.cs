using System;
using System.Text;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Tools.Data;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.Data.Jaco;

namespace Velribex.DLL.CommData.SwApplication.Command.Test
{
    /// <summary>
    /// Send an test automatic command to Jaco.
    /// </summary>
    public class CExecuteAutomaticTestsSwCmd : CTalviNiawareCommand
    {
        private CDataType.ProductType m_ProductType;
        private CTestDetails m_TestDetails;

        /// <summary>
        /// Constructs a CExecuteAutomaticTestsSwCmd
        /// </summary>
        public CExecuteAutomaticTestsSwCmd()
        {
            m_Type = CDataType.SwCommandType.ExecuteJacoTest;
            m_ProductType = CDataType.ProductType.Default;
            m_TestDetails = new CTestDetails();
        }

        /// <summary>
        /// Get the command specific data.
        /// </summary>
        /// <returns>An array of byte that contains the specific data.</returns>
        protected override byte[] GetSpecificRawData()
        {
            byte[] RawData = new byte[0];

            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize((uint)ProductType));
            
            TestDetails.Description = CJacoStructures.StringFormat(TestDetails.Description);
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.StrToByteArray(TestDetails.Description));
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize(TestDetails.Id));
            TestDetails.Name = CJacoStructures.StringFormat(TestDetails.Name);
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.StrToByteArray(TestDetails.Name));
            RawData = CDataManipulator.AppendArrays(RawData, CDataManipulator.RawSerialize((int)TestDetails.Type));

            return RawData;
        }

        /// <summary>
        /// Retreive and set the command specific members from an array of byte.
        /// </summary>
        /// <param name="rawData">An array of byte that contains the raw data.</param>
        /// <param name="index">The index of the specific data in the rawData array.</param>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            ProductType = (CDataType.ProductType)BitConverter.ToUInt32(rawData, index);
            index += CDataManipulator.INT_LENGTH;
            TestDetails.Description = asciiEncoding.GetString(rawData, index, 20);
            index += 20;
            TestDetails.Id = BitConverter.ToInt32(rawData, index);
            index += CDataManipulator.INT_LENGTH;
            TestDetails.Name = asciiEncoding.GetString(rawData, index, 20);
            index += 20;
            TestDetails.Type = (TestType)BitConverter.ToInt32(rawData, index);
            index += CDataManipulator.INT_LENGTH;
        }

        /// <summary>
        /// Gets or sets the product type.
        /// </summary>
        public CDataType.ProductType ProductType
        {
            get
            {
                return m_ProductType;
            }
            set
            {
                m_ProductType = value;
            }
        }

        /// <summary>
        /// Gets or sets the test details.
        /// </summary>
        public CTestDetails TestDetails
        {
            get
            {
                return m_TestDetails;
            }
            set
            {
                m_TestDetails = value;
            }
        }
    }
}
