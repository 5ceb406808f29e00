using System;
using System.Collections.Generic;

using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;


namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    #region CGetClientConfigFunc class
    /// <summary>Return the client configuration</summary>
    /// <remarks>
    ///             Local Param:    require 0 parameter.<br/>
    ///             Remote Param:   require 1 parameter.<br/>
    /// </remarks>
    internal class CGetClientConfigFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>Number of parameter required to execute this functionality</summary>
        public const int LOCAL_PARAM_QUANTITY  = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        /// <summary>Parameter ID use to create the list</summary>
        public const int PARAM_PRODUCT_JACO = 0;
        
        public CGetClientConfigFunc()
        {
            
            m_Type = CJacoStructures.FunctionalityType.GetClientConfiguration;
            ExecuteFunctionality func = delegate(List<object> param)
            {
                CClientConfigurations result = new CClientConfigurations();
                
                // ** CASE: operation is done remotely on the Jaco arm. **
                if( IsControlRemote )
                {
                                        
                    Description += "No param\n";

                    if( param.Count == REMOTE_PARAM_QUANTITY )
                    {

                        // ** Getting parameters **
                        CProductJaco jaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                        // ** Creating the software command **
                        CGetClientConfigSwCmd cmd = new CGetClientConfigSwCmd();
                        cmd.Product.HandleRead    = jaco.HandleRead;
                        cmd.Product.HandleWrite   = jaco.HandleWrite;

                        // ** Sending the software command **
                        CGetClientConfigSwCmd reply = (CGetClientConfigSwCmd)m_TcpConnector.SendCommand(cmd);

                        // ** Recover the software command result **
                        result = reply.ClientConfig;
                    

                    }else{

                        throw new CInvalidFunctionalityArgumentException("The functionality GetClientConfig require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);

                    }

                // ** CASE: operation is done locally on the server using direct call to the dll. **
                }else{

                    if( param.Count == LOCAL_PARAM_QUANTITY )
                    { 
                        Description += "No param\n";
                        result   = m_CommManager.GetClientConfiguration();

                    }else{

                        throw new CInvalidFunctionalityArgumentException("The functionality GetClientConfig require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);

                    }
                    
                }

                return result;
            };
            
            this.Functionality = func;
        }
    }

    #endregion CGetClientConfigFunc class
}
