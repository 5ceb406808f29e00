/*
 * Page where production staff send calibration commands to individual joint actuators, or to a
 * fixed set of actuators in one go, and write a product serial number. The command combo box
 * drives the page: its selected index is compared with the SET_* constants, both to show or hide
 * the parameter fields in COMBOCommand_SelectionChanged and to choose what SendClickCommand and
 * SendAllClickCommand send. Each actuator command is a byte frame of the actuator address, plus
 * any argument, padded with zeros and handed to the controller obtained from the main window.
 * Setting the product radio button fills the serial box with a preset prefix, and the serial
 * handlers join that prefix with the iteration box and send the result. UpdateData refreshes the
 * cached quick status and disables the command controls while communication is off.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Velribex.DLL.Data.Jaco.Control;
using System.Threading;
using Velribex.DLL.Tools.Data;
using Velribex.DLL.Tools.CultureFormat;

namespace Velribex.GUI.Jaco.Tabs.TabProduction
{
    /// <summary>
    /// Interaction logic for PageProduction.xaml
    /// </summary>
    public partial class CPageProduction : Page
    {
        /// <summary>
        /// These values are also the combo box indexes, because Init adds the names from
        /// m_CommandName in this same order, so index 0 is the zero-torque command.
        /// </summary>
        private const int SET_ZERO_TORQUE_SENSOR = 0;
        private const int SET_GAIN_TORQUE_SENSOR = 1;
        private const int SET_ZERO_POSITION = 2;
        private const int SET_ACTUATOR_ADDRESS = 3;

        /// <summary>
        /// The order here must match the SET_* constants, since the selected combo index is the
        /// only link between a displayed name and the command that is sent.
        /// </summary>
        private string[] m_CommandName = new string[4] { "Set zero torque sensor", "Set gain torque sensor", "Set zero position", "Set actuator address" };

        /// <summary>
        /// Owning window that supplies the controller and the communication state; every command
        /// and the robot-type check in Init go through it.
        /// </summary>
        private CMainWindow m_Win;

        /// <summary>
        /// Current values for quickstatus
        /// </summary>
        private CQuickStatus m_CurrentQuickStatus = new CQuickStatus();

        /// <summary>
        /// Same text as the button's content in the XAML; UpdateData writes it back on every
        /// successful refresh.
        /// </summary>
        private const string TXT_BTN_SEND_COMMAND_OK = "Send command";

        /// <summary>
        /// m_Win is assigned before Init runs because Init reads the robot type through it, and
        /// InitializeComponent must run first so the combo box and radio buttons exist.
        /// </summary>
        public CPageProduction(CMainWindow win)
        {
            m_Win = win;
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Calling this again would append the four command names a second time, because the combo
        /// box is never cleared here.
        /// </summary>
        public void Init()
        {
            // Setting IsChecked raises the radio button's Checked handler, which fills the serial
            // box with that product's prefix, so the serial field is already filled when the page
            // opens. Any robot type other than MICO falls back to the Jaco arm prefix.
            if (m_Win.GetController().GetRobotType() == (int)OptionRobot.MICO)
                m_RadioMicoArm.IsChecked = true;
            else
                m_RadioJacoArm.IsChecked = true;

            // Each name is wrapped in a ComboBoxItem, so the item's position in the list, not its
            // text, is what the other handlers use.
            for (int i = 0; i < m_CommandName.Length; i++)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = m_CommandName[i];
                m_COMBOCommand.Items.Add(item);
            }

            // Moving from no selection (-1) to 0 raises SelectionChanged, which sets the initial
            // layout for the zero-torque command: only the address field is visible.
            m_COMBOCommand.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns true only when the window exists and communication is enabled, and in that case
        /// it also replaces m_CurrentQuickStatus with a fresh copy from the controller. Otherwise
        /// it disables the command controls and returns false. It never re-enables them, and any
        /// exception is shown to the user and also yields false.
        /// </summary>
        public bool UpdateData()
        {
            try
            {
                if (m_Win != null)
                {
                    if (m_Win.CommunicationIsEnabled())
                    {
                        // Restores the send button's label on every successful refresh.
                        m_BTNSendCommand.Content = TXT_BTN_SEND_COMMAND_OK;
                        m_CurrentQuickStatus = m_Win.GetController().GetQuickStatus();
                        return true;
                    }
                    else
                    {
                        // Communication is off, so the command inputs are greyed out to stop
                        // frames being sent.
                        Enable(false);
                    }
                }
                else
                {
                    Enable(false);
                }

                return false;
            }
            catch (Exception e)
            {
                // Shows the exception and then offers to show the call stack; declining closes the
                // dialog and the method still returns false.
                MessageBoxResult mbr = MessageBox.Show("An error occurred ! [CProductionPage::UpdateData] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (mbr == MessageBoxResult.Yes)
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
        }

        /// <summary>
        /// Covers only the command section. The serial box, iteration box, serial button and
        /// product radio buttons stay usable whatever value is passed.
        /// </summary>
        public void Enable(bool enable)
        {
            try
            {
                m_INPUTParam1.IsEnabled = enable;
                m_INPUTParam2.IsEnabled = enable;
                m_TXTParam1.IsEnabled = enable;
                m_TXTParam2.IsEnabled = enable;
                m_COMBOCommand.IsEnabled = enable;
                m_BTNSendCommand.IsEnabled = enable;
                m_BTNSendAll.IsEnabled = enable;
            }
            catch (Exception e)
            {
                MessageBoxResult mbr = MessageBox.Show("An error occurred ! [CProductionPage::Enable] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (mbr == MessageBoxResult.Yes)
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Lays out the inputs for the chosen command. Hidden keeps the space the fields take, so
        /// nothing moves, and a hidden field keeps its text. An index outside 0..3 changes nothing.
        /// </summary>
        private void COMBOCommand_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch ((sender as ComboBox).SelectedIndex)
            {
                // Zero torque needs only the actuator address. The second field is hidden, and
                // Send all is offered because SendAllClickCommand has a fixed address list for
                // this command.
                case SET_ZERO_TORQUE_SENSOR:
                    {
                        m_INPUTParam1.Visibility = Visibility.Visible;
                        m_INPUTParam2.Visibility = Visibility.Hidden;
                        m_TXTParam1.Visibility = Visibility.Visible;
                        m_TXTParam2.Visibility = Visibility.Hidden;
                        m_BTNSendAll.Visibility = Visibility.Visible;
                        m_TXTParam1.Content = "Address :";
                        break;
                    }
                // Gain takes an address and a gain value. Send all is hidden to match
                // SendAllClickCommand, which returns without sending anything for this command.
                case SET_GAIN_TORQUE_SENSOR:
                    {
                        m_INPUTParam1.Visibility = Visibility.Visible;
                        m_INPUTParam2.Visibility = Visibility.Visible;
                        m_TXTParam1.Visibility = Visibility.Visible;
                        m_TXTParam2.Visibility = Visibility.Visible;
                        m_BTNSendAll.Visibility = Visibility.Hidden;
                        m_TXTParam1.Content = "Address :";
                        m_TXTParam2.Content = "Gain :";
                        break;
                    }
                case SET_ZERO_POSITION:
                    {
                        m_INPUTParam1.Visibility = Visibility.Visible;
                        m_INPUTParam2.Visibility = Visibility.Hidden;
                        m_TXTParam1.Visibility = Visibility.Visible;
                        m_TXTParam2.Visibility = Visibility.Hidden;
                        m_BTNSendAll.Visibility = Visibility.Visible;
                        m_TXTParam1.Content = "Address :";
                        break;
                    }
                // Uses both fields: the actuator's current bus address, then the address it should
                // take.
                case SET_ACTUATOR_ADDRESS:
                    {
                        m_INPUTParam1.Visibility = Visibility.Visible;
                        m_INPUTParam2.Visibility = Visibility.Visible;
                        m_TXTParam1.Visibility = Visibility.Visible;
                        m_TXTParam2.Visibility = Visibility.Visible;
                        m_BTNSendAll.Visibility = Visibility.Visible;
                        m_TXTParam1.Content = "Address :";
                        m_TXTParam2.Content = "New address :";
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds and sends one frame for the selected command. Every case follows the same
        /// pattern: format each input, validate it, and mark an invalid field red without sending.
        /// A valid field is reset to white before parsing. If parsing or sending throws, the fields
        /// are turned red, the exception is rethrown to the outer catch, and that catch shows it in
        /// a message box.
        /// </summary>
        public void SendClickCommand()
        {
            switch (m_COMBOCommand.SelectedIndex)
            {
                case SET_ZERO_TORQUE_SENSOR:
                    {
                        // Set zero torque sensor
                        try
                        {
                            // The text is formatted before the digit check, so the check and
                            // float.Parse both see the formatted string.
                            string sWhoValueCorrect = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam1.Text);
                            if (CUtils.IsNumericNotDecimal(sWhoValueCorrect))
                            {
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.White);

                                try
                                {
                                    // Parsing goes through float and then a checked cast, so "17"
                                    // becomes 17.0f and then 17u. A negative value or one above
                                    // uint.MaxValue throws OverflowException. Integers above
                                    // 16777216 do not all fit in a float, so 16777217 is sent as
                                    // 16777216.
                                    uint who = checked((UInt32)float.Parse(sWhoValueCorrect));
                                    // BitConverter writes the four address bytes in machine byte
                                    // order, which is little-endian on the usual x86 and x64
                                    // Windows hosts.
                                    byte[] data = BitConverter.GetBytes(who);

                                    // Four address bytes plus 52 zero bytes gives a 56-byte frame;
                                    // the zero-position case uses the same layout.
                                    data = CDataManipulator.AppendArrays(data, new byte[52]);

                                    // Reached only after validation, so an invalid address never
                                    // leaves this page.
                                    m_Win.GetController().SetZeroTorque(data);
                                }
                                catch (Exception)
                                {
                                    // Marks the address as the cause, then rethrows so the outer
                                    // catch still shows the exception.
                                    m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                                    throw;
                                }
                            }
                            else
                            {
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                            }


                        }
                        catch (Exception e)
                        {
                            // Catches both the rethrown parse or send error and any failure in
                            // formatting or validation. The method returns normally after the
                            // dialog.
                            MessageBoxResult mbr = MessageBox.Show("An error occurred ! [CRoboticistPage::Enable] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                            if (mbr == MessageBoxResult.Yes)
                                MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        break;
                    }
                case SET_GAIN_TORQUE_SENSOR:
                    {
                        // Set gain torque sensor
                        try
                        {
                            // Both inputs are formatted up front, but only the first failing field
                            // is flagged. If the address is invalid, the gain field keeps whatever
                            // colour it had.
                            string sWhoValueCorrect = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam1.Text);
                            string sValueGainCorrect = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam2.Text);

                            // The address must pass the whole-number check. The gain only has to
                            // be made of valid decimal characters, so fractional gains such as
                            // "1.5" are accepted.
                            if (!CUtils.IsNumericNotDecimal(sWhoValueCorrect))
                            {
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.Red); 
                            }
                            else if (!CUtils.AreAllValidNumericDecimalChars(sValueGainCorrect))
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
                                    uint who = checked((UInt32)float.Parse(sWhoValueCorrect));
                                    // float.Parse uses the current culture's number format. Text
                                    // made only of valid characters can still fail here, for
                                    // example "1..5", and that lands in the catch below with both
                                    // fields red.
                                    float gain = float.Parse(sValueGainCorrect);

                                    // Unlike the other commands, the address and gain go to the
                                    // controller as typed values rather than as a byte frame built
                                    // here.
                                    m_Win.GetController().SetGainTorque(who, gain);
                                }
                                catch (Exception)
                                {
                                    m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                                    m_INPUTParam2.Background = new SolidColorBrush(Colors.Red);
                                    throw;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBoxResult mbr = MessageBox.Show("An error occurred ! [CRoboticistPage::Enable] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                            if (mbr == MessageBoxResult.Yes)
                                MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        break;
                    }
                case SET_ZERO_POSITION:
                    {
                        // Set zero position
                        try
                        {
                            // Same validation and frame layout as the zero-torque case; only the
                            // controller call differs.
                            string sWhoValueCorrect = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam1.Text);
                            if (CUtils.IsNumericNotDecimal(sWhoValueCorrect))
                            {
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.White);

                                try
                                {
                                    uint who = checked((UInt32)float.Parse(sWhoValueCorrect));
                                    byte[] data = BitConverter.GetBytes(who);

                                    data = CDataManipulator.AppendArrays(data, new byte[52]);

                                    // Sends the 56-byte frame (address plus 52 zero bytes) to zero
                                    // the position of that one actuator.
                                    m_Win.GetController().SetZeroJoint(data);
                                }
                                catch (Exception)
                                {
                                    m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                                    throw;
                                }
                            }
                            else
                            {
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBoxResult mbr = MessageBox.Show("An error occurred ! [CRoboticistPage::Enable] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                            if (mbr == MessageBoxResult.Yes)
                                MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        break;
                    }
                case SET_ACTUATOR_ADDRESS:
                    {
                        try
                        {
                            string sActWhoValueCorrect = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam1.Text);  // The current address on the CAN BUS
                            string sActNewWhoValueCorrect = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam2.Text);  // The new address

                            // The current address is checked first; the new address is examined
                            // only when the current one is valid.
                            if (!CUtils.IsNumericNotDecimal(sActWhoValueCorrect))
                            {
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                            }
                            else if (!CUtils.IsNumericNotDecimal(sActNewWhoValueCorrect))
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
                                    // Same float-then-checked-cast parsing as the single-address
                                    // commands, so negative or too-large addresses throw and turn
                                    // both fields red.
                                    uint actuatorWho = checked((UInt32)float.Parse(sActWhoValueCorrect));
                                    byte[] data = BitConverter.GetBytes(actuatorWho);

                                    uint who = checked((UInt32)float.Parse(sActNewWhoValueCorrect));
                                    // The frame is the current address in the first four bytes,
                                    // then the serialized new address. If RawSerialize gives four
                                    // bytes for a uint, the 48 zero bytes of padding bring the
                                    // frame to the same 56 bytes as the other commands.
                                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(who));
                                    data = CDataManipulator.AppendArrays(data, new byte[48]);

                                    // The actuator is selected by its old address and told to take
                                    // the new one, so after this it answers only at the new
                                    // address.
                                    m_Win.GetController().SetActuatorAddress(data);
                                }
                                catch (Exception)
                                {
                                    m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                                    m_INPUTParam2.Background = new SolidColorBrush(Colors.Red);
                                    throw;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBoxResult mbr = MessageBox.Show("An error occurred ! [CRoboticistPage::Enable] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                            if (mbr == MessageBoxResult.Yes)
                                MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Sends to the actuator at the address typed in the first field, using the command
        /// selected in the combo box.
        /// </summary>
        private void BTNSendCommand_Click(object sender, RoutedEventArgs e)
        {
            SendClickCommand();
        }

        /// <summary>
        /// Sends the selected command to a fixed list of addresses. The address field is not used,
        /// except by the actuator-address command, which reads both fields.
        /// </summary>
        private void BTNSendAll_Click(object sender, RoutedEventArgs e)
        {
            SendAllClickCommand();
        }

        /// <summary>
        /// Sends the same command to a hard-coded run of addresses, one after another.
        /// Thread.Sleep(50) runs on the UI thread after every send, so the six-actuator commands
        /// block the page for about 300 ms. Any exception ends the run early: later addresses get
        /// nothing, and the empty catch shows no message.
        /// </summary>
        private void SendAllClickCommand()
        {
            switch (m_COMBOCommand.SelectedIndex)
            {
                case SET_ZERO_TORQUE_SENSOR:
                    {
                        // Set zero torque sensor
                        try
                        {
                            // Two address variables are started here; who1 is then reused for the
                            // later addresses, so the order sent is 16, 17, 18, 19, 20, 21.
                            uint who1 = 0;
                            uint who2 = 0;

                            who1 = (UInt32)16;
                            who2 = (UInt32)17;

                            byte[] data1 = BitConverter.GetBytes(who1);
                            byte[] data2 = BitConverter.GetBytes(who2);

                            // Each frame follows the single-address layout: four address bytes and
                            // 52 zero bytes, 56 bytes in all.
                            data1 = CDataManipulator.AppendArrays(data1, new byte[52]);
                            data2 = CDataManipulator.AppendArrays(data2, new byte[52]);

                            // Each send is followed by a 50 ms pause before the next actuator's
                            // frame. If SetZeroTorque throws, the actuators after it are skipped.
                            m_Win.GetController().SetZeroTorque(data1);
                            Thread.Sleep(50);
                            m_Win.GetController().SetZeroTorque(data2);
                            Thread.Sleep(50);
                            // who1 is reassigned before data3 is built, so each frame carries its
                            // own address while the earlier frames are already sent.
                            who1 = (UInt32)18;
                            byte[] data3 = BitConverter.GetBytes(who1);
                            data3 = CDataManipulator.AppendArrays(data3, new byte[52]);
                            m_Win.GetController().SetZeroTorque(data3);
                            Thread.Sleep(50);
                            who1 = (UInt32)19;
                            byte[] data4 = BitConverter.GetBytes(who1);
                            data4 = CDataManipulator.AppendArrays(data4, new byte[52]);
                            m_Win.GetController().SetZeroTorque(data4);
                            Thread.Sleep(50);
                            who1 = (UInt32)20;
                            byte[] data5 = BitConverter.GetBytes(who1);
                            data5 = CDataManipulator.AppendArrays(data5, new byte[52]);
                            m_Win.GetController().SetZeroTorque(data5);
                            Thread.Sleep(50);
                            who1 = (UInt32)21;
                            byte[] data6 = BitConverter.GetBytes(who1);
                            data6 = CDataManipulator.AppendArrays(data6, new byte[52]);
                            m_Win.GetController().SetZeroTorque(data6);
                            Thread.Sleep(50);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    }
                // Same address sequence 16 to 21, layout and 50 ms pacing as the zero-torque run,
                // but each frame goes to SetZeroJoint.
                case SET_ZERO_POSITION:
                    {
                        // Set zero position
                        try
                        {
                            uint who1 = 0;
                            uint who2 = 0;

                            who1 = (UInt32)16;
                            who2 = (UInt32)17;

                            byte[] data1 = BitConverter.GetBytes(who1);
                            byte[] data2 = BitConverter.GetBytes(who2);

                            data1 = CDataManipulator.AppendArrays(data1, new byte[52]);
                            data2 = CDataManipulator.AppendArrays(data2, new byte[52]);

                            // A failure partway through leaves the earlier joints zeroed and the
                            // later ones unchanged, with no message shown.
                            m_Win.GetController().SetZeroJoint(data1);
                            Thread.Sleep(50);
                            m_Win.GetController().SetZeroJoint(data2);
                            Thread.Sleep(50);
                            who1 = (UInt32)18;
                            byte[] data3 = BitConverter.GetBytes(who1);
                            data3 = CDataManipulator.AppendArrays(data3, new byte[52]);
                            m_Win.GetController().SetZeroJoint(data3);
                            Thread.Sleep(50);
                            who1 = (UInt32)19;
                            byte[] data4 = BitConverter.GetBytes(who1);
                            data4 = CDataManipulator.AppendArrays(data4, new byte[52]);
                            m_Win.GetController().SetZeroJoint(data4);
                            Thread.Sleep(50);
                            who1 = (UInt32)20;
                            byte[] data5 = BitConverter.GetBytes(who1);
                            data5 = CDataManipulator.AppendArrays(data5, new byte[52]);
                            m_Win.GetController().SetZeroJoint(data5);
                            Thread.Sleep(50);
                            who1 = (UInt32)21;
                            byte[] data6 = BitConverter.GetBytes(who1);
                            data6 = CDataManipulator.AppendArrays(data6, new byte[52]);
                            m_Win.GetController().SetZeroJoint(data6);
                            Thread.Sleep(50);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    }
                case SET_ACTUATOR_ADDRESS:
                    {
                        // Set Actuator address.
                        try
                        {
                            // Validates both fields as the single-actuator command does, although
                            // only the new-address text is used in the frames below.
                            string sActWhoValueCorrect = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam1.Text);  // The current address on the CAN BUS
                            string sActNewWhoValueCorrect = CGlobalizationTools.FormatNumericNumberForLocalCulture(m_INPUTParam2.Text);  // The new address

                            if (!CUtils.IsNumericNotDecimal(sActWhoValueCorrect))
                            {
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.Red);
                            }
                            else if (!CUtils.IsNumericNotDecimal(sActNewWhoValueCorrect))
                            {
                                // The current-address field keeps whatever background it had,
                                // because this branch does not reset it to white.
                                m_INPUTParam2.Background = new SolidColorBrush(Colors.Red);
                            }
                            else
                            {
                                m_INPUTParam1.Background = new SolidColorBrush(Colors.White);
                                m_INPUTParam2.Background = new SolidColorBrush(Colors.White);

                                // These are the int overload of GetBytes, four bytes each, for
                                // nine addresses from 16 to 24, three more than the zeroing runs
                                // cover.
                                byte[] data1 = BitConverter.GetBytes(16);
                                byte[] data2 = BitConverter.GetBytes(17);
                                byte[] data3 = BitConverter.GetBytes(18);
                                byte[] data4 = BitConverter.GetBytes(19);
                                byte[] data5 = BitConverter.GetBytes(20);
                                byte[] data6 = BitConverter.GetBytes(21);
                                byte[] data7 = BitConverter.GetBytes(22);
                                byte[] data8 = BitConverter.GetBytes(23);
                                byte[] data9 = BitConverter.GetBytes(24);

                                uint newWho = (UInt32)float.Parse(sActNewWhoValueCorrect);

                                data1 = CDataManipulator.AppendArrays(data1, CDataManipulator.RawSerialize(newWho));
                                data1 = CDataManipulator.AppendArrays(data1, new byte[48]);

                                data2 = CDataManipulator.AppendArrays(data2, CDataManipulator.RawSerialize(newWho));
                                data2 = CDataManipulator.AppendArrays(data2, new byte[48]);

                                data3 = CDataManipulator.AppendArrays(data3, CDataManipulator.RawSerialize(newWho));
                                data3 = CDataManipulator.AppendArrays(data3, new byte[48]);

                                data4 = CDataManipulator.AppendArrays(data4, CDataManipulator.RawSerialize(newWho));
                                data4 = CDataManipulator.AppendArrays(data4, new byte[48]);

                                data5 = CDataManipulator.AppendArrays(data5, CDataManipulator.RawSerialize(newWho));
                                data5 = CDataManipulator.AppendArrays(data5, new byte[48]);

                                data6 = CDataManipulator.AppendArrays(data6, CDataManipulator.RawSerialize(newWho));
                                data6 = CDataManipulator.AppendArrays(data6, new byte[48]);

                                data7 = CDataManipulator.AppendArrays(data7, CDataManipulator.RawSerialize(newWho));
                                data7 = CDataManipulator.AppendArrays(data7, new byte[48]);

                                data8 = CDataManipulator.AppendArrays(data8, CDataManipulator.RawSerialize(newWho));
                                data8 = CDataManipulator.AppendArrays(data8, new byte[48]);

                                data9 = CDataManipulator.AppendArrays(data9, CDataManipulator.RawSerialize(newWho));
                                data9 = CDataManipulator.AppendArrays(data9, new byte[48]);

                                // Nine sends paced 50 ms apart keep the UI thread busy for about
                                // 450 ms. A throw stops the sequence with no message.
                                m_Win.GetController().SetActuatorAddress(data1);
                                Thread.Sleep(50);
                                m_Win.GetController().SetActuatorAddress(data2);
                                Thread.Sleep(50);
                                m_Win.GetController().SetActuatorAddress(data3);
                                Thread.Sleep(50);
                                m_Win.GetController().SetActuatorAddress(data4);
                                Thread.Sleep(50);
                                m_Win.GetController().SetActuatorAddress(data5);
                                Thread.Sleep(50);
                                m_Win.GetController().SetActuatorAddress(data6);
                                Thread.Sleep(50);
                                m_Win.GetController().SetActuatorAddress(data7);
                                Thread.Sleep(50);
                                m_Win.GetController().SetActuatorAddress(data8);
                                Thread.Sleep(50);
                                m_Win.GetController().SetActuatorAddress(data9);
                                Thread.Sleep(50);
                            }

                        }
                        catch (Exception)
                        {
                        }
                        break;
                    }
                // Nothing is sent for the gain command, matching the Send all button being hidden
                // for it in COMBOCommand_SelectionChanged.
                case SET_GAIN_TORQUE_SENSOR:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Forwards straight to the controller, with no check of m_Win or the communication state.
        /// </summary>
        private void m_RADIOFixedFrame_Checked(object sender, RoutedEventArgs e)
        {
            m_Win.GetController().SetFixedFrame();
        }

        /// <summary>
        /// Forwards straight to the controller, with no check of m_Win or the communication state.
        /// </summary>
        private void m_RADIOActuator1Frame_Checked(object sender, RoutedEventArgs e)
        {
            m_Win.GetController().SetActuator1Frame();
        }

        /// <summary>
        /// Asks the controller to start current limitation. Any exception goes to WPF's event
        /// routing, because there is no try block here.
        /// </summary>
        private void m_RADIOStartCurrentLimitation_Click(object sender, RoutedEventArgs e)
        {
            m_Win.GetController().ActivateCurrentLimitation();
        }

        /// <summary>
        /// Asks the controller to stop current limitation, with no check of the communication
        /// state.
        /// </summary>
        private void m_RADIOStopCurrentLimitation_Click(object sender, RoutedEventArgs e)
        {
            m_Win.GetController().StopCurrentLimitation();
        }

        /// <summary>
        /// Asks the controller to activate force control, with no check of the communication state.
        /// </summary>
        private void m_RADIOActivateForceControl_Click(object sender, RoutedEventArgs e)
        {
            m_Win.GetController().ActivateForceControl();
        }

        /// <summary>
        /// Asks the controller to stop force control, with no check of the communication state.
        /// </summary>
        private void m_RADIONotActivateForceControl_Click(object sender, RoutedEventArgs e)
        {
            m_Win.GetController().StopForceControl();
        }

        /// <summary>
        /// Strips every space from both boxes and joins them. For example, the Jaco arm prefix "PJ
        /// 0090 0001 0001 03" with iteration "0042" is sent as "PJ009000010001030042". Nothing
        /// checks the length or the characters, so an empty iteration box sends the prefix alone,
        /// and there is no try block around the send.
        /// </summary>
        private void m_BTNSetSerialNumber_Click(object sender, RoutedEventArgs e)
        {
            string str1 = this.m_INPUTSerial.Text.Replace(" ", "");
            string str2 = this.m_INPUTSerialIteration.Text.Replace(" ", "");
            string serialNumber = str1 + str2;
                        
            // Only the joined, space-free string reaches the controller; the text shown in the
            // boxes is not changed.
            this.m_Win.GetController().SetSerialNumber(serialNumber);
            return;
        }


        /// <summary>
        /// Runs on every edit, including text set by the product radio handlers. Writing the
        /// converted text back into the box raises TextChanged again with the new text.
        /// </summary>
        private void SerialNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                //Verify if there are accentuation in the told information
               this.m_INPUTSerial.Text = CUtils.ConvertRemoveAccentuation(m_INPUTSerial.Text);
            }
            catch (Exception ex)
            {
                // Errors from the conversion or the assignment are shown in a dialog with an
                // option to view the call stack.
                MessageBoxResult mbr = MessageBox.Show("An error occurred ! [CProductionPage::SetSerial_Click] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (mbr == MessageBoxResult.Yes)
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Overwrites anything typed in the serial box with this product's prefix. The assignment
        /// also triggers SerialNumber_TextChanged.
        /// </summary>
        private void m_RadioJacoArm_Checked(object sender, RoutedEventArgs e)
        {
            m_INPUTSerial.Text = "PJ 0090 0001 0001 03";
        }

        /// <summary>
        /// Replaces the serial box text with the OpenCan arm prefix, discarding any manual edit.
        /// </summary>
        private void m_RadioJacoArmOpenCan_Checked(object sender, RoutedEventArgs e)
        {
            m_INPUTSerial.Text = "PJ 0090 0002 0001 03";
        }

        /// <summary>
        /// Replaces the serial box text with the box prefix, discarding any manual edit.
        /// </summary>
        private void m_RadioJacoBox_Checked(object sender, RoutedEventArgs e)
        {
            m_INPUTSerial.Text = "PJ 0000 0015 0001 03";
        }

        /// <summary>
        /// Replaces the serial box text with the Mico prefix; Init checks this button when the
        /// controller reports a MICO robot.
        /// </summary>
        private void m_RadioMicoArm_Checked(object sender, RoutedEventArgs e)
        {
            m_INPUTSerial.Text = "PJ 0065 0001 0001 03";
        }



    }
}
