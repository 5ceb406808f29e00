/*
 * Routes every request from the configuration screens to the connected arm through one shared
 * connection manager, so the screens never touch the connection themselves. A single instance is
 * obtained through GetInstance, whose constructor stores the main window, adopts the caller's lock
 * object and opens the link through EnableCommunication. Nearly every operation then takes that
 * shared lock, asks the arm whether it is ready, forwards one request to the control,
 * configuration or diagnostic manager, and turns any exception into false or a freshly constructed
 * default object. A true result or real data therefore means the arm was ready and the request did
 * not throw, while false or a default value covers both "not ready" and "failed", which callers
 * cannot tell apart.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.Data.Jaco.Config;
using System.Windows.Media.Media3D;
using System.Windows;
using Velribex.GUI.Jaco.Tabs.TabDiagnostic;
using Velribex.GUI.Jaco.Communication;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.Data.Util;
using Velribex.DLL.USBManager.Connectivity.DeviceConnection;
using Velribex.DLL.Data.Jaco;



namespace Velribex.GUI.Jaco
{
    /// <summary>
    /// this class acts as a simple interface between the view and the model
    /// </summary>
    public class CControleur
    {

        #region CLASS MEMBERS

        /// <summary>
        /// Shared lock around every request to the arm; the constructor replaces this initial
        /// object with the caller's lock, so this controller and whatever else holds that object
        /// serialize their access to the arm on the same monitor.
        /// </summary>
        private static object syncLock = new object();

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2010 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2010 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Null until EnableCommunication fetches the connection manager, and set back to null by
        /// DisableCommunication; while it is null, every method that dereferences it throws a
        /// NullReferenceException, which its catch turns into false or a default value.
        /// </summary>
        private CConnectionManager m_JacoArmConnector = null;
        private CMainWindow m_CMainWindow = null;
        /// <summary>
        /// The single controller handed out by GetInstance.
        /// </summary>
        private static CControleur m_Instance;
        /// <summary>
        /// Health center dialog, held only between ShowJacoHealthCenter opening it and
        /// HideJacoHealthCenter closing it.
        /// </summary>
        private CJacoHealthCenter m_HealthCenter = null;

        #endregion

        #region CONSTRUCTORS / DESTRUCTORS / INSTANCE / SINGLETON

        /// <summary>
        /// Only the first call uses win and tempLock to build the instance; later calls return that
        /// same instance and ignore both arguments.
        /// </summary>
        public static CControleur GetInstance(CMainWindow win, object tempLock)
        {
            if (m_Instance == null)
            {
                m_Instance = new CControleur(win, tempLock);
            }

            return m_Instance;
        }

        /// <summary>
        /// Private so that construction goes only through GetInstance.
        /// </summary>
        private CControleur(CMainWindow win, object tempLock)
        {

            try
            {
                m_CMainWindow = win;
                // Must come before EnableCommunication, because that call passes syncLock on to
                // the connection manager; swapping the order would hand the manager the initial
                // lock object instead of the caller's one.
                syncLock = tempLock;

                // EnableCommunication catches its own exceptions and returns false, so a link that
                // fails to open still leaves a constructed controller whose arm calls will report
                // not ready or failed.
                EnableCommunication();
            }
            catch (Exception ex)
            {
                // Shows the exception text and offers a second box with the call stack from CUtils
                // when the user answers Yes.
                MessageBoxResult res = System.Windows.MessageBox.Show("An error occurred ! [CControleur::Construtor] - Show callstack ? " + ex.ToString(), "Error Message", System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                if (res == MessageBoxResult.Yes)
                {
                    System.Windows.MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }

        }

        /// <summary>
        /// Closes the link when the object is finalized; if the link was already closed,
        /// DisableCommunication finds a null connector and returns true without doing anything.
        /// </summary>
        ~CControleur()
        {
            try
            {
                DisableCommunication();
            }
            catch (Exception ex)
            {
                MessageBoxResult res = System.Windows.MessageBox.Show("An error occurred ! [CControleur::Destrutor] - Show callstack ? " + ex.ToString(), "Error Message", System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                if (res == MessageBoxResult.Yes)
                {
                    System.Windows.MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }
        #endregion



        #region FORCE CONTROL METHODS

        /// <summary>
        /// Starts force control on the arm. The outer catch covers a null connector or a throwing
        /// ready check, the inner one covers the start command itself; both paths end in false.
        /// </summary>
        public bool ActivateForceControl()
        {
            try
            {
                lock (syncLock)
                {
                    // Every guarded request checks readiness inside the lock, so no other caller
                    // holding syncLock can change the arm's state between the check and the
                    // command.
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.ControlManager.StartForceControl();
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Mirror of ActivateForceControl: true only when the arm was ready and the stop command
        /// did not throw.
        /// </summary>
        public bool StopForceControl()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.ControlManager.StopForceControl();
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Asks the control manager to erase trajectories; false when the arm is not ready or the
        /// request throws, with no way for the caller to tell which.
        /// </summary>
        public bool EraseAllTrajectories()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.ControlManager.EraseTrajectories();
                            return true;
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;

        }

        /// <summary>
        /// Unlike the other readers, this one reports failure by throwing instead of returning a
        /// default, so callers must catch: a not-ready arm raises a plain Exception, and an error
        /// while reading propagates to the caller.
        /// </summary>
        public CPosition GetLivePosition()
        {
            lock (syncLock)
            {
                if (m_JacoArmConnector.JacoArm.JacoIsReady())
                {
                    try
                    {
                        //If there is no error, return the Position
                        return m_JacoArmConnector.JacoArm.DiagnosticManager.DataManager.GetPositionLogLiveFromJaco();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                // Reached only when the arm is not ready; the exception carries no message, and
                // the lock statement releases syncLock as it leaves the block.
                throw new Exception();
            }
        }

        /// <summary>
        /// The serial string is forwarded unchanged; its content and length are not checked here.
        /// </summary>
        public bool SetSerialNumber(string serial)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.DiagnosticManager.ToolManager.SetSerialNumber(serial);
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Starts current limitation on the arm; same ready check and same true-or-false contract
        /// as the force control methods.
        /// </summary>
        public bool ActivateCurrentLimitation()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.ControlManager.StartCurrentLimitation();
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Stops current limitation; false both when the arm is not ready and when the stop request
        /// throws.
        /// </summary>
        public bool StopCurrentLimitation()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.ControlManager.StopCurrentLimitation();
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Sends frame type 0 for the fixed frame; SetActuator1Frame differs only by sending 1.
        /// </summary>
        public bool SetFixedFrame()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.ControlManager.SetFrameType(CUtils.FRAME_FIXED);
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Same request as SetFixedFrame with frame type 1.
        /// </summary>
        public bool SetActuator1Frame()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.ControlManager.SetFrameType(CUtils.FRAME_ACTUATOR_1);
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Asks the tool manager to restore factory settings; true only when the arm was ready and
        /// the call returned without throwing.
        /// </summary>
        public bool RestorFactorySettings()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.DiagnosticManager.ToolManager.RestoreFactorySettings();
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// The byte array is passed to the tool manager as it is; neither its length nor its
        /// contents are checked here.
        /// </summary>
        public bool SetZeroTorque(byte[] data)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.DiagnosticManager.ToolManager.SetZeroTorqueSensor(data);
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Same pattern as SetZeroTorque, forwarding the unchecked byte array to the joint zeroing
        /// request.
        /// </summary>
        public bool SetZeroJoint(byte[] data)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.DiagnosticManager.ToolManager.SetZeroJoint(data);
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Starts from a new default status, so a not-ready arm or a failed read returns that empty
        /// object instead of null; it is replaced only when the read succeeds.
        /// </summary>
        public CQuickStatus GetQuickStatus()
        {
            CQuickStatus quickStatus = new CQuickStatus();

            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            quickStatus = m_JacoArmConnector.JacoArm.ControlManager.GetQuickStatus();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return quickStatus;
        }

        /// <summary>
        /// Forwards the address bytes unchanged to the tool manager; true only if the arm was ready
        /// and the call did not throw.
        /// </summary>
        public bool SetActuatorAddress(byte[] data)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.DiagnosticManager.ToolManager.SetActuatorAddress(data);
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Address and gain go to the control manager unchanged; no range is enforced here.
        /// </summary>
        public bool SetGainTorque(uint address, float gain)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.ControlManager.SetGainTorqueSensor(address, gain);
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// The three filter values are forwarded as given for the actuator at the given address,
        /// with no validation in this method.
        /// </summary>
        public bool SetPIDFilter(uint address, float command, float derivative, float error)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.ControlManager.SetPIDFilter(address, command, derivative, error);
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool SetActuatorPID(uint address, float P, float I, float D)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.ControlManager.SetActuatorPID(address, P, I, D);
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Unlike most methods, this one skips the ready check: it still takes the lock, and it
        /// returns true whenever CreateProfileBackup does not throw.
        /// </summary>
        public bool SaveProfile(string name)
        {
            try
            {
                lock (syncLock)
                {
                    m_JacoArmConnector.JacoArm.ConfigurationsManager.CreateProfileBackup(name);
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;

        }

        /// <summary>
        /// Also skips the ready check; true unless LoadProfileBackup throws under the lock.
        /// </summary>
        public bool LoadProfile(string name)
        {
            try
            {
                lock (syncLock)
                {

                    m_JacoArmConnector.JacoArm.ConfigurationsManager.LoadProfileBackup(name);

                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;

        }

        /// <summary>
        /// Returns 0 when the arm is not ready or the read throws, so a genuine control type of 0
        /// looks the same as a failure.
        /// </summary>
        public int GetControlType()
        {
            int type = 0;
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        type = m_JacoArmConnector.JacoArm.ControlManager.GetControlType();
                    }
                }
            }
            catch (Exception)
            {
            }
            return type;
        }

        /// <summary>
        /// Reads through the static CConnectionManager.Instance rather than the stored connector
        /// and skips the ready check; any exception, including a missing arm, yields 0.
        /// </summary>
        public byte GetRobotType()
        {
            try
            {
                lock (syncLock)
                {
                    CQuickStatus stat = CConnectionManager.Instance.JacoArm.ControlManager.GetQuickStatus();
                    return stat.RobotType;
                }
            }
            catch (Exception) { }
            return 0;

        }

        /// <summary>
        /// Reads the firmware code version, with one retry when the first attempt throws
        /// CUSBConnectionException. For example, if the first read raises that exception and the
        /// second succeeds, the second result is returned; a second failure, any other exception
        /// type, or a not-ready arm falls through to the zero array.
        /// </summary>
        public int[] GetCodeVersion()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        return m_JacoArmConnector.JacoArm.ConfigurationsManager.GetCodeVersion();
                    }

                }
            }
            catch (CUSBConnectionException)
            {
                // The retry takes the lock again and repeats the ready check, since the arm's
                // state may have changed after the first failure.
                try
                {
                    lock (syncLock)
                    {
                        if (m_JacoArmConnector.JacoArm.JacoIsReady())
                        {
                            return m_JacoArmConnector.JacoArm.ConfigurationsManager.GetCodeVersion();
                        }
                    }
                }
                catch (Exception) { }
            }
            catch (Exception) { }


            // A 13-element array of zeros stands for "no version read"; callers receive an array
            // rather than null in every case.
            return new int[13];
        }

        #endregion

        #region COMUNICATION METHODS
        /// <summary>
        /// Fetches the connection manager lazily, passing the main window and the shared lock, and
        /// reuses it on later calls; each call asks the manager to enable communication again. No
        /// lock is taken here.
        /// </summary>
        public bool EnableCommunication()
        {
            try
            {
                if (m_JacoArmConnector == null)
                {
                    m_JacoArmConnector = CConnectionManager.GetInstance(m_CMainWindow, syncLock);
                }

                return m_JacoArmConnector.EnableCommunication();
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns true when there was nothing to close; otherwise it returns whatever the
        /// manager's DisableCommunication reports.
        /// </summary>
        public bool DisableCommunication()
        {
            bool result = false;
            try
            {
                if (m_JacoArmConnector != null)
                {
                    result = m_JacoArmConnector.DisableCommunication();
                    // The reference is cleared only after DisableCommunication returns without
                    // throwing, so the next EnableCommunication fetches the manager again; if the
                    // disable call throws, the result stays false and the old connector stays in
                    // place.
                    m_JacoArmConnector = null;
                }
                else
                {
                    result = true;
                }

            }
            catch (Exception)
            {

            }
            return result;
        }
        #endregion

        #region COMUNICATION METHODS : decoupling view and model


        /// <summary>
        /// Returns a new default configuration object when the arm is not ready or the read throws,
        /// never null.
        /// </summary>
        public CClientConfigurations GetClientParameters()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        return m_JacoArmConnector.JacoArm.ConfigurationsManager.GetClientConfigurations();
                    }
                }
            }
            catch (Exception)
            { }
            return new CClientConfigurations();
        }

        /// <summary>
        /// Same fallback as GetClientParameters: a new default spasm filter object on not ready or
        /// error.
        /// </summary>
        public CSpasmFilter GetSpasmFilter()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        return m_JacoArmConnector.JacoArm.ControlManager.GetSpasmParameters();
                    }
                }
            }
            catch (Exception)
            { }
            return new CSpasmFilter();
        }

        /// <summary>
        /// Call interface to save configurations on the robot
        /// </summary>
        /// <param name="clientParameters"></param>
        /// <returns></returns>
        public bool SetClientParameters(CClientConfigurations clientParameters)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        // The configuration is written first, and only then is the main window
                        // told to refresh its protection zones; if that refresh throws, the method
                        // returns false even though the write already went through.
                        m_JacoArmConnector.JacoArm.ConfigurationsManager.SetClientConfigurations(clientParameters);
                        // Runs while syncLock is still held, so the window refresh is serialized
                        // with other requests to the arm.
                        m_CMainWindow.UpdateZonesProtection();
                        return true;
                    }
                }
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Writes the spasm parameters, then refreshes the window's protection zones under the
        /// lock; a failure in either step gives false, and a refresh failure comes after the write
        /// has already been made.
        /// </summary>
        public bool SetSpasmFilter(CSpasmFilter spasmFilter)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        m_JacoArmConnector.JacoArm.ControlManager.SetSpasmParameters(spasmFilter);
                        m_CMainWindow.UpdateZonesProtection();
                        return true;
                    }
                }
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Has no inner try, so an exception from the mode switch reaches the single outer catch
        /// and gives false.
        /// </summary>
        public bool SetAngularControl()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        m_JacoArmConnector.JacoArm.ControlManager.SetAngularControl();
                        return true;
                    }
                }
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Same as SetAngularControl, but switches the arm to cartesian control.
        /// </summary>
        public bool SetCartesianControl()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        m_JacoArmConnector.JacoArm.ControlManager.SetCartesianControl();
                        return true;
                    }
                }
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Holds syncLock for the whole reprogramming call, so every other request to the arm waits
        /// until it returns; the path is forwarded unchanged.
        /// </summary>
        public bool ReprogrammingJacoArm(string path)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        try
                        {
                            m_JacoArmConnector.JacoArm.DiagnosticManager.ToolManager.ReprogrammingJacoArm(path);
                            return true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Shows the health center as a modal dialog and returns true after it has been closed;
        /// returns false if the arm is not ready or anything throws.
        /// </summary>
        public bool ShowJacoHealthCenter()
        {
            bool isJacoConnected = false;

            try
            {
                lock (syncLock)
                {
                    // Only the readiness check runs under the lock, so other threads' requests are
                    // not held up while the dialog is open.
                    isJacoConnected = m_JacoArmConnector.JacoArm.JacoIsReady();
                }

                if (isJacoConnected)
                {
                    m_HealthCenter = new CJacoHealthCenter(50, 50);

                    // ShowDialog blocks until the user closes the dialog, and HideJacoHealthCenter
                    // then drops the reference.
                    m_HealthCenter.ShowDialog();

                    HideJacoHealthCenter();
                    return true;
                }

            }
            catch (Exception)
            {
            }
            return false;
        }


        /// <summary>
        /// Returns false when no dialog is held, so a second call after the dialog has been dropped
        /// does nothing.
        /// </summary>
        public bool HideJacoHealthCenter()
        {
            try
            {
                if (m_JacoArmConnector.JacoArm != null && m_HealthCenter != null)
                {
                    m_HealthCenter.Close();
                    m_HealthCenter = null;
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Never queries the arm; it always returns a new empty list.
        /// </summary>
        public List<CError> GetErrors()
        {
            return new List<CError>();
        }

        /// <summary>
        /// Reads the protection zones, or returns a new empty zone list when the arm is not ready
        /// or the read throws.
        /// </summary>
        public CZoneList GetZoneConfigurationsFromJaco()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        return m_JacoArmConnector.JacoArm.ConfigurationsManager.GetProtectionZones();
                    }
                }
            }
            catch (Exception)
            {
            }
            return new CZoneList();
        }

        /// <summary>
        /// The zone list is sent as given; true only when the arm was ready and SetProtectionZones
        /// did not throw.
        /// </summary>
        public bool SaveProtectionZoneToJaco(CZoneList zones)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        m_JacoArmConnector.JacoArm.ConfigurationsManager.SetProtectionZones(zones);
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Clears every protection zone on the arm; false when the arm is not ready or the request
        /// fails.
        /// </summary>
        public bool DeleteAllProtectionsZones()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        m_JacoArmConnector.JacoArm.ConfigurationsManager.DeleteAllProtectionsZones();
                        return true;
                    }
                }
            }
            catch (Exception)
            {

            }

            return false;
        }

        /// <summary>
        /// Returns a new default Euler vector when the hand position cannot be read.
        /// </summary>
        public CVectorEuler GetHandPosition()
        {

            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        return m_JacoArmConnector.JacoArm.ConfigurationsManager.GetHandPosition();
                    }
                }
            }
            catch (Exception)
            {

            }

            return new CVectorEuler();
        }

        /// <summary>
        /// Starts from a default cartesian info object that is replaced only by a successful read,
        /// so the result is never null.
        /// </summary>
        public CCartesianInfo GetCartesianCommand()
        {

            CCartesianInfo cartesianInfo = new CCartesianInfo();

            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        cartesianInfo = m_JacoArmConnector.JacoArm.ControlManager.GetCommandCartesianInfo();
                    }
                }
            }
            catch (Exception)
            {

            }

            return cartesianInfo;
        }

        /// <summary>
        /// Same pattern as GetCartesianCommand, for the angular command.
        /// </summary>
        public CAngularInfo GetAngularCommand()
        {

            CAngularInfo angularinfo = new CAngularInfo();

            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        angularinfo = m_JacoArmConnector.JacoArm.ControlManager.GetCommandAngularInfo();
                    }
                }
            }
            catch (Exception)
            {

            }

            return angularinfo;
        }

        /// <summary>
        /// Returns a new default angle vector when the arm is not ready or the read throws.
        /// </summary>
        public CVectorAngle GetJointPositions()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        return m_JacoArmConnector.JacoArm.ConfigurationsManager.GetJointPositions();
                    }
                }
            }
            catch (Exception)
            {

            }

            return new CVectorAngle();
        }

        /// <summary>
        /// Reads a live position log and reports whether its position type names the cartesian
        /// member. For example, when PositionType holds the CARTESIAN_POSITION value, Enum.GetName
        /// returns "CARTESIAN_POSITION", which equals the member's ToString, so the result is true;
        /// an undefined value makes GetName return null and the result false.
        /// </summary>
        public bool IsCartesianModeActive()
        {
            bool retVal = false;
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        if (Enum.GetName(typeof(CJacoStructures.PositionType), m_JacoArmConnector.JacoArm.DiagnosticManager.DataManager.GetPositionLogLiveFromJaco().PositionType) ==
                            CJacoStructures.PositionType.CartesianPosition.ToString())
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        /// <summary>
        /// A not-ready arm and a thrown exception both return a new default trajectory info object.
        /// </summary>
        public CTrajectoryInfo GetActualTrajectoryInfo()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        return m_JacoArmConnector.JacoArm.ControlManager.GetActualTrajectoryInfo();
                    }
                }
            }
            catch (Exception)
            {
                return new CTrajectoryInfo();
            }
            return new CTrajectoryInfo();
        }

        /// <summary>
        /// Returns nothing, so a not-ready arm or a failed send is silently ignored and the caller
        /// gets no signal.
        /// </summary>
        public void SendTrajectory(CPointsTrajectory pointsTrajectory)
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        m_JacoArmConnector.JacoArm.ControlManager.SendTrajectoryFunctionnality(pointsTrajectory);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns a new default FIFO info object when the arm is not ready or the read throws.
        /// </summary>
        public CInfoFIFOTrajectory GetInfoFIFOTrajectory()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        return m_JacoArmConnector.JacoArm.ControlManager.GetInfoFIFOTrajectory();
                    }
                }
            }
            catch (Exception)
            {
                return new CInfoFIFOTrajectory();
            }
            return new CInfoFIFOTrajectory();
        }

        /// <summary>
        /// Silent like SendTrajectory: nothing is reported if the arm is not ready or the start
        /// request fails.
        /// </summary>
        public void StartControlAPI()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        m_JacoArmConnector.JacoArm.ControlManager.StartControlAPI();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// False covers three cases: the API is not in control, the arm is not ready, or the query
        /// threw.
        /// </summary>
        public bool IsApiInControl()
        {
            try
            {
                lock (syncLock)
                {
                    if (m_JacoArmConnector.JacoArm.JacoIsReady())
                    {
                        return m_JacoArmConnector.JacoArm.ControlManager.IsApiInControl();
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the stop only when the arm is ready and reports that the API is in control;
        /// otherwise nothing is sent and nothing is reported.
        /// </summary>
        public void StopControlAPI()
        {
            try
            {
                lock (syncLock)
                {
                    // IsApiInControl locks syncLock again on the same thread; a C# lock is
                    // reentrant for its owning thread, so this nested call does not block.
                    if (m_JacoArmConnector.JacoArm.JacoIsReady() && IsApiInControl())
                    {
                        m_JacoArmConnector.JacoArm.ControlManager.StopControlAPI();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion


    }
}
