/*
 * Reports whether the arm is online by calling the communication manager's online check each time
 * the functionality runs. The delegate ignores both its parameter list and the remote flag, so any
 * list, even an empty one, leads to the same call, and each run appends "No param" to Description.
 */
using System.Collections.Generic;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco;

namespace Velribex.API.Jaco.ValidationTools.Functionality
{
    #region CJacoIsReadyFunc class
    /// <summary>Check the jaco status value</summary>
    /// <remarks>
    ///             Local Param:    require 0 parameter.<br/>
    /// </remarks>
    internal class CJacoIsReadyFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        
        public CJacoIsReadyFunc()
        {
            m_Type = CJacoStructures.FunctionalityType.JacoIsReady;
           
            ExecuteFunctionality func = delegate(List<object> param)
            {
                Description += "No param\n";
                return m_CommManager.IsJacoOnline();                
            };
            
            this.Functionality = func;
            
        }
        
    }
    #endregion CJacoIsReadyFunc class
}
