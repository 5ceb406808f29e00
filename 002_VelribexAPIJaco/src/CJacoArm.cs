using System;
using System.Collections.Generic;
using Velribex.API.Jaco.ValidationTools.Functionality;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.DLL.TcpConnector;
using Velribex.API.Jaco.Configurations;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.SafeGate;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.API.Jaco.Diagnostic;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Data.Path;
using Velribex.API.Jaco.Control;
using Velribex.API.Jaco.IO.Comm;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.API.Jaco.Utils;

namespace Velribex.API.Jaco
{
    /// <summary>
    /// Main class of the API, use to create an instance of a valid connection to a Jaco arm that will be used to 
    /// get Product's information, execute commands and manage the connection.
    /// Compatible with Jaco Arm Basic (assistive and research) and Carbonne Fiber.
    /// </summary>
    public class CJacoArm
    {
        #region Copyright
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        #endregion

        #region versions
        // Index of the different version into double tab get by the GetProductInfo method of CProductManager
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
        #endregion

        //internal use to access connector TCP
        private CTcpConnector m_TcpConnector;

        private IntPtr m_HandleRead;
        private IntPtr m_HandleWrite;

        //Reference to errors manager that is used to record and manage the errors
        internal CErrorManager m_ErrorManager;

        //Reference to configurations manager that is used by the API to use configurations commands
        private CJacoConfigurationManager m_ConfigurationsManager;

        //Reference to diagnostic manager that is used to access diagnostic commands
        private CJacoDiagnosticManager m_DiagnosticManager;

        //Reference to control manager that is used to access control commands
        private CJacoControlManager m_ControlManager;

        //Reference to communication manager that is used to access communication commands (functionalities implement in C#)
        internal CCommManager m_CommManager;

        //Tell if the Jaco arm is connected and ready to be use by Software Application
        internal bool m_JacoIsReady;

        //Tell that the password is validated
        internal bool m_IsPasswordCorrect;


        #region Constructors

        public CJacoArm(CCypherMessage encryptedPass)
        {
            try
            {
                Init(encryptedPass);
            }
            catch (Exception) { throw; }
        }

        #endregion


        #region functions

        private bool ValidateInstallation(CCypherMessage encryptedPass)
        {
            PasswordManager l_PassManager = PasswordManager.GetInstance();
            return l_PassManager.ValidatePassword(encryptedPass);
        }

        private void Init(CCypherMessage encryptedPass)
        {
            m_JacoIsReady = false;
            m_IsPasswordCorrect = false;
            if (ValidateInstallation(encryptedPass))
            {
                m_IsPasswordCorrect = true;

                PathCatalog.InitDirectoryTalvinia();

                //instantiate managers
                m_ConfigurationsManager = new CJacoConfigurationManager(encryptedPass, m_HandleRead, m_HandleWrite, m_TcpConnector);
                m_DiagnosticManager = new CJacoDiagnosticManager(encryptedPass);
                m_ControlManager = new CJacoControlManager(encryptedPass);
                m_ErrorManager = CErrorManager.GetInstance();
                m_CommManager = CCommManager.GetInstance();
                m_JacoIsReady = JacoIsReady();
            }

        }

        public void CloseConnection()
        {
            if (m_IsPasswordCorrect)
            {
                if (m_JacoIsReady)
                {
                    CCloseConnectionFunc l_functionality = new CCloseConnectionFunc();
                    l_functionality.ExecuteFunctionality(new List<object>());
                }
            }
            else
            {
                throw new CAccessDeniedException();
            }
        }

        internal void BreakUSBConnection()
        {
            CBreakConnectionFunc l_functionality = new CBreakConnectionFunc();
            l_functionality.ExecuteFunctionality(new List<object>());
        }

        ~CJacoArm()
        {
        }

        /// <summary>
        /// Use to get Jaco API version
        /// </summary>
        /// <returns>Jaco API version in String format</returns>
        public string GetAPIVersion()
        {
            if (m_IsPasswordCorrect)
            {
                CGetAPIVersionFunc l_functionality = new CGetAPIVersionFunc();
                return (String)l_functionality.ExecuteFunctionality(new List<object>());
            }
            else
                throw new CAccessDeniedException("To access the method GetAPIVersion(), you need to provide a valid encrypted password.");
        }


        /// <summary>
        /// Use to know if a valid Jaco arm is connect and ready to communicate
        /// </summary>
        /// <returns>Return true or false depending of the status of the connection</returns>
        public bool JacoIsReady()
        {
            if (m_IsPasswordCorrect)
            {
                CJacoIsReadyFunc l_functionality = new CJacoIsReadyFunc();
                m_JacoIsReady = (bool)l_functionality.ExecuteFunctionality(new List<object>());
                return m_JacoIsReady;
            }
            else
            {
                throw new CAccessDeniedException();
            }
        }

        #endregion


        #region properties
        /// <summary>
        /// Provide access to the manager that control the Machine operations (Torque, Admittance, Modes) of the Jaco.
        /// </summary>
        public CJacoControlManager ControlManager
        {
            get { return m_ControlManager; }
            set { m_ControlManager = value; }
        }

        /// <summary>
        /// Provide access to the manager that take care of Jaco monitoring and testing.
        /// </summary>
        public CJacoDiagnosticManager DiagnosticManager
        {
            get { return m_DiagnosticManager; }
            set { m_DiagnosticManager = value; }
        }

        /// <summary>
        /// Provide access to the manager that manage Jaco configuration.
        /// </summary>
        public CJacoConfigurationManager ConfigurationsManager
        {
            get { return m_ConfigurationsManager; }
            set { m_ConfigurationsManager = value; }
        }
        #endregion

    }
}
