using System;
using System.Collections.Generic;

using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;


namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    #region CGetGripperInfoFunc class
    /// <summary>Return the information of the gripper installed on the Jaco</summary>
    /// <remarks>
    ///             Local Param:    require 0 parameter.<br/>
    ///             Remote Param:   require 1 parameter.<br/>
    /// </remarks>
    internal class CGetGripperInfoFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>Number of parameter required to execute this functionality</summary>
        public const int LOCAL_PARAM_QUANTITY  = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        /// <summary>Parameter ID use to create the list</summary>
        public const int PARAM_PRODUCT_JACO = 0;
        
        public CGetGripperInfoFunc()
        {
            
            m_Type = CJacoStructures.FunctionalityType.GetGripperStatusInformation;
            ExecuteFunctionality func = delegate(List<object> param)
            {
                CJacoGripper result = new CJacoGripper();
                
                // ** CASE: operation is done remotely on the Jaco arm. **
                if( IsControlRemote )
                {
                                        
                    Description += "No param\n";

                    if( param.Count == REMOTE_PARAM_QUANTITY )
                    {

                        // ** Getting parameters **
                        CProductJaco jaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                        // ** Creating the software command **
                        CGetGripperInfoSwCmd cmd = new CGetGripperInfoSwCmd();
                        cmd.Product.HandleRead    = jaco.HandleRead;
                        cmd.Product.HandleWrite   = jaco.HandleWrite;

                        // ** Sending the software command **
                        CGetGripperInfoSwCmd reply = (CGetGripperInfoSwCmd)m_TcpConnector.SendCommand(cmd);

                        // ** Recover the software command result **
                        result = reply.JacoGripper;

                    }else{

                        throw new CInvalidFunctionalityArgumentException("The functionality GetGripperInfo require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);

                    }

                // ** CASE: operation is done locally on the server using direct call to the dll. **
                }else{

                    if( param.Count == LOCAL_PARAM_QUANTITY )
                    { 
                        Description += "No param\n";
                        result   = m_CommManager.GetJacoGripperInfo();

                    }else{

                        throw new CInvalidFunctionalityArgumentException("The functionality GetGripperInfo require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);

                    }
                    
                }

                return result;
            };
            
            this.Functionality = func;
        }
    }

    #endregion CGetGripperInfoFunc class
}
