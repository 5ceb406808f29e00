/*
 * Reads the count of stored positions as a functionality. The constructor stores a lambda in
 * Functionality. In remote mode that lambda takes the product as its one argument, sends a
 * CGetPositionCountSwCmd carrying the product's handles over m_TcpConnector and returns the
 * response's PositionCount. In local mode it takes no argument and returns
 * m_CommManager.GetPositionLogQuantityFromJaco(). A wrong argument count throws
 * CInvalidFunctionalityArgumentException.
 */
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic
{
#region class CGetPositionCountFunc
    /// <summary>
    /// Get the amount of position that is stored in the Arm
    /// </summary>
    internal class CGetPositionCountFunc : CAbstractFunc
    {
#region Constants

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// The local mode takes no argument. The remote mode takes one, the product.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        /// <summary>
        /// Param[0] is : CProductJaco ProductJaco
        /// </summary>
        public const int PARAM_PRODUCT_JACO = 0;

#endregion

#region Constructors

        public CGetPositionCountFunc()
        {
            // Allocate the method to the Functionality member
            ExecuteFunctionality method = null;

            // Set the required information
            this.m_Type = Velribex.DLL.Data.Jaco.CJacoStructures.FunctionalityType.GetPositionsCount;

            // Default parameter <==> LOCAL MODE
            if (method == null)
                method = new ExecuteFunctionality(param =>
                {
                    // This starts at 0, but each path that returns sets it from the call it makes.
                    int nbLog = 0;

                    if (m_IsControlRemote)
                    {
                        // This is added before the count check, so it stays in Description even
                        // when the check throws.
                        Description += "No param\n";

                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // A param[0] that is not a CProductJaco throws InvalidCastException
                            // before any command is sent.
                            CProductJaco productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                            // Instantiate the command
                            CGetPositionCountSwCmd cmd = new CGetPositionCountSwCmd();

                            // The order seems important
                            cmd.Product.HandleRead = productJaco.HandleRead;
                            cmd.Product.HandleWrite = productJaco.HandleWrite;

                            // Send and wait the response
                            CGetPositionCountSwCmd response = (CGetPositionCountSwCmd)m_TcpConnector.SendCommand(cmd);
                            // The reply is cast back to CGetPositionCountSwCmd, and its
                            // PositionCount is the value returned.
                            nbLog = response.PositionCount;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetErrorCount require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            Description += "No param\n";
                            // The local result comes straight from the comm manager, with no
                            // command object involved.
                            nbLog = this.m_CommManager.GetPositionLogQuantityFromJaco();
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetErrorCount require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }

                    return nbLog;
                }
            );
            this.Functionality = method;
        }

#endregion

    } // class CGetPositionCountFunc
#endregion
}
