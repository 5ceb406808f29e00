using System;
using System.Collections.Generic;
using System.Linq;

// DLL Specific
using Velribex.DLL.CommData.Product;
using Velribex.DLL.CommData.Product.Jaco;

// API Client specific
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Data.Jaco.Diagnostic;

using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.IO.Comm;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Functionality;
using Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.Configurations;

namespace Velribex.API.Jaco.Diagnostic
{
    /// <summary>
    /// Jaco Diagnostic Manager class
    /// </summary>
    public class CJacoDiagnosticDataManager
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int SENSORSINFO_SIZE = 14;
        public const int SENSORSINFO_SUPPLYVOLTAGE = 0;
        public const int SENSORSINFO_CURRENTCONSUMED = 1;
        public const int SENSORSINFO_ACCELERATIONX = 2;
        public const int SENSORSINFO_ACCELERATIONY = 3;
        public const int SENSORSINFO_ACCELERATIONZ = 4;
        public const int SENSORSINFO_ACTUATORTEMP1 = 5;
        public const int SENSORSINFO_ACTUATORTEMP2 = 6;
        public const int SENSORSINFO_ACTUATORTEMP3 = 7;
        public const int SENSORSINFO_ACTUATORTEMP4 = 8;
        public const int SENSORSINFO_ACTUATORTEMP5 = 9;
        public const int SENSORSINFO_ACTUATORTEMP6 = 10;
        public const int SENSORSINFO_FINGERTEMP1 = 11;
        public const int SENSORSINFO_FINGERTEMP2 = 12;
        public const int SENSORSINFO_FINGERTEMP3 = 13;

        internal CErrorManager m_ErrorManager = null;

        internal bool m_IsPasswordCorrect = false;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <exception cref="Velribex.API.Jaco.ValidationTools.Exceptions.CAccessDeniedException" />
        public CJacoDiagnosticDataManager(Velribex.DLL.SafeGate.CCypherMessage encryptedPass)
        {
            PasswordManager pwManager = PasswordManager.GetInstance();

            if (pwManager.ValidatePassword(encryptedPass))
            {
                m_IsPasswordCorrect = true;

                m_ErrorManager = CErrorManager.GetInstance();
            }
            else
            {
                throw new CAccessDeniedException();
            }
        }

        /// <summary>
        /// Gets the error log count
        /// </summary>
        /// <returns>The error log count</returns>
        /// <exception cref="Velribex.API.Jaco.ValidationTools.Exceptions.CJACOOfflineException"/>
        /// <exception cref="CNullObjectException" />
        /// <exception cref="Velribex.API.Jaco.ValidationTools.Errors.CNullPointerException"/>
        /// <exception cref="Velribex.API.Jaco.ValidationTools.Exceptions.CSendingCommandException"/>
        /// <exception cref="Velribex.API.Jaco.ValidationTools.Exceptions.CReceivingCommandException"/>
        /// <exception cref="CIncompatibleFirmwareVersionException" />
        public UInt64 GetErrorLogCount()
        {
            try
            {
                List<Object> paramList = new List<Object>();

                CGetErrorCountFunc getErrorCountFunc = new CGetErrorCountFunc();
                return (UInt64)getErrorCountFunc.ExecuteFunctionality(paramList);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the error log.
        /// </summary>
        /// <returns>A list of error objects</returns>
        /// <exception cref="CJACOOfflineException"/>
        /// <exception cref="CNullObjectException" />
        /// <exception cref="CNullPointerException" />
        /// <exception cref="CSendingCommandException" />
        /// <exception cref="CReceivingCommandException" />
        /// <exception cref="CTimerManagerException" />
        /// <exception cref="CIncompatibleFirmwareVersionException" />
        public List<CError> GetErrorsFromJaco()
        {
            try
            {
                List<Object> paramList = new List<Object>();

                CGetErrorsFunc getErrorCountFunc = new CGetErrorsFunc();
                return (List<CError>)getErrorCountFunc.ExecuteFunctionality(paramList);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the position log count.
        /// </summary>
        /// <returns>The number of position log in the position log FIFO of the JACO arm</returns>
        /// <exception cref="CJACOOfflineException"/>
        /// <exception cref="CNullObjectException" />
        /// <exception cref="CNullPointerException" />
        /// <exception cref="CSendingCommandException" />
        /// <exception cref="CReceivingCommandException" />
        /// <exception cref="CIncompatibleFirmwareVersionException" />
        public int GetPositionLogCount()
        {
            try
            {
                List<Object> paramList = new List<Object>();

                CGetPositionCountFunc getPositionCount = new CGetPositionCountFunc();
                return (int) getPositionCount.ExecuteFunctionality(paramList);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the sensors info.
        /// </summary>
        /// <returns> The list of all sensors information</returns>
        /// <exception cref="CJACOOfflineException"/>
        /// <exception cref="CNullObjectException" />
        /// <exception cref="CNullPointerException" />
        /// <exception cref="CSendingCommandException" />
        /// <exception cref="CReceivingCommandException" />
        /// <exception cref="CReceivedMessageNullValueException" />
        /// <exception cref="CReceivedMessageIncompleteException" />
        /// <exception cref="CIncompatibleFirmwareVersionException" />
        public float[] GetSensorsInfo()
        {
            try
            {
                List<Object> paramList = new List<Object>();

                CGetSensorsInfoFunc getSensorsInfo = new CGetSensorsInfoFunc();
                return (float[])getSensorsInfo.ExecuteFunctionality(paramList);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the position from jaco.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns> The position logged at the given index of the position log.</returns>
        /// <exception cref="CJACOOfflineException"/>
        /// <exception cref="CNullObjectException" />
        /// <exception cref="CNullPointerException" />
        /// <exception cref="CSendingCommandException" />
        /// <exception cref="CReceivingCommandException" />
        /// <exception cref="CIncompatibleFirmwareVersionException" />
        public CPosition GetPositionFromJaco(int index)
        {
            try
            {
                List<Object> paramList = new List<Object>();
                paramList.Add(index);

                CGetPositionFunc getPosition = new CGetPositionFunc();
                return (CPosition)getPosition.ExecuteFunctionality(paramList);
            }
            catch (CJACOOfflineException)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the peripheral information from jaco.
        /// </summary>
        /// <returns>Information on the components of Jaco.</returns>
        /// <exception cref="CNullObjectException" />
        /// <exception cref="CNullPointerException" />
        /// <exception cref="CSendingCommandException" />
        /// <exception cref="CReceivingCommandException" />
        /// <exception cref="CIncompatibleFirmwareVersionException" />
        public CPeripheralInformation GetPeripheralInformationFromJaco()
        {
            try
            {
                List<Object> paramList = new List<Object>();

                CGetPeripheralInfoFunc getPeripheralInfo = new CGetPeripheralInfoFunc();
                return (CPeripheralInformation)getPeripheralInfo.ExecuteFunctionality(paramList);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the position live from jaco.
        /// </summary>
        /// <returns>The live position of the hand.</returns>
        /// <exception cref="CJACOOfflineException"/>
        /// <exception cref="CNullObjectException" />
        /// <exception cref="CNullPointerException" />
        /// <exception cref="CSendingCommandException" />
        /// <exception cref="CReceivingCommandException" />
        /// <exception cref="CReceivedMessageNullValueException" />
        /// <exception cref="CReceivedMessageIncompleteException" />
        /// <exception cref="CIncompatibleFirmwareVersionException" />
        public CPosition GetPositionLogLiveFromJaco()
        {
            try
            {
                List<Object> paramList = new List<Object>();

                CGetPositionLiveFunc getPositionLive = new CGetPositionLiveFunc();
                return (CPosition)getPositionLive.ExecuteFunctionality(paramList);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Test of the real time speed capacity
        /// </summary>
        /// <returns>The real rate at which the communication is executing</returns>
        /// <exception cref="CJACOOfflineException"/>
        /// <exception cref="CNullObjectException" />
        /// <exception cref="CNullPointerException" />
        /// <exception cref="CSendingCommandException" />
        /// <exception cref="CReceivingCommandException" />
        /// <exception cref="CIncompatibleFirmwareVersionException" />
        public double RealSpeedTest()
        {
            try
            {
                List<Object> paramList = new List<Object>();

                CRealSpeedTestFunc realSpeedTest = new CRealSpeedTestFunc();
                return (double)realSpeedTest.ExecuteFunctionality(paramList);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes the error log.
        /// </summary>
        /// <exception cref="CJACOOfflineException"/>
        /// <exception cref="CNullObjectException" />
        /// <exception cref="CNullPointerException" />
        /// <exception cref="CSendingCommandException" />
        /// <exception cref="CReceivingCommandException" />
        /// <exception cref="CIncompatibleFirmwareVersionException" />
        public void DeleteErrorLog()
        {
            try
            {
                List<Object> paramList = new List<Object>();

                CDeleteErrorsFunc DeleteErrorLog = new CDeleteErrorsFunc();
                DeleteErrorLog.ExecuteFunctionality(paramList);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
