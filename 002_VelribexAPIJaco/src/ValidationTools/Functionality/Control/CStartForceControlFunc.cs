using System;
using System.Collections.Generic;
using System.Linq;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    #region CStartForceControlFunc class
    /// <summary>Start the force control mode for the Jaco</summary>
    /// <remarks>
    ///             Local Param:    require 0 parameter.<br/>
    ///             Remote control: nothing is executed and the result is -1.<br/>
    /// </remarks>
    internal class CStartForceControlFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>Number of parameter required to execute this functionality</summary>
        public const int LOCAL_PARAM_QUANTITY  = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        /// <summary>Parameter ID use to create the list</summary>
        public const int PARAM_PRODUCT_JACO  = 0;
        
        public CStartForceControlFunc()
        {
            
            m_Type = CJacoStructures.FunctionalityType.StartForceControl;
            ExecuteFunctionality func = delegate(List<object> param)
            {
                int result = -1;

                // ** CASE: operation is done locally on the server using direct call to the dll. ** 
                if( !IsControlRemote )
                {

                    if( param.Count == LOCAL_PARAM_QUANTITY )
                    {
                        Description += "No param\n";
                        
                        result = m_CommManager.StartForceControl();

                    }else{

                        throw new CInvalidFunctionalityArgumentException("The functionality StartForceControl require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                    }
                    
                }

                return result;
            };
            
            this.Functionality = func;
        }

    }
    #endregion CStartForceControlFunc class


}
