/*
 * Switches the arm to Cartesian control by one of two routes, chosen by m_IsControlRemote. The
 * remote route takes a one-entry list holding the CProductJaco. It copies the product's read and
 * write handles into a CSetCartesianControlSwCmd, sends the command through m_TcpConnector and
 * returns the error code of the command it gets back. The local route takes an empty list and
 * returns the code from m_CommManager.SetControlCartesian. A wrong count on either route raises
 * CInvalidFunctionalityArgumentException.
 */
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.Data.Jaco;
using System;
using System.Collections.Generic;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    internal class CSetCartesianControlFunc : CAbstractFunc
    {
        #region Copyright
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        #endregion

        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        public CSetCartesianControlFunc()
        {
            ExecuteFunctionality l_execFunc = null;

            m_Type = CJacoStructures.FunctionalityType.SetCartesianControl;

            if (l_execFunc == null)
            {
                l_execFunc = delegate(List<object> param)
                {
                    // Each route either overwrites this or throws, so the initial -1 never reaches
                    // the return.
                    int l_RetValue = -1;
                    if (m_IsControlRemote)
                    {
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // Only the product's two handles go into the command; nothing else
                            // from the product is copied.
                            CProductJaco l_productJaco = ((CProductJaco)param[PARAM_PRODUCT_JACO]);
                            CSetCartesianControlSwCmd l_cmd = new CSetCartesianControlSwCmd();
                            l_cmd.Product.HandleRead = l_productJaco.HandleRead;
                            l_cmd.Product.HandleWrite = l_productJaco.HandleWrite;

                            // The result is read from the object SendCommand returns, cast back to
                            // the command type, not from l_cmd.
                            CSetCartesianControlSwCmd returned_cmd = (CSetCartesianControlSwCmd)m_TcpConnector.SendCommand(l_cmd);
                            l_RetValue = returned_cmd.ErrorCode;
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SetCartesianContol require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        // LOCAL_PARAM_QUANTITY is 0, so passing the product locally causes a throw
                        // instead of being ignored.
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            Description += "No param\n";
                            l_RetValue = m_CommManager.SetControlCartesian();
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SetCartesianContol require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    return l_RetValue;
                };
            }
            this.Functionality = l_execFunc;
        }
    }
}
