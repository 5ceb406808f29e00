/*
 * Reads the arm's current joint positions through the communication manager and returns that
 * object unchanged. The constructor sets the functionality type and installs a delegate that
 * checks no parameter count and ignores IsControlRemote, so any list leads to the same direct call
 * and each run appends to Description.
 */
using System.Collections.Generic;

using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    #region CGetJointPositionsFunc class
    /// <summary>Get the joint positions</summary>
    internal class CGetJointPositionsFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public CGetJointPositionsFunc()
        {
            
            m_Type = CJacoStructures.FunctionalityType.GetJointPositions;
            ExecuteFunctionality func = delegate(List<object> param)
            {
                Description += "No param\n";
                return m_CommManager.GetJointPositions();
           
            };
            
            this.Functionality = func;
        }
    }
    #endregion CGetJointPositionsFunc class
}
