/*
 * Starts API control of the arm as a runnable functionality. In remote mode the single parameter
 * must be the CProductJaco; its read and write handles address a CStartControlAPISwCmd sent over
 * the TCP connector, and the reply's ErrorCode is returned. In local mode no parameters are
 * allowed, and the communication manager's StartControlAPI result is returned. A wrong count
 * throws CInvalidFunctionalityArgumentException before anything is sent.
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
using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.DLL.CommData.SwApplication.Command.Control;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    /// <summary>
    /// Class with all correct protected members.
    /// </summary>
    internal class CStartControlAPIFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Local calls take an empty list; remote calls take the product at index 0.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 0;

        public const int REMOTE_PARAM_QUANTITY = 1;
        public const int PARAM_PRODUCT_JACO = 0;
       
        public CStartControlAPIFunc() { 
            ExecuteFunctionality functionalityContainer = null;
            m_Type = CJacoStructures.FunctionalityType.StartAPIControl;
            if (functionalityContainer == null)
            {
                functionalityContainer = (List<Object> param) =>
                {
                    // Starts at -1, but each branch either overwrites it or throws, so -1 is never
                    // returned as it stands.
                    int errorCode = -1;
                    // The mode is read at run time from IsControlRemote, which a caller may set
                    // after construction.
                    if (m_IsControlRemote)
                    {
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            var productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];
                            CStartControlAPISwCmd cmd = new CStartControlAPISwCmd { Product = { HandleRead = productJaco.HandleRead, HandleWrite = productJaco.HandleWrite } };
			                // The reply from SendCommand is cast back to the sent command type so
			                // that its ErrorCode can be read.
			                CStartControlAPISwCmd cmdRecv = (CStartControlAPISwCmd)m_TcpConnector.SendCommand(cmd);
                            errorCode = cmdRecv.ErrorCode;
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality StartControlAPI require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // Only the local path writes to the description; remote calls leave it
                            // as it was.
                            this.m_Description = m_Description + "No param\n";
                            errorCode = m_CommManager.StartControlAPI();   
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality StartControlAPI require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    return errorCode;
                };
            }
            this.Functionality = functionalityContainer;
        }
    }
}
