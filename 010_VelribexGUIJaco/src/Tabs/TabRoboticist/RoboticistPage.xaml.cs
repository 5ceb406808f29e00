/*
 * Sends low-level commands to arm actuators through the controller that the owning main window
 * exposes, and mirrors the arm's live status into the page. The constructor fills the command
 * combo box and selects its first entry. That selection makes the selection handler show the input
 * boxes and labels the chosen command needs. The two Send buttons then read those boxes, check
 * them, pack the values and pass them to the controller, either for one typed address or for a
 * fixed series of leading values. UpdateData, called from outside, copies the controller's quick
 * status into the radio buttons, or turns the command inputs off when there is no window or no
 * communication. The radio button handlers send frame, force-control and current-limitation
 * switches straight to the controller.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Automation;
using System.Windows.Media.Animation;

using Velribex.DLL.Tools;
using System.Xml.Serialization;
using System.Threading;

using Velribex.DLL.Tools.Data;
using Velribex.DLL.Data;
using Velribex.DLL.CommData;
using Velribex.DLL.USBManager;
using Velribex.DLL.SafeGate;

using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Control;

using Velribex.API.Jaco;

using Velribex.DLL.Tools.CultureFormat;


namespace Velribex.GUI.Jaco.Tabs.TabRoboticist
{
    /// <summary>
    /// Logique d'interaction pour RoboticistPage.xaml
    /// </summary>
    public partial class CPageRoboticist : Page
    {
        /// <summary>
        /// Owning window. Every controller call on this page goes through its GetController, and
        /// UpdateData also asks it whether communication is enabled. Only UpdateData checks it for
        /// null; the send and radio handlers use it directly.
        /// </summary>
        CMainWindow m_Win;

        /// <summary>
        /// Just redefine the command name here
        /// /!\ MUST have the same size !!! 
        /// </summary>
        private String[] m_CommandName = new String[] { "Set zero torque sensor", 
                                                        "Set PID filter",
                                                        "Set PID",
                                                        "Set zero position",
                                                        "Set actuator address"
                                                        };
        /// <summary>
        /// Some constant definition for the index of the combo
        /// </summary>
        const int SET_ZERO_TORQUE_SENSOR = 0;
        /// <summary>
        /// Each constant is the position of its text in m_CommandName, and Init adds the items in
        /// that same order, so the combo box SelectedIndex can be switched on directly. Adding,
        /// removing or reordering a name means changing these values, the selection handler and
        /// both send switches together.
        /// </summary>
        const int SET_PID_FILTER = 1;
        const int SET_PID = 2;
        const int SET_ZERO_POSITION = 3;
        /// <summary>
        /// Highest valid index. A selection outside 0 to 4, including -1 when nothing is selected,
        /// falls to the default branches and does nothing.
        /// </summary>
        const int SET_ACTUATOR_ADDRESS = 4;

        /// <summary>
        /// 
        /// Information about the current quickstatus of the robot. Used to update the radio button about the 
        /// current control frame type
        /// 
        /// </summary>
        CQuickStatus m_CurrentQuickStatus = new CQuickStatus();

        /// <summary>
        /// The window is only stored here. InitializeComponent creates the named controls that Init
        /// fills, so those two calls must stay in this order.
        /// </summary>
        public CPageRoboticist(CMainWindow win )
        {
            m_Win = win;

            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Basic init 
        /// </summary>
        public void Init()
        {
            // Each name is wrapped in a ComboBoxItem with the display text as Content. Only the
            // item index, never the text, is read later, so renaming an entry does not change
            // behaviour.
            for (int i = 0; i < m_CommandName.Length; i++)
            {
                ComboBoxItem temp = new ComboBoxItem();
                temp.Content = m_CommandName[i];
                m_COMBOCommand.Items.Add(temp);
            }

            // Setting the index raises SelectionChanged, so the parameter boxes and labels are set
            // up for the zero-torque command before the page is first shown.
            m_COMBOCommand.SelectedIndex = 0;

        }


        /// <summary>
        /// Disable GUI
        /// </summary>
        private void DisableGUI()
        {
            // Only the command inputs, their labels, the combo box and both Send buttons are
            // turned off. The frame, force-control and current-limitation radio buttons keep their
            // state and stay usable.
            m_INPUTParam1.IsEnabled = false;
            m_INPUTParam2.IsEnabled = false;
            m_INPUTParam3.IsEnabled = false;
            m_INPUTParam4.IsEnabled = false;
            m_TXTParam1.IsEnabled = false;
            m_TXTParam2.IsEnabled = false;
            m_TXTParam3.IsEnabled = false;
            m_TXTParam4.IsEnabled = false;
            m_COMBOCommand.IsEnabled = false;
            m_BTNSendCommand.IsEnabled = false;
            m_BTNSendAll.IsEnabled = false;
        }


        /// <summary>
        /// Update data into GUI
        /// </summary>
        public Boolean UpdateData()
        {
            // Returns true only when the window exists, communication is enabled, and the status
            // was read and applied. Every other path returns false, including a caught exception.
            try
            {
                //Check if the frame is refresh-able
                if( m_Win != null )
                {
                    //Check if the communication is enabled
                    if(m_Win.CommunicationIsEnabled())
                    {
                        // The Send command caption is written back to its normal text on every
                        // successful refresh.
                        m_BTNSendCommand.Content = TXT_BTN_SEND_COMMAND_OK;

                        // The quick status is read fresh on each call and kept in the field,
                        // replacing the default instance created at construction. The three radio
                        // groups below are set only from this snapshot.
                        m_CurrentQuickStatus = m_Win.GetController().GetQuickStatus();

                        //Update the control frame type selection
                        if (m_CurrentQuickStatus.ControlFrameType == CUtils.FRAME_FIXED)
                        {
                            // Setting IsChecked in code raises Checked when this button was not
                            // already checked. In that case the refresh also runs
                            // m_RADIOFixedFrame_Checked, which sends SetFixedFrame to the
                            // controller. Nothing is sent when the button was already checked.
                            m_RADIOFixedFrame.IsChecked = true;
                        }
                        else if (m_CurrentQuickStatus.ControlFrameType == CUtils.FRAME_ACTUATOR_1)
                        {
                            // The same applies here: moving the selection to this button from code
                            // runs its Checked handler, which sends SetActuator1Frame.
                            m_RADIOActuator1Frame.IsChecked = true;
                        }
                        else
                        {
                            // Any frame type other than 0 or 1 leaves neither button checked. A
                            // later user choice of either button then raises Checked and sends the
                            // matching command.
                            m_RADIOActuator1Frame.IsChecked = false;
                            m_RADIOFixedFrame.IsChecked = false;
                        }

                        //Update the force control activation selection
                        if (m_CurrentQuickStatus.ForceControlStatus == 1)
                        {
                            // The force-control and current-limitation buttons react to Click,
                            // which setting IsChecked from code does not raise. These updates
                            // therefore only change the display and never send a command back.
                            m_RADIOActivateForceControl.IsChecked = true;
                        }
                        else
                        {
                            // Any status other than 1 shows as not activated, not only the value
                            // 0.
                            m_RADIONotActivateForceControl.IsChecked = true;
                        }

                        //Update the current limitation selection
                        if (m_CurrentQuickStatus.CurrentLimitationStatus == 1)
                        {
                            // As with force control, only the value 1 counts as started. Every
                            // other value, below, shows as stopped.
                            m_RADIOStartCurrentLimitation.IsChecked = true;                            
                        }
                        else
                        {
                            m_RADIOStopCurrentLimitation.IsChecked = true;
                        }

                        return true;
                    }
                    else
                    {
                        // Communication is off, so the command inputs are turned off and the
                        // method falls through to return false.
                        DisableGUI();
                    }
                }
                else
                {
                    // With no window there is no controller to read, so the same disabling applies
                    // and false is returned.
                    DisableGUI(); 
                }

                return false;
            }
            catch (Exception e)
            {
                // Errors while reading or applying the status are reported to the user instead of
                // propagating to the caller. The call stack is shown only if the user answers Yes.
                MessageBoxResult eRes = MessageBox.Show("An error occurred ! [CRoboticistPage::UpdateData] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (eRes == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                return false;
            }
        }

        /// <summary>
        /// Enable the GUI
        /// </summary>
        /// <param name="enable"></param>
        public void Enable(Boolean enable)
        {
            try
            {
                //Certain block are never enabled
                m_INPUTParam1.IsEnabled = false;
                m_INPUTParam2.IsEnabled = false;
                m_INPUTParam3.IsEnabled = false;
                m_INPUTParam4.IsEnabled = false;
                m_TXTParam1.IsEnabled = false;
                m_TXTParam2.IsEnabled = false;
                m_TXTParam3.IsEnabled = false;
                m_TXTParam4.IsEnabled = false;
                m_COMBOCommand.IsEnabled = false;
                m_BTNSendCommand.IsEnabled = false;
                m_BTNSendAll.IsEnabled = false;
            }
            catch (Exception e)
            {
                // Failures while changing the controls are shown in the same two-step dialog as
                // UpdateData and are not passed to the caller.
                MessageBoxResult eRes = MessageBox.Show("An error occurred ! [CRoboticistPage::Enable] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (eRes == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }

        }

        /// <summary>
        /// Event triggered when a new item is selected in the combo box. Update the information showed to the user
        /// Just show what he must selected
        /// 
        /// [LEGEND] - For info dependings on the message type, consult the protocol specification
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void COMBOCommand_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Controls are only shown, hidden and relabelled here; nothing is sent. Hidden boxes
            // keep whatever text they already had, and the send code never reads boxes that are
            // hidden for the selected command.
            switch (((ComboBox)sender).SelectedIndex)
            {
                //SET_ZERO_TORQUE_SENSOR
                case SET_ZERO_TORQUE_SENSOR:
                    //Show the command/offset
                    m_INPUTParam1.Visibility = Visibility.Visible;
                    // Only the address box is used. Send all is shown because SendAllClickCommand
                    // has a branch for this command.
                    m_INPUTParam2.Visibility = Visibility.Hidden;
                    m_INPUTParam3.Visibility = Visibility.Hidden;
                    m_INPUTParam4.Visibility = Visibility.Hidden;
                    m_TXTParam1.Visibility = Visibility.Visible;
                    m_TXTParam2.Visibility = Visibility.Hidden;
                    m_TXTParam3.Visibility = Visibility.Hidden;
                    m_TXTParam4.Visibility = Visibility.Hidden;
                    m_BTNSendAll.Visibility = Visibility.Visible;

                    //And change the name
                    m_TXTParam1.Content = "Address :";

                    break;

                //SET_PID_FILTER
                case SET_PID_FILTER:
                    //Show the bloc. 
                    //Click On them
                    //Define the "bloc spacing
                    m_INPUTParam1.Visibility = Visibility.Visible;
                    // The send code reads all four boxes: first the address, then three float
                    // values passed in box order to SetPIDFilter. Send all is hidden because
                    // SendAllClickCommand does nothing for this command.
                    m_INPUTParam2.Visibility = Visibility.Visible;
                    m_INPUTParam3.Visibility = Visibility.Visible;
                    m_INPUTParam4.Visibility = Visibility.Visible;
                    m_TXTParam1.Visibility = Visibility.Visible;
                    m_TXTParam2.Visibility = Visibility.Visible;
                    m_TXTParam3.Visibility = Visibility.Visible;
                    m_TXTParam4.Visibility = Visibility.Visible;
                    m_BTNSendAll.Visibility = Visibility.Hidden;

                    //And change the name
                    m_TXTParam1.Content = "Address :";
                    m_TXTParam2.Content = "Command :";
                    m_TXTParam3.Content = "Derivative :";
                    m_TXTParam4.Content = "Error :";

                    break;

                //SET_PID
                case SET_PID:
                    //Show the bloc. 
                    //Click On them
                    //Define the "bloc spacing
                    m_INPUTParam1.Visibility = Visibility.Visible;
                    m_INPUTParam2.Visibility = Visibility.Visible;
                    m_INPUTParam3.Visibility = Visibility.Visible;
                    m_INPUTParam4.Visibility = Visibility.Visible;
                    m_TXTParam1.Visibility = Visibility.Visible;
                    m_TXTParam2.Visibility = Visibility.Visible;
                    m_TXTParam3.Visibility = Visibility.Visible;
                    m_TXTParam4.Visibility = Visibility.Visible;
                    m_BTNSendAll.Visibility = Visibility.Hidden;

                    //And change the name
                    m_TXTParam1.Content = "Address :";
                    m_TXTParam2.Content = "P :";
                    m_TXTParam3.Content = "I :";
                    m_TXTParam4.Content = "D :";

                    break;

                //SET_ZERO_POSITION
                case SET_ZERO_POSITION:
                    //Show the command/offset
                    m_INPUTParam1.Visibility = Visibility.Visible;
                    // Same single-address layout as the zero-torque command, with Send all offered
                    // for the same reason.
                    m_INPUTParam2.Visibility = Visibility.Hidden;
                    m_INPUTParam3.Visibility = Visibility.Hidden;
                    m_INPUTParam4.Visibility = Visibility.Hidden;
                    m_TXTParam1.Visibility = Visibility.Visible;
                    m_TXTParam2.Visibility = Visibility.Hidden;
                    m_TXTParam3.Visibility = Visibility.Hidden;
                    m_TXTParam4.Visibility = Visibility.Hidden;
                    m_BTNSendAll.Visibility = Visibility.Visible;

                    //And change the name
                    m_TXTParam1.Content = "Address :";

                    break;

                //SET_ACTUATOR_ADDRESS
                case SET_ACTUATOR_ADDRESS:
                    //Show the command/offset
                    m_INPUTParam1.Visibility = Visibility.Visible;
                    // Two boxes are used. The single send reads box 1 as the address to send to
                    // and box 2 as the new address. The series send in SendAllClickCommand checks
                    // both and packs box 2.
                    m_INPUTParam2.Visibility = Visibility.Visible;
                    m_INPUTParam3.Visibility = Visibility.Hidden;
                    m_INPUTParam4.Visibility = Visibility.Hidden;
                    m_TXTParam1.Visibility = Visibility.Visible;
                    m_TXTParam2.Visibility = Visibility.Visible;
                    m_TXTParam3.Visibility = Visibility.Hidden;
                    m_TXTParam4.Visibility = Visibility.Hidden;
                    m_BTNSendAll.Visibility = Visibility.Visible;

                    //And change the name
                    m_TXTParam1.Content = "Address :";
                    m_TXTParam2.Content = "New address :";

                    break;


                // An unknown index leaves every control as it was.
                default:
                    break;
            }
        }

        /// <summary>
        /// 
        /// Implemtn std new command functionnality
        /// 
        /// </summary>
        public void SendClickCommand()
        {
            // The command is chosen from the combo index at click time, so the boxes must already
            // have been laid out by the selection handler for that same command. Each branch
            // checks its boxes first, marks the first bad one red, and calls the controller only
            // when all of them pass. A failure after the check paints the used boxes red and is
            // rethrown to the branch's outer catch, which shows it in a dialog.
            switch (m_COMBOCommand.SelectedIndex)
            {
                //SET_ZERO_TORQUE_SENSOR
                case SET_ZERO_TORQUE_SENSOR:
                    //Send command
                    //Check all parameter first
                    try
                    {
                        // The address must pass IsNumericNotDecimal. Otherwise the box turns red
                        // and nothing is sent.
                        String strCommandAddress = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam1.Text);
                        if (CUtils.IsNumericNotDecimal(strCommandAddress))
                        {
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            try
                            {
                                // The text is parsed as a float and then cast to UInt32. For the
                                // text 17 this gives 17.0 and then 17.
                                UInt32 CommandAddress = (UInt32)float.Parse(strCommandAddress);

                                // BitConverter writes the address as 4 bytes in the machine's byte
                                // order, and 52 zero bytes are appended after them. The result is
                                // a 56-byte buffer with the address in its first four bytes.
                                byte[] Buffer = BitConverter.GetBytes((UInt32)CommandAddress);
                                Buffer = CDataManipulator.AppendArrays(Buffer, new byte[52]);

                                // The buffer is handed to the controller exactly as built. This
                                // page adds no header or check value of its own.
                                m_Win.GetController().SetZeroTorque(Buffer);
                            }
                            catch (Exception)
                            {
                                // A parse or send failure marks the address red and rethrows, so
                                // the outer catch reports it.
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                                throw;
                            }
                        }
                        else
                        {
                            //Red color if CRC not the same
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBoxResult eRes = MessageBox.Show("An error occurred ! [CRoboticistPage::Enable] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                        if (eRes == MessageBoxResult.Yes)
                        {
                            MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }
                    break;

                //SET_PID_FILTER
                case SET_PID_FILTER:
                    
                    //Send command
                    //Check all parameter first
                    try
                    {
                        // All four texts are converted before any check runs, so every box is read
                        // even when an earlier one later fails.
                        String strCommandAddress = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam1.Text);
                        String strCommand = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam2.Text);
                        String strDerivate = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam3.Text);
                        String strError = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam4.Text);

                        //Check if strCommandAddr is a valid number otherwise show error/ red 
                        if (!CUtils.IsNumericNotDecimal(strCommandAddress))
                        {
                            //Red color if CRC not the same
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                        }
                        else if (!CUtils.AreAllValidNumericDecimalChars(strCommand))
                        {
                            // Checks run in box order and stop at the first failure. Earlier boxes
                            // are reset to white, the failing box turns red, and boxes after it
                            // keep their previous colour. Example: address 3 and command abc leave
                            // box 1 white and box 2 red, leave boxes 3 and 4 unchanged, and send
                            // nothing. The address uses IsNumericNotDecimal, while the three
                            // values use AreAllValidNumericDecimalChars.
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.Red);
                        }
                        else if (!CUtils.AreAllValidNumericDecimalChars(strDerivate))
                        {
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam3.Background = new SolidColorBrush(Colors.Red);
                        }
                        else if (!CUtils.AreAllValidNumericDecimalChars(strError))
                        {
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam3.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam4.Background = new SolidColorBrush(Colors.Red);
                        }
                        else
                        {
                            // All four boxes passed their checks, so every box is reset to white
                            // before parsing.
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam3.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam4.Background = new SolidColorBrush(Colors.White);

                            try
                            {
                                // Example: address 5, command 0.5, derivative 0.1 and error 2 lead
                                // to SetPIDFilter(5, 0.5f, 0.1f, 2f).
                                UInt32 CommandAddress = (UInt32)float.Parse(strCommandAddress);
                                float Command = float.Parse(strCommand);
                                float Derivate = float.Parse(strDerivate);
                                float Error = float.Parse(strError);

                                m_Win.GetController().SetPIDFilter(CommandAddress, Command, Derivate, Error);
                            }
                            catch (Exception)
                            {
                                // The exception does not say which box caused it. If parsing or
                                // the send throws even though the checks passed, all four boxes
                                // turn red and the error goes on to the dialog.
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                                m_INPUTParam2.Background = new SolidColorBrush(Colors.Red);
                                m_INPUTParam3.Background = new SolidColorBrush(Colors.Red);
                                m_INPUTParam4.Background = new SolidColorBrush(Colors.Red);
                                throw;
                            }                            
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBoxResult eRes = MessageBox.Show("An error occurred ! [CRoboticistPage::Enable] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                        if (eRes == MessageBoxResult.Yes)
                        {
                            MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }
                    break;

                //SET_PID
                case SET_PID:

                    //Send command
                    //Check all parameter first
                    try
                    {
                        // Reading and checking work exactly as in the filter branch; only the
                        // controller call at the end differs.
                        String strCommandAddress = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam1.Text);
                        String strCommand = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam2.Text);
                        String strDerivate = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam3.Text);
                        String strError = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam4.Text);

                        //Check if strCommandAddr is a valid number otherwise show error/ red 
                        if (!CUtils.IsNumericNotDecimal(strCommandAddress))
                        {
                            //Red color if CRC not the same
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                        }
                        else if (!CUtils.AreAllValidNumericDecimalChars(strCommand))
                        {
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.Red);
                        }
                        else if (!CUtils.AreAllValidNumericDecimalChars(strDerivate))
                        {
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam3.Background = new SolidColorBrush(Colors.Red);
                        }
                        else if (!CUtils.AreAllValidNumericDecimalChars(strError))
                        {
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam3.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam4.Background = new SolidColorBrush(Colors.Red);
                        }
                        else
                        {
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam3.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam4.Background = new SolidColorBrush(Colors.White);

                            try
                            {
                                UInt32 CommandAddress = (UInt32)float.Parse(strCommandAddress);
                                float Command = float.Parse(strCommand);
                                float Derivate = float.Parse(strDerivate);
                                float Error = float.Parse(strError);

                                m_Win.GetController().SetActuatorPID(CommandAddress, Command, Derivate, Error);
                            }
                            catch (Exception)
                            {
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                                m_INPUTParam2.Background = new SolidColorBrush(Colors.Red);
                                m_INPUTParam3.Background = new SolidColorBrush(Colors.Red);
                                m_INPUTParam4.Background = new SolidColorBrush(Colors.Red);
                                throw;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBoxResult eRes = MessageBox.Show("An error occurred ! [CRoboticistPage::Enable] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                        if (eRes == MessageBoxResult.Yes)
                        {
                            MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }
                    break;

                //SET_ZERO_POSITION
                case SET_ZERO_POSITION:
                    //Send command
                    //Check all parameter first
                    try
                    {
                        // Builds the same 56-byte buffer as the zero-torque branch, with the
                        // address in the first four bytes, but passes it to SetZeroJoint.
                        String strCommandAddress = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam1.Text);
                        if (CUtils.IsNumericNotDecimal(strCommandAddress))
                        {
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            try
                            {
                                UInt32 CommandAddress = (UInt32)float.Parse(strCommandAddress);

                                byte[] Buffer = BitConverter.GetBytes((UInt32)CommandAddress);
                                Buffer = CDataManipulator.AppendArrays(Buffer, new byte[52]);

                                m_Win.GetController().SetZeroJoint(Buffer);
                            }
                            catch (Exception)
                            {
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                                throw;
                            }
                        }
                        else
                        {
                            //Red color if CRC not the same
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBoxResult eRes = MessageBox.Show("An error occurred ! [CRoboticistPage::Enable] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                        if (eRes == MessageBoxResult.Yes)
                        {
                            MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }

                    break;

                //SET_ACTUATOR_ADDRESS
                case SET_ACTUATOR_ADDRESS:
                    //Send command
                    //Check all parameter first
                    try
                    {
                        // Box 1 holds the address the command is sent to, and box 2 the address to
                        // give it. Both must pass IsNumericNotDecimal.
                        String strCommandAddress = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam1.Text);
                        String strNewCommandAddress = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam2.Text);

                        if (!CUtils.IsNumericNotDecimal(strCommandAddress))
                        {
                            //Red color if CRC not the same
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                        }
                        else if (!CUtils.IsNumericNotDecimal(strNewCommandAddress))
                        {
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.Red);
                        }
                        else
                        {
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.White);

                            try
                            {
                                // Example: box 1 = 16 and box 2 = 20 give four bytes for 16, then
                                // the serialized 20, then 48 zero bytes.
                                UInt32 CommandAddress = (UInt32)float.Parse(strCommandAddress);

                                byte[] Buffer = BitConverter.GetBytes((UInt32)CommandAddress);

                                UInt32 NewCommandAddress = (UInt32)float.Parse(strNewCommandAddress);

                                Buffer = CDataManipulator.AppendArrays(Buffer, CDataManipulator.RawSerialize(NewCommandAddress));
                                // The padding here is 48 zero bytes, 4 fewer than the 52 used by
                                // the commands that carry only an address.
                                Buffer = CDataManipulator.AppendArrays(Buffer, new byte[48]);

                                m_Win.GetController().SetActuatorAddress(Buffer);
                            }
                            catch (Exception)
                            {
                                // Both boxes turn red on a late failure, because either value
                                // could be the cause.
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                                m_INPUTParam2.Background = new SolidColorBrush(Colors.Red);
                                throw;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBoxResult eRes = MessageBox.Show("An error occurred ! [CRoboticistPage::Enable] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                        if (eRes == MessageBoxResult.Yes)
                        {
                            MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }
                    break;
                default:
                    break;
            }

        }


        /// <summary>
        /// 
        /// Send a new command (clicked)
        /// 
        /// ---------------------------
        ///   
        /// [LEGEND] - For info dependings on the message type, consult the protocol specification
        /// 
        /// </summary>
        private void BTNSendCommand_Click(object sender, RoutedEventArgs e)
        {
            // All the work happens in SendClickCommand, which is public, so other code can trigger
            // the same send without the button.
            SendClickCommand();
        }

        /// <summary>
        /// Caption that UpdateData writes back to the Send command button on each successful
        /// refresh.
        /// </summary>
        const string TXT_BTN_SEND_COMMAND_OK = "Send command";

        /// <summary>
        /// 
        /// Implemtn std new command functionnality
        /// 
        /// </summary>
        public void SendAllClickCommand()
        {
            // Sends the selected command once for each value in a fixed series instead of for the
            // typed address. The two PID commands have no series and do nothing here, which is why
            // the selection handler hides Send all for them.
            switch (m_COMBOCommand.SelectedIndex)
            {
                //SET_ZERO_TORQUE_SENSOR
                case SET_ZERO_TORQUE_SENSOR:
                    try
                    {
                        // The six values 0x10 to 0x15 (16 to 21) go into the same leading 4-byte
                        // field where SendClickCommand puts the typed address. Each is followed by
                        // the same 52 zero bytes.
                        UInt32 Command16 = 0x10;
                        UInt32 Command17 = 0x11;
                        UInt32 Command18 = 0x12;
                        UInt32 Command19 = 0x13;
                        UInt32 Command20 = 0x14;
                        UInt32 Command21 = 0x15;
                        var Buffer1 = BitConverter.GetBytes((UInt32)Command16);
                        var Buffer2 = BitConverter.GetBytes((UInt32)Command17);
                        var Buffer3 = BitConverter.GetBytes((UInt32)Command18);
                        var Buffer4 = BitConverter.GetBytes((UInt32)Command19);
                        var Buffer5 = BitConverter.GetBytes((UInt32)Command20);
                        var Buffer6 = BitConverter.GetBytes((UInt32)Command21);
                        Buffer1 = CDataManipulator.AppendArrays(Buffer1, new byte[52]);
                        Buffer2 = CDataManipulator.AppendArrays(Buffer2, new byte[52]);
                        Buffer3 = CDataManipulator.AppendArrays(Buffer3, new byte[52]);
                        Buffer4 = CDataManipulator.AppendArrays(Buffer4, new byte[52]);
                        Buffer5 = CDataManipulator.AppendArrays(Buffer5, new byte[52]);
                        Buffer6 = CDataManipulator.AppendArrays(Buffer6, new byte[52]);
                        // Sends run in order with a 50 ms pause after each one. The six sends take
                        // at least 300 ms, and the click handler does not return until they are
                        // done.
                        m_Win.GetController().SetZeroTorque(Buffer1);
                        System.Threading.Thread.Sleep(50);
                        m_Win.GetController().SetZeroTorque(Buffer2);
                        System.Threading.Thread.Sleep(50);
                        m_Win.GetController().SetZeroTorque(Buffer3);
                        System.Threading.Thread.Sleep(50);
                        m_Win.GetController().SetZeroTorque(Buffer4);
                        System.Threading.Thread.Sleep(50);
                        m_Win.GetController().SetZeroTorque(Buffer5);
                        System.Threading.Thread.Sleep(50);
                        m_Win.GetController().SetZeroTorque(Buffer6);
                        System.Threading.Thread.Sleep(50);
                    }
                    catch (Exception)
                    {
                    }

                    // An exception from any build or send step ends the series at that point.
                    // Commands already sent stay sent, and no message is shown.
                    break;

                //SET_ZERO_POSITION
                case SET_ZERO_POSITION:
                    //Send command
                    //Check all parameter first
                    try
                    {
                        // Same six leading values and 56-byte layout as the zero-torque series,
                        // sent through SetZeroJoint instead.
                        UInt32 Command16 = 0x10;
                        UInt32 Command17 = 0x11;
                        UInt32 Command18 = 0x12;
                        UInt32 Command19 = 0x13;
                        UInt32 Command20 = 0x14;
                        UInt32 Command21 = 0x15;
                        var Buffer1 = BitConverter.GetBytes((UInt32)Command16);
                        var Buffer2 = BitConverter.GetBytes((UInt32)Command17);
                        var Buffer3 = BitConverter.GetBytes((UInt32)Command18);
                        var Buffer4 = BitConverter.GetBytes((UInt32)Command19);
                        var Buffer5 = BitConverter.GetBytes((UInt32)Command20);
                        var Buffer6 = BitConverter.GetBytes((UInt32)Command21);
                        Buffer1 = CDataManipulator.AppendArrays(Buffer1, new byte[52]);
                        Buffer2 = CDataManipulator.AppendArrays(Buffer2, new byte[52]);
                        Buffer3 = CDataManipulator.AppendArrays(Buffer3, new byte[52]);
                        Buffer4 = CDataManipulator.AppendArrays(Buffer4, new byte[52]);
                        Buffer5 = CDataManipulator.AppendArrays(Buffer5, new byte[52]);
                        Buffer6 = CDataManipulator.AppendArrays(Buffer6, new byte[52]);
                        m_Win.GetController().SetZeroJoint(Buffer1);
                        System.Threading.Thread.Sleep(50);
                        m_Win.GetController().SetZeroJoint(Buffer2);
                        System.Threading.Thread.Sleep(50);
                        m_Win.GetController().SetZeroJoint(Buffer3);
                        System.Threading.Thread.Sleep(50);
                        m_Win.GetController().SetZeroJoint(Buffer4);
                        System.Threading.Thread.Sleep(50);
                        m_Win.GetController().SetZeroJoint(Buffer5);
                        System.Threading.Thread.Sleep(50);
                        m_Win.GetController().SetZeroJoint(Buffer6);
                        System.Threading.Thread.Sleep(50);
                    }
                    catch (Exception)
                    {
                    }
                                       
                    break;

                //SET_ACTUATOR_ADDRESS
                case SET_ACTUATOR_ADDRESS:
                    //Send command
                    //Check all parameter first
                    try
                    {
                        // Both boxes must be whole numbers before anything is sent. Box 2's value,
                        // parsed to a UInt32 and passed to RawSerialize, is what goes into every
                        // buffer after the leading value.
                        String strNewCommandAddress = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam1.Text);
                        String strCommandAddressBid = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam2.Text);
 
                        if (!CUtils.IsNumericNotDecimal(strNewCommandAddress))
                        {
                            //Red color if CRC not the same
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                        }
                        else if (!CUtils.IsNumericNotDecimal(strCommandAddressBid))
                        {
                            // When box 2 fails, box 1 keeps its previous colour and is not reset
                            // to white.
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.Red);
                        }
                        else
                        {
                            m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                            m_INPUTParam2.Background = new SolidColorBrush(Colors.White);

                            // Nine leading values, 16 to 24, one per send. Each is written as 4
                            // bytes in the machine's byte order.
                            byte[] Buffer1 = BitConverter.GetBytes((UInt32)16);   //Fake address
                            byte[] Buffer2 = BitConverter.GetBytes((UInt32)17);   //Fake address
                            byte[] Buffer3 = BitConverter.GetBytes((UInt32)18);   //Fake address
                            byte[] Buffer4 = BitConverter.GetBytes((UInt32)19);   //Fake address
                            byte[] Buffer5 = BitConverter.GetBytes((UInt32)20);   //Fake address
                            byte[] Buffer6 = BitConverter.GetBytes((UInt32)21);   //Fake address
                            byte[] Buffer7 = BitConverter.GetBytes((UInt32)22);   //Fake address
                            byte[] Buffer8 = BitConverter.GetBytes((UInt32)23);   //Fake address
                            byte[] Buffer9 = BitConverter.GetBytes((UInt32)24);   //Fake address

                            UInt32 CommandAddressBid = (UInt32)float.Parse(strCommandAddressBid);

                            // Each buffer holds its leading value, then the serialized box 2 value,
                            // then 48 zero bytes. All nine buffers carry the same box 2 payload.
                            Buffer1 = CDataManipulator.AppendArrays(Buffer1, CDataManipulator.RawSerialize(CommandAddressBid));
                            Buffer1 = CDataManipulator.AppendArrays(Buffer1, new byte[48]);

                            Buffer2 = CDataManipulator.AppendArrays(Buffer2, CDataManipulator.RawSerialize(CommandAddressBid));
                            Buffer2 = CDataManipulator.AppendArrays(Buffer2, new byte[48]);

                            Buffer3 = CDataManipulator.AppendArrays(Buffer3, CDataManipulator.RawSerialize(CommandAddressBid));
                            Buffer3 = CDataManipulator.AppendArrays(Buffer3, new byte[48]);

                            Buffer4 = CDataManipulator.AppendArrays(Buffer4, CDataManipulator.RawSerialize(CommandAddressBid));
                            Buffer4 = CDataManipulator.AppendArrays(Buffer4, new byte[48]);

                            Buffer5 = CDataManipulator.AppendArrays(Buffer5, CDataManipulator.RawSerialize(CommandAddressBid));
                            Buffer5 = CDataManipulator.AppendArrays(Buffer5, new byte[48]);

                            Buffer6 = CDataManipulator.AppendArrays(Buffer6, CDataManipulator.RawSerialize(CommandAddressBid));
                            Buffer6 = CDataManipulator.AppendArrays(Buffer6, new byte[48]);

                            Buffer7 = CDataManipulator.AppendArrays(Buffer7, CDataManipulator.RawSerialize(CommandAddressBid));
                            Buffer7 = CDataManipulator.AppendArrays(Buffer7, new byte[48]);

                            Buffer8 = CDataManipulator.AppendArrays(Buffer8, CDataManipulator.RawSerialize(CommandAddressBid));
                            Buffer8 = CDataManipulator.AppendArrays(Buffer8, new byte[48]);

                            Buffer9 = CDataManipulator.AppendArrays(Buffer9, CDataManipulator.RawSerialize(CommandAddressBid));
                            Buffer9 = CDataManipulator.AppendArrays(Buffer9, new byte[48]);

                            // Nine sends with a 50 ms pause after each take at least 450 ms before
                            // the handler returns.
                            m_Win.GetController().SetActuatorAddress(Buffer1);
                            System.Threading.Thread.Sleep(50);
                            m_Win.GetController().SetActuatorAddress(Buffer2);
                            System.Threading.Thread.Sleep(50);
                            m_Win.GetController().SetActuatorAddress(Buffer3);
                            System.Threading.Thread.Sleep(50);
                            m_Win.GetController().SetActuatorAddress(Buffer4);
                            System.Threading.Thread.Sleep(50);
                            m_Win.GetController().SetActuatorAddress(Buffer5);
                            System.Threading.Thread.Sleep(50);
                            m_Win.GetController().SetActuatorAddress(Buffer6);
                            System.Threading.Thread.Sleep(50);
                            m_Win.GetController().SetActuatorAddress(Buffer7);
                            System.Threading.Thread.Sleep(50);
                            m_Win.GetController().SetActuatorAddress(Buffer8);
                            System.Threading.Thread.Sleep(50);
                            m_Win.GetController().SetActuatorAddress(Buffer9);
                            System.Threading.Thread.Sleep(50);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Any exception stops the remaining sends without a message, and box colours
                    // are not changed on that path.
                    break;

                //Nothing to do
                case SET_PID_FILTER:
                    // Nothing is sent for the two PID commands; the selection handler hides their
                    // Send all button.
                    break;
                case SET_PID:
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// 
        /// Send a new command (clicked)
        /// 
        /// ---------------------------
        ///   
        /// [LEGEND] - For info dependings on the message type, consult the protocol specification
        /// 
        /// </summary>
        private void BTNSendAll_Click(object sender, RoutedEventArgs e)
        {
            // Button handler only; the series logic is in SendAllClickCommand.
            SendAllClickCommand();

        }


        /// <summary>
        /// Chose a new control frame type via radio button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_RADIOFixedFrame_Checked(object sender, RoutedEventArgs e)
        {
            // Runs whenever this button becomes checked, whether the user clicked it or UpdateData
            // set IsChecked. A status refresh that moves the selection therefore sends the same
            // frame choice back to the controller.
            m_Win.GetController().SetFixedFrame();
        }

        private void m_RADIOActuator1Frame_Checked(object sender, RoutedEventArgs e)
        {
            // The ReferenceFrame group unchecks the other button on its own, so only the newly
            // checked button's handler sends anything.
            m_Win.GetController().SetActuator1Frame();
        }

        /// <summary>
        /// Activate or stop current limitation via radio buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_RADIOStartCurrentLimitation_Click(object sender, RoutedEventArgs e)
        {
            // Hooked to Click rather than Checked, so this runs only on user action. It also runs
            // when the user clicks the already-checked button, which sends the start command
            // again.
            m_Win.GetController().ActivateCurrentLimitation();
        }

        private void m_RADIOStopCurrentLimitation_Click(object sender, RoutedEventArgs e)
        {
            // Like the start handler, this runs on every user click, even when Stopped is already
            // selected.
            m_Win.GetController().StopCurrentLimitation();
        }

        /// <summary>
        /// Activate or stop force control via radio buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_RADIOActivateForceControl_Click(object sender, RoutedEventArgs e)
        {
            // Runs only on a user click. The refresh in UpdateData changes this button without
            // calling the controller.
            m_Win.GetController().ActivateForceControl();
        }

        private void m_RADIONotActivateForceControl_Click(object sender, RoutedEventArgs e)
        {
            // Sends StopForceControl on each user click, even when Not activated is already shown.
            m_Win.GetController().StopForceControl();
        }
    }
}
