/*
 * Applies control mapping charts to a Jaco, either by sending a CSetControlMappingSwCmd over TCP
 * or through the local communication manager's DefineControlCharts. The stored delegate first
 * picks the mode from m_IsControlRemote, then checks the count for that mode. Remote expects the
 * product at index 0 and the CControlMappingCharts at index 1; local expects the charts alone at
 * index 0. Both successful paths return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// DLL Specific
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Configuration;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.API.Jaco.Configurations.Configurator;

// API Specific
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.Kernel;
using Velribex.API.Jaco.ValidationTools.Functionality;
using Velribex.DLL.CommData.SwApplication.Command.Firmware;
using Velribex.API.Jaco.Configurations;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    /// <summary>
    /// Send message to the Jaco to set the control mapping charts
    /// </summary>
    internal class CSetControlMappingChartsFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int LOCAL_PARAM_QUANTITY = 1;
        public const int REMOTE_PARAM_QUANTITY = 2;

        public const int PARAM_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_CONTROL_MAPPING = 1;
        
        public const int PARAM_LOCAL_CONTROL_MAPPING = 0;

        /// <summary>
        /// Taken from CControlMappingConfigurator.GetInstance at construction. Only the remote path
        /// uses it, to write the charts into the command.
        /// </summary>
        CControlMappingConfigurator m_MappingConfigurator = CControlMappingConfigurator.GetInstance();

        /// <summary>
        ///  Instancie un ExecuteFunctionality et le retourne
        /// </summary>
        public CSetControlMappingChartsFunc()
        {
            m_Type = CJacoStructures.FunctionalityType.SET_CONTROL_MAPPING;

            // Lambda Implementation as a ExecuteFunctionality ()
            #region ExecuteFunctionality

            ExecuteFunctionality functionality = delegate(List<Object> param)
            {
                // Mode first, count second: a remote call with one item throws, even though one
                // item is the valid local count.
                if (m_IsControlRemote)
                {
                    if (param.Count == REMOTE_PARAM_QUANTITY)
                    {
                        // Param to product
                        CProductJaco jaco = (CProductJaco)param[PARAM_PRODUCT_JACO];
                        // The command is created, given the product's read and write handles,
                        // filled by the mapping configurator and only then sent. The reply
                        // returned by SendCommand is not read.
                        CSetControlMappingSwCmd setMappingSwCmd = new CSetControlMappingSwCmd();
                        setMappingSwCmd.Product.HandleRead = jaco.HandleRead;
                        setMappingSwCmd.Product.HandleWrite = jaco.HandleWrite;

                        // MappingConfigurator
                        m_MappingConfigurator.BuildCommands((CControlMappingCharts)param[PARAM_REMOTE_CONTROL_MAPPING], setMappingSwCmd);

                        // Send
                        m_TcpConnector.SendCommand(setMappingSwCmd);
                    }
                    else
                    {
                        // Example: a remote list of only the product reports that 2 parameters are
                        // required but 1 was provided.
                        throw new CInvalidFunctionalityArgumentException("The functionality SetControlMappingCharts requires " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }

                }
                else if (param.Count == LOCAL_PARAM_QUANTITY)
                {
                    // The charts come from slot 0, because the local layout has no product in
                    // front of them.
                    CControlMappingCharts setMapping = (CControlMappingCharts)param[PARAM_LOCAL_CONTROL_MAPPING];
                   
                    m_CommManager.DefineControlCharts(setMapping);
                }
                else
                {
                    // Example: a local call that wrongly includes the product gives two items and
                    // reports that 1 parameter is required but 2 were provided.
                    throw new CInvalidFunctionalityArgumentException("The functionality SetControlMappingCharts requires " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                }
                
                // Neither successful path returns earlier, so the functionality yields null
                // whenever it does not throw.
                return null;

            };
            #endregion

            Functionality = functionality;

        }
    }
}
