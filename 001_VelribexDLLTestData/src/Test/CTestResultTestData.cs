/*
 * Serializable holder for one test's outcome behind ITestResult: pass and completion flags, start
 * and end times, comments and a result type, each exposed as a plain get/set property.
 */
using System;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.TestData.Instruction;

namespace Velribex.DLL.TestData.Test
{
    [Serializable]
    public class CTestResultTestData : ITestResult
    {
        private bool m_Result;
        private bool m_Completed;
        private DateTime m_StartedTime;
        private DateTime m_EnddedTime;
        private String m_Comments;

        private TestResultType m_ResultType;

        public CTestResultTestData()
        {
            Init();
        }


        /// <summary>
        /// Resets the flags to false and both times to DateTime.MinValue. Comments and ResultType
        /// are left as they are, so a new instance starts with null Comments and the zero
        /// ResultType value.
        /// </summary>
        public void Init()
        {
            m_Result = false;
            m_Completed = false;
            m_StartedTime = new DateTime();
            m_EnddedTime = new DateTime();
        }

        public bool Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }

        public bool Completed
        {
            get { return m_Completed; }
            set { m_Completed = value; }
        }

        public DateTime StartedTime
        {
            get { return m_StartedTime; }
            set { m_StartedTime = value; }
        }

        public DateTime EnddedTime
        {
            get { return m_EnddedTime; }
            set { m_EnddedTime = value; }
        }

        /// <summary>
        /// Callers that read Comments need to handle null until it is first set.
        /// </summary>
        public string Comments
        {
            get { return m_Comments; }
            set { m_Comments = value; }
        }
        public TestResultType ResultType
        {
            get { return m_ResultType; }
            set { m_ResultType = value; }
        }
    }
}
