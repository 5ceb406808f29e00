/*
 * Sets up the DeleteAllProtectionZones functionality as a delegate that returns an integer error
 * code. Under remote control it sends a delete command for one product over the TCP connector and
 * returns the command's ErrorCode. Otherwise it asks the local communication manager to delete the
 * protection zones. The remote flag, connector and manager are not declared here, so they must be
 * set before the delegate runs.
 */
using System;
using System.Collections.Generic;

using Velribex.API.Jaco.ValidationTools.Functionality;
using Velribex.API.Jaco.ValidationTools;
using Velribex.API.Jaco.ValidationTools.Exceptions;

using Velribex.DLL.TestData;
using Velribex.DLL.Data;
using CmdData = Velribex.DLL.CommData.SwApplication.Command;
using Velribex.DLL.CommData.SwApplication.Command;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Jaco;


namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations {
    /// <summary>
    /// Class that encapsulates the DeleteAllProtectionZones functionality
    /// </summary>
    internal class CDeleteAllProtectionZonesFunc : CAbstractFunc {
        #region [ Declaration ]
        internal const string Copyright_en = CTerm.Copyright_en;
        internal const string Copyright_fr = CTerm.Copyright_fr;

        #endregion
        #region [ Constructor ]

        public CDeleteAllProtectionZonesFunc() {
            m_Type = CJacoStructures.FunctionalityType.DeleteAllProtectionZones;
            // Each call appends "No param\n" to Description on either path, so repeated calls keep
            // making the text longer.
            Functionality = delegate(List<Object> param) {
                int result = -1;
                if(m_IsControlRemote){
                    Description += "No param\n";
                    // On the remote path param must hold exactly one element, which must be a
                    // CProductJaco, or the cast throws; two elements lead to the exception below
                    // with "you provided 2".
                    if (param.Count == 1) {
                        CProductJaco productJaco = (CProductJaco)param[0];
                        CDeleteAllProtectionZoneSwCmd command = new CDeleteAllProtectionZoneSwCmd();

                        // The outgoing command carries the read and write handles of the product
                        // that was passed in.
                        command.Product.HandleRead = productJaco.HandleRead;
                        command.Product.HandleWrite = productJaco.HandleWrite;

                         // SendCommand returns a command object, and it is cast back to the same
                         // command type; if another type came back, the cast would throw before
                         // ErrorCode is read.
                         command = (CDeleteAllProtectionZoneSwCmd)m_TcpConnector.SendCommand(command);



                        result = command.ErrorCode;
                    } else {
                        throw new CInvalidFunctionalityArgumentException("The functionality DeleteAllProtectionZones " +
                            "require 1 parameter but you provided " + param.Count);
                    }

                }else{
                    Description += "No param\n";
                    // The local path never looks at param, so any number of arguments is accepted
                    // here.
                    result = m_CommManager.DeleteProtectionZones();
                }
                return result; };
        }
        #endregion
    }
}
