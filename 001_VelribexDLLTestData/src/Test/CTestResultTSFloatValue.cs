using System;
using Velribex.DLL.TestData.Test.Common;
using System.Runtime.CompilerServices;

namespace Velribex.DLL.TestData.Test
{
    ///<summary>
    ///<para>
    /// Solaris class for a simple test status verification.
	///</para>
	///<para>
	/// Solaris contains all the necessary elements for a test result value.
    /// This class is used for result verification.
	///</para>
    ///</summary>
    public class CTestResultTSFloatValue : ITestResult
    {
        //------------------//
        //Solaris data CTestResultTSFloatValue

        //Test status
        private bool m_Result = false;                          //!<PRODUCT_DATA <g> This is the value of the property m_Result.
          
        //Statut du test.
        private bool m_Completed = false;                       //!<PRODUCT_DATA <g> This is the value of the property m_Completed.
        private DateTime m_StartedTime;                         //!<PRODUCT_DATA <g> This is the value of the property m_StartedTime.
        private DateTime m_EnddedTime;                          //!<PRODUCT_DATA <g> This is the value of the property m_EnddedTime.

        private string m_Comments = "";                         //!<PRODUCT_DATA <g> This is the value of the property m_Comments.

        //Resulting value of the test.
        private float m_Value = 0;                              //!<PRODUCT_DATA <g> This is the value of the property m_Value.

        private TestResultType m_ResultType;


        public CTestResultTSFloatValue()
        {
            //Init the structure.
            this.Init();
        }

        public void Init()
        {
            m_Result = false;

            this.m_Completed = false;
            this.m_StartedTime = new DateTime();
            this.m_EnddedTime = new DateTime();

            this.m_Comments = "";

            this.m_Value = 0;
        }

        public bool Result
        {
            get
            {
                return this.m_Result;
            }

            set
            {
                this.m_Result = value;
            }
        }

        public bool Completed
        {
            get
            {
                return this.m_Completed;
            }

            set
            {
                this.m_Completed = value;
            }
        }

        public DateTime StartedTime
        {
            get
            {
                return this.m_StartedTime;
            }

            set
            {
                this.m_StartedTime = value;
            }
        }

        public DateTime EnddedTime
        {
            get
            {
                return this.m_EnddedTime;
            }

            set
            {
                this.m_EnddedTime = value;
            }
        }

        public string Comments
        {
            get
            {
                return this.m_Comments;
            }

            set
            {
                this.m_Comments = value;
            }
        }

        public float Value
        {
            get
            {
                return this.m_Value;
            }

            set
            {
                this.m_Value = value;
            }
        }

        public TestResultType ResultType
        {
            get
            {
                return m_ResultType;
            }

            set
            {
                m_ResultType = value;
            }
        }
    }
}
