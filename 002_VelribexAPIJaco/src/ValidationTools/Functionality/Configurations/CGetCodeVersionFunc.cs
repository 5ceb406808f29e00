/*
 * Reads the code version of a Jaco and returns it as an int[], either over TCP or from the local
 * communication manager. The constructor only records the functionality type and stores a delegate
 * in Functionality; the work happens when that delegate runs. Unlike the setter functionalities,
 * the path is chosen by the parameter count alone, not by m_IsControlRemote.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// DLL Specific
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.Product;
using Velribex.DLL.Data;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.DLL.Data.Jaco.Config;

// API Specific
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Functionality;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    /// <summary>
    /// Gets the code version from the RCU
    /// </summary>
    internal class CGetCodeVersionFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        /// <summary>
        ///  Instancie un ExecuteFunctionality et le retourne
        /// </summary>
        public CGetCodeVersionFunc()
        {
            m_Type = CJacoStructures.FunctionalityType.GetCodeVersion;

            // Lambda Implementation as a ExecuteFunctionality ()
            #region ExecuteFunctionality
            ExecuteFunctionality functionality = delegate(List<Object> param)
            {
                int[] codeVersion = null;

                // Example: a list holding just the product has Count 1 and runs the remote path.
                // An empty list takes the local path. Two items fall through to the exception.
                if (param.Count == REMOTE_PARAM_QUANTITY)
                {
                    // Param to CommunicationTask
                    CProductJaco jaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                    // Description is appended to, not replaced, so running the same instance twice
                    // accumulates text.
                    Description += "Param:\n";
                    Description += "\tA Jaco Product of Number:" + jaco.ID;
                    
                    // Cmd
                    CGetCodeVersionSwCmd codeVersionRequestCmd = new CGetCodeVersionSwCmd();
                    // The whole product object is assigned to the command, rather than only its
                    // read and write handles as in the other functionalities.
                    codeVersionRequestCmd.Product = jaco;

                    // Send
                    CGetCodeVersionSwCmd codeVersionReportCmd = (CGetCodeVersionSwCmd)m_TcpConnector.SendCommand(codeVersionRequestCmd);

                    // Param to Execute
                    codeVersion = codeVersionReportCmd.CodeVersion;
                } 
                else if (param.Count == LOCAL_PARAM_QUANTITY)
                {
                    Description += "No param\n";
                    codeVersion = m_CommManager.GetCodeVersion();
                }
                else 
                {
                    // The message always quotes REMOTE_PARAM_QUANTITY, so a count of 2 reports
                    // that the functionality requires 1 parameters but 2 were provided.
                    throw new CInvalidFunctionalityArgumentException("The functionality GetCodeVersion require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                }

                // Holds whatever the chosen path obtained. The null initial value cannot reach
                // here unchanged from a failed count check, because that case throws.
                return codeVersion;

            };
            #endregion
            
            Functionality = functionality;

        }
    }
}
