/*
 * Reads the arm's Cartesian force information. In remote mode the single argument must be a
 * CProductJaco. Its read and write handles are copied into a new CGetForceCartesianInfoSwCmd, the
 * command is sent through the TCP connector, and the reply's ForceCartesian is returned. In local
 * mode no arguments are allowed, and the communication manager's GetForceCartesianInfo result is
 * returned directly. A wrong argument count throws CInvalidFunctionalityArgumentException.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.DLL.Data.Util;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    /// <summary>
    /// Class containing the delegate implementing the 
    /// functionality get the force cartesian information.
    /// </summary>
    internal class CGetForceCartesianInfo : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Param

        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        #endregion

        #region Constructor

        public CGetForceCartesianInfo()
        {
            ExecuteFunctionality prog = null;
            this.m_Type = CJacoStructures.FunctionalityType.GetForceCartesianInfo;

            if (prog == null)
            {
                prog = delegate(List<object> param)
                {
                    CCartesianInfo ci = new CCartesianInfo();

                    if (this.m_IsControlRemote)
                    {
                        // In remote mode "No param" is appended before the count check, so a
                        // rejected call still adds it, even though this mode takes one argument.
                        this.Description += "No param\n";
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // A non-product argument at index 0 throws InvalidCastException here.
                            CProductJaco p = (CProductJaco)param[PARAM_PRODUCT_JACO];
                            CGetForceCartesianInfoSwCmd cmd = new CGetForceCartesianInfoSwCmd();
                            // Only the two handles are copied from the given product. The rest of
                            // the command's Product keeps whatever state the command constructor
                            // gave it.
                            cmd.Product.HandleRead = p.HandleRead;
                            cmd.Product.HandleWrite = p.HandleWrite;
                            // The reply is cast back to the command type, so a reply of any other
                            // type throws InvalidCastException.
                            CGetForceCartesianInfoSwCmd receivedCmd = (CGetForceCartesianInfoSwCmd)this.m_TcpConnector.SendCommand(cmd);
                            ci = receivedCmd.ForceCartesian;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetForceCartesianInfo require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            this.Description += "No param\n";
                            // The local path returns here and never uses the preallocated object.
                            return this.m_CommManager.GetForceCartesianInfo();
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetForceCartesianInfo require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }

                    // Only the remote path reaches this return.
                    return ci;
                };
            }

            this.Functionality = prog;
        }

        #endregion
    }
}
