/*
 * Groups a product type, test details, a test result and a product version string, and orders
 * tests by the type in their details.
 */
using System;

namespace Velribex.DLL.TestData.Test.Common
{
    [Serializable()]
    public class CTest : IComparable<CTest>
    {
        private ProductType m_productType;
        private CTestDetails m_testDetails;
        private ITestResult m_testResult;
        private string m_ProductVersion;

        public CTest()
        {
            this.Init();
        }

        /// <summary>
        /// Creates fresh details and sets the version to "0.0.0"; TestResult stays null until
        /// assigned, and ProductType keeps its enum zero value.
        /// </summary>
        public void Init()
        {
            m_testDetails = new CTestDetails();
            this.m_ProductVersion = "0.0.0";
        }

        public CTestDetails TestDetails
        {
            get { return m_testDetails; }
            set { m_testDetails = value; }
        }

        public ITestResult TestResult
        {
            get { return m_testResult; }
            set { m_testResult = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(CTest obj)
        {
            // Orders by TestDetails.Type using that value's own CompareTo; obj and both
            // TestDetails must be non-null, or the member access throws NullReferenceException.
            return this.TestDetails.Type.CompareTo(obj.TestDetails.Type);
        }

        public string ProductVersion
        {
            get { return this.m_ProductVersion; }
            set { this.m_ProductVersion = value; }
        }
	
        public ProductType ProductType
        {
            get {
                return m_productType;
            }
            set {
                m_productType = value;
            }
        }
    }
}
