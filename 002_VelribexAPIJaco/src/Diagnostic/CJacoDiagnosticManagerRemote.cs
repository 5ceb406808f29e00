/*
 * Builds the remote diagnostic managers only after a password check. The constructor asks
 * PasswordManager to validate the encrypted password. If it is accepted, the constructor sets the
 * flag and creates the test, data and tool managers, giving each the same encrypted password
 * object. If it is rejected, the constructor throws CAccessDeniedException, so no half-built
 * instance is ever returned. The three properties then give direct read and write access to those
 * managers.
 */
using System;
using Velribex.API.Jaco.Test;
using Velribex.API.Jaco.Maintenance;
using Velribex.DLL.SafeGate;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.Utils;

namespace Velribex.API.Jaco.Diagnostic
{
    /// <summary>
    /// Encapsulation of all diagnostic task, such as test, and tools for maintenance
    /// and specific services.
    /// </summary>
    public class CJacoDiagnosticManagerRemote
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Only the constructor's successful branch sets this to true. The other branch throws, so
        /// every constructed instance starts with it true.
        /// </summary>
        internal Boolean m_IsPasswordCorrect = false;
        private CJacoTestManagerRemote m_TestManager;
        private CJacoDiagnosticDataManagerRemote m_DataManager;
        private CJacoToolManagerRemote m_DiagnosticToolManager;

        /// <summary>
        /// CErrorManager.GetInstance is called when the field is initialized, which happens before
        /// the constructor body and its password check run.
        /// </summary>
        internal CErrorManager m_ErrorManager = CErrorManager.GetInstance();

        /// <summary>
        /// Default constructor responsible of the initialization.
        /// </summary>
        public CJacoDiagnosticManagerRemote(CCypherMessage encryptedPass)
        {
            PasswordManager pm = PasswordManager.GetInstance();


            // Validation comes before any manager is created. A rejected password therefore leaves
            // no sub-manager built.
            if (pm.ValidatePassword(encryptedPass))
            {
                this.m_IsPasswordCorrect = true;

                // The three managers are created in this order, each from the same encrypted
                // password. A failure in a later one stops construction of this object.
                this.m_TestManager = new CJacoTestManagerRemote(encryptedPass);
                this.m_DataManager = new CJacoDiagnosticDataManagerRemote(encryptedPass);
                this.m_DiagnosticToolManager = new CJacoToolManagerRemote(encryptedPass);

            }
            else
                throw new CAccessDeniedException();

        }

        #region Public Members

        /// <summary>
        /// Get/Set the test Manager.
        /// </summary>
        public CJacoTestManagerRemote TestManager
        {
            get { return this.m_TestManager; }
            // The setter stores any value as given, null included, and does not check the password
            // again.
            set { this.m_TestManager = value; }
        }

        /// <summary>
        /// Get/Set the toolManage.
        /// </summary>
        public CJacoToolManagerRemote ToolManager
        {
            get { return this.m_DiagnosticToolManager; }
            set { this.m_DiagnosticToolManager = value; }
        }

        /// <summary>
        /// Get/Set the DataManager.
        /// </summary>
        public CJacoDiagnosticDataManagerRemote DataManager
        {
            get { return this.m_DataManager; }
            set { this.m_DataManager = value; }
        }

        #endregion
    }
}
