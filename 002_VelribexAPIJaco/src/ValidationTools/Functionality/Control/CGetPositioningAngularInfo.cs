/*
 * Reads the arm's angular positioning information. In remote mode the single CProductJaco argument
 * lends its read and write handles to a CGetPositioningAngularInfoSwCmd, which is sent through the
 * TCP connector, and the reply's PositionAngular is returned. In local mode no arguments are
 * allowed, and the communication manager's GetPositioningAngularInfo result is returned. Both
 * modes end at one return, and a wrong argument count throws
 * CInvalidFunctionalityArgumentException.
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
    /// functionality get the positioning angular information.
    /// </summary>
    internal class CGetPositioningAngularInfo : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Param

        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        #endregion

        #region Constructor

        public CGetPositioningAngularInfo()
        {
            ExecuteFunctionality prog = null;
            this.m_Type = CJacoStructures.FunctionalityType.GetPositioningAngularInfo;

            if (prog == null)
            {
                prog = delegate(List<object> param)
                {
                    // A fresh CAngularInfo is created on every run. Both branches either replace
                    // it or throw.
                    CAngularInfo ai = new CAngularInfo();

                    if (this.m_IsControlRemote)
                    {
                        // The remote branch appends "No param" before checking the count, so even
                        // a rejected call leaves it in Description.
                        this.Description += "No param\n";
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // A non-product argument at index 0 throws InvalidCastException.
                            CProductJaco p = (CProductJaco)param[PARAM_PRODUCT_JACO];
                            CGetPositioningAngularInfoSwCmd cmd = new CGetPositioningAngularInfoSwCmd();
                            // Only the read and write handles come from the caller's product.
                            cmd.Product.HandleRead = p.HandleRead;
                            cmd.Product.HandleWrite = p.HandleWrite;
                            // A reply of another type fails this cast with InvalidCastException.
                            CGetPositioningAngularInfoSwCmd receivedCmd = (CGetPositioningAngularInfoSwCmd)this.m_TcpConnector.SendCommand(cmd);
                            ai = receivedCmd.PositionAngular;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetPositioningAngularInfo require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            this.Description += "No param\n";
                            // Unlike the force reader, the local result is assigned here and
                            // returned at the shared return below.
                            ai = this.m_CommManager.GetPositioningAngularInfo();
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetPositioningAngularInfo require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }

                    return ai;
                };
            }

            this.Functionality = prog;
        }

        #endregion
    }
}
