/*
 * Builds a robot-arm trajectory as an ordered list of cartesian, angular and time-delay points,
 * lets the user edit it, save or load it as a binary file, and send it to the controller reached
 * through the main window. Points are built from the text fields or from the controller's current
 * command and stored in m_PointsTrajectory. UpdateList mirrors that list into m_ListBoxCPos, so
 * list-box index i matches trajectory index i, and the move, remove, update and go-to handlers
 * depend on that. Two background threads run beside the UI: one polls the control mode every 100
 * ms and posts label changes through the dispatcher, and the other resends the whole trajectory
 * each time the controller's FIFO empties while looping is on. Both hold the lock handed to the
 * constructor around their controller calls. Text fields hold a number followed by a unit suffix,
 * and GetFloatFromText strips the suffix off again when values are read back.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Text.RegularExpressions;

// Data
using Velribex.DLL.Data.Util;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.Data.Jaco;

// Tools
using Velribex.DLL.Tools.Serialization;
using Velribex.DLL.Tools.CultureFormat;

// API

namespace Velribex.GUI.Jaco.Tabs.TabTrajectory
{
    public partial class CTrajectoryPage : Page
    {
        #region UTILS

        /// <summary>
        /// Each unit string starts with a space so it can be appended straight after a formatted
        /// number; for example 0.25 formatted with "0.00" plus this gives "0.25 m/sec".
        /// GetFloatFromText later removes the letters, space and slash when the value is read back.
        /// </summary>
        public const string TRANSLATION_VELOCITY_UNIT   = " m/sec";
        public const string ORIENTATION_VELOCITY_UNIT   = " Rad/sec";
        /// <summary>
        /// Used for both limit fields in angular mode, where both limits are shown in degrees per
        /// second.
        /// </summary>
        public const string ANGULAR_VELOCITY_UNIT       = " °/sec";
        public const string TRANSLATION_UNIT            = " m";
        public const string ORIENTATION_UNIT            = " Rad";
        public const string ANGULAR_UNIT                = " °";
        /// <summary>
        /// Suffix for the delay text box; a delay of 2.5 formatted with "0.0" is shown as "2.5
        /// sec".
        /// </summary>
        public const string DELAY_UNIT                  = " sec";

        #endregion
        #region VARIABLES

        /// <summary>
        /// Static, so every instance shares one lock object. The constructor overwrites it with the
        /// caller's object, so the lock in effect is the one passed by the most recently built
        /// page. UpdateInfo and UpdateDisplay hold it around their controller calls.
        /// </summary>
        private static object syncLock = new object();

        /// <summary>
        /// Main window, used only to reach its controller through GetController().
        /// </summary>
        CMainWindow m_Win;

        /// <summary>
        /// Trajectory model whose Trajectory list is what gets sent, saved and loaded. Entry i here
        /// corresponds to entry i of m_ListBoxCPos, because UpdateList rebuilds the list box from
        /// this list in order.
        /// </summary>
        private CPointsTrajectory m_PointsTrajectory;
        /// <summary>
        /// Loop thread that runs UpdateDisplay; the send handler starts it when looping is checked.
        /// </summary>
        private Thread m_TaskThread;
        /// <summary>
        /// Polling thread that runs UpdateInfo; a new one is started each time the page loads.
        /// </summary>
        private Thread m_UpdateThread;

        /// <summary>
        /// Keeps UpdateInfo looping. Page_Loaded sets it to true and Page_Unloaded sets it to
        /// false, after which the loop ends within one 100 ms sleep.
        /// </summary>
        public bool m_UpdateInfoFlag;

        /// <summary>
        /// Last commanded cartesian pose read from the controller; it is also the source of the
        /// finger values shown in the fields.
        /// </summary>
        private CCartesianInfo m_CartesianInfo = new CCartesianInfo();
        private CAngularInfo m_AngularInfo     = new CAngularInfo();

        /// <summary>
        /// Control mode reported by the controller, where 0 means cartesian and any other value
        /// means angular. It is read in the constructor and refreshed by UpdateInfo every 100 ms on
        /// that thread.
        /// </summary>
        private int m_ControlType;

        private bool m_flagGetClicked;
        /// <summary>
        /// Keeps UpdateDisplay looping; the send handler sets it and the stop handler clears it.
        /// </summary>
        private bool m_flagLoopTrajectory;

        #endregion

        #region CONSTRUCTOR / DESTRUCTOR

        /// <summary>
        /// Receives the lock object shared with other users of the controller, plus the main window
        /// that owns the controller.
        /// </summary>
        public CTrajectoryPage(CMainWindow win, object tempLock)
        {
            // Replaces the static lock for all instances (see the field).
            syncLock = tempLock;
            m_Win = win;

            // Starts with an empty trajectory; loading a file replaces this object entirely.
            m_PointsTrajectory = new CPointsTrajectory();

            InitializeComponent();
            // Read after InitializeComponent so that IsControlCartesian has a value before any
            // handler runs.
            m_ControlType = m_Win.GetController().GetControlType();
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Returns to see if the control is angular or cartesian
        /// </summary>
        /// <returns></returns>
        public bool IsControlCartesian()
        {
            bool flagControlType = false;
            // Only 0 counts as cartesian. A value of 1, or any other code, returns false, and the
            // page then uses angular units and creates AngularPosition points.
            if (m_ControlType == 0)
            {
                flagControlType = true;
            }

            return flagControlType;
        }

        /// <summary>
        /// Allow or disable every thing in the page
        /// </summary>
        /// <param name="enable">true for enable, false for disable</param>
        public void Enable(bool enable)
        {
            // Sets all listed editing controls together. UpdateDisplay calls this with true
            // through the dispatcher when its loop ends, and loading a file also calls it with
            // true. The X, Y, Z, orientation and third limit boxes and the stop-loop button are
            // not in this list, so they keep their current state.
            try
            {
                m_ButtonGetActualPosition.IsEnabled     = enable;
                m_CheckBoxLoopTrajectory.IsEnabled      = enable;
                m_ButtonAddPosition.IsEnabled           = enable;
                m_ButtonSendData.IsEnabled              = enable;
                m_ButtonAddDelay.IsEnabled              = enable;
                m_ButtonPositionMoveDown.IsEnabled      = enable;
                m_ButtonPositionMoveUp.IsEnabled        = enable;
                m_ButtonRemovePosition.IsEnabled        = enable;
                m_ButtonSaveTrajectory.IsEnabled        = enable;
                m_ButtonLoadTrajectory.IsEnabled        = enable;
                m_CheckBoxEnableLimitation.IsEnabled    = enable;
                m_CheckBoxNoMouvement.IsEnabled         = enable;
                m_LabelDelay.IsEnabled                  = enable;
                m_INPUTJoint1.IsEnabled                 = enable;
                m_INPUTJoint2.IsEnabled                 = enable;
                m_INPUTJoint3.IsEnabled                 = enable;
                m_INPUTJoint4.IsEnabled                 = enable;
                m_INPUTJoint5.IsEnabled                 = enable;
                m_INPUTJoint6.IsEnabled                 = enable;
                m_INPUTFinger1.IsEnabled                = enable;
                m_INPUTFinger2.IsEnabled                = enable;
                m_INPUTFinger3.IsEnabled                = enable;
                m_INPUTLimit1.IsEnabled                 = enable;
                m_INPUTLimit2.IsEnabled                 = enable;
                m_ListBoxCPos.IsEnabled                 = enable;
                m_TextBoxDelay.IsEnabled                = enable;
                m_ButtonGetAdd.IsEnabled                = enable;
                m_ButtonGoToThePoint.IsEnabled          = enable;        
                m_BUTTONSwitchControl.IsEnabled         = enable;
                m_ButtonUpdate.IsEnabled                = enable;
            }
            catch (Exception error)
            {
                // Create exception
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CTrajectoryPage::Enable] - Show callstack ? " + error.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                // On failure the user can choose to open a second box showing call-stack details
                // from CUtils.
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }
        #endregion

        #region EVENTS

        /// <summary>
        /// Add an angular or cartesian position to the trajectory
        /// </summary>
        private void m_ButtonAddPosition_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                m_flagGetClicked = false;
                // --- CARTESIAN CONTROL --- //
                CTrajectoryInfo point = new CTrajectoryInfo();

                // Position type
                if (IsControlCartesian())
                {
                    // The point type follows the current control mode, not which fields were
                    // filled. Both the cartesian and the angular values below are stored whatever
                    // the type.
                    point.UserPosition.PositionType = CJacoStructures.PositionType.CartesianPosition;
                }
                else
                {
                    point.UserPosition.PositionType = CJacoStructures.PositionType.AngularPosition;
                }

                // Position in Translations ( Cartesian position )
                point.UserPosition.Position.Position[0] = GetFloatFromText(m_INPUTX.Text);
                // Each field is parsed by GetFloatFromText, so unit suffixes are ignored. Text
                // that still cannot be parsed after cleaning becomes 0 instead of raising an
                // error.
                point.UserPosition.Position.Position[1] = GetFloatFromText(m_INPUTY.Text);
                point.UserPosition.Position.Position[2] = GetFloatFromText(m_INPUTZ.Text);

                // Position in Orientations ( Cartesian position )
                point.UserPosition.Position.Rotation[0] = GetFloatFromText(m_INPUTTX.Text);
                point.UserPosition.Position.Rotation[1] = GetFloatFromText(m_INPUTTY.Text);
                point.UserPosition.Position.Rotation[2] = GetFloatFromText(m_INPUTTZ.Text);

                // Position in Angular ( Angular position )
                point.UserPosition.AnglesJoints.Angle[0] = GetFloatFromText(m_INPUTJoint1.Text);
                point.UserPosition.AnglesJoints.Angle[1] = GetFloatFromText(m_INPUTJoint2.Text);
                point.UserPosition.AnglesJoints.Angle[2] = GetFloatFromText(m_INPUTJoint3.Text);
                point.UserPosition.AnglesJoints.Angle[3] = GetFloatFromText(m_INPUTJoint4.Text);
                point.UserPosition.AnglesJoints.Angle[4] = GetFloatFromText(m_INPUTJoint5.Text);
                point.UserPosition.AnglesJoints.Angle[5] = GetFloatFromText(m_INPUTJoint6.Text);

                // Position in finger values
                point.UserPosition.FingerPosition[0] = GetFloatFromText(m_INPUTFinger1.Text);
                point.UserPosition.FingerPosition[1] = GetFloatFromText(m_INPUTFinger2.Text);
                point.UserPosition.FingerPosition[2] = GetFloatFromText(m_INPUTFinger3.Text);

                // Set hand mode
                if (!m_CheckBoxNoMouvement.IsChecked.GetValueOrDefault() && m_CheckBoxNoMouvement.IsChecked.HasValue)
                {
                    // The hand moves to the finger values only when the no-movement box is
                    // explicitly unchecked; a checked or indeterminate (null) box gives
                    // NoMovements.
                    point.UserPosition.HandMode = CJacoStructures.HandMode.PositionMode;
                }
                else
                {
                    point.UserPosition.HandMode = CJacoStructures.HandMode.NoMovements;
                }                

                // Nothing is added to the trajectory until every step below succeeds. Any
                // exception skips the Add and is swallowed by this catch, so the list stays
                // unchanged.
                try
                {

                    // Validate the speed
                    if (m_CheckBoxEnableLimitation.IsChecked.Value)
                    {
                        // IsChecked.Value throws when the box is indeterminate; that exception
                        // lands in the catch below and cancels the add.
                        point.LimitationActive = true;
                    }
                    else
                    {
                        point.LimitationActive = false;
                    }

                    if (IsControlCartesian())
                    {
                        try
                        {
                            // If an exception escapes here, the field turns red and the rethrow
                            // stops the point from being added. GetFloatFromText itself returns 0
                            // on text it cannot parse.
                            point.ZoneLimitation.LinearSpeed = GetFloatFromText(m_INPUTLimit1.Text);
                        }
                        catch (Exception)
                        {
                            m_INPUTLimit1.Background = Brushes.Red;
                            throw;
                        }

                        try
                        {
                            point.ZoneLimitation.AngularSpeed = GetFloatFromText(m_INPUTLimit2.Text);
                        }
                        catch (Exception)
                        {
                            m_INPUTLimit2.Background = Brushes.Red;
                            throw;
                        }

                    }
                    else
                    {
                        try
                        {
                            // Angular mode reads the same two fields in the same way; only the
                            // units shown in them differ (°/sec for both).
                            point.ZoneLimitation.LinearSpeed = GetFloatFromText(m_INPUTLimit1.Text);
                        }
                        catch (Exception)
                        {
                            m_INPUTLimit1.Background = Brushes.Red;
                            throw;
                        }

                        try
                        {
                            point.ZoneLimitation.AngularSpeed = GetFloatFromText(m_INPUTLimit2.Text);
                        }
                        catch (Exception)
                        {
                            m_INPUTLimit2.Background = Brushes.Red;
                            throw;
                        }
                    }

                    // A successful parse clears any red marking left by an earlier failed attempt,
                    // including on the third limit box.
                    m_INPUTLimit1.Background = Brushes.LightGray;
                    m_INPUTLimit2.Background = Brushes.LightGray;
                    m_INPUTLimit3.Background = Brushes.LightGray;

                    // Adding and then rebuilding the list puts the new point at the end of the
                    // list box with the next index.
                    m_PointsTrajectory.Add(point);
                    UpdateList();
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Add a delay to the trajectory
        /// </summary>
        private void m_ButtonAddDelay_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                m_flagGetClicked = false;
                // --- DELAY --- //
                if (ValidateInputs())
                {
                    // The point is only created when ValidateInputs passes, that is, when all four
                    // warning images are hidden.
                    CTrajectoryInfo point = new CTrajectoryInfo();

                    point.UserPosition.PositionType = CJacoStructures.PositionType.TimeDelay;
                    // Only the type and delay are set, so the position members keep whatever
                    // CTrajectoryInfo gives them by default. For text such as "2.5 sec", the regex
                    // in GetFloatFromText removes " sec" before parsing.
                    point.UserPosition.Delay = GetFloatFromText( m_TextBoxDelay.Text );
                    m_PointsTrajectory.Add(point);
                    UpdateList();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get the current position of the robot
        /// </summary>
        private void m_ButtonGetActualPosition_Click(object sender, RoutedEventArgs e)
        {
            // Marks that the fields now hold a fetched pose; the add, delay, load, update and
            // get-and-add handlers clear it.
            m_flagGetClicked = true;

            // --- GET POSITION --- //

            m_CartesianInfo = m_Win.GetController().GetCartesianCommand();
            // These are the controller's commanded values. They are read outside the try below, so
            // a failure here is not caught by this handler.
            m_AngularInfo   = m_Win.GetController().GetAngularCommand();

            try
            {
                // The live position supplies only the current speed limits. If reading it throws,
                // the limit fields fall back to zero text in the current mode's units.
                CPosition currentPosition = m_Win.GetController().GetLivePosition();

                if (IsControlCartesian())
                {
                    // Limits are shown with two decimals and positions with three. Cartesian mode
                    // shows m/sec and Rad/sec, while angular mode shows °/sec for both limits.
                    m_INPUTLimit1.Text = currentPosition.ActualLimitation.LinearSpeed.ToString("0.00") + TRANSLATION_VELOCITY_UNIT;
                    m_INPUTLimit2.Text = currentPosition.ActualLimitation.AngularSpeed.ToString("0.00") + ORIENTATION_VELOCITY_UNIT;
                }
                else
                {
                    m_INPUTLimit1.Text = currentPosition.ActualLimitation.LinearSpeed.ToString("0.00") + ANGULAR_VELOCITY_UNIT;
                    m_INPUTLimit2.Text = currentPosition.ActualLimitation.AngularSpeed.ToString("0.00") + ANGULAR_VELOCITY_UNIT;
                }
            }
            catch (Exception)
            {
                if (IsControlCartesian())
                {
                    m_INPUTLimit1.Text = "0,000" + TRANSLATION_VELOCITY_UNIT;
                    m_INPUTLimit2.Text = "0,000" + ORIENTATION_VELOCITY_UNIT;
                }
                else
                {
                    m_INPUTLimit1.Text = "0,000" + ANGULAR_VELOCITY_UNIT;
                    m_INPUTLimit2.Text = "0,000" + ANGULAR_VELOCITY_UNIT;
                }
            }

            // Every field is filled from the snapshot whatever the mode, so a point added
            // afterwards stores both representations.
            m_INPUTX.Text  = m_CartesianInfo.X.ToString("0.000") + TRANSLATION_UNIT;
            m_INPUTY.Text  = m_CartesianInfo.Y.ToString("0.000") + TRANSLATION_UNIT;
            m_INPUTZ.Text  = m_CartesianInfo.Z.ToString("0.000") + TRANSLATION_UNIT;
            m_INPUTTX.Text = m_CartesianInfo.ThetaX.ToString("0.000") + ORIENTATION_UNIT;
            m_INPUTTY.Text = m_CartesianInfo.ThetaY.ToString("0.000") + ORIENTATION_UNIT;
            m_INPUTTZ.Text = m_CartesianInfo.ThetaZ.ToString("0.000") + ORIENTATION_UNIT;

            m_INPUTJoint1.Text = m_AngularInfo.Joint1.ToString("0.000") + ANGULAR_UNIT;
            m_INPUTJoint2.Text = m_AngularInfo.Joint2.ToString("0.000") + ANGULAR_UNIT;
            m_INPUTJoint3.Text = m_AngularInfo.Joint3.ToString("0.000") + ANGULAR_UNIT;
            m_INPUTJoint4.Text = m_AngularInfo.Joint4.ToString("0.000") + ANGULAR_UNIT;
            m_INPUTJoint5.Text = m_AngularInfo.Joint5.ToString("0.000") + ANGULAR_UNIT;
            m_INPUTJoint6.Text = m_AngularInfo.Joint6.ToString("0.000") + ANGULAR_UNIT;

            // Finger fields carry no unit suffix; their values come from the cartesian snapshot.
            m_INPUTFinger1.Text = m_CartesianInfo.Finger1.ToString("0.000");
            m_INPUTFinger2.Text = m_CartesianInfo.Finger2.ToString("0.000");
            m_INPUTFinger3.Text = m_CartesianInfo.Finger3.ToString("0.000");

            // Fetching a pose enables adding points, sending, adding delays and looping.
            m_ButtonAddPosition.IsEnabled   = true;
            m_ButtonSendData.IsEnabled      = true;
            m_ButtonAddDelay.IsEnabled      = true;
            m_CheckBoxLoopTrajectory.IsEnabled = true;
        }

        /// <summary>
        /// Send the trajectory
        /// </summary>
        private void m_ButtonSendData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Sends only when at least one point is listed and all warning images are hidden;
                // otherwise the click does nothing.
                if ((m_ListBoxCPos.Items.Count != 0) && ValidateInputs())
                {
                   // API control is started and given 20 ms before the first send; the sleep
                   // blocks the UI thread for that time.
                   m_Win.GetController().StartControlAPI();
                   Thread.Sleep(20);
                    if (m_CheckBoxLoopTrajectory.IsChecked.Value)
                    {
                        // The flag is set before the thread starts, so UpdateDisplay's while test
                        // sees true on its first pass.
                        m_flagLoopTrajectory = true;

                        // The first send happens here. The thread then resends each time the FIFO
                        // drains, repeating the trajectory until the stop handler clears the flag.
                        m_Win.GetController().SendTrajectory(m_PointsTrajectory);
                        m_TaskThread = new Thread(UpdateDisplay);
                        m_TaskThread.Priority = ThreadPriority.Highest;
                        // Marked as a background thread, so it does not keep the process alive on
                        // exit.
                        m_TaskThread.IsBackground = true;
                        m_TaskThread.Name = "Thread - CTrajectoryPage.xaml.cs";
                        m_TaskThread.Start();
                    }
                    else
                    {
                        // One-shot send with no loop thread, so the trajectory runs once.
                        m_Win.GetController().SendTrajectory(m_PointsTrajectory);
                    }
                }
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Move selected point down
        /// </summary>
        private void m_ButtonPositionMoveDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A selection of -1 means nothing is selected, so there is nothing to move.
                if (m_ListBoxCPos.SelectedIndex != -1)
                {
                    int tmpIndex = 0;

                    CTrajectoryInfo swap = new CTrajectoryInfo();
                    if (m_ListBoxCPos.SelectedIndex >= 0)
                    {
                        // If the point is not last, it swaps with the next point and the selection
                        // follows it. For example, with 4 points and index 1 selected, points 1
                        // and 2 swap and the selection becomes 2.
                        if (m_ListBoxCPos.SelectedIndex != m_ListBoxCPos.Items.Count - 1)
                        {
                            swap = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex + 1];
                            m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex + 1] = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex];
                            m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex] = swap;

                            tmpIndex = m_ListBoxCPos.SelectedIndex+1;
                        }
                        else
                        {
                            // The last point wraps around: it swaps with point 0, and tmpIndex
                            // stays 0 so the selection follows it. For example, with 3 points and
                            // index 2 selected, points 2 and 0 swap and the selection becomes 0.
                            swap = m_PointsTrajectory.Trajectory[0];
                            m_PointsTrajectory.Trajectory[0] = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex];
                            m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex] = swap;
                        }
                    }

                    // UpdateList clears the list box, which drops the selection, so the selection
                    // is set again afterwards at the moved point's new index.
                    UpdateList();
                    m_ListBoxCPos.SelectedIndex = tmpIndex;
                }
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Move selected point up
        /// </summary>
        private void m_ButtonPositionMoveUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_ListBoxCPos.SelectedIndex != -1)
                {
                    int tmpIndex = 0;

                    CTrajectoryInfo swap = new CTrajectoryInfo();
                    // If the point is not first, it swaps with the previous point. For example,
                    // with index 2 selected, points 2 and 1 swap and the selection becomes 1.
                    if (m_ListBoxCPos.SelectedIndex != 0)
                    {
                        swap = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex - 1];
                        m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex - 1] = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex];
                        m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex] = swap;

                        tmpIndex = m_ListBoxCPos.SelectedIndex - 1;
                    }
                    else
                    {
                        // The first point wraps to the end by swapping with the last one. For
                        // example, with 4 points and index 0 selected, points 0 and 3 swap and the
                        // selection becomes 3.
                        swap = m_PointsTrajectory.Trajectory[m_ListBoxCPos.Items.Count-1];
                        m_PointsTrajectory.Trajectory[m_ListBoxCPos.Items.Count-1] = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex];
                        m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex] = swap;

                        tmpIndex = m_ListBoxCPos.Items.Count-1;
                    }

                    UpdateList();
                    m_ListBoxCPos.SelectedIndex = tmpIndex;
                }                
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Remove selected point
        /// </summary>
        private void m_ButtonRemovePosition_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The index is saved first because removing the list box item resets SelectedIndex
                // to -1.
                int tmp = m_ListBoxCPos.SelectedIndex;
                
                if (m_ListBoxCPos.SelectedIndex != -1)
                {
                    // The model and the list box each lose the same index, which keeps their
                    // entries aligned without a full UpdateList.
                    m_PointsTrajectory.Trajectory.RemoveAt(m_ListBoxCPos.SelectedIndex);
                    // When we clear, the selected index is automatically switch to -1
                    m_ListBoxCPos.Items.RemoveAt(m_ListBoxCPos.SelectedIndex);
                    if (m_ListBoxCPos.Items.Count >= 0)
                    {
                        // The selection is clamped to the shortened list. Removing index 2 of 3
                        // leaves 2 items and selects index 1, while removing index 0 of 3 selects
                        // the new index 0. When the list becomes empty, Count - 1 is -1 and
                        // nothing is selected.
                        if (tmp > m_ListBoxCPos.Items.Count - 1)
                        {
                            m_ListBoxCPos.SelectedIndex = m_ListBoxCPos.Items.Count - 1;
                        }
                        else
                        {
                            m_ListBoxCPos.SelectedIndex = tmp;
                        }
                    }

                }
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Validate if user input are good
        /// </summary>
        /// <returns>true if all good, false else</returns>
        private bool ValidateInputs()
        {
            // Returns true only when all four warning images (delay and three fingers) are Hidden;
            // Collapsed or Visible on any of them gives false.
            if ((m_ImageWarningDelay.Visibility == Visibility.Hidden)
                && (m_ImageWarningFinger1.Visibility == Visibility.Hidden)
                && (m_ImageWarningFinger2.Visibility == Visibility.Hidden)
                && (m_ImageWarningFinger3.Visibility == Visibility.Hidden))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Update the cartesian position list
        /// </summary>
        private void UpdateList()
        {
            // The list box is rebuilt from the model on each call, so entry order and numbering
            // follow m_PointsTrajectory.
            m_ListBoxCPos.Items.Clear();

            string label = "";

            foreach (CTrajectoryInfo point in m_PointsTrajectory.Trajectory)
            {
                // Label for the position
                label = "[";
                // The bracketed number is the item count before this label is added, which is the
                // entry's position. For example, a third point that is angular with limitation
                // active becomes "[2] Angular [Limitation]".
                label += m_ListBoxCPos.Items.Count;
                label += "]";

                // Is cartesian      
                if ( point.UserPosition.PositionType == CJacoStructures.PositionType.CartesianPosition )
                {
                    label += " Cartesian";
                }
                // Is angular
                else if (point.UserPosition.PositionType == CJacoStructures.PositionType.AngularPosition)
                {
                    label += " Angular";
                }
                // Is Delay
                else if ( point.UserPosition.PositionType == CJacoStructures.PositionType.TimeDelay )
                {
                    label += " TimeDelay";
                }
                else
                {
                    // An unrecognised type gets its own marker entry, and the bracketed label is
                    // still added after it.
                    m_ListBoxCPos.Items.Add(" **unsupported position type ** " + point.UserPosition.PositionType.ToString());
                }

                // Speed is active
                if (point.LimitationActive)
                {
                    // Marks points whose speed limitation is active.
                    label += " [Limitation]";
                }

                // Add label on to the list
                m_ListBoxCPos.Items.Add(label);
            }
        }

        /// <summary>
        /// Load a trajectory file
        /// </summary>
        private void m_ButtonLoadTrajectory_Click(object sender, RoutedEventArgs e)
        {
            try
            {             
                m_flagGetClicked = false;   
                string fullPath = "";
                string file = "";

                // The WinForms file dialog is filtered to .bin files and opens in the base
                // trajectory folder.
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.Filter = "Trajectory files (*.bin)|*.bin";
                openFileDialog.InitialDirectory = Velribex.DLL.Data.Path.PathCatalog.BASE_JACOAPI_TRAJECTORY_PATH;
                System.Windows.Forms.DialogResult dialogResult = openFileDialog.ShowDialog();

                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Splits the chosen path at the last backslash. For "folder\name.bin", file
                    // becomes "name.bin", and removing that name from the path leaves fullPath as
                    // "folder\".
                    file = openFileDialog.FileName.Remove(0, openFileDialog.FileName.LastIndexOf(@"\") + 1);
                    fullPath = openFileDialog.FileName.Replace(file, "");

                    // The deserialized object replaces the whole trajectory. A file holding a
                    // different type fails the cast and ends in the failure message.
                    m_PointsTrajectory = (CPointsTrajectory)CSerializationToolkit.DeserializeBinaryToObject(fullPath, file);
                    UpdateList();
                    m_ButtonSendData.IsEnabled = true;
                    // Enable(true) also enables the send and go-to buttons, so the page is fully
                    // editable after a load.
                    Enable(true);
                    m_ButtonGoToThePoint.IsEnabled = true;
                    // The box captions come from the page's resources through FindResource.
                    MessageBox.Show("Operation Succeeded", (string)FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Operation Failed!", (string)FindResource("PopupMessageErreur"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Save a trajectory file
        /// </summary>
        private void m_ButtonSaveTrajectory_Click(object sender, RoutedEventArgs e)
        {
            // With an empty list nothing is saved and no message is shown.
            if (m_ListBoxCPos.Items.Count > 0)
            {
                try
                {
                    string fullPath = "";
                    string file = "";

                    System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();

                    saveFileDialog.FileName = "myTrajectory.bin";
                    // The default name and extension make a name typed without an extension end in
                    // .bin.
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.DefaultExt = ".bin";
                    saveFileDialog.InitialDirectory = Velribex.DLL.Data.Path.PathCatalog.BASE_JACOAPI_TRAJECTORY_PATH;
                    System.Windows.Forms.DialogResult dialogResult = saveFileDialog.ShowDialog();

                    if (dialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        file = saveFileDialog.FileName.Remove(0, saveFileDialog.FileName.LastIndexOf(@"\") + 1);
                        fullPath = saveFileDialog.FileName.Replace(file, "");
                        // If no folder part remains, the trajectory is written under the default
                        // name in the base trajectory folder.
                        if (fullPath == "")
                        {
                            CSerializationToolkit.SerializeObjectToBinary(m_PointsTrajectory, Velribex.DLL.Data.Path.PathCatalog.BASE_JACOAPI_TRAJECTORY_PATH, "myTrajectory.bin");
                        }
                        else
                        {
                            CSerializationToolkit.SerializeObjectToBinary(m_PointsTrajectory, fullPath, file);
                        }

                        MessageBox.Show("Operation Succeeded", (string)FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Operation Failed!", (string)FindResource("PopupMessageErreur"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Go to specified point
        /// </summary>
        private void m_ButtonGoToThePoint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Requires a selection; with -1 the click does nothing.
                if ( m_ListBoxCPos.SelectedIndex != -1)
                {
                    CTrajectoryInfo traject = new CTrajectoryInfo();
                    traject = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex];

                    List<CTrajectoryInfo> pointList = new List<CTrajectoryInfo>();
                    // The selected point alone is wrapped in a one-point trajectory, so the robot
                    // moves only to that point and the stored trajectory is left untouched.
                    pointList.Add(traject);

                    // Unlike the send handler, there is no pause between starting API control and
                    // sending.
                    m_Win.GetController().StartControlAPI();
                    m_Win.GetController().SendTrajectory(new CPointsTrajectory(pointList));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stop the loop
        /// </summary>
        private void m_ButtonStopLoop_Click(object sender, RoutedEventArgs e)
        {
            // The flag is cleared first, so UpdateDisplay stops resending on its next pass (about
            // 20 ms later) and then re-enables the page.
            m_flagLoopTrajectory = false;

            // Erases the queued trajectories on the controller and then stops API control, which
            // also halts a one-shot send that is still running.
            m_Win.GetController().EraseAllTrajectories();
            m_Win.GetController().StopControlAPI();
        }


        /// <summary>
        /// Update values
        /// </summary>
        private void UpdateInfo()
        {
            try
            {
                // Runs on m_UpdateThread until Page_Unloaded clears the flag.
                while (m_UpdateInfoFlag == true)
                {
                    bool lockTaken = false;
                    try
                    {
                        // Uses the shared lock from the constructor, held only for the controller
                        // query and the dispatcher posts.
                        Monitor.Enter(syncLock, ref lockTaken);
                        // This thread writes the field and IsControlCartesian reads it on the UI
                        // thread, so a mode change made anywhere is picked up within about 100 ms.
                        m_ControlType = m_Win.GetController().GetControlType();

                        if (m_ControlType == 0)
                        {
                            // WPF controls belong to the UI thread, so their content is set
                            // through BeginInvoke. These posts run later, and this thread does not
                            // wait for them.
                            m_BUTTONSwitchControl.Dispatcher.BeginInvoke((Action)(() => m_BUTTONSwitchControl.Content = "Switch to angular"), new Object[] { });
                            m_LABELControlType.Dispatcher.BeginInvoke((Action)(() => m_LABELControlType.Content = "Cartesian mode active"), new Object[] { });
                        }
                        else
                        {
                            m_BUTTONSwitchControl.Dispatcher.BeginInvoke((Action)(() => m_BUTTONSwitchControl.Content = "Switch to cartesian"), new Object[] { });
                            m_LABELControlType.Dispatcher.BeginInvoke((Action)(() => m_LABELControlType.Content = "Angular mode active"), new Object[] { });
                        }
                    }
                    finally
                    {
                        // The lock is released only when Enter actually took it.
                        if (lockTaken) Monitor.Exit(syncLock);
                    }
                    
                    // Sleeping outside the lock leaves it free for other users between polls.
                    Thread.Sleep(100);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Update the robot position (send the trajectory in a loop)
        /// </summary>
        private void UpdateDisplay()
        {
            try
            {
                // The loop exits when the stop handler clears m_flagLoopTrajectory.
                while (m_flagLoopTrajectory)
                {
                    // Polls every 20 ms.
                    Thread.Sleep(20);

                   bool lockTaken = false;
                   try
                   {
                       Monitor.Enter(syncLock, ref lockTaken);
                       // Resends only when nothing remains in the controller's FIFO, so one full
                       // trajectory is queued at a time and the motion repeats from start to end.
                       if (m_Win.GetController().GetInfoFIFOTrajectory().StillInFIFO == 0)
                       {
                           m_Win.GetController().SendTrajectory(m_PointsTrajectory);
                       }
                   }
                   finally
                   {
                       if (lockTaken) Monitor.Exit(syncLock);
                   }
                    
                }
            }
            catch (Exception)
            {
                // Any error ends the loop. The message box is shown from this background thread,
                // and the page is re-enabled below in both cases.
                MessageBox.Show("Error while updating the display.", "Error while updating the display.", MessageBoxButton.OK);
            }

            // This loop runs on its own thread: the page's controls are enabled on its UI thread.
            this.Dispatcher.BeginInvoke((Action)(() => Enable(true)), new Object[] { });
        }

        /// <summary>
        /// Fill the fields with the selected positon
        /// </summary>
        private void m_ListBoxCPos_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection of -1, as after the list box is cleared, is ignored.
            if (m_ListBoxCPos.SelectedIndex >= 0 && m_PointsTrajectory.Trajectory.Count > 0)
            {
                // Fields are filled according to the point's stored type, not the current control
                // mode. Fields that do not apply to that type are reset to zero text.
                if (m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.PositionType == CJacoStructures.PositionType.CartesianPosition)
                {
                    m_INPUTX.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Position[0].ToString("0.000") + TRANSLATION_UNIT;
                    m_INPUTY.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Position[1].ToString("0.000") + TRANSLATION_UNIT;
                    m_INPUTZ.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Position[2].ToString("0.000") + TRANSLATION_UNIT;

                    m_INPUTTX.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Rotation[0].ToString("0.000") + ORIENTATION_UNIT;
                    m_INPUTTY.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Rotation[1].ToString("0.000") + ORIENTATION_UNIT;
                    m_INPUTTZ.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Rotation[2].ToString("0.000") + ORIENTATION_UNIT;

                    m_INPUTFinger1.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.FingerPosition[0].ToString("0.000");
                    m_INPUTFinger2.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.FingerPosition[1].ToString("0.000");
                    m_INPUTFinger3.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.FingerPosition[2].ToString("0.000");

                    // Cartesian points show their limits in m/sec and Rad/sec; the angular branch
                    // below shows °/sec for both.
                    m_INPUTLimit1.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].ZoneLimitation.LinearSpeed.ToString("0.00") + TRANSLATION_VELOCITY_UNIT;
                    m_INPUTLimit2.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].ZoneLimitation.AngularSpeed.ToString("0.00") + ORIENTATION_VELOCITY_UNIT;

                    m_INPUTJoint1.Text = "0,000" + ANGULAR_UNIT;
                    m_INPUTJoint2.Text = "0,000" + ANGULAR_UNIT;
                    m_INPUTJoint3.Text = "0,000" + ANGULAR_UNIT;
                    m_INPUTJoint4.Text = "0,000" + ANGULAR_UNIT;
                    m_INPUTJoint5.Text = "0,000" + ANGULAR_UNIT;
                    m_INPUTJoint6.Text = "0,000" + ANGULAR_UNIT;
                    m_TextBoxDelay.Text = "0,0" + DELAY_UNIT;

                }
                else if (m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.PositionType == CJacoStructures.PositionType.TimeDelay)
                {
                    m_INPUTJoint1.Text = "0,000" + ANGULAR_UNIT;
                    m_INPUTJoint2.Text = "0,000" + ANGULAR_UNIT;
                    m_INPUTJoint3.Text = "0,000" + ANGULAR_UNIT;
                    m_INPUTJoint4.Text = "0,000" + ANGULAR_UNIT;
                    m_INPUTJoint5.Text = "0,000" + ANGULAR_UNIT;
                    m_INPUTJoint6.Text = "0,000" + ANGULAR_UNIT;
                    m_INPUTX.Text = "0,000" + TRANSLATION_UNIT;
                    m_INPUTY.Text = "0,000" + TRANSLATION_UNIT;
                    m_INPUTZ.Text = "0,000" + TRANSLATION_UNIT;
                    m_INPUTTX.Text = "0,000" + ORIENTATION_UNIT;
                    m_INPUTTY.Text = "0,000" + ORIENTATION_UNIT;
                    m_INPUTTZ.Text = "0,000" + ORIENTATION_UNIT;
                    m_INPUTLimit1.Text = "0,000" + TRANSLATION_VELOCITY_UNIT;
                    m_INPUTLimit2.Text = "0,000" + ORIENTATION_VELOCITY_UNIT;
                    m_INPUTFinger1.Text = "0,000";
                    m_INPUTFinger2.Text = "0,000";
                    m_INPUTFinger3.Text = "0,000";
                    // Delay points show only the delay, with one decimal.
                    m_TextBoxDelay.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Delay.ToString("0.0") + DELAY_UNIT;
                    
                }
                else
                {
                    // Any type that is neither cartesian nor delay is shown as angular.
                    m_INPUTJoint1.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[0].ToString("0.000") + ANGULAR_UNIT;
                    m_INPUTJoint2.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[1].ToString("0.000") + ANGULAR_UNIT;
                    m_INPUTJoint3.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[2].ToString("0.000") + ANGULAR_UNIT;
                    m_INPUTJoint4.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[3].ToString("0.000") + ANGULAR_UNIT;
                    m_INPUTJoint5.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[4].ToString("0.000") + ANGULAR_UNIT;
                    m_INPUTJoint6.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[5].ToString("0.000") + ANGULAR_UNIT;

                    m_INPUTFinger1.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.FingerPosition[0].ToString("0.000");
                    m_INPUTFinger2.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.FingerPosition[1].ToString("0.000");
                    m_INPUTFinger3.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.FingerPosition[2].ToString("0.000");

                    m_INPUTLimit1.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].ZoneLimitation.LinearSpeed.ToString("0.00") + ANGULAR_VELOCITY_UNIT;
                    m_INPUTLimit2.Text = m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].ZoneLimitation.AngularSpeed.ToString("0.00") + ANGULAR_VELOCITY_UNIT;

                    m_INPUTX.Text  = "0,000" + TRANSLATION_UNIT;
                    m_INPUTY.Text  = "0,000" + TRANSLATION_UNIT;
                    m_INPUTZ.Text  = "0,000" + TRANSLATION_UNIT;
                    m_INPUTTX.Text = "0,000" + ORIENTATION_UNIT;
                    m_INPUTTY.Text = "0,000" + ORIENTATION_UNIT;
                    m_INPUTTZ.Text = "0,000" + ORIENTATION_UNIT;
                    m_TextBoxDelay.Text = "0,0" + DELAY_UNIT;

                }

                // The checkboxes mirror the selected point, so pressing the update button without
                // changes writes the same flags back.
                if (m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].LimitationActive)
                {
                    m_CheckBoxEnableLimitation.IsChecked = true;
                }
                else
                {
                    m_CheckBoxEnableLimitation.IsChecked = false;
                }

                if (m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.HandMode == CJacoStructures.HandMode.PositionMode)
                {
                    // PositionMode leaves the no-movement box unchecked; any other hand mode
                    // checks it.
                    m_CheckBoxNoMouvement.IsChecked = false;
                }
                else
                {
                    m_CheckBoxNoMouvement.IsChecked = true;
                }
            }
        }

        /// <summary>
        ///  Use a regular expression to replace characters not accepted
        /// </summary>
        /// <param name="inputString"> String containing a number and "something else"</param>
        /// <returns> A number without character</returns>
        private float GetFloatFromText(String inputString)
        {
            // Stays 0 when the cleaned text cannot be parsed.
            float result = 0;
            // The text is first passed through CGlobalizationTools for the local culture, and then
            // every character except digits, dot, comma and minus is removed.
            String svTmp = CGlobalizationTools.FormatNumericNumberForLocalCulture(inputString);

            // Replace everything except char " 0-9 . , -"
            svTmp = Regex.Replace(svTmp, "[^0-9.,-]", "");

            try
            {
                // float.Parse uses the current culture. Empty text, or text such as "1-2" that
                // still is not a number after cleaning, throws here and the method returns 0.
                result = float.Parse(svTmp);
               
            }
            catch (Exception)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// When the page is loaded start the thread
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag is set before the thread starts, so UpdateInfo's loop runs straight away.
            m_UpdateInfoFlag = true;
            try
            {
                // Each load starts a new polling thread, and each thread stops on its own once the
                // flag is false when it wakes.
                m_UpdateThread = new Thread(UpdateInfo);
                m_UpdateThread.Priority = ThreadPriority.Highest;
                m_UpdateThread.IsBackground = true;
                m_UpdateThread.Name = "Thread - Talvinia - Trajectory - Update";
                m_UpdateThread.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// When the page is unloaded stop the thread
        /// </summary>
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stops UpdateInfo after its current sleep; the thread is not joined.
                m_UpdateInfoFlag = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get and add the current position to the trajectory
        /// </summary>
        private void m_ButtonGetAdd_Click(object sender, RoutedEventArgs e)
        {
            m_flagGetClicked = false;

            CTrajectoryInfo point;
            point = new CTrajectoryInfo();

            // Unlike the add handler, the stored values come straight from the controller snapshot
            // rather than the text fields; the fields are filled only for display.
            m_CartesianInfo = m_Win.GetController().GetCartesianCommand();
            m_AngularInfo   = m_Win.GetController().GetAngularCommand();

            // Actual map position
            m_INPUTX.Text = m_CartesianInfo.X.ToString("0.000") + TRANSLATION_UNIT;
            m_INPUTY.Text = m_CartesianInfo.Y.ToString("0.000") + TRANSLATION_UNIT;
            m_INPUTZ.Text = m_CartesianInfo.Z.ToString("0.000") + TRANSLATION_UNIT;
            m_INPUTTX.Text = m_CartesianInfo.ThetaX.ToString("0.000") + ORIENTATION_UNIT;
            m_INPUTTY.Text = m_CartesianInfo.ThetaY.ToString("0.000") + ORIENTATION_UNIT;
            m_INPUTTZ.Text = m_CartesianInfo.ThetaZ.ToString("0.000") + ORIENTATION_UNIT;

            m_INPUTJoint1.Text = m_AngularInfo.Joint1.ToString("0.000") + ANGULAR_UNIT;
            m_INPUTJoint2.Text = m_AngularInfo.Joint2.ToString("0.000") + ANGULAR_UNIT;
            m_INPUTJoint3.Text = m_AngularInfo.Joint3.ToString("0.000") + ANGULAR_UNIT;
            m_INPUTJoint4.Text = m_AngularInfo.Joint4.ToString("0.000") + ANGULAR_UNIT;
            m_INPUTJoint5.Text = m_AngularInfo.Joint5.ToString("0.000") + ANGULAR_UNIT;
            m_INPUTJoint6.Text = m_AngularInfo.Joint6.ToString("0.000") + ANGULAR_UNIT;

            // Finger values here use the default ToString rather than the three-decimal format
            // used elsewhere.
            m_INPUTFinger1.Text = m_CartesianInfo.Finger1.ToString();
            m_INPUTFinger2.Text = m_CartesianInfo.Finger2.ToString();
            m_INPUTFinger3.Text = m_CartesianInfo.Finger3.ToString();

            try
            {
                // Limits are read from the live position into the fields and then parsed back out
                // of them below to fill the point.
                CPosition currentPosition = m_Win.GetController().GetLivePosition();

                if (IsControlCartesian())
                {
                    m_INPUTLimit1.Text = currentPosition.ActualLimitation.LinearSpeed.ToString("0.00") + TRANSLATION_VELOCITY_UNIT;
                    m_INPUTLimit2.Text = currentPosition.ActualLimitation.AngularSpeed.ToString("0.00") + ORIENTATION_VELOCITY_UNIT;
                }
                else
                {
                    m_INPUTLimit1.Text = currentPosition.ActualLimitation.LinearSpeed.ToString("0.00") + ANGULAR_VELOCITY_UNIT;
                    m_INPUTLimit2.Text = currentPosition.ActualLimitation.AngularSpeed.ToString("0.00") + ANGULAR_VELOCITY_UNIT;
                }
            }
            catch (Exception)
            {
                if (IsControlCartesian())
                {
                    // Fallback zero text in the mode's units when the live position cannot be
                    // read.
                    m_INPUTLimit1.Text = "0,000 m/sec";
                    m_INPUTLimit2.Text = "0,000 Rad/sec";
                }
                else
                {
                    m_INPUTLimit1.Text = "0,000 °/sec";
                    m_INPUTLimit2.Text = "0,000 °/sec";
                }
            }

            // Position type
            if (IsControlCartesian())
            {
                point.UserPosition.PositionType = CJacoStructures.PositionType.CartesianPosition;
            }
            else
            {
                point.UserPosition.PositionType = CJacoStructures.PositionType.AngularPosition;
            }

            // Position in Translations ( Cartesian position )
            point.UserPosition.Position.Position[0] = m_CartesianInfo.X;
            point.UserPosition.Position.Position[1] = m_CartesianInfo.Y;
            point.UserPosition.Position.Position[2] = m_CartesianInfo.Z;

            // Position in Orientations ( Cartesian position )
            point.UserPosition.Position.Rotation[0] = m_CartesianInfo.ThetaX;
            point.UserPosition.Position.Rotation[1] = m_CartesianInfo.ThetaY;
            point.UserPosition.Position.Rotation[2] = m_CartesianInfo.ThetaZ;

            // Position in Angular ( Angular position )
            point.UserPosition.AnglesJoints.Angle[0] = m_AngularInfo.Joint1;
            point.UserPosition.AnglesJoints.Angle[1] = m_AngularInfo.Joint2;
            point.UserPosition.AnglesJoints.Angle[2] = m_AngularInfo.Joint3;
            point.UserPosition.AnglesJoints.Angle[3] = m_AngularInfo.Joint4;
            point.UserPosition.AnglesJoints.Angle[4] = m_AngularInfo.Joint5;
            point.UserPosition.AnglesJoints.Angle[5] = m_AngularInfo.Joint6;

            // Position in finger values
            point.UserPosition.FingerPosition[0] = m_CartesianInfo.Finger1;
            point.UserPosition.FingerPosition[1] = m_CartesianInfo.Finger2;
            point.UserPosition.FingerPosition[2] = m_CartesianInfo.Finger3;

            // Set hand mode
            if (!m_CheckBoxNoMouvement.IsChecked.GetValueOrDefault() && m_CheckBoxNoMouvement.IsChecked.HasValue)
            {
                // Same hand-mode rule as the add handler: only an explicitly unchecked box gives
                // PositionMode.
                point.UserPosition.HandMode = CJacoStructures.HandMode.PositionMode;
            }
            else
            {
                point.UserPosition.HandMode = CJacoStructures.HandMode.NoMovements;
            }                

            try
            {
                
                // Validate the speed
                if (m_CheckBoxEnableLimitation.IsChecked.Value)
                {
                    point.LimitationActive = true;
                }
                else
                {
                    point.LimitationActive = false;
                }

                if (this.IsControlCartesian())
                {
                    try
                    {
                        // The unit is removed with Replace and the rest is parsed by
                        // Convert.ToDecimal in the current culture; for example, "0.20 m/sec"
                        // becomes "0.20" and then 0.2. Text that does not parse marks the field
                        // red, and the rethrow skips the Add.
                        point.ZoneLimitation.LinearSpeed = (float)Convert.ToDecimal(m_INPUTLimit1.Text.Replace(TRANSLATION_VELOCITY_UNIT, ""));
                    }
                    catch (Exception)
                    {
                        m_INPUTLimit1.Background = Brushes.Red;
                        throw;
                    }

                    try
                    {
                        point.ZoneLimitation.AngularSpeed = (float)Convert.ToDecimal(m_INPUTLimit2.Text.Replace(ORIENTATION_VELOCITY_UNIT, ""));
                    }
                    catch (Exception)
                    {
                        m_INPUTLimit2.Background = Brushes.Red;
                        throw;
                    }
                }
                else
                {
                    try
                    {
                        // In angular mode both limits carry °/sec, which is removed before
                        // parsing.
                        point.ZoneLimitation.LinearSpeed = (float)Convert.ToDecimal(m_INPUTLimit1.Text.Replace(ANGULAR_VELOCITY_UNIT, ""));
                    }
                    catch (Exception)
                    {
                        m_INPUTLimit1.Background = Brushes.Red;
                        throw;
                    }

                    try
                    {
                        point.ZoneLimitation.AngularSpeed = (float)Convert.ToDecimal(m_INPUTLimit2.Text.Replace(ANGULAR_VELOCITY_UNIT, ""));
                    }
                    catch (Exception)
                    {
                        m_INPUTLimit2.Background = Brushes.Red;
                        throw;
                    }
                }
               
                m_INPUTLimit1.Background = Brushes.LightGray;
                m_INPUTLimit2.Background = Brushes.LightGray;
                m_INPUTLimit3.Background = Brushes.LightGray;

                // The point is added only after both limits have parsed; the fields keep showing
                // the fetched pose.
                m_PointsTrajectory.Add( point );
                UpdateList();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Switch beetween angular and cartesian
        /// </summary>
        private void m_BUTTONSwitchControl_Click(object sender, RoutedEventArgs e)
        {
            // m_ControlType is not changed here; UpdateInfo refreshes it, along with the button
            // and mode labels, within about 100 ms.
            if (this.IsControlCartesian())
            {
                m_Win.GetController().SetAngularControl();
                m_BUTTONSwitchControl.Content = "Switch to cartesian";
            }
            else
            {
                // SetCartesianControl reports success, and on false the button text stays as it
                // was.
                if (m_Win.GetController().SetCartesianControl())
                {
                    m_BUTTONSwitchControl.Content = "Switch to angular";
                }
            }
        }

        /// <summary>
        /// Update the informations of the selected point
        /// </summary>
        private void m_ButtonUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                m_flagGetClicked = false;
                CTrajectoryInfo point = new CTrajectoryInfo();

                // --- DELAY --- //
                if (m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.PositionType == CJacoStructures.PositionType.TimeDelay )
                {
                    // With no selection, SelectedIndex is -1, indexing fails, and the outer catch
                    // ends the handler without changes. Otherwise the selected point is edited in
                    // place according to its stored type.
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Delay = GetFloatFromText(m_TextBoxDelay.Text);
                }
                else if (m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.PositionType == CJacoStructures.PositionType.CartesianPosition)
                {
                    // Position in Translations ( Cartesian position )
                    Console.WriteLine("Resultat = " + GetFloatFromText( m_INPUTX.Text));
                    // Cartesian points take translation and rotation from the fields and have all
                    // six joint angles set to 0.
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Position[0] = GetFloatFromText(m_INPUTX.Text);
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Position[1] = GetFloatFromText(m_INPUTY.Text);
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Position[2] = GetFloatFromText(m_INPUTZ.Text);

                    // Position in Orientations ( Cartesian position )
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Rotation[0] = GetFloatFromText(m_INPUTTX.Text);
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Rotation[1] = GetFloatFromText(m_INPUTTY.Text);
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Rotation[2] = GetFloatFromText(m_INPUTTZ.Text);

                    // Position in Angular ( Angular position )
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[0] = 0;
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[1] = 0;
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[2] = 0;
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[3] = 0;
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[4] = 0;
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[5] = 0;
                }
                else
                {
                    // Position in Angular ( Angular position )
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[0] = GetFloatFromText(m_INPUTJoint1.Text);
                    // Any point that is neither a delay nor cartesian is treated as angular:
                    // joints come from the fields and the cartesian values are set to 0.
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[1] = GetFloatFromText(m_INPUTJoint2.Text);
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[2] = GetFloatFromText(m_INPUTJoint3.Text);
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[3] = GetFloatFromText(m_INPUTJoint4.Text);
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[4] = GetFloatFromText(m_INPUTJoint5.Text);
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.AnglesJoints.Angle[5] = GetFloatFromText(m_INPUTJoint6.Text);

                    // Position in Translations ( Cartesian position )
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Position[0] = 0;
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Position[1] = 0;
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Position[2] = 0;

                    // Position in Orientations ( Cartesian position )
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Rotation[0] = 0;
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Rotation[1] = 0;
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.Position.Rotation[2] = 0;
                }

                // Position in finger values
                m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.FingerPosition[0] = GetFloatFromText(m_INPUTFinger1.Text);
                // Finger values and hand mode are written for every point type, delay points
                // included.
                m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.FingerPosition[1] = GetFloatFromText(m_INPUTFinger2.Text);
                m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.FingerPosition[2] = GetFloatFromText(m_INPUTFinger3.Text);

                // Set hand mode
                if (!m_CheckBoxNoMouvement.IsChecked.GetValueOrDefault() && m_CheckBoxNoMouvement.IsChecked.HasValue)
                {
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.HandMode = CJacoStructures.HandMode.PositionMode;
                }
                else
                {
                    m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.HandMode = CJacoStructures.HandMode.NoMovements;
                }    

                try
                {
                    // Limitation applies only to motion points; for a delay point both checkboxes
                    // are cleared instead.
                    if (m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.PositionType != CJacoStructures.PositionType.TimeDelay)
                    {
                        // Validate the speed
                        if (m_CheckBoxEnableLimitation.IsChecked.Value)
                        {
                            m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].LimitationActive = true;
                        }
                        else
                        {
                            m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].LimitationActive = false;
                        }

                        if (m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].UserPosition.PositionType == CJacoStructures.PositionType.CartesianPosition)
                        {
                            try
                            {
                                // Cartesian and angular points read the limit fields the same way
                                // through GetFloatFromText.
                                m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].ZoneLimitation.LinearSpeed = GetFloatFromText(m_INPUTLimit1.Text);
                            }
                            catch (Exception)
                            {
                                m_INPUTLimit1.Background = Brushes.Red;
                                throw;
                            }

                            try
                            {
                                m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].ZoneLimitation.AngularSpeed = GetFloatFromText(m_INPUTLimit2.Text);
                            }
                            catch (Exception)
                            {
                                m_INPUTLimit2.Background = Brushes.Red;
                                throw;
                            }
                        } 
                        else
                        {
                            try
                            {
                                m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].ZoneLimitation.LinearSpeed = GetFloatFromText(m_INPUTLimit1.Text);
                            }
                            catch (Exception)
                            {
                                m_INPUTLimit1.Background = Brushes.Red;
                                throw;
                            }

                            try
                            {
                                m_PointsTrajectory.Trajectory[m_ListBoxCPos.SelectedIndex].ZoneLimitation.AngularSpeed = GetFloatFromText(m_INPUTLimit2.Text);
                            }
                            catch (Exception)
                            {
                                m_INPUTLimit2.Background = Brushes.Red;
                                throw;
                            }
                        }
                    }
                    else
                    {
                        m_CheckBoxEnableLimitation.IsChecked = false;
                        m_CheckBoxNoMouvement.IsChecked      = false;
                    }

                    // Clears red marks left by earlier failures.
                    m_INPUTLimit1.Background = Brushes.LightGray;
                    m_INPUTLimit2.Background = Brushes.LightGray;
                    m_INPUTLimit3.Background = Brushes.LightGray;

                    // Rebuilding the list clears the selection, so no point is selected after an
                    // update.
                    UpdateList();
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Point position change
        /// </summary>
        private void m_INPUTTranslation_LostFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).Text = GetFloatFromText(((TextBox)sender).Text) + TRANSLATION_UNIT;
        }

        /// <summary>
        /// Angular position change
        /// </summary>
        private void m_INPUTAngular_LostFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).Text = GetFloatFromText(((TextBox)sender).Text) + ANGULAR_UNIT;
        }

        /// <summary>
        /// Rotation position change
        /// </summary>
        private void m_INPUTOrientation_LostFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).Text = GetFloatFromText(((TextBox)sender).Text) + ORIENTATION_UNIT;
        }

        /// <summary>
        /// Translation velocity change
        /// </summary>
        private void m_INPUTLimit1_LostFocus(object sender, RoutedEventArgs e)
        {
            // The unit added depends on the current mode: "0.3" becomes "0.3 m/sec" in cartesian
            // mode and "0.3 °/sec" in angular mode.
            if (IsControlCartesian())
            {
                ((TextBox)sender).Text = GetFloatFromText(((TextBox)sender).Text) + TRANSLATION_VELOCITY_UNIT;
            }
            else
            {
                ((TextBox)sender).Text = GetFloatFromText(((TextBox)sender).Text) + ANGULAR_VELOCITY_UNIT;
            }

        }

        /// <summary>
        /// Rotation velocity change
        /// </summary>
        private void m_INPUTLimit2_LostFocus(object sender, RoutedEventArgs e)
        {
            // Cartesian mode uses Rad/sec and angular mode uses °/sec.
            if (IsControlCartesian())
            {
                ((TextBox)sender).Text = GetFloatFromText(((TextBox)sender).Text) + ORIENTATION_VELOCITY_UNIT;
            }
            else
            {
                ((TextBox)sender).Text = GetFloatFromText(((TextBox)sender).Text) + ANGULAR_VELOCITY_UNIT;
            }
        }
        #endregion   
        
        #region Delegation

        delegate void VerifyDelegate();

        #endregion
    }
}
