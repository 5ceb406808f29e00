/*
 * Requests angular control as a functionality whose lambda, stored in Functionality by the
 * constructor, returns an int error code. In remote mode the lambda expects the product as its one
 * argument. It copies the product's handles to a CSetAngularControlSwCmd, sends the command over
 * m_TcpConnector and returns the ErrorCode of the response. In local mode it takes no argument and
 * returns m_CommManager.SetControlAngular(). A wrong argument count in either mode throws
 * CInvalidFunctionalityArgumentException.
 */
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
#region class CSetAngularControlFunc
    /// <summary>
    /// Set the control type to the angular space
    /// </summary>
    internal class CSetAngularControlFunc : CAbstractFunc
    {
#region Constants
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// The local mode takes no argument. The remote mode takes one, the product at
        /// PARAM_PRODUCT_JACO.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        /// <summary>
        /// Param[0] is : CProductJaco ProductJaco
        /// </summary>
        public const int PARAM_PRODUCT_JACO = 0;

#endregion

#region Constructors

        public CSetAngularControlFunc()
        {
            // Allocate the method to the Functionality member
            ExecuteFunctionality method = null;

            // Set the required information
            m_Type = Velribex.DLL.Data.Jaco.CJacoStructures.FunctionalityType.SetAngularControl;
            
            // Default parameter <==> LOCAL MODE
            if (method == null)
                method = new ExecuteFunctionality(param => 
                {
                    // Each branch either replaces this start value with the call's result or
                    // throws, so a call that returns never gives back this default.
                    int output = -1;

                    if (m_IsControlRemote)
                    {
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // A param[0] of another type throws InvalidCastException here, before
                            // the command object exists.
                            CProductJaco productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                            // Instantiate the command
                            CSetAngularControlSwCmd cmd = new CSetAngularControlSwCmd();

                            // The order seems imporatnt
                            cmd.Product.HandleRead = productJaco.HandleRead;
                            cmd.Product.HandleWrite = productJaco.HandleWrite;

                            // Send and wait the response
                            CSetAngularControlSwCmd response = (CSetAngularControlSwCmd)m_TcpConnector.SendCommand(cmd);
                            // The reply is cast to CSetAngularControlSwCmd, and its ErrorCode
                            // becomes the result.
                            output = response.ErrorCode;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality SetAngularContol require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // This is logged only after the count check has passed, so a rejected
                            // local call leaves Description unchanged.
                            Description += "No param\n";
                            output = this.m_CommManager.SetControlAngular();
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality SetAngularContol require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                    }

                    return output;
                }
            );
            this.Functionality = method;
        }
#endregion
    } // class SetAngularControlFunc
#endregion
}
