/*
 * Sets up the GetHandPosition functionality as a delegate that returns whatever the communication
 * manager's GetHandPosition gives back. Unlike similar functionalities, it never checks the
 * remote-control flag or the argument list. It always goes through the local communication
 * manager.
 */
using System;
using System.Collections.Generic;

using Velribex.API.Jaco.ValidationTools.Functionality;
using Velribex.API.Jaco.ValidationTools;

using Velribex.DLL.TestData;
using Velribex.DLL.Data;
using CmdData = Velribex.DLL.CommData.SwApplication.Command;
using Velribex.DLL.CommData.SwApplication.Command;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Jaco;


namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations {
    /// <summary>
    /// Class that encapsulates the GetHandPosition functionality
    /// </summary>
    internal class CGetHandPositionFunc : CAbstractFunc {
        #region [ Declaration ]
        internal const string Copyright_en = CTerm.Copyright_en;
        internal const string Copyright_fr = CTerm.Copyright_fr;

        #endregion
        #region [ Constructor ]

        public CGetHandPositionFunc() {
            m_Type = CJacoStructures.FunctionalityType.GetHandPosition;
            Functionality = delegate(List<Object> param) {
                // Every argument is ignored, and each call appends another "No param\n" to
                // Description.
                Description += "No param\n";
                return m_CommManager.GetHandPosition();
            };
        }
        #endregion
    }
}
