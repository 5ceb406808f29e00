/*
 * Wraps the sensor readout as a functionality delegate whose result type depends on the mode.
 * Remotely, with the CProductJaco as its only parameter, it sends a CGetSensorsInfoSwCmd bearing
 * the product's read and write handles through the TCP connector and returns the reply's
 * CCaptorsInfo as is. Locally, with an empty list, it reads a CCaptorsInfo from the communication
 * manager and flattens it into a float array laid out by the SENSORSINFO_ index constants of
 * CJacoDiagnosticDataManager. Callers therefore cast the returned object differently in each mode.
 * A wrong parameter count throws CInvalidFunctionalityArgumentException.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.API.Jaco.Diagnostic;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic
{
    /// <summary>
    /// Class containing the delegate implementing the 
    /// functionality get the sensors information.
    /// Remotely it returns the CCaptorsInfo, locally the vector of CJacoDiagnosticDataManager.SENSORSINFO_SIZE values.
    /// </summary>
    internal class CGetSensorsInfoFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Param

        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        #endregion

        #region Constructor

        public CGetSensorsInfoFunc()
        {
            ExecuteFunctionality prog = null;
            this.m_Type = CJacoStructures.FunctionalityType.GetCaptorsInfo;

            if (prog == null)
            {
                prog = delegate(List<object> param)
                {
                    // Every branch below either returns or throws, so no result variable with a
                    // default is kept.
                    if (this.m_IsControlRemote)
                    {
                        this.Description += "No param\n";
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // This is a direct cast: anything other than a CProductJaco at index 0
                            // throws InvalidCastException.
                            CProductJaco p = (CProductJaco)param[PARAM_PRODUCT_JACO];
                            CGetSensorsInfoSwCmd cmd = new CGetSensorsInfoSwCmd();
                            cmd.Product.HandleRead = p.HandleRead;
                            cmd.Product.HandleWrite = p.HandleWrite;
                            CGetSensorsInfoSwCmd receivedCmd = (CGetSensorsInfoSwCmd)this.m_TcpConnector.SendCommand(cmd);
                            // The reply's CCaptorsInfo is returned unconverted; only the local
                            // path builds the float array.
                            return receivedCmd.CaptorsInfo;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetSensorsInfo require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            this.Description += "No param\n";
                            CCaptorsInfo captorsInfo = this.m_CommManager.GetSensorsInfo();

                            // The length comes from SENSORSINFO_SIZE. Each following line copies
                            // one field into the slot named by its index constant, so each
                            // constant must be below that size or IndexOutOfRangeException is
                            // thrown.
                            float[] sensorsInfo = new float[CJacoDiagnosticDataManager.SENSORSINFO_SIZE];
                            // Fourteen fields are copied: supply voltage, current consumed, three
                            // acceleration axes, six actuator temperatures and three finger
                            // temperatures. Their positions follow the constants, not the order of
                            // these lines.
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_SUPPLYVOLTAGE] = captorsInfo.SupplyVoltage;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_CURRENTCONSUMED] = captorsInfo.CurrentConsumed;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_ACCELERATIONX] = captorsInfo.AccelerationX;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_ACCELERATIONY] = captorsInfo.AccelerationY;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_ACCELERATIONZ] = captorsInfo.AccelerationZ;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_ACTUATORTEMP1] = captorsInfo.ActuatorTemperature1;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_ACTUATORTEMP2] = captorsInfo.ActuatorTemperature2;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_ACTUATORTEMP3] = captorsInfo.ActuatorTemperature3;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_ACTUATORTEMP4] = captorsInfo.ActuatorTemperature4;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_ACTUATORTEMP5] = captorsInfo.ActuatorTemperature5;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_ACTUATORTEMP6] = captorsInfo.ActuatorTemperature6;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_FINGERTEMP1] = captorsInfo.FingerTemperature1;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_FINGERTEMP2] = captorsInfo.FingerTemperature2;
                            sensorsInfo[CJacoDiagnosticDataManager.SENSORSINFO_FINGERTEMP3] = captorsInfo.FingerTemperature3;
                            return sensorsInfo;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetSensorsInfo require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }
                };
            }

            this.Functionality = prog;
        }

        #endregion
    }
}
