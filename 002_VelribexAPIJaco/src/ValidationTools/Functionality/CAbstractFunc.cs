/*
 * Base for the runnable functionalities. Each subclass stores its action as a delegate in
 * Functionality, sets a FunctionalityType, and may have IsControlRemote switched on before the
 * call. ExecuteFunctionality invokes that delegate with a loose object list, then passes the
 * functionality object itself to the functionality manager for logging, so Description, which
 * subclasses extend during the run, is current when logged. The constructor takes the
 * communication manager and TCP connector from their shared instances; subclasses use them for the
 * local and remote paths.
 */
using System;
using System.Collections.Generic;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.Product;
using Velribex.DLL.CommData.SwApplication.Command;
using Velribex.DLL.USBManager.Connectivity.DeviceConnection;
using Velribex.API.Jaco.IO.Comm;
using Velribex.DLL.TcpConnector;

namespace Velribex.API.Jaco.ValidationTools.Functionality
{
    /// <summary>
    /// Class with all correct protected members.
    /// </summary>
    internal abstract class CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        protected CCommManager m_CommManager;
        protected bool m_IsControlRemote = false;
        
        /// <summary> Runs the functionality and logs it.
        /// On a USB connection error, the action is retried once before the error is thrown again.
        /// </summary>
        public object ExecuteFunctionality(List<Object> param)
        {
            try
            {
                object retValue = m_Functionality(param);
                CFunctionalityManager.GetInstance().LogFunctionality(this);
                return retValue;
            }
            catch (Exception e)
            {
                #region USBConnectionException management
                // Only a USB connection failure gets a second attempt, and the retry reuses the
                // same param list, so the delegate must cope with being run twice on it. A failed
                // retry appends the retry's exception type, logs, and rethrows that second
                // exception, not the first.
                if (e is CUSBConnectionException)
                {
                    try
                    {
                        object retValue = m_Functionality(param);
                        // A successful retry is marked in the description before logging, so the
                        // log shows that a second attempt was needed.
                        m_Description += "                      [RETRY]\n";
                        CFunctionalityManager.GetInstance().LogFunctionality(this);
                        return retValue;
                    }
                    catch (Exception exRetry)
                    {
                        m_Description += "                      [" + exRetry.GetType() + "]\n";
                        CFunctionalityManager.GetInstance().LogFunctionality(this);
                        throw;
                    }
                }
                else
                {
                #endregion
                    // Any other exception is recorded by its type name in the description and
                    // logged before being rethrown unchanged.
                    m_Description += "                      [" + e.GetType() + "]\n";
                    CFunctionalityManager.GetInstance().LogFunctionality(this);
                    throw;
                }
            }
        }

        public bool IsControlRemote
        {
            get { return m_IsControlRemote; }
            set { m_IsControlRemote = value; }
        }


        public CAbstractFunc()
        {
            // Starts empty so that subclasses can append parameter notes with +=.
            this.m_Description = "";
            this.m_IsControlRemote = false;
            // Placeholder delegate: a subclass that never sets Functionality still runs and
            // returns a plain object instead of failing on a null delegate.
            m_Functionality = (param) => { return new object(); };
            m_TcpConnector = CTcpConnector.GetInstance();
            m_CommManager = CCommManager.GetInstance();
        }

        #region Attributes
        private ExecuteFunctionality m_Functionality;
        public ExecuteFunctionality Functionality 
        { 
            get { return m_Functionality; }
            set { m_Functionality = value; }
        }
        protected string m_Description;
        public string Description 
        { 
            get { return m_Description; }
            set { m_Description = value; }
        }
        protected CJacoStructures.FunctionalityType m_Type;
        public CJacoStructures.FunctionalityType Type 
        { 
            get { return m_Type; }
            set { m_Type = value; }
        }
        #endregion
        protected DLL.TcpConnector.CTcpConnector m_TcpConnector;
    }
}
