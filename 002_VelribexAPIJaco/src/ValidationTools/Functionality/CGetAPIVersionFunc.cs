/*
 * Wraps the API version lookup as a functionality of type GetAPIVersion. The installed delegate
 * ignores its parameter list, adds "No param" to Description and returns the version of the
 * executing assembly as a string.
 */
using Velribex.DLL.Data.Jaco;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velribex.API.Jaco.ValidationTools.Functionality
{
    internal class CGetAPIVersionFunc : CAbstractFunc
    {
        #region Copyright
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        #endregion

        public CGetAPIVersionFunc()
        {
            ExecuteFunctionality l_execFunc = null;
            
            m_Type = CJacoStructures.FunctionalityType.GetAPIVersion;

            // l_execFunc is always null at this point, so the delegate is always assigned.
            if (l_execFunc == null)
            {
                l_execFunc = delegate(List<object> param)
                {
                    Description += "No param\n";
                    
                    Assembly thisExe;
                    // GetExecutingAssembly returns the assembly that holds this code, so the
                    // version reported is the API library's, not the calling application's.
                    thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                    return thisExe.GetName().Version.ToString();
                };
            }
            this.Functionality = l_execFunc;
        }
    }
}
