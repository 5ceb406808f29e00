/*
 * Passes an actuator address byte array to the communication manager and returns its int result,
 * but only in local mode. In remote mode nothing is sent and -1 is returned. Local mode requires
 * exactly one argument, a byte array. Only an 8-byte array is written to Description. Arrays of
 * other lengths are passed on unlogged.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic.Tool
{
    /// <summary>
    /// Class containing the delegate implementing the 
    /// functionality set actuator address.
    /// </summary>
    internal class CSetActuatorAddressFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Param

        public const int LOCAL_PARAM_QUANTITY = 1;
        public const int REMOTE_PARAM_QUANTITY = 2;

        public const int PARAM_PRODUCT_JACO = 0;

        public const int PARAM_REMOTE_DATA = 1;
        public const int PARAM_LOCAL_DATA =0;

        #endregion

        #region Constructor

        public CSetActuatorAddressFunc()
        {
            ExecuteFunctionality prog = null;
            this.m_Type = CJacoStructures.FunctionalityType.SetActuatorAddress;

            if (prog == null)
            {
                prog = delegate(List<object> param)
                {
                    // This default of -1 is what remote mode always returns, because its branch
                    // does nothing.
                    int result = -1;

                    if (!this.m_IsControlRemote)
                    {
                        
                        // The literal 1 equals LOCAL_PARAM_QUANTITY. Any other count throws
                        // CInvalidFunctionalityArgumentException.
                        if (param.Count == 1)
                        {
                            // A non-byte-array argument throws InvalidCastException. A null one
                            // throws NullReferenceException at the Length check.
                            byte[] temp = (byte[])param[0];
                            if (temp.Length == 8)
                            {
                                // The eight bytes are logged as decimal numbers separated by " ,
                                // ", such as "Param : [1 , 2 , 3 , 4 , 5 , 6 , 7 , 8]".
                                this.Description += "Param : [" + temp[0] + " , " + temp[1] + " , " + temp[2] + " , " + temp[3] + " , " + temp[4] + " , " + temp[5] + " , " + temp[6] + " , " + temp[7] + "]\n";
                            }

                            // The same array is cast again and passed on. The communication
                            // manager's int result becomes the return value.
                            result = this.m_CommManager.SetActuatorAddress((byte[])param[0]);

                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality SetActuatorAddress require " + 1 + " parameter but you provided " + param.Count);
                    }

                    return result;
                };
            }

            this.Functionality = prog;
        }

        #endregion
    }
}
