/*
 * Checks a caller's encrypted password once, at construction, and then runs automatic tests on a
 * Jaco product in remote mode. ExecuteAutomaticTests puts its five arguments into a list in a
 * fixed order: product, product type, test details, first test parameter, second test parameter.
 * It then hands the list to a CExecuteAutomaticTestFunc marked as remote and casts the result to
 * CTest.
 */
using Velribex.API.Jaco.ValidationTools.Functionality.Test;
using Velribex.API.Jaco.ValidationTools.Errors;
using System;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.SafeGate;
using Velribex.API.Jaco.Utils;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.TestData.Test.Common;

namespace Velribex.API.Jaco.Test
{
    public class CJacoTestManagerRemote
    {
        private const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        private static CJacoTestManager m_Instance;

        //Tell that the password is validated
        internal bool m_IsPasswordCorrect;

        /// <summary>
        /// If the password fails validation, the constructor throws CAccessDeniedException, so any
        /// instance that exists has m_IsPasswordCorrect set to true.
        /// </summary>
        public CJacoTestManagerRemote(CCypherMessage encryptedPass)
        {
            PasswordManager l_PassManager = PasswordManager.GetInstance();

            if (l_PassManager.ValidatePassword(encryptedPass))
                m_IsPasswordCorrect = true;
            else
                throw new CAccessDeniedException();
        }
        #region Methods

        public CTest ExecuteAutomaticTests(CProductJaco jaco, ProductType productType, CTestDetails testDetails, uint parameterOfTest1, uint parameterOfTest2)
        {
            try
            {
                // Arguments travel as a list read by position, so changing the Add order changes
                // what each index holds.
                System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
                args.Add(jaco);
                args.Add(productType);
                args.Add(testDetails);
                args.Add(parameterOfTest1);
                args.Add(parameterOfTest2);
                CExecuteAutomaticTestFunc TPCerr = new CExecuteAutomaticTestFunc();
                // The remote flag is set before ExecuteFunctionality runs, so the call executes in
                // remote mode.
                TPCerr.IsControlRemote = true;

                return (CTest)TPCerr.ExecuteFunctionality(args);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
