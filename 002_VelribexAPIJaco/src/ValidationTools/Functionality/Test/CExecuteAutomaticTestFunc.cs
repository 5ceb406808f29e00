/*
 * Runs an automatic test on a Jaco and returns a CTest holding the product type and test details,
 * plus the result on the local path. Remotely it sends a CExecuteAutomaticTestsSwCmd with the test
 * details over TCP and copies the details from the reply. Locally it builds a CTestResultJaco
 * record and starts the test through the communication manager. It then reads the test status and
 * deserializes it into TestResult. The delegate checks m_IsControlRemote first, then the count for
 * that mode.
 */
using System;
using System.Collections.Generic;

// DLL Specific
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Test;
using Velribex.DLL.TestData.Test;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.USBManager.Utils;
using Velribex.API.Jaco.ValidationTools.Exceptions;

// API Specific
using Velribex.API.Jaco.ValidationTools.Functionality;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Test
{
    /// <summary>
    /// Functionality that executes an automatic test
    /// </summary>
    internal class CExecuteAutomaticTestFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Local layout: product type, test details, then the two test parameters.
        /// CJacoTestManager.ExecuteAutomaticTests sends four items in this order.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 4;
        public const int REMOTE_PARAM_QUANTITY = 5;

        public const int PARAM_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_PRODUCT_TYPE = 1;
        public const int PARAM_LOCAL_PRODUCT_TYPE = 0;
        public const int PARAM_REMOTE_TEST_DETAILS = 2;
        public const int PARAM_LOCAL_TEST_DETAILS = 1;
        public const int PARAM_LOCAL_PARAMETER_OF_TEST1 = 2;
        public const int PARAM_LOCAL_PARAMETER_OF_TEST2 = 3;

        /// <summary>
        ///  Instancie un ExecuteFunctionality et le retourne
        /// </summary>
        public CExecuteAutomaticTestFunc()
        {
            m_Type = CJacoStructures.FunctionalityType.ExecuteAutomaticTest;

            // The delegate is assigned directly to Functionality rather than through a local
            // variable.
            Functionality = delegate(List<Object> param)
            {
                // The returned CTest is filled piece by piece on whichever path runs.
                CTest test = new CTest();

                // Remote
                if (m_IsControlRemote)
                {
                    if (param.Count == REMOTE_PARAM_QUANTITY)
                    {
                        CProductJaco productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];
                        test.ProductType = (ProductType)param[PARAM_REMOTE_PRODUCT_TYPE];
                        // The details in slot 2 are cast to read their Name. A null there throws
                        // NullReferenceException here, before any command is built.
                        Description += "Params : [Test]( " + ((CTestDetails)param[PARAM_REMOTE_TEST_DETAILS]).Name + " )\n";

                        CExecuteAutomaticTestsSwCmd testCmd = new CExecuteAutomaticTestsSwCmd();
                        testCmd.Product.HandleRead = productJaco.HandleRead;
                        testCmd.Product.HandleWrite = productJaco.HandleWrite;
                        // The same details object from slot 2 is placed on the command sent to the
                        // arm.
                        testCmd.TestDetails = (CTestDetails)param[PARAM_REMOTE_TEST_DETAILS];

                        CExecuteAutomaticTestsSwCmd testRep = (CExecuteAutomaticTestsSwCmd)m_TcpConnector.SendCommand(testCmd);
                        // The caller receives the TestDetails from the reply, not the ones it
                        // sent.
                        test.TestDetails = testRep.TestDetails;
                    }
                    else
                    {
                        throw new CInvalidFunctionalityArgumentException("The functionality ExecuteAutomaticTest require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                }
                // Local
                else if (param.Count == LOCAL_PARAM_QUANTITY)
                {
                    // The product type is unboxed from slot 0, so it must be a boxed ProductType
                    // value.
                    test.ProductType = (ProductType)param[PARAM_LOCAL_PRODUCT_TYPE];
                    test.TestDetails = (CTestDetails)param[PARAM_LOCAL_TEST_DETAILS];
                    // Reading Name means a null TestDetails fails here, before the record is built
                    // or sent.
                    Description += "Params : [Test]( " + test.TestDetails.Name + " )\n";

                    // Test record sent to the arm
                    CTestResultJaco testParam = new CTestResultJaco();
                    // The details' Type and Id are cast to uint for the record. The two test
                    // parameters must be boxed uint values, which is what CJacoTestManager passes.
                    testParam.TestType = (uint)test.TestDetails.Type;
                    testParam.TestID = (uint)test.TestDetails.Id;
                    testParam.ParameterOfTest1 = (uint)param[PARAM_LOCAL_PARAMETER_OF_TEST1];
                    testParam.ParameterOfTest2 = (uint)param[PARAM_LOCAL_PARAMETER_OF_TEST2];

                    // The test is started first. Only after this call returns is
                    // GetAutomaticTestStatus read and deserialized into TestResult.
                    m_CommManager.ExecuteAutomaticTest(testParam);

                    // Result of the test given by the arm
                    test.TestResult = CSerializationTools.DeserializeTestResultJaco(m_CommManager.GetAutomaticTestStatus());
                }
                else
                {
                    throw new CInvalidFunctionalityArgumentException("The functionality ExecuteAutomaticTest require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                }

                // The test is returned with its product type and details set on both paths.
                return test;
            };
        }
    }
}
