/*
 * Sets up the GetCommandAngularInfo functionality, whose delegate returns angular command
 * information. Under remote control it takes one CProductJaco, copies that product's read and
 * write handles into a command, and sends it over the TCP connector. It then returns the
 * CommandAngular value of the reply. Without remote control it needs an empty argument list and
 * returns the local communication manager's GetCommandAngularInfo result directly. A wrong
 * argument count on either path throws CInvalidFunctionalityArgumentException.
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
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Util;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control {


    /// <summary>
    /// Class CGetCommandAngularInfo. Class that encapsulate the Get Command Angular functionality
    /// </summary>
    internal class CGetCommandAngularInfo : CAbstractFunc {

        #region [ Declaration ]
        internal const string Copyright_en = CTerm.Copyright_en;
        internal const string Copyright_fr = CTerm.Copyright_fr;

        /// <summary>
        /// These are the argument counts the delegate requires: none locally, and one (the product)
        /// remotely.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        /// <summary>
        /// PARAM_PRODUCT_JACO is the index of the product in the remote argument list.
        /// </summary>
        public const int PARAM_PRODUCT_JACO = 0;

        #endregion




        #region [ Constructor ]
        public CGetCommandAngularInfo() {
            m_Type = CJacoStructures.FunctionalityType.GetCommandAngularInfo;
            Functionality = delegate(List<Object> param) {
                // The default instance is returned only if the remote path leaves it in place; the
                // local path returns early and never uses it.
                CAngularInfo angleInfo = new CAngularInfo(); ;

                    if (m_IsControlRemote) {
                    Description += "No param\n";
                    // The check uses the literal 1, which has the same value as
                    // REMOTE_PARAM_QUANTITY, the constant used in the error message below.
                    if (param.Count == 1) {
                        CProductJaco productJaco = (CProductJaco)param[0];
                        CGetCommandAngularInfoSwCmd command = new CGetCommandAngularInfoSwCmd();
                        command.Product.HandleRead = productJaco.HandleRead;
                        command.Product.HandleWrite = productJaco.HandleWrite;
                        // The reply is cast back to the command type, and its CommandAngular
                        // becomes the result.
                        command = (CGetCommandAngularInfoSwCmd)m_TcpConnector.SendCommand(command);
                            angleInfo = command.CommandAngular;
                    } else {
                        throw new CInvalidFunctionalityArgumentException("The functionality " +
                            "GetCommandAngularInfo require " + REMOTE_PARAM_QUANTITY + " parameters " +
                            "but you provided " + param.Count);
                    }
                } //End of Remote
                else {
                        // A local call with one argument throws, with a message saying "require 0
                        // parameters but you provided 1". Description is appended only after the
                        // count check passes, whereas the remote path appends it first.
                        if (param.Count == LOCAL_PARAM_QUANTITY) {
                            Description += "No param\n";
                            return m_CommManager.GetCommandAngularInfo();
                        } else {
                            throw new CInvalidFunctionalityArgumentException("The functionality " +
                                "GetCommandAngularInfo require " + LOCAL_PARAM_QUANTITY + " parameters " +
                                "but you provided " + param.Count);
                        }
                    } 

                // Only the remote path reaches this line, since the local path either returns or
                // throws.
                return angleInfo;


                };
        }



        #endregion

    }
}
