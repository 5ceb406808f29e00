/*
 * Reads one entry of the Jaco's position log by index and returns it as a CPosition. In remote
 * mode it sends a CGetPositionLogSwCmd carrying the index over TCP and takes Position from the
 * reply. In local mode it calls GetPositionLogFromJaco on the communication manager. The stored
 * delegate checks the mode from m_IsControlRemote, then the count: [product, index] for remote,
 * [index] for local.
 */
using System;
using System.Collections.Generic;
using System.Linq;

//DLL specific
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command;

// API Specific
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Functionality;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic
{
    /// <summary>
    /// Functionality that gets a position from the position log of the Jaco
    /// </summary>
    internal class CGetPositionFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int LOCAL_PARAM_QUANTITY = 1;
        public const int REMOTE_PARAM_QUANTITY = 2;

        public const int PARAM_PRODUCT_JACO = 0;

        /// <summary>
        /// The index sits at slot 0 locally and at slot 1 remotely, behind the product.
        /// </summary>
        public const int PARAM_LOCAL_INDEX = 0;
        public const int PARAM_REMOTE_INDEX = 1;

        /// <summary>
        ///  Instancie un ExecuteFunctionality et le retourne
        /// </summary>
        public CGetPositionFunc()
        {
            ExecuteFunctionality functionality = null;
            m_Type = CJacoStructures.FunctionalityType.GetPositions;

            if (functionality == null)
            {
                functionality = delegate(List<Object> param)
                {
                    // Default instance, replaced by the logged position on both successful paths.
                    CPosition position = new CPosition();

                    // Remote
                    if (m_IsControlRemote)
                    {
                        Description += "No param\n";

                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // Param to product
                            CProductJaco productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];
                            // The index must be a boxed int. A long or uint in this slot fails the
                            // unboxing cast with InvalidCastException.
                            int index = (int)param[PARAM_REMOTE_INDEX];

                            // Cmd => RCU
                            CGetPositionLogSwCmd positionLogCmd = new CGetPositionLogSwCmd();
                            positionLogCmd.Product.HandleRead = productJaco.HandleRead;
                            positionLogCmd.Product.HandleWrite = productJaco.HandleWrite;
                            // The index travels inside the command, so the entry is selected when
                            // the command is handled.
                            positionLogCmd.Index = index;

                            // Send Cmd
                            CGetPositionLogSwCmd positionLogRep = (CGetPositionLogSwCmd)m_TcpConnector.SendCommand(positionLogCmd);

                            // Extract Value
                            position = positionLogRep.Position;
                        }
                        else
                        {
                            // Example: a remote call with only the index reports that 2 parameters
                            // are required but 1 was provided.
                            throw new CInvalidFunctionalityArgumentException("The functionality GetPosition require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    // Local
                    else if (param.Count == LOCAL_PARAM_QUANTITY)
                    {
                        // CJacoDiagnosticDataManager.GetPositionFromJaco puts only the index in
                        // its list, which matches this local layout.
                        int index = (int)param[PARAM_LOCAL_INDEX];
                        // Unlike the remote path, the local Description records the requested
                        // index.
                        Description += "index = " + index;

                        position = m_CommManager.GetPositionLogFromJaco(index);
                    }
                    else
                    {
                        // The message quotes LOCAL_PARAM_QUANTITY (1) together with the actual
                        // count.
                        throw new CInvalidFunctionalityArgumentException("The functionality GetPosition require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }

                    return position;
                };
            }

            Functionality = functionality;
        }
    }
}
