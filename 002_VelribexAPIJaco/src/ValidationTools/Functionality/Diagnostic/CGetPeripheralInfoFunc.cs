/*
 * Reads the peripheral information of a Jaco and returns it as a CPeripheralInformation. In remote
 * mode it sends a CGetPeripheralInfoSwCmd over TCP and takes the value from the reply; otherwise
 * it asks the local communication manager. The stored delegate picks the mode from
 * m_IsControlRemote, then requires one item (the product) for remote or none for local.
 */
using System;
using System.Collections.Generic;
using System.Linq;

//DLL specific
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command;

// API Specific
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Functionality;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic
{
    /// <summary>
    /// Functionality that gets the peripheral information of the Jaco
    /// </summary>
    internal class CGetPeripheralInfoFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;
        
        /// <summary>
        ///  Instancie un ExecuteFunctionality et le retourne
        /// </summary>
        public CGetPeripheralInfoFunc()
        {
            ExecuteFunctionality functionality = null;
            m_Type = CJacoStructures.FunctionalityType.GetPeripheralInformations;

            if (functionality == null)
            {
                functionality = delegate(List<Object> param)
                {
                    // Default instance, replaced by the value obtained on whichever path succeeds.
                    CPeripheralInformation peripheralInfo = new CPeripheralInformation();

                    // Remote
                    if (m_IsControlRemote)
                    {
                        Description += "No param\n";

                        // This literal 1 equals REMOTE_PARAM_QUANTITY, and the literal 0 in the
                        // local test equals LOCAL_PARAM_QUANTITY.
                        if (param.Count == 1)
                        {
                            // Param to product
                            CProductJaco productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                            // Cmd => RCU
                            CGetPeripheralInfoSwCmd peripheralInfoCmd = new CGetPeripheralInfoSwCmd();
                            // Only the read and write handles of the product are copied into the
                            // command before it is sent.
                            peripheralInfoCmd.Product.HandleRead = productJaco.HandleRead;
                            peripheralInfoCmd.Product.HandleWrite = productJaco.HandleWrite;
                            
                            // Send Cmd 
                            CGetPeripheralInfoSwCmd peripheralInfoRep = (CGetPeripheralInfoSwCmd)m_TcpConnector.SendCommand(peripheralInfoCmd);

                            // Extract Value
                            peripheralInfo = peripheralInfoRep.PeripheralInformation;
                        }
                        else
                        {
                            // Example: a remote call with an empty list reports that 1 parameters
                            // are required but 0 were provided.
                            throw new CInvalidFunctionalityArgumentException("The functionality GetPeripheralInfo require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    // Local
                    else if (param.Count == 0)
                    {
                        Description += "No param\n";

                        // Get Info
                        peripheralInfo = m_CommManager.GetPeriphealInformationFromJaco();
                    }
                    else
                    {
                        // Example: a local call that passes the product gives a count of 1 and
                        // fails here, quoting 0 as the required count.
                        throw new CInvalidFunctionalityArgumentException("The functionality GetPeripheralInfo require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }

                    // On success this is the value from the reply or from the communication
                    // manager, not the default instance.
                    return peripheralInfo;
                };
            }

            Functionality = functionality;
        }
    }
}
