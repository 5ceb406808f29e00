/*
 * Holds one test outcome for ITestResult. It has the same flags, times, comments and result type
 * as CTestResultAPI, plus a test type and ID, an error code and address, two test parameters, and
 * three integer and three float data slots. Each field is exposed as a plain property, and only
 * Init and the constructor assign values on their own.
 */
using System;
using Velribex.DLL.TestData.Test.Common;

namespace Velribex.DLL.TestData.Test
{
    [Serializable()]
    public class CTestResultJaco : ITestResult
    {
        /// <summary>
        /// TestType and TestID are unsigned and set only through their properties; Init leaves them
        /// at 0 after construction, or at whatever value they last held.
        /// </summary>
        private uint m_TestType;

        public uint TestType
        {
            get { return m_TestType; }
            set { m_TestType = value; }
        }
        private uint m_TestID;

        public uint TestID
        {
            get { return m_TestID; }
            set { m_TestID = value; }
        }
        private bool m_Completed;
        private bool m_Result;
        private uint m_ErrorCode;
        private uint m_ErrorAdress;
        /// <summary>
        /// This class fixes no meaning for the two parameters or the six data slots. They start at
        /// 0 and Init does not reset them, so an object reused after Init keeps their old values.
        /// </summary>
        private uint m_ParameterOfTest1;
        private uint m_ParameterOfTest2;

        private uint m_SpecificIntData1;
        private uint m_SpecificIntData2;
        private uint m_SpecificIntData3;
        private float m_SpecificFloatData1;
        private float m_SpecificFloatData2;
        private float m_SpecificFloatData3;

        public bool Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }

        public uint ErrorCode
        {
            get { return m_ErrorCode; }
            set { m_ErrorCode = value; }
        }

        public uint ErrorAdress
        {
            get { return m_ErrorAdress; }
            set { m_ErrorAdress = value; }
        }

        public uint ParameterOfTest1
        {
            get { return m_ParameterOfTest1; }
            set { m_ParameterOfTest1 = value; }
        }

        public uint ParameterOfTest2
        {
            get { return m_ParameterOfTest2; }
            set { m_ParameterOfTest2 = value; }
        }

        public uint SpecificIntData1
        {
            get { return m_SpecificIntData1; }
            set { m_SpecificIntData1 = value; }
        }

        public uint SpecificIntData2
        {
            get { return m_SpecificIntData2; }
            set { m_SpecificIntData2 = value; }
        }

        public uint SpecificIntData3
        {
            get { return m_SpecificIntData3; }
            set { m_SpecificIntData3 = value; }
        }

        public float SpecificFloatData1
        {
            get { return m_SpecificFloatData1; }
            set { m_SpecificFloatData1 = value; }
        }

        public float SpecificFloatData2
        {
            get { return m_SpecificFloatData2; }
            set { m_SpecificFloatData2 = value; }
        }

        public float SpecificFloatData3
        {
            get { return m_SpecificFloatData3; }
            set { m_SpecificFloatData3 = value; }
        }

        public bool Completed
        {
            get { return m_Completed; }
            set { m_Completed = value; }
        }
        private DateTime m_StartedTime;

        public DateTime StartedTime
        {
            get { return m_StartedTime; }
            set { m_StartedTime = value; }
        }
        private DateTime m_EnddedTime;

        public DateTime EnddedTime
        {
            get { return m_EnddedTime; }
            set { m_EnddedTime = value; }
        }
        private string m_Comments;

        public string Comments
        {
            get { return m_Comments; }
            set { m_Comments = value; }
        }

        private TestResultType m_ResultType;
	
	
        public TestResultType ResultType
        {
            get {
                return m_ResultType;
            }
            set {
                m_ResultType = value;
            }
        }

        public CTestResultJaco()
        {
            this.Init();
        }

        /// <summary>
        /// Clears both flags and the error code and address, sets both times to the default
        /// DateTime, and sets Comments to an empty string rather than null as in CTestResultAPI.
        /// TestType, TestID, the parameters, the data slots and ResultType are left as they are.
        /// </summary>
        public void Init()
        {
            m_Result = false;
            m_Completed = false;
            m_ErrorCode = 0;
            m_ErrorAdress = 0;
            m_StartedTime = new DateTime();
            m_EnddedTime = new DateTime();
            m_Comments = "";
        }

    }
}
