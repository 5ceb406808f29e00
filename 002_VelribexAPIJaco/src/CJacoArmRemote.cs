/*
 * Connects a caller to a remote arm through a communication server, gating every use on an
 * encrypted password checked once at construction. Init validates the password and the licence
 * permission file, prepares the local directory, then points the TCP connector at the given
 * address and fixed port. It builds the configuration, diagnostic and control managers from the
 * same password and connects last. Later calls read the m_IsPasswordCorrect flag set there, and either
 * forward to the connector or run a functionality object with an empty parameter list.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using Velribex.DLL.SafeGate;
using Velribex.DLL.Data.Path;
using Velribex.DLL.TcpConnector;
using Velribex.DLL.CommData.SwApplication.Command;
using Velribex.API.Jaco.ValidationTools;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Functionality;
using Velribex.API.Jaco.Control;
using Velribex.API.Jaco.Diagnostic;
using Velribex.API.Jaco.Configurations;
using Velribex.API.Jaco.Utils;

namespace Velribex.API.Jaco
{
    public class CJacoArmRemote
    {
        #region Attributes
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Assigned to the connector as its connection port in Init, so every instance talks to the
        /// server on this one port.
        /// </summary>
        public const int TCP_COMM_PORT = 8888;

        // List of firmware versions
        public const int VERSION_DSP = 0;
        public const int VERSION_JOINT1 = 1;
        public const int VERSION_JOINT2 = 2;
        public const int VERSION_JOINT3 = 3;
        public const int VERSION_JOINT4 = 4;
        public const int VERSION_JOINT5 = 5;
        public const int VERSION_JOINT6 = 6;
        public const int VERSION_FINGER1 = 7;
        public const int VERSION_FINGER2 = 8;
        public const int VERSION_FINGER3 = 9;
        public const int VERSION_CAN1 = 10;
        public const int VERSION_CAN2 = 11;

        internal CErrorManager m_ErrorManager;                             // Unified error manager

        private CTcpConnector m_TcpConnector;
        private CJacoConfigurationManagerRemote m_ConfigurationsManager;
        private CJacoDiagnosticManagerRemote m_DiagnosticManager;
        private CJacoControlManagerRemote m_ControlManager;
        /// <summary>
        /// Set true in Init once the managers exist, and overwritten by each JacoIsReady call with
        /// the latest query result.
        /// </summary>
        internal bool m_JacoIsReady;
        /// <summary>
        /// Checked by the public methods below, which throw CAccessDeniedException when it is
        /// false.
        /// </summary>
        internal bool m_IsPasswordCorrect;

        #endregion

        #region Initialization
        // public methods //

        public CJacoArmRemote(CCypherMessage encryptedPass, IPAddress commManagerAddress, bool localCommManagerAutoStart)
        {
            // Any exception from Init, including a denied password or a missing permission file,
            // reaches the caller, so no instance is returned after a failed check.
            try
            {
                Init(encryptedPass, commManagerAddress, localCommManagerAutoStart);
            }
            catch (Exception)
            {
                throw;
            }
        }

        // private methods //

        private bool ValidateInstallation(CCypherMessage encryptedPass)
        {
            // Only ever returned as true, because each failing branch throws instead of returning
            // false.
            bool isInstalledWell = false;

            // check the password
            PasswordManager l_PasswordManager = PasswordManager.GetInstance();
            if (l_PasswordManager.ValidatePassword(encryptedPass))
            {
                // Is the permission file OK at least?
                if (File.Exists(PathCatalog.BASE_PRODUCT_LICENSES_PATH + "permissions.knv"))
                {
                    isInstalledWell = true;
                }
                else
                {
                    throw new FileNotFoundException("Cannot find the permission file.");
                }
            }
            else
            {
                throw new CAccessDeniedException();
            }

            return isInstalledWell;
        }

        private void Init(CCypherMessage encryptedPass, IPAddress commManagerAddress, bool localCommManagerAutoStart)
        {
            // Both flags are reset before validation, so they stay false unless every check
            // passes.
            m_JacoIsReady = false;
            m_IsPasswordCorrect = false;

            // ValidateInstallation either returns true or throws, so this branch always runs when
            // execution reaches it.
            if (ValidateInstallation(encryptedPass))
            {
                m_IsPasswordCorrect = true;

                // Init the TalviNia Directory, before the managers write their logs there
                PathCatalog.InitDirectoryTalvinia();

                // init all different managers
                m_TcpConnector = CTcpConnector.GetInstance();
                // Address and port are set on the connector before ConnectCommServer is called at
                // the end of this method.
                m_TcpConnector.CommDispatcherAddress = commManagerAddress;
                m_TcpConnector.ConnectionPort = TCP_COMM_PORT;

                // Each manager receives the same encrypted password that was validated above.
                m_ConfigurationsManager = new CJacoConfigurationManagerRemote(encryptedPass);
                m_DiagnosticManager = new CJacoDiagnosticManagerRemote(encryptedPass);
                m_ControlManager = new CJacoControlManagerRemote(encryptedPass);
                m_ErrorManager = CErrorManager.GetInstance();

                // Becomes true before the server connection. If it throws, the constructor fails
                // and this value is never seen.
                m_JacoIsReady = true;

                // Init the communication with the server
                m_TcpConnector.ConnectCommServer();

            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Get informations about the communication controller
        /// </summary>
        /// <returns>
        /// CGetCommInfo: return all informations about the communication controller
        /// </returns>
        public CGetCommInfoCmd GetCommunicationInfo()
        {
            // Forwards straight to the connector, without the m_IsPasswordCorrect check that
            // CloseConnection and the methods below make.
            return m_TcpConnector.GetCommunicationInfo();
        }

        /// <summary>
        /// Init connection with the specified product
        /// </summary>
        /// <param name="ProductID">
        /// Id of the selected product
        /// </param>
        /// <returns></returns>
        public CInitConnectionCmd InitProductConnection(int ProductID)
        {
            // The connector's result is returned unchanged, with no check on ProductID in this
            // class.
            return m_TcpConnector.InitConnection(ProductID);
        }

        /// <summary>
        /// Close connection with the specified product
        /// </summary>
        /// <param name="jaco">
        /// Product to disconnect
        /// </param>
        /// <returns></returns>
        public bool CloseConnection(Velribex.DLL.CommData.Product.Jaco.CProductJaco jaco)
        {
            // The flag can only be false if a setter or internal code changes it, because a failed
            // password already makes the constructor throw.
            if (m_IsPasswordCorrect)
            {
                return m_TcpConnector.CloseConnection(jaco);
            }
            else
            {
                throw new CAccessDeniedException();
            }
        }

        /// <summary>
        /// Allow to break the USB connection
        /// </summary>
        internal void BreakUSBConnection()
        {
            CBreakConnectionFunc l_BreakFunc = new CBreakConnectionFunc();
            List<object> l_Params = new List<object>();

            // Runs the break functionality with an empty parameter list and ignores its return
            // value.
            l_BreakFunc.ExecuteFunctionality(l_Params);
        }

        ~CJacoArmRemote()
        {
        }

        #endregion

        #region Other Functionality

        /// <summary>
        /// This method is used to obtain
        /// the SDK version
        /// </summary>
        /// <returns></returns>
        public String GetAPIVersion()
        {
            String version = "";

            if (m_IsPasswordCorrect)
            {
                CGetAPIVersionFunc l_Functionality = new CGetAPIVersionFunc();
                List<object> l_Params = new List<object>();
                // The functionality result is cast to String, so a result of any other type throws
                // InvalidCastException.
                version = (String)l_Functionality.ExecuteFunctionality(l_Params);
            }
            else
            {
                // This branch throws, so the empty initial value is never returned to a caller.
                throw new CAccessDeniedException("To access the method GetAPIVersion(), you need to provide a valid encrypted password.");
            }

            return version;
        }

        /// <summary>
        /// This method is used to check
        /// communication with the JACO-Controller
        /// </summary>
        /// <returns>
        /// true if the controller is ready, false otherwise.
        /// </returns>
        public bool JacoIsReady()
        {
            if (m_IsPasswordCorrect)
            {
                CJacoIsReadyFunc l_Functionality = new CJacoIsReadyFunc();
                List<object> l_Params = new List<object>();
                // Each call queries the controller again and stores the answer, so the field keeps
                // the most recent answer rather than the value set during construction.
                m_JacoIsReady = (bool)l_Functionality.ExecuteFunctionality(l_Params);

                return m_JacoIsReady;
            }
            else
            {
                throw new CAccessDeniedException();
            }
        }

        #endregion

        #region Property Members

        public CJacoControlManagerRemote ControlManager
        {
            get { return m_ControlManager; }
            // Replaces the manager built in Init; later calls through this property return the new
            // object, including null if null is assigned.
            set { m_ControlManager = value; }
        }

        public CJacoDiagnosticManagerRemote DiagnosticManager
        {
            get { return m_DiagnosticManager; }
            set { m_DiagnosticManager = value; }
        }

        public CJacoConfigurationManagerRemote ConfigurationsManager
        {
            get { return m_ConfigurationsManager; }
            set { m_ConfigurationsManager = value; }
        }
        #endregion
    }
}
