/*
 * Returns joint angles and currents as one float array. In remote mode the single CProductJaco
 * argument supplies the read and write handles for a CGetPositionCurrentActuatorsSwCmd sent over
 * TCP. The reply's six angles fill indices 0 to 5 and its six currents fill 6 to 11. In local mode
 * no arguments are allowed, and the array from the communication manager's
 * GetPositionCurrentActuators replaces the preallocated one, so its length depends on that call. A
 * wrong count throws CInvalidFunctionalityArgumentException.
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
    /// functionality get the current position and current
    /// of the actuators.
    /// </summary>
    internal class CGetPositionCurrentActuatorsFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Param

        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        /// <summary>
        /// Twelve slots: six joint angles followed by six joint currents, the layout the remote
        /// branch fills.
        /// </summary>
        public const int RESULT_SIZE = 12;

        #endregion

        #region Constructor

        public CGetPositionCurrentActuatorsFunc()
        {
            ExecuteFunctionality prog = null;

            this.m_Type = CJacoStructures.FunctionalityType.GetPositionCurrentActuators;

            if (prog == null)
            {
                prog = delegate(List<object> param)
                {
                    // The array is allocated on every run. The local branch discards it in favour
                    // of the communication manager's array.
                    float[] result = new float[RESULT_SIZE];

                    if (this.m_IsControlRemote)
                    {
                        // "No param" is logged before the count check, even though remote mode
                        // expects one argument.
                        this.Description += "No param\n";
                        if (param.Count == REMOTE_PARAM_QUANTITY) 
                        {
                            // A non-product argument makes this cast throw InvalidCastException.
                            CProductJaco p = (CProductJaco)param[PARAM_PRODUCT_JACO];
                            CGetPositionCurrentActuatorsSwCmd cmd = new CGetPositionCurrentActuatorsSwCmd();
                            cmd.Product.HandleRead = p.HandleRead;
                            cmd.Product.HandleWrite = p.HandleWrite;
                            // The reply must be of the same command type, or the cast throws
                            // InvalidCastException.
                            CGetPositionCurrentActuatorsSwCmd receivedCmd = (CGetPositionCurrentActuatorsSwCmd)this.m_TcpConnector.SendCommand(cmd);
                            // Joint k's angle goes to index k-1 and its current to index k+5. For
                            // example, joint 4 lands at indices 3 and 9.
                            result[0] = receivedCmd.Angles.Joint1;
                            result[1] = receivedCmd.Angles.Joint2;
                            result[2] = receivedCmd.Angles.Joint3;
                            result[3] = receivedCmd.Angles.Joint4;
                            result[4] = receivedCmd.Angles.Joint5;
                            result[5] = receivedCmd.Angles.Joint6;

                            result[6] = receivedCmd.Current.Joint1;
                            result[7] = receivedCmd.Current.Joint2;
                            result[8] = receivedCmd.Current.Joint3;
                            result[9] = receivedCmd.Current.Joint4;
                            result[10] = receivedCmd.Current.Joint5;
                            result[11] = receivedCmd.Current.Joint6;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetPositionCurrentActuators require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            this.Description += "No param\n";
                            // The local result is returned as received: its values are not copied
                            // into the twelve-slot layout.
                            result = this.m_CommManager.GetPositionCurrentActuators();
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetPositionCurrentActuators require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }

                    return result;
                };
            }

            this.Functionality = prog;
        }

        #endregion
    }
}
