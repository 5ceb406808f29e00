/*
 * Collects every error log entry stored on the arm as a list of CError. It first asks for the
 * error count, then fetches the entries one index at a time from 0 to count - 1. Remotely this
 * goes through TCP commands built from the caller's product handles; locally it goes through the
 * communication manager. The parameter count must be one (the product) remotely and zero locally;
 * otherwise CInvalidFunctionalityArgumentException is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velribex.DLL.Data.Util;
using Velribex.DLL.CommData.Product;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Tools.Serialization;
using Velribex.DLL.Data;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.Data.Path;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic
{
    /// <summary>
    /// Class with all correct protected members.
    /// </summary>
    internal class CGetErrorsFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int LOCAL_PARAM_QUANTITY	= 0;

        public const int REMOTE_PARAM_QUANTITY	= 1;
        public const int PARAM_PRODUCT_JACO		= 0;

        public CGetErrorsFunc() { 
            ExecuteFunctionality functionalityContainer = null;
            m_Type = CJacoStructures.FunctionalityType.GetErrors;
            if (functionalityContainer == null)
            {
                functionalityContainer = (List<Object> param) =>
                {
                    // Starts empty, so a reported count of zero returns an empty list rather than
                    // null.
                    List<CError> errorsToReturn = new List<CError>();
                    
                    if(m_IsControlRemote)
                    {
                        // This line is written before the count is validated, so even a rejected
                        // call leaves it in the description.
                        Description += "No param\n";
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            var productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];
                            var cmd = new CGetErrorCountSwCmd { Product = {HandleRead = productJaco.HandleRead, HandleWrite= productJaco.HandleWrite }};
			                var cmdRecv = (CGetErrorCountSwCmd)m_TcpConnector.SendCommand(cmd);

                            // The reported count is cast to int and sets how many log requests
                            // follow. With 3 errors, indices 0, 1 and 2 are fetched, four TCP
                            // round trips in all.
                            var errorCountTotal = (int)cmdRecv.ErrorCount;

                            this.m_Description = m_Description + "No param (retreived" + errorCountTotal + "errors from Jaco)\n";
                            for (int i = 0; i < errorCountTotal; i++)
                            {
                                // Each request reuses the product handles and asks for one entry
                                // by Index; entries are added in index order.
                                CGetErrorLogSwCmd cmd2 = new CGetErrorLogSwCmd { Product = { HandleRead = productJaco.HandleRead, HandleWrite = productJaco.HandleWrite }, Index = i };
                                CGetErrorLogSwCmd cmdRecv2 = (CGetErrorLogSwCmd)m_TcpConnector.SendCommand(cmd2);
                                errorsToReturn.Add(cmdRecv2.Error);
                            }
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality GetErrorCount require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            errorsToReturn = new List<CError>();
                            // The local path makes one count query, then one GetErrorLogFromJaco
                            // call per index, in the same order as the remote loop.
                            int errorLogQuantity = (int)m_CommManager.GetErrorLogQuantityFromJaco();
                            this.m_Description = m_Description + "No param (retreived" + errorLogQuantity + "errors from Jaco)\n";
                            for (int i = 0; i < errorLogQuantity; i++)
                            {
                                errorsToReturn.Add(m_CommManager.GetErrorLogFromJaco(i));
                            }
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality GetErrorCount require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }

                    // If any single fetch throws, the partial list is dropped and the exception
                    // leaves the delegate.
                    return errorsToReturn;
                };
            }
            this.Functionality = functionalityContainer;
        }
    }
}
