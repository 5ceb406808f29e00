/*
 * Packages the communication manager's BreakConnection call as a functionality: the constructor
 * sets the functionality type and installs a delegate as Functionality, to be run later with a
 * parameter list.
 */
using System.Collections.Generic;
using Velribex.DLL.Data.Jaco;

namespace Velribex.API.Jaco.ValidationTools.Functionality
{
    #region CBreakConnectionFunc class
    /// <summary>Break the USB connection with the jaco</summary>
    /// <remarks>
    ///             Local Param:    require 0 parameter.<br/>
    /// </remarks>
    internal class CBreakConnectionFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public CBreakConnectionFunc()
        {
            m_Type = CJacoStructures.FunctionalityType.BreakConnection;

            // The param list is never read, so any count is accepted; each run appends another "No
            // param" line to Description.
            ExecuteFunctionality func = delegate(List<object> param)
            {
                Description += "No param\n";
                m_CommManager.BreakConnection();
                // An empty object is returned because the call itself yields no result.
                return new object();
            };

            this.Functionality = func;

        }

    }
    #endregion CBreakConnectionFunc class
}
