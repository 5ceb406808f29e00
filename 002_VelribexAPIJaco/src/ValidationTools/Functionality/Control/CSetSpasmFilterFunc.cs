/*
 * Writes spasm filter settings to the arm. Both routes require exactly one parameter. The local
 * route casts that entry to CSpasmFilter and returns the result of m_CommManager.SetSpasmFilter.
 * The remote route, after its count check, returns a newly built CSpasmFilter. A wrong count
 * raises CInvalidFunctionalityArgumentException.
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
    internal class CSetSpasmFilterFunc : CAbstractFunc
    {
        #region Copyright
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        #endregion

        /// <summary>
        /// Both counts are 1, so the same one-entry list passes the count check in either mode.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 1;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        public CSetSpasmFilterFunc()
        {
            ExecuteFunctionality l_execFunc = null;

            m_Type = CJacoStructures.FunctionalityType.SetSpasmFilter;

            if (l_execFunc == null)
            {
                l_execFunc = delegate(List<object> param)
                {
                    CSpasmFilter filter = new CSpasmFilter();
                    if (m_IsControlRemote)
                    {
                        Description += "No param\n";
                        #region CommInterface
                        // The check uses LOCAL_PARAM_QUANTITY, which gives the same result as
                        // REMOTE_PARAM_QUANTITY because both are 1.
                        if (param.Count != LOCAL_PARAM_QUANTITY)
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SetSpasmFilter require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }
                        #endregion
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            Description += "No param\n";

                            // The entry at PARAM_PRODUCT_JACO, which is index 0, holds the filter
                            // to write. The cast throws InvalidCastException if that entry is
                            // anything else.
                            return m_CommManager.SetSpasmFilter((CSpasmFilter)param[PARAM_PRODUCT_JACO]);
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SetSpasmFilter require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }

                    }
                    return filter;

                };
            }
            this.Functionality = l_execFunc;

        }
    }
}
