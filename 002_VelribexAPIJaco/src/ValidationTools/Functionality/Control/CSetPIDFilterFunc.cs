/*
 * Sets the PID filter values of one actuator through the local communication manager and returns
 * that manager's integer result code. In local mode the delegate stored in Functionality expects
 * four items: a UInt32 address, followed by the command, derivative and error values as floats.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// DLL Specific
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.Product;
using Velribex.DLL.Data;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;

// API Specific
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Functionality;


namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    /// <summary>
    /// Sets the PID filter of an actuator
    /// </summary>
    internal class CSetPIDFilterFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int LOCAL_PARAM_QUANTITY = 4;
        public const int REMOTE_PARAM_QUANTITY = 5;

        /// <summary>
        /// The remote layout moves each local slot up by one to make room for the product at index
        /// 0. For example, the address is at 0 locally and at 1 remotely.
        /// </summary>
        public const int PARAM_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_ADDRESS = 1;
        public const int PARAM_REMOTE_COMMAND = 2;
        public const int PARAM_REMOTE_DERIVATIVE = 3;
        public const int PARAM_REMOTE_ERROR = 4;

        public const int PARAM_LOCAL_ADDRESS = 0;
        public const int PARAM_LOCAL_COMMAND = 1;
        public const int PARAM_LOCAL_DERIVATIVE = 2;
        public const int PARAM_LOCAL_ERROR = 3;
        
        /// <summary>
        ///  Instancie un ExecuteFunctionality et le retourne
        /// </summary>
        public CSetPIDFilterFunc()
        {
            ExecuteFunctionality functionality = null;
            m_Type = CJacoStructures.FunctionalityType.SetPIDFilter;


            if (functionality == null)
            {
                functionality = delegate(List<Object> param)
                {
                    // Default result, replaced by the return value of SetPIDFilter when the local
                    // call is made.
                    int returnCode = -1;

                    // The else below belongs to the inner count test, not to this mode test. So in
                    // local mode a count other than 4 throws.
                    if (!m_IsControlRemote)
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // The items are unboxed here, before the call, so a wrongly typed item
                            // fails with InvalidCastException before anything reaches the
                            // communication manager. For example, a boxed int 5 in the address
                            // slot fails; it must be a UInt32 such as 5u, and the other three must
                            // be floats.
                            Description += "Params: [" +
                                            "Address:  " + (UInt32)param[PARAM_LOCAL_ADDRESS] +
                                            " - Command:  " + (float)param[PARAM_LOCAL_COMMAND] +
                                            " - Derivative:  " + (float)param[PARAM_LOCAL_DERIVATIVE] +
                                            " - Error:  " + (float)param[PARAM_LOCAL_ERROR] + "\n";

                            // The four values are passed in slot order: address, command,
                            // derivative, error.
                            returnCode = m_CommManager.SetPIDFilter((UInt32)param[PARAM_LOCAL_ADDRESS],
                                                                    (float)param[PARAM_LOCAL_COMMAND],
                                                                    (float)param[PARAM_LOCAL_DERIVATIVE],
                                                                    (float)param[PARAM_LOCAL_ERROR]);
                        }
                        else
                        {
                            // Example: three items give a message that 4 parameter are required
                            // but 3 were provided.
                            throw new CInvalidFunctionalityArgumentException("The functionality SetPIDFilter require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }

                    return returnCode;
                };
            }

            Functionality = functionality;
        }
    }
}
