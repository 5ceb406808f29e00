/*
 * Holds the one local arm of the program and watches its connection. GetInstance builds the single
 * manager with the main window and the shared lock. EnableCommunication creates the CJacoArm with
 * the licence message found in the Licenses folder (License.knv; with none the API refuses the arm)
 * and starts a background thread that, under the shared lock, asks the arm whether it is ready
 * about once a second. When the arm becomes ready the window's
 * EtatBoutonsActivationConnection(true, false) runs on the UI thread, and (false, false) when it is
 * lost. DisableCommunication stops the watch and closes the connection. The remaining flags are
 * set by the diagnostic page from the firmware version it reads; the bootloader and unsupported
 * firmware flags show the window's banner of the same name while they are true.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using Velribex.API.Jaco;
using Velribex.DLL.Data.Path;
using Velribex.DLL.SafeGate;
using Velribex.DLL.Tools.Serialization;

namespace Velribex.GUI.Jaco.Communication
{
    /// <summary>
    /// Single owner of the connection to the local arm.
    /// </summary>
    public class CConnectionManager
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2010 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2010 Velribex Incorpore. Tous droits reserves.";

        #region CLASS MEMBERS

        /// <summary>
        /// Time between two checks of the arm, in milliseconds.
        /// </summary>
        private const int WATCH_PERIOD = 1000;

        /// <summary>
        /// Licence message file read from the Licenses folder and handed to the API.
        /// </summary>
        private const string LICENSE_FILE_NAME = "License.knv";

        private static CConnectionManager m_Instance = null;

        /// <summary>
        /// The lock shared with the controller and the pages; replaced by the caller's lock in the
        /// constructor.
        /// </summary>
        private static object syncLock = new object();

        private CMainWindow m_Win = null;
        private CJacoArm m_JacoArm = null;
        private Thread m_WatchThread = null;
        private volatile bool m_Watching = false;

        private bool m_JacoDetected = false;
        private bool m_BootLoaderActived = false;
        private bool m_ConnectionBroken = false;
        private bool m_DspVersionUnsupported = false;

        #endregion

        #region CONSTRUCTORS / INSTANCE / SINGLETON

        /// <summary>
        /// Only the first call uses win and tempLock to build the instance; later calls return that
        /// same instance.
        /// </summary>
        public static CConnectionManager GetInstance(CMainWindow win, object tempLock)
        {
            if (m_Instance == null)
            {
                m_Instance = new CConnectionManager(win, tempLock);
            }

            return m_Instance;
        }

        /// <summary>
        /// The instance built by GetInstance, or null before the first call.
        /// </summary>
        public static CConnectionManager Instance
        {
            get { return m_Instance; }
        }

        private CConnectionManager(CMainWindow win, object tempLock)
        {
            m_Win = win;
            syncLock = tempLock;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// The local arm, null until EnableCommunication creates it and after DisableCommunication.
        /// </summary>
        public CJacoArm JacoArm
        {
            get { return m_JacoArm; }
        }

        /// <summary>
        /// True while the last check found the arm ready.
        /// </summary>
        public bool JacoDetected
        {
            get { return m_JacoDetected; }
            set { m_JacoDetected = value; }
        }

        public bool BootLoaderActived
        {
            get { return m_BootLoaderActived; }
            set
            {
                m_BootLoaderActived = value;
                m_Win.labelMainWinBootloaderErrorMessage.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public bool ConnectionBroken
        {
            get { return m_ConnectionBroken; }
            set { m_ConnectionBroken = value; }
        }

        public bool DspVersionUnsupported
        {
            get { return m_DspVersionUnsupported; }
            set
            {
                m_DspVersionUnsupported = value;
                m_Win.labelMainWinDspVersionUnsupported.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        #endregion

        #region COMMUNICATION METHODS

        /// <summary>
        /// Creates the arm once and starts watching it. False when the arm cannot be created.
        /// </summary>
        public bool EnableCommunication()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArm == null)
                    {
                        m_JacoArm = new CJacoArm(ReadLicenseMessage());
                    }
                }

                if (m_WatchThread == null)
                {
                    m_Watching = true;
                    m_WatchThread = new Thread(WatchJaco);
                    m_WatchThread.IsBackground = true;
                    m_WatchThread.Name = "CConnectionManager.WatchJaco";
                    m_WatchThread.Start();
                }

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Stops the watch, then closes the connection and drops the arm. False when closing throws;
        /// the arm is then kept.
        /// </summary>
        public bool DisableCommunication()
        {
            try
            {
                m_Watching = false;
                if (m_WatchThread != null)
                {
                    m_WatchThread.Join();
                    m_WatchThread = null;
                }

                lock (syncLock)
                {
                    if (m_JacoArm != null)
                    {
                        m_JacoArm.CloseConnection();
                        m_JacoArm = null;
                    }
                    m_JacoDetected = false;
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// The licence message of the Licenses folder, or null when there is none.
        /// </summary>
        private CCypherMessage ReadLicenseMessage()
        {
            if (File.Exists(Path.Combine(PathCatalog.BASE_PRODUCT_LICENSES_PATH, LICENSE_FILE_NAME)))
            {
                return (CCypherMessage)CSerializationToolkit.DeserializeBinaryToObject(PathCatalog.BASE_PRODUCT_LICENSES_PATH, LICENSE_FILE_NAME);
            }
            return null;
        }

        /// <summary>
        /// Background loop: checks the arm under the shared lock and tells the window on the UI
        /// thread each time the arm becomes ready or is lost.
        /// </summary>
        private void WatchJaco()
        {
            bool wasReady = false;

            while (m_Watching)
            {
                bool ready = false;
                try
                {
                    lock (syncLock)
                    {
                        ready = m_JacoArm.JacoIsReady();
                    }
                }
                catch (Exception)
                {
                    // A refused or missing arm counts as not ready.
                    ready = false;
                }

                m_JacoDetected = ready;

                if (ready != wasReady && m_Watching)
                {
                    wasReady = ready;
                    m_Win.Dispatcher.BeginInvoke(new Action(delegate() { m_Win.EtatBoutonsActivationConnection(ready, false); }));
                }

                Thread.Sleep(WATCH_PERIOD);
            }
        }

        #endregion
    }
}
