using System;
using System.Collections.Generic;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic;
using Velribex.DLL.CommData.Product.Jaco;

using Velribex.DLL.SafeGate;
using Velribex.DLL.Data.Path;
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco;

namespace Velribex.API.Jaco.Diagnostic
{
    #region CJacoDiagnosticDataManagerRemote class
    /// <summary>
    /// The diagnostics manager gives you access to all the data inside the arm's memory such as the error log, the position log and the sensors values.
    /// It uses the functionalities module, which gives additional options about executing functionalities like: to remotely execute functionalities 
    /// or measure time of execution of any remote functionality.
    /// </summary>
    public class CJacoDiagnosticDataManagerRemote
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>Number of informations in the diagnostic data</summary>
        public const int SENSORSINFO_SIZE               = 14;

        /// <summary>Diagnostic data from position</summary>
        public const int SENSORSINFO_SUPPLYVOLTAGE      = 0;
        public const int SENSORSINFO_CURRENTCONSUMED    = 1;
        public const int SENSORSINFO_ACCELERATIONX      = 2;
        public const int SENSORSINFO_ACCELERATIONY      = 3;
        public const int SENSORSINFO_ACCELERATIONZ      = 4;
        public const int SENSORSINFO_ACTUATORTEMP1      = 5;
        public const int SENSORSINFO_ACTUATORTEMP2      = 6;
        public const int SENSORSINFO_ACTUATORTEMP3      = 7;
        public const int SENSORSINFO_ACTUATORTEMP4      = 8;
        public const int SENSORSINFO_ACTUATORTEMP5      = 9;
        public const int SENSORSINFO_ACTUATORTEMP6      = 10;
        public const int SENSORSINFO_FINGERTEMP1        = 11;
        public const int SENSORSINFO_FINGERTEMP2        = 12;
        public const int SENSORSINFO_FINGERTEMP3        = 13;

        internal CErrorManager m_ErrorManager;

        internal bool m_IsPasswordCorrect;
        
        /// <summary>The constructor verify if the password is correct.  If the password is not correct the 
        /// CJacoDiagnosticDataManagerRemote throw a CAccessDeniedException</summary>
        /// <param name="encryptedPass">Encrypted password</param>
        /// <example>
        /// <code>
        ///   CProtocolDataNoPassword data;
        ///   data.jaco_IP = "192.168.0.1";
        ///
        ///   CCypherMessage encrypted = (new CPasswordManager()).CypherMessage(testPassword);
        /// 
        ///   try
        ///   {
        ///        CJacoDiagnosticDataManagerRemote diagnosticManager = new CJacoDiagnosticDataManagerRemote(encrypted);
        ///   } catch(CAccessDeniedException)
        ///   {
        ///        Console.WriteLine("Wrong password");
        ///   }
        /// </code>
        /// </example>
        public CJacoDiagnosticDataManagerRemote(CCypherMessage encryptedPass)
        {
            PasswordManager passwordManager = PasswordManager.GetInstance();
            if (passwordManager.ValidatePassword(encryptedPass))
            {
                m_IsPasswordCorrect = true;
                m_ErrorManager = CErrorManager.GetInstance();
            }
            else
            {
                throw new CAccessDeniedException();
            }
        }

        #region Functionalities

        /// <summary>
        /// Get the number of error
        /// </summary>
        /// <param name="jaco">Target Jaco</param>
        /// <example>
        /// <code>
        ///   CProtocolDataNoPassword data;
        ///   data.jaco_IP = "192.168.0.1";
        ///   CJacoDiagnosticDataManagerRemote diagnosticManager = new CJacoDiagnosticDataManagerRemote(encrypted);
        ///   ulong result = diagnosticManager.GetErrorLogCount(jaco);
        /// </code>
        /// </example>
        public ulong GetErrorLogCount(CProductJaco jaco)
        {
            try
            {
                List<object> param = new List<object>();
                param.Add(jaco);

                CGetErrorCountFunc GetErrorLogCount = new CGetErrorCountFunc();
                GetErrorLogCount.IsControlRemote = true;
                ulong getErrorLogCountResult = (ulong)GetErrorLogCount.ExecuteFunctionality(param);

                // Preparing the return value
                return getErrorLogCountResult;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get the number of position information contained inside the arm's memory. Between 0 and 200.
        /// </summary>
        /// <param name="jaco">Target Jaco</param>
        /// <example>
        /// <code>
        ///   CProtocolDataNoPassword data;
        ///   data.VelribexEntryPoint.add = "192.168.0.1";
        ///   CJacoDiagnosticDataManagerRemote diagnosticManager = new CJacoDiagnosticDataManagerRemote(encrypted);
        ///   int result = diagnosticManager.GetPositionLogCount(jaco);
        /// </code>
        /// </example>
        public int GetPositionLogCount(CProductJaco jaco)
        {
            try
            {
                List<object> param = new List<object>();
                param.Add(jaco);

                CGetPositionCountFunc GetPositionLogCount = new CGetPositionCountFunc();
                GetPositionLogCount.IsControlRemote = true;
                return (int)GetPositionLogCount.ExecuteFunctionality(param);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Return position status information of an entry in the position log at a certain index
        /// </summary>
        /// <param name="jaco">Target Jaco</param>
        /// <param name="index">Index of the entry to retrieve</param>
        /// <example>
        /// <code>
        ///   CProtocolDataNoPassword data;
        ///   data.VelribexEntryPoint.add = "192.168.0.1";
        ///   CJacoDiagnosticDataManagerRemote diagnosticManager = new CJacoDiagnosticDataManagerRemote(encrypted);
        ///   CPosition result = diagnosticManager.GetPositionFromJaco(jaco,2);
        /// </code>
        /// </example>
        public CPosition GetPositionFromJaco(CProductJaco jaco, int index)
        {
            try
            {
                List<object> param = new List<object>();
                param.Add(jaco);
                param.Add(index);

                CGetPositionFunc GetPositionLog = new CGetPositionFunc();
                GetPositionLog.IsControlRemote = true;
                return (CPosition)GetPositionLog.ExecuteFunctionality(param);
            }
            catch (CJACOOfflineException)
            {

                throw;
            }
        }

        /// <summary>
        /// Return the peripheral information
        /// </summary>
        /// <param name="jaco">Target Jaco</param>
        /// <example>
        /// <code>
        ///   CProtocolDataNoPassword data;
        ///   data.VelribexEntryPoint.add = "192.168.0.1";
        ///   CJacoDiagnosticDataManagerRemote diagnosticManager = new CJacoDiagnosticDataManagerRemote(encrypted);
        ///   CPeripheralInformation result = diagnosticManager.GetPeripheralInformationFromJaco(jaco);
        /// </code>
        /// </example>
        public CPeripheralInformation GetPeripheralInformationFromJaco(CProductJaco jaco)
        {
            try
            {
                List<object> param = new List<object>();
                param.Add(jaco);

                CGetPeripheralInfoFunc GetPeripheralInfo = new CGetPeripheralInfoFunc();
                GetPeripheralInfo.IsControlRemote = true;
                return (CPeripheralInformation)GetPeripheralInfo.ExecuteFunctionality(param);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Return the live position status information of the arm
        /// </summary>
        /// <param name="jaco">Target Jaco</param>
        /// <example>
        /// <code>
        ///   CProtocolDataNoPassword data;
        ///   data.VelribexEntryPoint.add = "192.168.0.1";
        ///   CJacoDiagnosticDataManagerRemote diagnosticManager = new CJacoDiagnosticDataManagerRemote(encrypted);
        ///   CPosition result = diagnosticManager.GetPositionLogLiveFromJaco(jaco);
        /// </code>
        /// </example>
        public CPosition GetPositionLogLiveFromJaco(CProductJaco jaco)
        {
            try
            {
                List<object> param = new List<object>();
                param.Add(jaco);

                CGetPositionLiveFunc getPositionLiveFunc = new CGetPositionLiveFunc();
                getPositionLiveFunc.IsControlRemote = true;
                return (CPosition)getPositionLiveFunc.ExecuteFunctionality(param);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Return the diagnostic data live from the current position. It returns an vector of size 14.<br/>
        /// 14 parameters in this order:<br/>
        /// 1. Supply Voltage (V)<br/>
        /// 2. Current Motor (a)<br/>
        /// 3. Acceleration X (mg)<br/>
        /// 4. Acceleration Y (mg)<br/>
        /// 5. Acceleration Z (mg)<br/>
        /// 6. Temp Actuator 1 (degrees Celsius)<br/>
        /// 7. Temp Actuator 2 (degrees Celsius)<br/>
        /// 8. Temp Actuator 3 (degrees Celsius)<br/>
        /// 9. Temp Actuator 4 (degrees Celsius)<br/>
        /// 10.Temp Actuator 5 (degrees Celsius)<br/>
        /// 11.Temp Actuator 6 (degrees Celsius)<br/>
        /// 12.Temp Finger 1   (degrees Celsius)<br/>
        /// 13.Temp Finger 2   (degrees Celsius)<br/>
        /// 14.Temp Finger 3   (degrees Celsius)<br/>
        /// </summary>
        /// <param name="jaco">Target Jaco</param>
        /// <example>
        /// <code>
        ///   CProtocolDataNoPassword data;
        ///   data.VelribexEntryPoint.add = "192.168.0.1";
        ///   CJacoDiagnosticDataManagerRemote diagnosticManager = new CJacoDiagnosticDataManagerRemote(encrypted);
        ///   CCaptorsInfo result = diagnosticManager.GetSensorsInfo(jaco);
        /// </code>
        /// </example>
        public CCaptorsInfo GetSensorsInfo(CProductJaco jaco)
        {
            try
            {
                List<object> param = new List<object>();
                param.Add(jaco);
                CGetSensorsInfoFunc getSensorsInfoFunc = new CGetSensorsInfoFunc();
                getSensorsInfoFunc.IsControlRemote = true;
                return (CCaptorsInfo)getSensorsInfoFunc.ExecuteFunctionality(param);

            }catch(Exception)
            {
                throw;
            }
        }

        /// <summary>Get the speed of the arm for 100 consecutive Get Angular position in milliseconds!</summary>
        /// <param name="jaco">Target Jaco</param>
        /// <example>
        /// <code>
        ///   CProtocolDataNoPassword data;
        ///   data.VelribexEntryPoint.add = "192.168.0.1";
        ///   CJacoDiagnosticDataManagerRemote diagnosticManager = new CJacoDiagnosticDataManagerRemote(encrypted);
        ///   double result = diagnosticManager.RealSpeedTest(jaco);
        /// </code>
        /// </example>
        public double RealSpeedTest(CProductJaco jaco)
        {
            try
            {
                List<object> param = new List<object>();
                param.Add(jaco);
                CRealSpeedTestFunc realSpeedTestFunc = new CRealSpeedTestFunc();
                realSpeedTestFunc.IsControlRemote = true;
                return (double)realSpeedTestFunc.ExecuteFunctionality(param);
            }
            catch(Exception)
            {
                throw;
            }
        }

        /// <summary>Delete all the error in the arm's memory</summary>
        /// <param name="jaco">Target Jaco</param>
        /// <example>
        /// <code>
        ///   CProtocolDataNoPassword data;
        ///   data.VelribexEntryPoint.add = "192.168.0.1";
        ///   CJacoDiagnosticDataManagerRemote diagnosticManager = new CJacoDiagnosticDataManagerRemote(encrypted);
        ///   diagnosticManager.DeleteErrorLog(jaco);
        /// </code>
        /// </example>
        public void DeleteErrorLog(CProductJaco jaco)
        {
            try
            {
                List<object> param = new List<object>();
                param.Add(jaco);
                CDeleteErrorsFunc deleteErrorLog = new CDeleteErrorsFunc();
                deleteErrorLog.IsControlRemote = true;
                deleteErrorLog.ExecuteFunctionality(param);
            }catch(Exception)
            {
                throw;
            }
        }

        #endregion Functionalities
    }
    #endregion CJacoDiagnosticDataManagerRemote class
}
