/*
 * Reports how many errors the arm has logged, as a UInt64. In remote mode the single CProductJaco
 * argument supplies the handles for a CGetErrorCountSwCmd sent through the TCP connector, and the
 * reply's ErrorCount is returned. In local mode no arguments are allowed, and the count comes from
 * the communication manager's GetErrorLogQuantityFromJaco. A wrong argument count throws
 * CInvalidFunctionalityArgumentException.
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
    /// functionality get the number of error.
    /// </summary>
    internal class CGetErrorCountFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Param

        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        #endregion

        #region Constructor

        public CGetErrorCountFunc()
        {
            ExecuteFunctionality prog = null;
            this.m_Type = CJacoStructures.FunctionalityType.GetErrorsCount;

            if (prog == null)
            {
                prog = delegate(List<object> param)
                {
                    // Starts at 0. Every branch either assigns it or throws, so 0 is returned only
                    // if the source itself reports zero errors.
                    UInt64 count = 0;
                    if (this.m_IsControlRemote)
                    {
                        // "No param" is appended before the count check, so a failed remote call
                        // still records it.
                        this.Description += "No param\n";
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // A non-product argument at index 0 throws InvalidCastException.
                            CProductJaco p = (CProductJaco)param[PARAM_PRODUCT_JACO];
                            CGetErrorCountSwCmd cmd = new CGetErrorCountSwCmd();
                            cmd.Product.HandleRead = p.HandleRead;
                            cmd.Product.HandleWrite = p.HandleWrite;
                            // The reply is cast to the same command type, and any other type
                            // throws InvalidCastException.
                            CGetErrorCountSwCmd receivedCmd = (CGetErrorCountSwCmd)this.m_TcpConnector.SendCommand(cmd);
                            count = receivedCmd.ErrorCount;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetErrorCount require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            this.Description += "No param\n";
                            count = this.m_CommManager.GetErrorLogQuantityFromJaco();
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetErrorCount require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    // The count is returned boxed as a UInt64, so a caller must unbox it as
                    // UInt64. Unboxing it as int throws InvalidCastException.
                    return count;
                };
            }

            this.Functionality = prog;
        }

        #endregion
    }
}
