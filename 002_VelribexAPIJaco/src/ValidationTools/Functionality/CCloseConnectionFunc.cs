/*
 * Packages the communication manager's CloseConnection call as a functionality: the constructor
 * sets the functionality type and installs a delegate as Functionality, to be run later with a
 * parameter list.
 */
using System.Collections.Generic;
using Velribex.DLL.Data.Jaco;

namespace Velribex.API.Jaco.ValidationTools.Functionality
{
    #region CCloseConnectionFunc class
    /// <summary>Close the connection with the jaco</summary>
    /// <remarks>
    ///             Local Param:    require 0 parameter.<br/>
    /// </remarks>
    internal class CCloseConnectionFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public CCloseConnectionFunc()
        {
            m_Type = CJacoStructures.FunctionalityType.CloseConnection;

            // The param list is never read, so any count is accepted; each run appends another "No
            // param" line to Description.
            ExecuteFunctionality func = delegate(List<object> param)
            {
                Description += "No param\n";
                m_CommManager.CloseConnection();
                // An empty object is returned because the call itself yields no result.
                return new object();
            };

            this.Functionality = func;

        }

    }
    #endregion CCloseConnectionFunc class
}
