/*
 * Two control functionalities on CAbstractFunc: one reads the arm's current Cartesian position and
 * returns it as a CCartesianInfo, the other erases trajectories and returns an error code. Both
 * choose their path at run time from IsControlRemote. Remotely the list must hold only the
 * CProductJaco, whose handles address a command sent through the TCP connector, and a field of the
 * reply is returned. Locally the list must be empty and the communication manager is called. Any
 * other count throws CInvalidFunctionalityArgumentException.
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
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.DLL.Data.Path;
using Velribex.DLL.Data.Jaco.Diagnostic;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    /// <summary>
    /// Class with all correct protected members.
    /// </summary>
    internal class CGetPositioningCartesianInfo : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int LOCAL_PARAM_QUANTITY = 0;

        public const int REMOTE_PARAM_QUANTITY = 1;
        /// <summary>
        /// Index of the product in the remote parameter list.
        /// </summary>
        public const int PARAM_PRODUCT_JACO = 0;

        public CGetPositioningCartesianInfo() { 
            ExecuteFunctionality functionalityContainer = null;
            m_Type = CJacoStructures.FunctionalityType.GetPositioningCartesianInfo;
            if (functionalityContainer == null)
            {
                functionalityContainer = (List<Object> param) =>
                {
                    // A fresh CCartesianInfo is the starting value, but each branch either
                    // replaces it with the position read or throws.
                    CCartesianInfo cartPositionToReturn = new CCartesianInfo();
                    if (m_IsControlRemote)
                    {
                        // In remote mode this description line is appended before the count is
                        // checked, so a rejected call still records it.
                        this.m_Description = m_Description + "No param\n";
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            var productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                            // The read and write handles are copied from the caller's product so
                            // that the command reaches that arm.
                            CGetPositionCartesianSwCmd cmd = new CGetPositionCartesianSwCmd { Product = { HandleRead = productJaco.HandleRead, HandleWrite = productJaco.HandleWrite } };
                            CGetPositionCartesianSwCmd cmdRecv = (CGetPositionCartesianSwCmd)m_TcpConnector.SendCommand(cmd);
                            // The position is taken from the reply, which is cast to the same
                            // command type.
                            cartPositionToReturn = cmdRecv.PositionCartesian;
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality GetPositioningCartesianInfo require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            this.m_Description = m_Description + "No param\n";
                            // Locally, the communication manager supplies the position directly.
                            cartPositionToReturn = m_CommManager.GetPositioningCartesianInfo();
                        }
                        else
                        {
                            // Local calls accept no parameters; passing a product here throws
                            // instead of being ignored.
                            throw new CInvalidFunctionalityArgumentException("The functionality GetPositioningCartesianInfo require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    return cartPositionToReturn;
                };
            }
            this.Functionality = functionalityContainer;
        }
    }


    /// <summary>
    /// Class with all correct protected members.
    /// </summary>
    internal class CEraseTrajectoriesFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Zero parameters are taken locally and one (the product, at index 0) remotely.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 0;

        public const int REMOTE_PARAM_QUANTITY = 1;
        public const int PARAM_PRODUCT_JACO = 0;
       
        public CEraseTrajectoriesFunc() { 
            ExecuteFunctionality functionalityContainer = null;
            m_Type = CJacoStructures.FunctionalityType.EraseTrajectories;
            if (functionalityContainer == null)
            {
                // The delegate captures this instance, so it sees the current m_IsControlRemote
                // and m_CommManager on each call.
                functionalityContainer = (List<Object> param) =>
                {
                    // -1 is only a start value: both branches assign it or throw.
                    int errorCode = -1;
                    if (m_IsControlRemote)
                    {
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            var productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];
                            CEraseTrajectorySwCmd cmd = new CEraseTrajectorySwCmd { Product = { HandleRead = productJaco.HandleRead, HandleWrite = productJaco.HandleWrite } };
			                // The ErrorCode from the reply is returned as the result of the erase.
			                CEraseTrajectorySwCmd cmdRecv = (CEraseTrajectorySwCmd)m_TcpConnector.SendCommand(cmd);
                            errorCode = cmdRecv.ErrorCode;
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality EraseTrajectory require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // Only local calls note "No param" in the description.
                            this.m_Description = m_Description + "No param\n";
                            // The manager's own error code is returned unchanged.
                            errorCode = m_CommManager.EraseTrajectories();   
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality EraseTrajectory require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    return errorCode;
                };
            }
            this.Functionality = functionalityContainer;
        }
    }
}
