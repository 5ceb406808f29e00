/*
 * Applies a client configuration to a Jaco. In remote mode it builds a CSetClientConfigSwCmd and
 * sends it over TCP; otherwise it hands the configuration to the local communication manager. The
 * delegate stored in Functionality reads m_IsControlRemote first and only then checks the count
 * for that mode. Remote needs the product at index 0 and the CClientConfigurations at index 1,
 * while local needs only the configurations at index 0. In the remote path the CClientConfigurator
 * fills the command before it is sent, and the reply's ErrorCode is returned; the local path
 * returns null.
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
using Velribex.API.Jaco.Configurations.Configurator;

// API Specific
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Functionality;
using Velribex.API.Jaco.Configurations;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    /// <summary>
    /// Send message to the Jaco to set the client configurations
    /// </summary>
    internal class CSetClientConfigFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int LOCAL_PARAM_QUANTITY = 1;
        public const int REMOTE_PARAM_QUANTITY = 2;

        public const int PARAM_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_CONFIGURATIONS = 1;
        
        public const int PARAM_LOCAL_CONFIGURATIONS = 0;

        /// <summary>
        /// Obtained from CClientConfigurator.GetInstance when the object is created. It is used
        /// only in the remote path, to populate the outgoing command.
        /// </summary>
        CClientConfigurator m_ClientConfigurator = CClientConfigurator.GetInstance();

        /// <summary>
        ///  Instancie un ExecuteFunctionality et le retourne
        /// </summary>
        public CSetClientConfigFunc()
        {
            m_Type = CJacoStructures.FunctionalityType.SetClientConfiguration;

            // Lambda Implementation as a ExecuteFunctionality ()
            #region ExecuteFunctionality

            ExecuteFunctionality functionality = delegate(List<Object> param)
            {
                // The mode is decided before the count, so a remote call with the one-item local
                // layout still throws, quoting REMOTE_PARAM_QUANTITY (2).
                if (m_IsControlRemote)
                {
                    if (param.Count == REMOTE_PARAM_QUANTITY)
                    {
                        // Param to product
                        CProductJaco productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                        // Cmd
                        CSetClientConfigSwCmd setClientConfigCmd = new CSetClientConfigSwCmd();
                        // Only the product's read and write handles are copied into the command's
                        // own Product, which must already exist once the command is constructed.
                        setClientConfigCmd.Product.HandleRead = productJaco.HandleRead;
                        setClientConfigCmd.Product.HandleWrite = productJaco.HandleWrite;

                        CClientConfigurations cfg = (CClientConfigurations)param[PARAM_REMOTE_CONFIGURATIONS];
                        // BuildCommands runs before SendCommand, so the configuration is already
                        // inside the command when it goes out.
                        m_ClientConfigurator.BuildCommands(cfg, setClientConfigCmd);

                        // Send
                        CSetClientConfigSwCmd returnedCmd = (CSetClientConfigSwCmd)m_TcpConnector.SendCommand(setClientConfigCmd);
                        // The reply is cast back to CSetClientConfigSwCmd, and its ErrorCode
                        // becomes the functionality's result.
                        return returnedCmd.ErrorCode;
                    }
                    else
                    {
                        // Example: a remote call with three items fails here with a message
                        // reporting that 2 parameters are required but 3 were provided.
                        throw new CInvalidFunctionalityArgumentException("The functionality SetClientConfiguration requires " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }

                }
                else if (param.Count == LOCAL_PARAM_QUANTITY)
                {
                    // The name says command, but in the local path this is the configuration
                    // object from slot 0.
                    CClientConfigurations setClientConfigCmd = (CClientConfigurations)param[PARAM_LOCAL_CONFIGURATIONS];

                    m_CommManager.SetClientConfiguration(setClientConfigCmd);
                }
                else
                {
                    throw new CInvalidFunctionalityArgumentException("The functionality SetClientConfiguration requires " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                }

                // Reached only by the local path. The remote path returns earlier, and every count
                // mismatch throws.
                return null;

            };
            #endregion

            Functionality = functionality;

        }
    }
}
