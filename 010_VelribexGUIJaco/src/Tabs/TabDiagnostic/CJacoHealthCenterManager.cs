/*
 * Keeps a diagnostic window filled with live arm data. A single manager object is bound to one
 * window and runs a background thread. While the connection manager reports the arm as detected,
 * that thread reads a status snapshot and the robot type every 200 ms. It then queues
 * UpdateDisplay on the window's dispatcher, which copies each snapshot field into the window's
 * controls on the UI thread, with fixed decimals, units and colors. GetInstance re-initialises the
 * manager on every call: it pauses a running loop, resets the snapshot, the start event and the
 * images, binds the new window and starts the loop, which first waits for StartDisplayThread to
 * signal the event. An error in the reads skips one cycle, other exceptions end the loop, and an error
 * during one refresh leaves the rest of that refresh undone.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Media.Imaging;

using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.API.Jaco.ValidationTools;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.IO.Comm.Exceptions;
using Velribex.GUI.Jaco.Communication;
using Velribex.DLL.Data.Jaco;
using System.Windows.Threading;


namespace Velribex.GUI.Jaco.Tabs.TabDiagnostic
{
    /// <summary>
    /// This class manages the look up of the diagnostic window.
    /// The diagnostic windows updates various controls/rectangles/colors to show the status of the
    /// joints/actuators on the robot. This class contains a thread for its use, which runs on a loop to dispatch
    /// updates to the window. They are handled by the updateDisplay function. 
    /// </summary>
    public class CJacoHealthCenterManager
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2010 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2010 Velribex Incorpore. Tous droits reserves.";

        // Display thread
        private Thread m_DisplayThread;

        // Contains the information received from the J2P6S200
        private CPosition m_Position;

        // Reference to the diagnostic window to update its contents
        private CJacoHealthCenter m_JacoHealthCenter;

        /// <summary>
        /// Created unsignaled by each Init and set by StartDisplayThread right after it starts a
        /// new thread; UpdateDisplayLoop blocks on it before its first read. As a manual-reset
        /// event it stays signaled once set, so the wait only holds back the first cycle. Init must
        /// replace it before calling StartDisplayThread, because StartDisplayThread calls Set on
        /// whatever instance this field holds at that moment.
        /// </summary>
        private ManualResetEvent mre; // To make the UpdateDisplayLoop wait for the display to be set.

        /// <summary>
        /// Loaded once per Init and shared by the four warning indicators in UpdateDisplay, which
        /// only swap each image's Source between these two instances rather than building a new
        /// image on every refresh.
        /// </summary>
        private BitmapImage m_imgGreenCheck;
        private BitmapImage m_imgRedCheck;
        
        /// <summary>
        /// Save the robot type used to translate in the information window if this is an Eclips or a Jaco
        /// </summary>
        private int m_RobotType;

        /// <summary>
        /// The one manager object. GetInstance creates it on first use and re-binds it on every
        /// call, so the loop updates the window passed most recently.
        /// </summary>
        private static CJacoHealthCenterManager m_Instance;

        /// <summary>
        /// Returns the shared manager and always runs Init with the given window, even when the
        /// instance already exists. Every call therefore pauses the current loop if its state is
        /// Running, discards the previous snapshot, loads the images again and starts a display
        /// thread for the new window.
        /// </summary>
        public static CJacoHealthCenterManager GetInstance(CJacoHealthCenter win)
        {
            if (m_Instance == null)
            {
                m_Instance = new CJacoHealthCenterManager();
            }

            m_Instance.Init(win);
            return m_Instance;
        }

        /// <summary>
        /// Private, so a manager can only be had through GetInstance. It sets nothing itself; all
        /// setup is done in Init.
        /// </summary>
        private CJacoHealthCenterManager()
        {
        }

        /// <summary>
        /// Prepares the manager for a window in a fixed order: pause a running loop, reset the
        /// snapshot, create a fresh unsignaled event, load the two check images, store the window,
        /// then start the loop. An exception in any step is shown in a message box and skips the
        /// steps after it. For example, a failure while loading an image leaves the window field
        /// and the thread as they were before this call.
        /// </summary>
        private void Init(CJacoHealthCenter win)
        {
            try
            {
                // Suspend the thread if there is one running
                try
                {
                    // Only a thread that is still alive is paused here. Any exception from this
                    // check or from the pause is swallowed, so Init still goes on to rebuild its
                    // state.
                    if ((m_DisplayThread != null) && m_DisplayThread.IsAlive)
                    {
                        StopDisplayThread();
                    }
                }
                catch (Exception)
                {
                }

                // A fresh, empty snapshot replaces the previous one until the loop stores its
                // first live read in this field.
                m_Position = new CPosition();

                // Blocking manual reset event for the UpdateDisplayLoop to wait for the thread to start
                mre = new ManualResetEvent(false);

                // Location of the bitmap images in the resources
                m_imgGreenCheck = new BitmapImage(new Uri("/Velribex.GUI.Jaco;component/Resources/GreenCheck.png", UriKind.Relative));
                // Both images come from component resources named by application-relative pack
                // URIs. They are created before the window is stored and the loop is started, so
                // the first refresh can already use them.
                m_imgRedCheck = new BitmapImage(new Uri("/Velribex.GUI.Jaco;component/Resources/RedCheck.png", UriKind.Relative));

                // The window must be stored before StartDisplayThread. The new thread dispatches
                // UpdateDisplay through this field's Dispatcher, and UpdateDisplay writes to its
                // controls.
                m_JacoHealthCenter = win;
                StartDisplayThread();
                
            }
            catch (Exception ex)
            {
                // Errors are reported, not rethrown. The first box includes the exception text,
                // and choosing Yes shows a second box with the text returned by
                // CUtils.GetCallStackInfos. StartDisplayThread and StopDisplayThread report their
                // failures the same way.
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CJacoHealthCenterManager::Init] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        ~CJacoHealthCenterManager()
        {
        }
        
        /// <summary>
        /// Starts the polling loop, either on a new thread or by resuming the current one. A new
        /// thread is built when the field is null or its ThreadState includes Suspended or Stopped;
        /// a pending suspend request goes to Resume. mre must already exist, which Init ensures before it
        /// calls this method.
        /// </summary>
        public void StartDisplayThread()
        {
            try
            {
                // On the first call after GetInstance the field is null, so the first branch runs:
                // a thread is created, started and released through mre.
                if ((m_DisplayThread == null) || ((m_DisplayThread.ThreadState & System.Threading.ThreadState.Suspended) != 0)
                    || ((m_DisplayThread.ThreadState & System.Threading.ThreadState.Stopped) != 0))
                {
                    // The thread runs UpdateDisplayLoop on this instance, so it uses the window
                    // and the event that Init stored in the fields.
                    m_DisplayThread = new Thread(this.UpdateDisplayLoop);
                    m_DisplayThread.Priority = ThreadPriority.Normal;
                    // A background thread does not keep the process alive once the application's
                    // foreground threads have ended, so closing the application does not wait for
                    // the polling loop.
                    m_DisplayThread.IsBackground = true;
                    m_DisplayThread.Name = "Thread - CJacoHealthCenterManager.cs";
                    m_DisplayThread.Start();
                    // The new thread may already be blocked in mre.WaitOne when this Set runs.
                    // Setting the manual-reset event releases it and keeps the event signaled for
                    // any later wait.
                    mre.Set();   // Whatever the state of the thread, it should be running when the function ends
                }
                else if ((m_DisplayThread.ThreadState & System.Threading.ThreadState.SuspendRequested) != 0)
                {
                    // Reached when a suspend has been requested but not yet applied. An exception
                    // raised by Resume lands in the handler below and is shown to the user.
                    m_DisplayThread.Resume();
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CJacoHealthCenterManager::StartDisplayThread] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Ends the polling loop (it stops once it sees the field cleared), so StartDisplayThread
        /// later starts a new one. When there is no thread, or its state equals Suspended or
        /// Stopped, nothing is done.
        /// </summary>
        public void StopDisplayThread()
        {
            try
            {                
                // A null field, as before the first start, skips the pause entirely.
                if ((m_DisplayThread != null) && (m_DisplayThread.ThreadState != System.Threading.ThreadState.Suspended)
                    && (m_DisplayThread.ThreadState != System.Threading.ThreadState.Stopped))
                {
                    // Ending the loop does not cancel an update it has already queued with
                    // BeginInvoke. The dispatcher still runs that UpdateDisplay call on the UI
                    // thread.
                    m_DisplayThread = null;
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CJacoHealthCenterManager::StopDisplayThread] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Body of the display thread. After the start signal it repeats one cycle every 200 ms for
        /// as long as the field refers to a live thread. A cycle reads only while the connection
        /// manager reports the arm as detected; otherwise it just sleeps, and the window keeps its
        /// last values. The queued UpdateDisplay runs later on the UI thread, so this loop never
        /// writes to controls itself.
        /// </summary>
        [STAThread]
        private void UpdateDisplayLoop()
        {
            // Created once per run of the loop and reused for every dispatch; its argument is the
            // snapshot to show.
            UpdateUserInterfaceDelegate updateUiDelegate = new UpdateUserInterfaceDelegate(UpdateDisplay);
            try
            {
                // Wait for the display to be created prior to continue running this thread
                mre.WaitOne();

                // Both conditions are checked again at the top of each cycle, after the 200 ms
                // sleep.
                while ((m_DisplayThread != null) && (m_DisplayThread.IsAlive))
                {
                    // When the arm is not detected, nothing is read or dispatched. Only the sleep
                    // below runs, so the check repeats about five times a second.
                    if (CConnectionManager.Instance.JacoDetected)
                    {
                        try
                        {
                            // Each cycle makes two separate reads: the live status snapshot first,
                            // then the quick status for the robot type. If the second read throws,
                            // the new snapshot is already stored in m_Position, but no update is
                            // dispatched for it in this cycle.
                            m_Position = CConnectionManager.Instance.JacoArm.DiagnosticManager.DataManager.GetPositionLogLiveFromJaco();
                            
                            // Get the quick status used to see if the robot is an Eclips or a Jaco
                            m_RobotType = CConnectionManager.Instance.JacoArm.ControlManager.GetQuickStatus().RobotType;
                            
                            // BeginInvoke queues UpdateDisplay at Loaded priority and returns at
                            // once, passing the snapshot reference as its argument. m_RobotType is
                            // not passed; UpdateDisplay reads the field when it runs, so it sees
                            // the latest value the loop has written by then.
                            m_JacoHealthCenter.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, updateUiDelegate, m_Position);
                        }
                        catch (ArgumentOutOfRangeException AOR)
                        {
                            // These exception types end only the current cycle: the read is
                            // dropped, the sleep below still runs, and the next cycle tries again.
                            AOR.ToString();
                        }
                        catch (CJacoCommFailedException JCN)
                        {
                            JCN.ToString();
                        }
                        catch (CJacoNackFirstException JNF)
                        {
                            JNF.ToString();
                        }
                        catch (CJacoNackNormalException JNN)
                        {
                            JNN.ToString();
                        }
                        catch (CJACOOfflineException JCOFF)
                        {
                            JCOFF.ToString();
                        }
                        catch (Exception exc)
                        {
                            exc.ToString();
                        }
                        
                    }

                    // The 200 ms sleep is added to the time the two reads take. Reads that take 50
                    // ms, for example, make each cycle about 250 ms long, or four refreshes per
                    // second instead of five.
                    Thread.Sleep(200);
                }
            }
            catch (ThreadAbortException TA)
            {
                // Reaching any of these outer handlers leaves the while loop, so the method
                // returns and the display thread ends. The runtime raises a ThreadAbortException
                // again at the end of its handler.
                TA.ToString();
            }
            catch (CJACOOfflineException JCO)
            {
                // An offline error raised outside the per-cycle reads stops polling altogether
                // instead of retrying.
                JCO.ToString();
            }
            catch (Exception ex)
            {
                // Any other exception raised outside the per-cycle reads also ends the loop, and
                // no message is shown.
                ex.ToString();
            }
        }

        private delegate void UpdateAvailabilityDelegate();

        /// <summary>
        /// Runs on the window's dispatcher thread with a snapshot queued by UpdateDisplayLoop and
        /// copies it, field by field, into the window's controls. Sections are written in order. An
        /// exception part-way, such as an array shorter than an index used, goes to the catch at
        /// the end, and the controls not yet reached keep their previous text. Numbers use
        /// fixed-decimal format strings with a unit appended, and on/off flags are shown with
        /// colors.
        /// </summary>
        private void UpdateDisplay(CPosition Position)
        {
            try
            {
                // Detection is checked again here because it can change between the dispatch and
                // this call.
                if (CConnectionManager.Instance.JacoDetected)
                {
                    // Determine the robot type to display it
                    if (m_RobotType == (int)CJacoStructures.RobotType.Eclips)
                    {
                        // The label follows m_RobotType as read at run time: the Jaco3 member
                        // shows RS 485, while the Eclips member and any other value show CAN.
                        m_JacoHealthCenter.Error_Info_CAN.Text = "CAN";
                    }
                    else if (m_RobotType == (int)CJacoStructures.RobotType.Jaco3)
                    {
                        m_JacoHealthCenter.Error_Info_CAN.Text = "RS 485";
                    }
                    else
                    {
                        // If robo type unkown default to CAN protocol
                        m_JacoHealthCenter.Error_Info_CAN.Text = "CAN";
                    }

                    // Code version
                    if (Position.CodeVersion > 0)
                    {
                        m_JacoHealthCenter.txtCodeVersion.Foreground = new SolidColorBrush(Colors.Green);
                        // The version is shown only when CodeVersion is positive. Both values go
                        // through checked int casts, so a value outside the int range throws
                        // OverflowException. The catch at the end handles it, and every field
                        // after this one is skipped for that refresh.
                        m_JacoHealthCenter.txtCodeVersion.Content = "[DSP Code version : " + CUtils.FormatSoftVersionStrDSP(checked((int)Position.CodeVersion), checked((int)Position.CodeRevision)) + "]";
                    }
                    else
                    {
                        // A CodeVersion of zero or less is treated as unavailable and shown in
                        // red.
                        m_JacoHealthCenter.txtCodeVersion.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.txtCodeVersion.Content = "[DSP Code version unavailable]";
                    }

                    //
                    // SYSTEM STATUS - using BitmapImages to display, since we have to use images, because we use different images for TRUE or FALSE values, etc.
                    //
                    if (Position.SystemStatus.WarningOverchargeForce == 1)
                        m_JacoHealthCenter.imgOverchargeForce.Source = m_imgRedCheck;
                    else
                        m_JacoHealthCenter.imgOverchargeForce.Source = m_imgGreenCheck;

                    // Each of the four warning images is red only when its flag is exactly 1. Any
                    // other value, including values other than 0, shows green.
                    if (Position.SystemStatus.WarningOverchargeFingers == 1)
                        m_JacoHealthCenter.imgOverchargeFingers.Source = m_imgRedCheck;
                    else
                        m_JacoHealthCenter.imgOverchargeFingers.Source = m_imgGreenCheck;

                    if (Position.SystemStatus.WarningLowVoltage == 1)
                        m_JacoHealthCenter.imgLowVoltage.Source = m_imgRedCheck;
                    else
                        m_JacoHealthCenter.imgLowVoltage.Source = m_imgGreenCheck;

                    if (Position.SystemStatus.MajorErrorOccured == 1)
                        m_JacoHealthCenter.imgMajorError.Source = m_imgRedCheck;
                    else
                        m_JacoHealthCenter.imgMajorError.Source = m_imgGreenCheck;

                    // Fixed-decimal formats round to the digits shown. For example, a supply
                    // voltage of 24.36 becomes 24.4, followed by two spaces and V. The decimal
                    // separator follows the current culture.
                    m_JacoHealthCenter.outSupplyVoltage.Text = (Position.SupplyVoltage.ToString("0.0") + "  V");
                    // Current uses four decimals, so 1.23456 becomes 1.2346 A. The power, time and
                    // average-power lines below use the same scheme with one or four decimals.
                    m_JacoHealthCenter.outCurrentConsumed.Text = (Position.CurrentConsumed.ToString("0.0000") + " A");
                    m_JacoHealthCenter.outPowerConsumed.Text = (Position.PowerConsumed.ToString("0.0") + "  W");
                    // All four times are shown in seconds with one decimal, so 125.04 becomes
                    // 125.0 sec.
                    m_JacoHealthCenter.outTimeAbsolute.Text = (Position.TimeAbsolute.ToString("0.0") + " sec");
                    m_JacoHealthCenter.outTimeFromStartUp.Text = (Position.TimeFromStartup.ToString("0.0") + " sec");
                    m_JacoHealthCenter.outControlTimeAbsolute.Text = (Position.ControlTimeAbsolute.ToString("0.0") + " sec");
                    m_JacoHealthCenter.outControlTimeFromStartup.Text = (Position.ControlTimeFromStartup.ToString("0.0") + " sec");
                    m_JacoHealthCenter.outAveragePower.Text = (Position.AveragePower.ToString("0.0000") + " W");

                    //
                    // ACCELEROMETER
                    //
                    m_JacoHealthCenter.outAccelerationCaptorX.Text = (Position.AccelerationCaptorX.ToString("0.0000") + " G");
                    // All three accelerometer axes share the four-decimal G format, so -0.98766
                    // becomes -0.9877 G.
                    m_JacoHealthCenter.outAccelerationCaptorY.Text = (Position.AccelerationCaptorY.ToString("0.0000") + " G");
                    m_JacoHealthCenter.outAccelerationCaptorZ.Text = (Position.AccelerationCaptorZ.ToString("0.0000") + " G");

                    //
                    // PARAMETERS
                    //
                    m_JacoHealthCenter.outStatus.Text = Position.Status.ToString("N0");
                    m_JacoHealthCenter.outControlOperator.Text = m_JacoHealthCenter.outControlMode.Text = System.Enum.GetName(typeof(Velribex.DLL.Data.Jaco.CJacoStructures.ControlOperator), Position.ControlOperator);
                    // Enum.GetName returns the member name for a defined value and null when the
                    // value matches no member, so an undefined mode code produces no name rather
                    // than the raw number.
                    m_JacoHealthCenter.outControlMode.Text = System.Enum.GetName(typeof(Velribex.DLL.Data.Jaco.CJacoStructures.ControlMode), Position.ControlMode);
                    m_JacoHealthCenter.outHandMode.Text = System.Enum.GetName(typeof(Velribex.DLL.Data.Jaco.CJacoStructures.HandMode), Position.HandMode);
                    // N0 groups thousands and drops decimals. A value of 6 becomes 6 joints, and
                    // 1234 becomes 1,234 under a culture that uses commas.
                    m_JacoHealthCenter.outConnectedJointQuantity.Text = Position.ConnectedJointQuantity.ToString("N0") + " joints";
                    // The position type uses the same name lookup as the modes above.
                    m_JacoHealthCenter.outPositionType.Text = System.Enum.GetName(typeof(Velribex.DLL.Data.Jaco.CJacoStructures.PositionType), Position.PositionType);


                    //
                    // COMMUNICATION
                    //
                    m_JacoHealthCenter.outNbErrorsSpiPrincipal.Text = Position.NbErrorsSpiPrincipal + " errors";
                    // The counters are joined through their own ToString with no format string, so
                    // a count of 3 appears as 3 errors.
                    m_JacoHealthCenter.outNbErrorsSpiExternal.Text = Position.NbErrorsSpiExternal + " errors";
                    m_JacoHealthCenter.outNbErrorsSpiExpansion1.Text = Position.NbErrorsSpiExpansion1 + " errors";
                    m_JacoHealthCenter.outNbErrorsSpiExpansion2.Text = Position.NbErrorsSpiExpansion2 + " errors";
                    m_JacoHealthCenter.outNbErrorsCanPrincipal.Text = Position.NbErrorsCanPrincipal + " errors";
                    m_JacoHealthCenter.outNbErrorsCanExternal.Text = Position.NbErrorsCanExternal + " errors";

                    // Actuator counters come from an array read at indexes 0 to 5, one per
                    // actuator label 1 to 6. An array with fewer than six entries ends the refresh
                    // at the catch.
                    m_JacoHealthCenter.outNbErrorsCanActuator1.Text = Position.ActuatorsErrorsCommunication[0] + " errors";
                    m_JacoHealthCenter.outNbErrorsCanActuator2.Text = Position.ActuatorsErrorsCommunication[1] + " errors";
                    m_JacoHealthCenter.outNbErrorsCanActuator3.Text = Position.ActuatorsErrorsCommunication[2] + " errors";
                    m_JacoHealthCenter.outNbErrorsCanActuator4.Text = Position.ActuatorsErrorsCommunication[3] + " errors";
                    m_JacoHealthCenter.outNbErrorsCanActuator5.Text = Position.ActuatorsErrorsCommunication[4] + " errors";
                    m_JacoHealthCenter.outNbErrorsCanActuator6.Text = Position.ActuatorsErrorsCommunication[5] + " errors";
                        
                    // Finger counters use indexes 0 to 2 for finger labels 1 to 3.
                    m_JacoHealthCenter.outNbErrorsCanFinger1.Text = Position.FingersErrorsCommunication[0] + " errors";
                    m_JacoHealthCenter.outNbErrorsCanFinger2.Text = Position.FingersErrorsCommunication[1] + " errors";
                    m_JacoHealthCenter.outNbErrorsCanFinger3.Text = Position.FingersErrorsCommunication[2] + " errors";
                        
                    //
                    // SYSTEM STATUS
                    //
                    m_JacoHealthCenter.outSystemStatusArmLaterality.Text = Position.SystemStatus.ArmLaterality.ToString();

                    // Status flags have three outcomes: 1 gives green TRUE, 0 gives red FALSE, and
                    // any other value, such as 2, gives dark-orange UNKNOWN VALUE. The fingers,
                    // joystick, rotation and translation flags below follow the same rule, with
                    // ACTIVE and INACTIVE as the texts.
                    if (Position.SystemStatus.DrinkingMode == 1) {
                        m_JacoHealthCenter.outSystemStatusDrinkingMode.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outSystemStatusDrinkingMode.Text = "TRUE";
                    }
                    else if (Position.SystemStatus.DrinkingMode == 0) {
                        m_JacoHealthCenter.outSystemStatusDrinkingMode.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outSystemStatusDrinkingMode.Text = "FALSE";
                    }
                    else {
                        m_JacoHealthCenter.outSystemStatusDrinkingMode.Foreground = new SolidColorBrush(Colors.DarkOrange);
                         m_JacoHealthCenter.outSystemStatusDrinkingMode.Text = "UNKNOWN VALUE";
                    }

                    if (Position.SystemStatus.FingersActive == 1) {
                        m_JacoHealthCenter.outSystemStatusFingersActive.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outSystemStatusFingersActive.Text = "ACTIVE";
                    }
                    else if (Position.SystemStatus.FingersActive == 0) {
                        m_JacoHealthCenter.outSystemStatusFingersActive.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outSystemStatusFingersActive.Text = "INACTIVE";
                    }
                    else  {
                        m_JacoHealthCenter.outSystemStatusFingersActive.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outSystemStatusFingersActive.Text = "UNKNOWN VALUE";
                    }

                    if (Position.SystemStatus.JoystickActive == 1) {
                        m_JacoHealthCenter.outSystemStatusJoystickActive.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outSystemStatusJoystickActive.Text = "ACTIVE";
                    }
                    else if (Position.SystemStatus.JoystickActive == 0) {
                        m_JacoHealthCenter.outSystemStatusJoystickActive.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outSystemStatusJoystickActive.Text = "INACTIVE";
                    }
                    else {
                        m_JacoHealthCenter.outSystemStatusJoystickActive.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outSystemStatusJoystickActive.Text = "UNKNOWN VALUE";
                    }

                    // Retract status is shown by name, with the same lookup used for the control
                    // mode, so an undefined code also yields null.
                    m_JacoHealthCenter.outSystemStatusRetractStatus.Text = System.Enum.GetName(typeof(CJacoStructures.RetractMode), Position.SystemStatus.RetractStatus);

                    if (Position.SystemStatus.RotationActive == 1) {
                        m_JacoHealthCenter.outSystemStatusRotationActive.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outSystemStatusRotationActive.Text = "ACTIVE";
                    }
                    else if (Position.SystemStatus.RotationActive == 0) {
                        m_JacoHealthCenter.outSystemStatusRotationActive.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outSystemStatusRotationActive.Text = "INACTIVE";
                    }
                    else  {
                        m_JacoHealthCenter.outSystemStatusRotationActive.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outSystemStatusRotationActive.Text = "UNKNOWN VALUE";
                    }

                    if (Position.SystemStatus.TranslationActive == 1)
                    {
                        m_JacoHealthCenter.outSystemStatusTranslationActive.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outSystemStatusTranslationActive.Text = "ACTIVE";
                    }
                    else if (Position.SystemStatus.TranslationActive == 0)
                    {
                        m_JacoHealthCenter.outSystemStatusTranslationActive.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outSystemStatusTranslationActive.Text = "INACTIVE";
                    }
                    else
                    {
                        m_JacoHealthCenter.outSystemStatusTranslationActive.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outSystemStatusTranslationActive.Text = "UNKNOWN VALUE";
                    }

                    // Temperatures use one decimal and °C, so 41.26 becomes 41.3, followed by two
                    // spaces and °C. Actuators are read at indexes 0 to 5 and fingers at 0 to 2.
                    m_JacoHealthCenter.outSystemStatusActuator1Temp.Text = (Position.ActuatorsTemperatures[0].ToString("0.0") + "  °C");
                    m_JacoHealthCenter.outSystemStatusActuator2Temp.Text = (Position.ActuatorsTemperatures[1].ToString("0.0") + "  °C");
                    m_JacoHealthCenter.outSystemStatusActuator3Temp.Text = (Position.ActuatorsTemperatures[2].ToString("0.0") + "  °C");
                    m_JacoHealthCenter.outSystemStatusActuator4Temp.Text = (Position.ActuatorsTemperatures[3].ToString("0.0") + "  °C");
                    m_JacoHealthCenter.outSystemStatusActuator5Temp.Text = (Position.ActuatorsTemperatures[4].ToString("0.0") + "  °C");
                    m_JacoHealthCenter.outSystemStatusActuator6Temp.Text = (Position.ActuatorsTemperatures[5].ToString("0.0") + "  °C");
                    m_JacoHealthCenter.outSystemStatusFinger1Temp.Text = (Position.FingersTemperatures[0].ToString("0.0") + "  °C");
                    m_JacoHealthCenter.outSystemStatusFinger2Temp.Text = (Position.FingersTemperatures[1].ToString("0.0") + "  °C");
                    m_JacoHealthCenter.outSystemStatusFinger3Temp.Text = (Position.FingersTemperatures[2].ToString("0.0") + "  °C");

                    //
                    // ACTUAL LIMITATION
                    //
                    m_JacoHealthCenter.outActualLimitationAngularAcceleration.Text = (Position.ActualLimitation.AngularAcceleration.ToString("0.0000") + " rad/s" + '²');
                    // Angular and linear limits carry units, while the three finger limits below
                    // are shown as bare four-decimal numbers.
                    m_JacoHealthCenter.outActualLimitationAngularForce.Text = Position.ActualLimitation.AngularForce.ToString("0.0000") + " Nm";
                    m_JacoHealthCenter.outActualLimitationAngularSpeed.Text = Position.ActualLimitation.AngularSpeed.ToString("0.0000") + " rad/s";
                    m_JacoHealthCenter.outActualLimitationFingersAcceleration.Text = Position.ActualLimitation.FingersAcceleration.ToString("0.0000");
                    m_JacoHealthCenter.outActualLimitationFingersForce.Text = Position.ActualLimitation.FingersForce.ToString("0.0000");
                    m_JacoHealthCenter.outActualLimitationFingersSpeed.Text = Position.ActualLimitation.FingersSpeed.ToString("0.0000");
                    // The squared sign is appended as a char and the concatenation turns it into
                    // text, giving for example 0.5000 m/s².
                    m_JacoHealthCenter.outActualLimitationLinearAcceleration.Text = (Position.ActualLimitation.LinearAcceleration.ToString("0.0000") + " m/s" + '²');
                    m_JacoHealthCenter.outActualLimitationLinearForce.Text = Position.ActualLimitation.LinearForce.ToString("0.0000") + " N";
                    m_JacoHealthCenter.outActualLimitationLinearSpeed.Text = Position.ActualLimitation.LinearSpeed.ToString("0.0000") + " m/s";

                    //
                    // INCREMENT CONTROL
                    //
                    m_JacoHealthCenter.outIncrementControlValue1.Text = Position.IncrementControl[0].ToString("0.0000");
                    // The six increment values are shown without units, index 0 in label 1 through
                    // index 5 in label 6.
                    m_JacoHealthCenter.outIncrementControlValue2.Text = Position.IncrementControl[1].ToString("0.0000");
                    m_JacoHealthCenter.outIncrementControlValue3.Text = Position.IncrementControl[2].ToString("0.0000");
                    m_JacoHealthCenter.outIncrementControlValue4.Text = Position.IncrementControl[3].ToString("0.0000");
                    m_JacoHealthCenter.outIncrementControlValue5.Text = Position.IncrementControl[4].ToString("0.0000");
                    m_JacoHealthCenter.outIncrementControlValue6.Text = Position.IncrementControl[5].ToString("0.0000");

                    //
                    // INCREMENT FINGER CONTROL
                    //
                    m_JacoHealthCenter.outIncrementFingersControlValue1.Text = Position.IncrementFingersControl[0].ToString("0.0000");
                    // The finger increments use indexes 0 to 2.
                    m_JacoHealthCenter.outIncrementFingersControlValue2.Text = Position.IncrementFingersControl[1].ToString("0.0000");
                    m_JacoHealthCenter.outIncrementFingersControlValue3.Text = Position.IncrementFingersControl[2].ToString("0.0000");

                    //
                    // JOYSTICK VALUE
                    //
                    if (Position.JoystickValue.ButtonValue[0] == 1) {
                        // Each of the sixteen buttons, indexes 0 to 15 shown in labels 1 to 16,
                        // has three outcomes: 1 is green ON, 0 is red OFF, and anything else is
                        // dark-orange UNKNOWN VALUE. ButtonValue needs at least sixteen entries;
                        // otherwise the refresh stops at the first missing one.
                        m_JacoHealthCenter.outJoystickValueButtonValue1.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue1.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[0] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue1.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue1.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue1.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue1.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[1] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue2.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue2.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[1] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue2.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue2.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue2.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue2.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[2] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue3.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue3.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[2] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue3.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue3.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue3.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue3.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[3] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue4.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue4.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[3] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue4.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue4.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue4.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue4.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[4] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue5.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue5.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[4] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue5.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue5.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue5.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue5.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[5] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue6.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue6.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[5] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue6.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue6.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue6.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue6.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[6] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue7.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue7.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[6] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue7.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue7.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue7.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue7.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[7] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue8.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue8.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[7] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue8.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue8.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue8.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue8.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[8] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue9.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue9.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[8] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue9.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue9.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue9.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue9.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[9] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue10.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue10.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[9] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue10.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue10.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue10.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue10.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[10] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue11.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue11.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[10] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue11.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue11.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue11.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue11.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[11] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue12.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue12.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[11] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue12.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue12.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue12.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue12.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[12] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue13.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue13.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[12] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue13.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue13.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue13.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue13.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[13] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue14.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue14.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[13] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue14.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue14.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue14.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue14.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[14] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue15.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue15.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[14] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue15.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue15.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue15.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue15.Text = "UNKNOWN VALUE";
                    }

                    if (Position.JoystickValue.ButtonValue[15] == 1) {
                        m_JacoHealthCenter.outJoystickValueButtonValue16.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outJoystickValueButtonValue16.Text = "ON";
                    }
                    else if (Position.JoystickValue.ButtonValue[15] == 0) {
                        m_JacoHealthCenter.outJoystickValueButtonValue16.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outJoystickValueButtonValue16.Text = "OFF";
                    }
                    else {
                        m_JacoHealthCenter.outJoystickValueButtonValue16.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        m_JacoHealthCenter.outJoystickValueButtonValue16.Text = "UNKNOWN VALUE";
                    }
 
                    // The six joystick axes are shown as raw four-decimal values with no unit, so
                    // -0.5 becomes -0.5000.
                    m_JacoHealthCenter.outJoystickValueInclineLR.Text = Position.JoystickValue.InclineLR.ToString("0.0000");
                    m_JacoHealthCenter.outJoystickValueInclineFB.Text = Position.JoystickValue.InclineFB.ToString("0.0000");
                    m_JacoHealthCenter.outJoystickValueRotate.Text = Position.JoystickValue.Rotate.ToString("0.0000");
                    m_JacoHealthCenter.outJoystickValueMoveLR.Text = Position.JoystickValue.MoveLR.ToString("0.0000");
                    m_JacoHealthCenter.outJoystickValueMoveFB.Text = Position.JoystickValue.MoveFB.ToString("0.0000");
                    m_JacoHealthCenter.outJoystickValuePushPull.Text = Position.JoystickValue.PushPull.ToString("0.0000");


                    // PERIPHERAL CONNECTED
                    if (Position.PeripheralsConnected[0] == 1) {
                        // Peripherals have only two outcomes: exactly 1 shows green CONNECTED, and
                        // 0 or any other value shows red NOT CONNECTED. There is no unknown state.
                        m_JacoHealthCenter.outPeripheralConnectedValue1.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outPeripheralConnectedValue1.Text = "CONNECTED";
                    }
                    else  {
                        m_JacoHealthCenter.outPeripheralConnectedValue1.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outPeripheralConnectedValue1.Text = "NOT CONNECTED";
                    }

                    if (Position.PeripheralsConnected[1] == 1)  {
                        m_JacoHealthCenter.outPeripheralConnectedValue2.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outPeripheralConnectedValue2.Text = "CONNECTED";
                    }
                    else  {
                        m_JacoHealthCenter.outPeripheralConnectedValue2.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outPeripheralConnectedValue2.Text = "NOT CONNECTED";
                    }

                    if (Position.PeripheralsConnected[2] == 1)  {
                        m_JacoHealthCenter.outPeripheralConnectedValue3.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outPeripheralConnectedValue3.Text = "CONNECTED";
                    }
                    else  {
                        m_JacoHealthCenter.outPeripheralConnectedValue3.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outPeripheralConnectedValue3.Text = "NOT CONNECTED";
                    }

                    if (Position.PeripheralsConnected[3] == 1)  {
                        m_JacoHealthCenter.outPeripheralConnectedValue4.Foreground = new SolidColorBrush(Colors.Green);
                        m_JacoHealthCenter.outPeripheralConnectedValue4.Text = "CONNECTED";
                    }
                    else  {
                        m_JacoHealthCenter.outPeripheralConnectedValue4.Foreground = new SolidColorBrush(Colors.Red);
                        m_JacoHealthCenter.outPeripheralConnectedValue4.Text = "NOT CONNECTED";
                    }


                    // PERIPHERAL DEVICE ID
                    m_JacoHealthCenter.outPeripheralDeviceIDValue1.Text = Position.PeripheralsDeviceID[0].ToString("X");
                    // Device IDs are shown in uppercase hexadecimal with no prefix or padding, so
                    // 255 becomes FF and 16 becomes 10.
                    m_JacoHealthCenter.outPeripheralDeviceIDValue2.Text = Position.PeripheralsDeviceID[1].ToString("X");
                    m_JacoHealthCenter.outPeripheralDeviceIDValue3.Text = Position.PeripheralsDeviceID[2].ToString("X");
                    m_JacoHealthCenter.outPeripheralDeviceIDValue4.Text = Position.PeripheralsDeviceID[3].ToString("X");
                    
                    // DisplayMode decides how the four joint tables are filled: 0 shows per-joint
                    // angular values and 1 shows Cartesian values. Any other value writes neither
                    // block, so those rows keep the text of the last refresh.
                    if (m_JacoHealthCenter.DisplayMode == CJacoHealthCenter.DISPLAY_MODE_ANGULAR)
                    {
                        //ANGULAR
                        m_JacoHealthCenter.outForceJoint1.Text = Position.UserForce.AnglesJoints.Angle[0].ToString("0.0000") + " Nm";
                        // Angular mode reads the AnglesJoints arrays at indexes 0 to 5 for joints
                        // 1 to 6: force in Nm, current in A, and command and position in degrees.
                        m_JacoHealthCenter.outForceJoint2.Text = Position.UserForce.AnglesJoints.Angle[1].ToString("0.0000") + " Nm";
                        m_JacoHealthCenter.outForceJoint3.Text = Position.UserForce.AnglesJoints.Angle[2].ToString("0.0000") + " Nm";
                        m_JacoHealthCenter.outForceJoint4.Text = Position.UserForce.AnglesJoints.Angle[3].ToString("0.0000") + " Nm";
                        m_JacoHealthCenter.outForceJoint5.Text = Position.UserForce.AnglesJoints.Angle[4].ToString("0.0000") + " Nm";
                        m_JacoHealthCenter.outForceJoint6.Text = Position.UserForce.AnglesJoints.Angle[5].ToString("0.0000") + " Nm";
                        
                        m_JacoHealthCenter.outCurrentJoint1.Text = Position.UserCurrent.AnglesJoints.Angle[0].ToString("0.0000") + " A";
                        m_JacoHealthCenter.outCurrentJoint2.Text = Position.UserCurrent.AnglesJoints.Angle[1].ToString("0.0000") + " A";
                        m_JacoHealthCenter.outCurrentJoint3.Text = Position.UserCurrent.AnglesJoints.Angle[2].ToString("0.0000") + " A";
                        m_JacoHealthCenter.outCurrentJoint4.Text = Position.UserCurrent.AnglesJoints.Angle[3].ToString("0.0000") + " A";
                        m_JacoHealthCenter.outCurrentJoint5.Text = Position.UserCurrent.AnglesJoints.Angle[4].ToString("0.0000") + " A";
                        m_JacoHealthCenter.outCurrentJoint6.Text = Position.UserCurrent.AnglesJoints.Angle[5].ToString("0.0000") + " A";
                        
                        m_JacoHealthCenter.outCommandJoint1.Text = Position.UserCommand.AnglesJoints.Angle[0].ToString("0.0000") + " °";
                        m_JacoHealthCenter.outCommandJoint2.Text = Position.UserCommand.AnglesJoints.Angle[1].ToString("0.0000") + " °";
                        m_JacoHealthCenter.outCommandJoint3.Text = Position.UserCommand.AnglesJoints.Angle[2].ToString("0.0000") + " °";
                        m_JacoHealthCenter.outCommandJoint4.Text = Position.UserCommand.AnglesJoints.Angle[3].ToString("0.0000") + " °";
                        m_JacoHealthCenter.outCommandJoint5.Text = Position.UserCommand.AnglesJoints.Angle[4].ToString("0.0000") + " °";
                        m_JacoHealthCenter.outCommandJoint6.Text = Position.UserCommand.AnglesJoints.Angle[5].ToString("0.0000") + " °";
                        
                        m_JacoHealthCenter.outPositionJoint1.Text = Position.UserPosition.AnglesJoints.Angle[0].ToString("0.0000") + " °";
                        m_JacoHealthCenter.outPositionJoint2.Text = Position.UserPosition.AnglesJoints.Angle[1].ToString("0.0000") + " °";
                        m_JacoHealthCenter.outPositionJoint3.Text = Position.UserPosition.AnglesJoints.Angle[2].ToString("0.0000") + " °";
                        m_JacoHealthCenter.outPositionJoint4.Text = Position.UserPosition.AnglesJoints.Angle[3].ToString("0.0000") + " °";
                        m_JacoHealthCenter.outPositionJoint5.Text = Position.UserPosition.AnglesJoints.Angle[4].ToString("0.0000") + " °";
                        m_JacoHealthCenter.outPositionJoint6.Text = Position.UserPosition.AnglesJoints.Angle[5].ToString("0.0000") + " °";
                    }
                    
                    // Cartesian mode puts the three linear components, Position indexes 0 to 2, in
                    // rows 1 to 3, and the three rotational components, Rotation indexes 0 to 2,
                    // in rows 4 to 6. The force rows therefore read N and then Nm, and the command
                    // and position rows read m and then rad.
                    if (m_JacoHealthCenter.DisplayMode == CJacoHealthCenter.DISPLAY_MODE_CARTESIAN)
                    {
                        // CARTESIAN
                        m_JacoHealthCenter.outForceJoint1.Text = Position.UserForce.Position.Position[0].ToString("0.0000") + " N";
                        m_JacoHealthCenter.outForceJoint2.Text = Position.UserForce.Position.Position[1].ToString("0.0000") + " N";
                        m_JacoHealthCenter.outForceJoint3.Text = Position.UserForce.Position.Position[2].ToString("0.0000") + " N";
                        m_JacoHealthCenter.outForceJoint4.Text = Position.UserForce.Position.Rotation[0].ToString("0.0000") + " Nm";
                        m_JacoHealthCenter.outForceJoint5.Text = Position.UserForce.Position.Rotation[1].ToString("0.0000") + " Nm";
                        m_JacoHealthCenter.outForceJoint6.Text = Position.UserForce.Position.Rotation[2].ToString("0.0000") + " Nm";
                        
                        // Current is shown in A for all six rows in both modes.
                        m_JacoHealthCenter.outCurrentJoint1.Text = Position.UserCurrent.Position.Position[0].ToString("0.0000") + " A";
                        m_JacoHealthCenter.outCurrentJoint2.Text = Position.UserCurrent.Position.Position[1].ToString("0.0000") + " A";
                        m_JacoHealthCenter.outCurrentJoint3.Text = Position.UserCurrent.Position.Position[2].ToString("0.0000") + " A";
                        m_JacoHealthCenter.outCurrentJoint4.Text = Position.UserCurrent.Position.Rotation[0].ToString("0.0000") + " A";
                        m_JacoHealthCenter.outCurrentJoint5.Text = Position.UserCurrent.Position.Rotation[1].ToString("0.0000") + " A";
                        m_JacoHealthCenter.outCurrentJoint6.Text = Position.UserCurrent.Position.Rotation[2].ToString("0.0000") + " A";
                        
                        m_JacoHealthCenter.outCommandJoint1.Text = Position.UserCommand.Position.Position[0].ToString("0.0000") + " m";
                        m_JacoHealthCenter.outCommandJoint2.Text = Position.UserCommand.Position.Position[1].ToString("0.0000") + " m";
                        m_JacoHealthCenter.outCommandJoint3.Text = Position.UserCommand.Position.Position[2].ToString("0.0000") + " m";
                        m_JacoHealthCenter.outCommandJoint4.Text = Position.UserCommand.Position.Rotation[0].ToString("0.0000") + " rad";
                        m_JacoHealthCenter.outCommandJoint5.Text = Position.UserCommand.Position.Rotation[1].ToString("0.0000") + " rad";
                        m_JacoHealthCenter.outCommandJoint6.Text = Position.UserCommand.Position.Rotation[2].ToString("0.0000") + " rad";
                        
                        m_JacoHealthCenter.outPositionJoint1.Text = Position.UserPosition.Position.Position[0].ToString("0.0000") + " m";
                        m_JacoHealthCenter.outPositionJoint2.Text = Position.UserPosition.Position.Position[1].ToString("0.0000") + " m";
                        m_JacoHealthCenter.outPositionJoint3.Text = Position.UserPosition.Position.Position[2].ToString("0.0000") + " m";
                        m_JacoHealthCenter.outPositionJoint4.Text = Position.UserPosition.Position.Rotation[0].ToString("0.0000") + " rad";
                        m_JacoHealthCenter.outPositionJoint5.Text = Position.UserPosition.Position.Rotation[1].ToString("0.0000") + " rad";
                        m_JacoHealthCenter.outPositionJoint6.Text = Position.UserPosition.Position.Rotation[2].ToString("0.0000") + " rad";
                    }
                    
                    // Finger values are written in both display modes, from FingerPosition indexes
                    // 0 to 2. Only the current rows carry a unit.
                    m_JacoHealthCenter.outForceFinger1.Text = Position.UserForce.FingerPosition[0].ToString("0.0000");
                    m_JacoHealthCenter.outForceFinger2.Text = Position.UserForce.FingerPosition[1].ToString("0.0000");
                    m_JacoHealthCenter.outForceFinger3.Text = Position.UserForce.FingerPosition[2].ToString("0.0000");
                    
                    m_JacoHealthCenter.outCurrentFinger1.Text = Position.UserCurrent.FingerPosition[0].ToString("0.0000") + " A";
                    m_JacoHealthCenter.outCurrentFinger2.Text = Position.UserCurrent.FingerPosition[1].ToString("0.0000") + " A";
                    m_JacoHealthCenter.outCurrentFinger3.Text = Position.UserCurrent.FingerPosition[2].ToString("0.0000") + " A";
                    
                    m_JacoHealthCenter.outCommandFinger1.Text = Position.UserCommand.FingerPosition[0].ToString("0.0000");
                    m_JacoHealthCenter.outCommandFinger2.Text = Position.UserCommand.FingerPosition[1].ToString("0.0000");
                    m_JacoHealthCenter.outCommandFinger3.Text = Position.UserCommand.FingerPosition[2].ToString("0.0000");
                    
                    m_JacoHealthCenter.outPositionFinger1.Text = Position.UserPosition.FingerPosition[0].ToString("0.0000");
                    m_JacoHealthCenter.outPositionFinger2.Text = Position.UserPosition.FingerPosition[1].ToString("0.0000");
                    m_JacoHealthCenter.outPositionFinger3.Text = Position.UserPosition.FingerPosition[2].ToString("0.0000");
                }
                else
                {
                    // Shown when detection was lost between the dispatch and this call. Only this
                    // label changes, so every other control keeps the values of the last
                    // successful refresh.
                    m_JacoHealthCenter.txtCodeVersion.Foreground = new SolidColorBrush(Colors.Red);
                    m_JacoHealthCenter.txtCodeVersion.Content = "<< DSP Unavailable (USB connection broken) >>";
                }
            }
            catch (Exception ex)
            {
                // Every exception during a refresh is swallowed here without a message. The next
                // dispatched snapshot starts again from the top, about 200 ms later.
                ex.ToString();
            }
        }

        /// <summary>
        /// Matches UpdateDisplay's signature, so the loop can queue it through
        /// Dispatcher.BeginInvoke with the snapshot as its single argument.
        /// </summary>
        private delegate void UpdateUserInterfaceDelegate(CPosition position);
    }
}
