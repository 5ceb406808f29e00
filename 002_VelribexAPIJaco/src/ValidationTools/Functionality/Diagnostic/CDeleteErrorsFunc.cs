/*
 * Wraps clearing the arm's error log as a functionality delegate that returns an integer error
 * code. In remote mode the delegate takes the CProductJaco as its single parameter, copies its
 * read and write handles onto a CDeleteErrorLogSwCmd, sends it through the TCP connector and
 * returns the reply's ErrorCode. In local mode it takes no parameter and returns the result of the
 * communication manager's DeleteErrorLogFromJaco. The mode is read from m_IsControlRemote each
 * time the delegate runs.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic
{
    /// <summary>
    /// Class containing the delegate implementing the 
    /// functionality delete the error log.
    /// </summary>
    internal class CDeleteErrorsFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Param

        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        #endregion

        #region Constructor

        public CDeleteErrorsFunc()
        {
            ExecuteFunctionality prog = null;
            this.m_Type = CJacoStructures.FunctionalityType.DeleteErrors;

            if (prog == null)
            {
                prog = delegate(List<object> param)
                {
                    int result = -1;
                    // In remote mode, "No param" is appended before the count check, so a refused
                    // call still leaves it in the description.
                    if (this.m_IsControlRemote)
                    {
                        this.Description += "No param\n";
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            CProductJaco p = (CProductJaco)param[PARAM_PRODUCT_JACO];
                            CDeleteErrorLogSwCmd cmd = new CDeleteErrorLogSwCmd();
                            cmd.Product.HandleRead = p.HandleRead;
                            cmd.Product.HandleWrite = p.HandleWrite;
                            // The reply is cast back to CDeleteErrorLogSwCmd, and its ErrorCode,
                            // not the sent command's, becomes the result.
                            CDeleteErrorLogSwCmd receivedCmd = (CDeleteErrorLogSwCmd)this.m_TcpConnector.SendCommand(cmd);
                            result = receivedCmd.ErrorCode;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality DeleteErrors require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            this.Description += "No param\n";
                            result = this.m_CommManager.DeleteErrorLogFromJaco();
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality DeleteErrors require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    return result;
                };
            }

            this.Functionality = prog;
        }

        #endregion
    }
}
