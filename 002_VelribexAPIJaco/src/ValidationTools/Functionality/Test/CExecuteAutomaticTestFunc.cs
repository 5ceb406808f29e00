using System;
using System.Collections.Generic;

// DLL Specific
using Velribex.DLL.Data.Jaco;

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

        public const int LOCAL_PARAM_QUANTITY = 2;
        public const int REMOTE_PARAM_QUANTITY = 3;

        public const int PARAM_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_PRODUCT_TYPE = 1;
        public const int PARAM_LOCAL_PRODUCT_TYPE = 0;
        public const int PARAM_REMOTE_TEST_DETAILS = 2;
        public const int PARAM_LOCAL_TEST_DETAILS = 1;

        /// <summary>
        ///  Instancie un ExecuteFunctionality et le retourne
        /// </summary>
        public CExecuteAutomaticTestFunc()
        {
            m_Type = CJacoStructures.FunctionalityType.EXECUTE_AUTOMATIC_TEST;

            Functionality = delegate(List<Object> param)
            {
                int returnCode = -1;

                return returnCode;
            };
        }
    }
}
