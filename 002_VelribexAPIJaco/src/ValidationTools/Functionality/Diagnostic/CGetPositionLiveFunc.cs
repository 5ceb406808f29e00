/*
 * Reads a live position as a functionality whose lambda, stored in Functionality by the
 * constructor, returns a CPosition. In remote mode the one argument is the product. Its handles go
 * onto a CGetPositionLiveSwCmd, which is sent over m_TcpConnector, and the response's Position is
 * returned. In local mode no argument is taken, and m_CommManager.GetLogLivePosition() is returned
 * directly. A wrong argument count throws CInvalidFunctionalityArgumentException.
 */
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic
{
#region class CGetPositionLiveFunc
    /// <summary>
    /// Get a live position
    /// </summary>
    internal class CGetPositionLiveFunc : CAbstractFunc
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

        public CGetPositionLiveFunc()
        {
            // Allocate the method to the Functionality member
            ExecuteFunctionality method = null;

            // Set the required information
            this.m_Type = Velribex.DLL.Data.Jaco.CJacoStructures.FunctionalityType.GetPositionLive;

            // Default parameter <==> LOCAL MODE
            if (method == null)
                method = new ExecuteFunctionality(param =>
                {
                    CPosition position = new CPosition();

                    if (m_IsControlRemote)
                    {
                        // This is written before the count check, so it remains in Description
                        // even when the check below throws.
                        Description += "No param\n";

                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // A param[0] of another type throws InvalidCastException before the
                            // command is built.
                            CProductJaco productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                            // Instantiate the command
                            CGetPositionLiveSwCmd cmd = new CGetPositionLiveSwCmd();

                            // The order seems important
                            cmd.Product.HandleRead = productJaco.HandleRead;
                            cmd.Product.HandleWrite = productJaco.HandleWrite;

                            // Send and wait the response
                            CGetPositionLiveSwCmd response = (CGetPositionLiveSwCmd)m_TcpConnector.SendCommand(cmd);

                            // The reply is cast to CGetPositionLiveSwCmd, and its Position
                            // replaces the new CPosition made above.
                            position = response.Position;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetPositionLive require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            Description += "No param\n";
                            // The local path returns here, so the position variable is not used on
                            // this path.
                            return m_CommManager.GetLogLivePosition();
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetPositionLive require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    return position;
                }
            );
            // The lambda is only stored here and runs later, when the stored delegate is called
            // with its argument list.
            this.Functionality = method;
        }
#endregion

    }// class CGetPositionLiveFunc
#endregion
}
