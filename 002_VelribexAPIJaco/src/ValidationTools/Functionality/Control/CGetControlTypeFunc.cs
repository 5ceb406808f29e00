/*
 * Wraps the query of the arm's control type as a functionality of type GetControlType. When not in
 * remote mode, the delegate requires an empty parameter list and returns the int from
 * m_CommManager.GetControlType. Any other count raises CInvalidFunctionalityArgumentException,
 * which states the expected and actual counts.
 */
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Control;
using System;
using System.Collections.Generic;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    internal class CGetControlTypeFunc : CAbstractFunc
    {
        #region Copyright
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2014 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2014 Velribex Incorpore. Tous droits reserves.";
        #endregion

        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        public CGetControlTypeFunc()
        {
            ExecuteFunctionality l_execFunc = null;

            m_Type = CJacoStructures.FunctionalityType.GetControlType;

            if (l_execFunc == null)
            {
                l_execFunc = delegate(List<object> param)
                {
                    // Starts at 0 and is returned unchanged whenever the local branch does not
                    // run.
                    int type = 0;
                    if (!m_IsControlRemote)
                    {
                        // LOCAL_PARAM_QUANTITY is 0, so even a single argument, such as a product,
                        // causes a throw.
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            Description += "No param\n";
                            type = m_CommManager.GetControlType();
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality GetControlTYpe require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }

                    }
                    return type;

                };
            }
            this.Functionality = l_execFunc;

        }
    }
}
