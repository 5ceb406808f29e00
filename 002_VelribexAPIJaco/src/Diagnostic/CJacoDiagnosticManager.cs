/*
 * Gates the diagnostic tools behind a password check. The constructor validates an encrypted
 * password and, only when it is accepted, builds the test, diagnostic-data and tool managers, each
 * given the same encrypted password, and takes the shared communication manager. The properties
 * then expose those sub-managers to callers.
 */
using Velribex.API.Jaco.IO.Comm;
using Velribex.API.Jaco.Maintenance;
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.SafeGate;
using Velribex.API.Jaco.Test;

namespace Velribex.API.Jaco.Diagnostic
{
    public class CJacoDiagnosticManager
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Attributes

        /// <summary>
        /// Set only in the accepted-password branch; a rejected password makes the constructor
        /// throw, so any instance a caller receives starts with this true.
        /// </summary>
        internal bool m_IsPasswordCorrect;
        CJacoTestManager m_TestManager;
        CJacoDiagnosticDataManager m_DataManager;
        CJacoToolManager m_DiagnosticToolManager;
        /// <summary>
        /// Field initializer, so the error manager instance is fetched before the constructor body
        /// runs, even when the password is then rejected.
        /// </summary>
        internal CErrorManager m_ErrorManager = CErrorManager.GetInstance();
        internal CCommManager m_CommManager;

        #endregion

        #region ManagerFontion

        public CJacoDiagnosticManager(CCypherMessage encryptedPass)
        {
            PasswordManager passwordManager = PasswordManager.GetInstance();
            if (passwordManager.ValidatePassword(encryptedPass))
            {
                m_IsPasswordCorrect = true;
                m_TestManager = new CJacoTestManager(encryptedPass);
                m_DataManager = new CJacoDiagnosticDataManager(encryptedPass);
                m_DiagnosticToolManager = new CJacoToolManager(encryptedPass);

                m_CommManager = CCommManager.GetInstance();
            }
            else
            {
                // Because this throws, no manager object is handed back for a wrong password.
                throw new CAccessDeniedException();
            }
        }
        #endregion

        #region Attributes Management
        public CJacoTestManager TestManager
        {
            get { return m_TestManager; }
            // The setter replaces the instance built in the constructor directly, without going
            // through the password check again.
            set { m_TestManager = value; }
        }
        public CJacoToolManager ToolManager
        {
            get { return m_DiagnosticToolManager; }
            set { m_DiagnosticToolManager = value; }
        }
        public CJacoDiagnosticDataManager DataManager
        {
            get { return m_DataManager; }
            set { m_DataManager = value; }
        }
        #endregion

    }
}
