using System;
using System.Collections.Generic;

// DLL Specific
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.CommData.Product;

// API Client specific
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.IO.Comm;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Functionality;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.Configurations;
using Velribex.DLL.Data;
using Velribex.API.Jaco.ValidationTools.Functionality.Test;

namespace Velribex.API.Jaco.Test
{
    /// <summary>
    /// Jaco Test Manager class
    /// </summary>
    public class CJacoTestManager
    {
        private const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        static CJacoTestManager m_Instance = null;

        internal bool m_IsPasswordCorrect = false;

        internal CCommManager m_CommManager;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <exception cref="Velribex.API.Jaco.ValidationTools.Exceptions.CAccessDeniedException" />
        public CJacoTestManager(Velribex.DLL.SafeGate.CCypherMessage encryptedPass)
        {
            PasswordManager pwManager = PasswordManager.GetInstance();

            if (pwManager.ValidatePassword(encryptedPass))
            {
                m_IsPasswordCorrect = true;

                m_CommManager = CCommManager.GetInstance();
            }
            else
            {
                throw new CAccessDeniedException();
            }

        }

        /// <summary>
        /// Executes a the automatic test
        /// </summary>
        /// <param name="productType">The type of product</param>
        /// <param name="testDetails">The details of the test to execute</param>
        /// <param name="parameterOfTest1">The first parameter of the test</param>
        /// <param name="parameterOfTest2">The second parameter of the test</param>
        /// <returns>Test</returns>
        /// <exception cref="CAccessDeniedException"/>
        /// <exception cref="CNullObjectException" />
        /// <exception cref="CNullPointerException" />
        /// <exception cref="CSendingCommandException" />
        /// <exception cref="CReceivingCommandException" />
        /// <exception cref="CInvalidCommandException" />
        /// <exception cref="CSendAttemptsExhaustedException" />
        /// <exception cref="CReceiveTimeOutException" />
        /// <exception cref="CPotentialResponseMismatchException" />
        /// <exception cref="CIncompatibleFirmwareVersionException" />
        public Velribex.DLL.TestData.Test.Common.CTest ExecuteAutomaticTests(Velribex.DLL.TestData.Test.Common.ProductType productType, Velribex.DLL.TestData.Test.Common.CTestDetails testDetails, uint parameterOfTest1, uint parameterOfTest2)
        {
            try
            {
                List<Object> paramList = new List<Object>();
                paramList.Add(productType);
                paramList.Add(testDetails);
                paramList.Add(parameterOfTest1);
                paramList.Add(parameterOfTest2);

                CExecuteAutomaticTestFunc execute = new CExecuteAutomaticTestFunc();
                return (Velribex.DLL.TestData.Test.Common.CTest)execute.ExecuteFunctionality(paramList);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
