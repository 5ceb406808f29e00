/*
 * Wraps releasing API control of the arm as a functionality delegate that returns an integer error
 * code. Remotely it expects the CProductJaco alone, sends a CStopControlAPISwCmd carrying the
 * product's read and write handles through the TCP connector and returns the reply's ErrorCode.
 * Locally it expects an empty list, writes "No param" to the description and returns the code from
 * the communication manager. The list size is checked before any item is read, so a wrong count
 * throws CInvalidFunctionalityArgumentException without contacting the arm.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    /// <summary>
    /// Class with all correct protected members.
    /// </summary>
    internal class CStopControlAPIFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int LOCAL_PARAM_QUANTITY = 0;

        public const int REMOTE_PARAM_QUANTITY = 1;
        public const int PARAM_PRODUCT_JACO = 0;
       
        public CStopControlAPIFunc() { 
            ExecuteFunctionality functionalityContainer = null;
            m_Type = CJacoStructures.FunctionalityType.StopAPIControl;
            if (functionalityContainer == null)
            {
                functionalityContainer = (List<Object> param) =>
                {
                    // Both normal paths overwrite this value, so -1 comes back only if the callee
                    // itself reports it.
                    int errorCode = -1;
                    if (m_IsControlRemote)
                    {
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            var productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];
                            // The nested initializer fills the Product the command already owns
                            // with the caller's read and write handles.
                            CStopControlAPISwCmd cmd = new CStopControlAPISwCmd { Product = { HandleRead = productJaco.HandleRead, HandleWrite = productJaco.HandleWrite } };
                            CStopControlAPISwCmd cmdRecv = (CStopControlAPISwCmd)m_TcpConnector.SendCommand(cmd);
                            errorCode = cmdRecv.ErrorCode;
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality StopControlAPI require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // Only the local path logs "No param"; the remote path leaves the
                            // description unchanged.
                            this.m_Description = m_Description + "No param\n";
                            errorCode = m_CommManager.StopControlAPI();   
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality StopControlAPI require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    return errorCode;
                };
            }
            this.Functionality = functionalityContainer;
        }
    }
}
