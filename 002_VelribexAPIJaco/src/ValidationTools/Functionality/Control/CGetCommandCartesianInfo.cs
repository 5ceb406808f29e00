/*
 * Wraps the read of the commanded Cartesian position as a functionality delegate, which is stored
 * in Functionality and later run with a list of parameters. In remote mode the delegate copies the
 * read and write handles of the CProductJaco passed as its only parameter into a
 * CGetCommandCartesianInfoSwCmd, sends it through the TCP connector and returns the CCartesianInfo
 * carried back. In local mode it takes no parameter and returns the communication manager's answer
 * directly. A parameter count other than the mode's expected count throws
 * CInvalidFunctionalityArgumentException.
 */
using System;
using System.Collections.Generic;

using Velribex.API.Jaco.ValidationTools.Exceptions;

using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Util;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control {


    /// <summary>
    /// Class CGetCommandCartesianInfo. Class that encapsulate the Get Command Cartesian functionality
    /// </summary>
    internal class CGetCommandCartesianInfo : CAbstractFunc {

        #region [ Declaration ]
        internal const string Copyright_en = CTerm.Copyright_en;
        internal const string Copyright_fr = CTerm.Copyright_fr;

        /// <summary>
        /// Expected sizes of the parameter list: empty locally, one CProductJaco remotely. Count is
        /// compared exactly, so extra items are refused as well.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        #endregion




        #region [ Constructor ]
        public CGetCommandCartesianInfo() {
            m_Type = CJacoStructures.FunctionalityType.GetCommandCartesianInfo;
            Functionality = delegate(List<Object> param) {
                CCartesianInfo cartesianInfo = new CCartesianInfo();

                if (m_IsControlRemote) {
                    Description += "No param\n";
                    if (param.Count == REMOTE_PARAM_QUANTITY) {
                        // This is a direct cast, so any other object at index 0 throws
                        // InvalidCastException instead of the argument exception.
                        CProductJaco productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];
                        CGetCommandCartesianInfoSwCmd command = new CGetCommandCartesianInfoSwCmd();
                        command.Product.HandleRead = productJaco.HandleRead;
                        command.Product.HandleWrite = productJaco.HandleWrite;
                        // The connector hands back a command object, which is cast to the same
                        // type; its CommandCartesian property holds the result.
                        command = (CGetCommandCartesianInfoSwCmd)m_TcpConnector.SendCommand(command);
                        cartesianInfo = command.CommandCartesian;
                    } else {
                        throw new CInvalidFunctionalityArgumentException("The functionality " +
                            "GetCommandCartesianInfo require " + REMOTE_PARAM_QUANTITY + " parameters " +
                            "but you provided " + param.Count);
                    }
                } //End of Remote
                else {
                    if (param.Count == LOCAL_PARAM_QUANTITY) {
                        Description += "No param\n";
                        // Returns the manager's answer at once; the cartesianInfo local is
                        // returned only on the remote path.
                        return m_CommManager.GetCommandCartesianInfo();
                    } else {
                        throw new CInvalidFunctionalityArgumentException("The functionality " +
                            "GetCommandCartesianInfo require " + LOCAL_PARAM_QUANTITY + " parameters " +
                            "but you provided " + param.Count);
                    }
                }

                return cartesianInfo;

            };
        }



        #endregion

    }
}
