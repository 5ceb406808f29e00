/*
 * Reads the arm's current trajectory information, either remotely or locally. In remote mode the
 * single parameter is a CProductJaco whose read and write handles go into a software command sent
 * through the TCP connector, and the reply's TrajectoryInfo is returned. In local mode no
 * parameters are taken and the communication manager is asked directly. Any other count throws
 * CInvalidFunctionalityArgumentException.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.CommData.SwApplication.Command.Control;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    /// <summary>
    /// Class with all correct protected members.
    /// </summary>
    internal class CGetActualTrajectoryInfoFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int LOCAL_PARAM_QUANTITY = 0;

        public const int REMOTE_PARAM_QUANTITY = 1;
        public const int PARAM_PRODUCT_JACO = 0;

        public CGetActualTrajectoryInfoFunc() { 
            ExecuteFunctionality functionalityContainer = null;
            m_Type = CJacoStructures.FunctionalityType.GetActualTrajectoryInfo;
            if (functionalityContainer == null)
            {
                functionalityContainer = (List<Object> param) =>
                {
                    // This default is replaced on both successful paths, since every other path
                    // throws.
                    CTrajectoryInfo infoToReturn = new CTrajectoryInfo();
                    if (m_IsControlRemote)
                    {
                        // Remote mode logs before checking the count, so a rejected call still
                        // extends Description; local mode logs only after the check passes.
                        this.m_Description = m_Description + "No param\n";
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            var productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                            // The nested initializer sets HandleRead and HandleWrite on the
                            // Product object the command already holds rather than creating a new
                            // one.
                            CGetActualTrajectoryInfoSwCmd cmd = new CGetActualTrajectoryInfoSwCmd { Product = { HandleRead = productJaco.HandleRead, HandleWrite = productJaco.HandleWrite } };
                            // The reply is cast to the same command type, so a reply of another
                            // type throws InvalidCastException.
                            CGetActualTrajectoryInfoSwCmd cmdRecv = (CGetActualTrajectoryInfoSwCmd)m_TcpConnector.SendCommand(cmd);
                            infoToReturn = cmdRecv.TrajectoryInfo;
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality GetActualTrajectoryInfo require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            this.m_Description = m_Description + "No param\n";
                            infoToReturn = m_CommManager.GetActualTrajectoryInfo();
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality GetActualTrajectoryInfo require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    return infoToReturn;
                };
            }
            this.Functionality = functionalityContainer;
        }
    }
}
