/*
 * Shows the firmware versions read from the arm, sets the shared connection state from them,
 * reflashes the arm from a .hex file and opens the health center. UpdateData asks the controller
 * for an array of version numbers and writes each one to its label. It then uses the main code
 * version to set ConnectionBroken, BootLoaderActived and DspVersionUnsupported on the
 * CConnectionManager singleton. The health center button reads BootLoaderActived, so its result
 * depends on the last UpdateData call. Reflashing runs the blocking controller call on a
 * thread-pool thread and marshals the progress bar reset back to the UI thread.
 */
namespace Velribex.GUI.Jaco.Tabs.TabDiagnostic
{
    using Velribex.DLL.Data.Jaco.Diagnostic;
    using Velribex.GUI.Jaco.Communication;
    using Velribex.GUI.Jaco.MyProgressBar;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Threading;

    public partial class CPageDiagnostic : Page
    {
        /// <summary>
        /// ROBOTTYPE_JACO and ROBOTTYPE_MICO hold the values 0 and 1, the same numbers that
        /// UpdateData compares m_RobotType against when it picks the CAN label texts.
        /// </summary>
        private const int ROBOTTYPE_JACO = 0;
        private const int ROBOTTYPE_MICO = 1;
        /// <summary>
        /// Owner window: it supplies the controller, the communication check, resources and the
        /// warning controls, and it is passed to CConnectionManager.GetInstance.
        /// </summary>
        private CMainWindow m_Win;
        /// <summary>
        /// Static, so one field is shared by every instance; each constructor call replaces it with
        /// the caller's lock object, and all GetInstance calls on this page then use that lock.
        /// </summary>
        private static object syncLock = new object();
        /// <summary>
        /// Set on each UpdateData from the quick status; any value other than 0 or 1 falls back to
        /// the same label texts as 0.
        /// </summary>
        private byte m_RobotType;

        /// <summary>
        /// The lock is stored before InitializeComponent, so no XAML-raised handler can reach
        /// GetInstance with the old lock object.
        /// </summary>
        public CPageDiagnostic(CMainWindow win, object tempLock)
        {
            syncLock = tempLock;
            this.m_Win = win;
            this.InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            List<CError> errors = this.m_Win.GetController().GetErrors();
            int count = errors.Count;
        }

        /// <summary>
        /// Puts the chosen path in the text box, where buttonReprogrammation_Click reads it.
        /// </summary>
        private void buttonGetFileReprogrammation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string path = "";
                // OpenFileDialog returns "" on cancel or error, so cancelling clears the box, and
                // the Length check in the reprogram handler then skips flashing.
                string str2 = this.OpenFileDialog(path, ".hex", "Jaco file (.hex)|*.hex");
                this.textBoxReprogrammation.Text = str2;
            }
            catch (Exception exception)
            {
                if (MessageBox.Show("An error occurred ! [CPageDiagnostic::buttonGetFileReprogrammation_Click] - Show callstack ? " + exception, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        /// <summary>
        /// Does nothing unless the owner window exists and communication is enabled.
        /// </summary>
        private void buttonReprogrammation_Click(object sender, RoutedEventArgs e)
        {
            bool result = false;
            // posX and posY are the centre of the primary screen, for example 960 and 540 on a
            // 1920x1080 display, and they place the progress window.
            System.Drawing.Rectangle bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            int posX = bounds.Width / 2;
            int posY = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2;
            if ((this.m_Win != null) && this.m_Win.CommunicationIsEnabled())
            {
                try
                {
                    string jacoFilePath = this.textBoxReprogrammation.Text;
                    // The path must be non-empty and contain ".hex" anywhere in it; this is a
                    // substring test, so "a.hex.bak" passes.
                    if ((jacoFilePath.Length != 0) && jacoFilePath.Contains(".hex"))
                    {
                        CProgressBar progressBar = new CProgressBar(posX, posY, this.progressBarReprogrammerJaco);
                        progressBar.enableProgressBar();
                        // The flash runs on a pool thread so the UI thread stays free to redraw
                        // the progress bar during the blocking controller call.
                        ThreadPool.QueueUserWorkItem(delegate (object target) {
                            progressBar.Test();
                            // Blocks this worker until the arm has been reprogrammed; the bool is
                            // captured by the closure and picks which message is shown.
                            result = this.m_Win.GetController().ReprogrammingJacoArm(jacoFilePath);
                            // Control updates must run on the dispatcher thread, so the bar reset
                            // is posted with Send priority instead of being done on the worker.
                            base.Dispatcher.BeginInvoke(DispatcherPriority.Send, new ThreadStart(delegate {
                                progressBar.disableProgressBar();
                                this.progressBarReprogrammerJaco.Value = 0.0;
                            }));
                            progressBar.disableProgressBar();
                            if (result)
                            {
                                MessageBox.Show((string) this.m_Win.FindResource("PopupMessageJacoReprogramingPass"), (string) this.m_Win.FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                MessageBox.Show("Reboot your Jaco !", (string) this.m_Win.FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show((string) this.m_Win.FindResource("PopupMessageJacoReprogramingFail"), (string) this.m_Win.FindResource("PopupMessageErreur"), MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                        });
                        // Runs at once after queuing, without waiting for the worker; the posted
                        // callback resets the bar to 0 again when flashing ends.
                        this.progressBarReprogrammerJaco.Value = 0.0;
                    }
                }
                catch (Exception exception)
                {
                    // Only exceptions raised on the UI thread while setting up or queuing reach
                    // this handler; after the messages it zeroes the bar and re-enables the page.
                    if (MessageBox.Show("An error occurred ! [CPageDiagnostic::buttonReprogrammation_Click] - Show callstack ? " + exception, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    {
                        MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    this.progressBarReprogrammerJaco.Value = 0.0;
                    MessageBox.Show((string) this.m_Win.FindResource("PopupMessageJacoReprogramingFail"), (string) this.m_Win.FindResource("PopupMessageErreur"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    this.Enable(true);
                }
            }
        }

        /// <summary>
        /// Opens the health center only when UpdateData has not flagged bootloader mode.
        /// </summary>
        private void buttonShowHealtCenter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!CConnectionManager.GetInstance(this.m_Win, syncLock).BootLoaderActived)
                {
                    this.m_Win.GetController().ShowJacoHealthCenter();
                    // The button stays disabled until Enable(true) turns it back on.
                    this.buttonShowHealtCenter.IsEnabled = false;
                }
            }
            catch (Exception exception)
            {
                if (MessageBox.Show("An error occurred ! [CPageDiagnostic::buttonShowHealtCenter_Click] - Show callstack ? " + exception, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        /// <summary>
        /// Turns every button, text box and label of the page on or off together.
        /// </summary>
        public void Enable(bool enable)
        {
            try
            {
                this.buttonReprogrammation.IsEnabled = enable;
                this.buttonGetFileReprogrammation.IsEnabled = enable;
                this.buttonShowHealtCenter.IsEnabled = enable;
                this.textBoxReprogrammation.IsEnabled = enable;
                this.labelCodeVersion.IsEnabled = enable;
                this.labelCodeVersionNumber.IsEnabled = enable;
                this.labelReprogrammationJaco.IsEnabled = enable;
                this.labelFirmwareVersionAxis1.IsEnabled = enable;
                this.labelFirmwareVersionAxis1Data.IsEnabled = enable;
                this.labelFirmwareVersionAxis2.IsEnabled = enable;
                this.labelFirmwareVersionAxis2Data.IsEnabled = enable;
                this.labelFirmwareVersionAxis3.IsEnabled = enable;
                this.labelFirmwareVersionAxis3Data.IsEnabled = enable;
                this.labelFirmwareVersionAxis4.IsEnabled = enable;
                this.labelFirmwareVersionAxis4Data.IsEnabled = enable;
                this.labelFirmwareVersionAxis5.IsEnabled = enable;
                this.labelFirmwareVersionAxis5Data.IsEnabled = enable;
                this.labelFirmwareVersionAxis6.IsEnabled = enable;
                this.labelFirmwareVersionAxis6Data.IsEnabled = enable;
                this.labelCANextern.IsEnabled = enable;
                this.labelCANprinc.IsEnabled = enable;
                this.labelCANexternData.IsEnabled = enable;
                this.labelCANprincData.IsEnabled = enable;
                this.labelFirmwareVersionFingers.IsEnabled = enable;
                this.labelFirmwareVersionFinger1.IsEnabled = enable;
                this.labelFirmwareVersionFinger1Data.IsEnabled = enable;
                this.labelFirmwareVersionFinger2.IsEnabled = enable;
                this.labelFirmwareVersionFinger2Data.IsEnabled = enable;
                this.labelFirmwareVersionFinger3.IsEnabled = enable;
                this.labelFirmwareVersionFinger3Data.IsEnabled = enable;
                // Disabling the page also hides the health center, so it does not stay open while
                // the page is inactive.
                if (!enable)
                {
                    this.m_Win.GetController().HideJacoHealthCenter();
                }
            }
            catch (Exception exception)
            {
                if (MessageBox.Show("An error occurred ! [CPageDiagnostic::UpdateData] - Show callstack ? " + exception, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        /// <summary>
        /// Returns the chosen path, or "" when the user cancels or the dialog throws, so callers
        /// can test the length instead of catching.
        /// </summary>
        private string OpenFileDialog(string fileName, string defaultExt, string filter)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
                dialog.FileName = fileName;
                dialog.DefaultExt = defaultExt;
                dialog.Filter = filter;
                bool? dialogResult = dialog.ShowDialog();
                // ShowDialog returns a nullable bool; only true counts as a choice, and both false
                // and null return "".
                if (dialogResult == true)
                {
                    return dialog.FileName;
                }
                return "";
            }
            catch (Exception exception)
            {
                if (MessageBox.Show("An error occurred ! [CPageDiagnostic::OpenFileDialog] - Show callstack ? " + exception, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                return "";
            }
        }

        /// <summary>
        /// Uses the same contract as OpenFileDialog: it returns the chosen path, or "" on cancel or
        /// error.
        /// </summary>
        private string SaveFileDialog(string fileName, string defaultExt, string filter)
        {
            try
            {
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
                dialog.FileName = fileName;
                dialog.DefaultExt = defaultExt;
                dialog.Filter = filter;
                bool? dialogResult = dialog.ShowDialog();
                if (dialogResult == true)
                {
                    return dialog.FileName;
                }
                return "";
            }
            catch (Exception exception)
            {
                if (MessageBox.Show("An error occurred ! [CPageDiagnostic::SaveFileDialog] - Show callstack ? " + exception, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                return "";
            }
        }

        /// <summary>
        /// Skipped when there is no owner window or communication is off, and then the labels keep
        /// their last values.
        /// </summary>
        public void UpdateData()
        {
            if (this.m_Win != null)
            {
                try
                {
                    if (this.m_Win.CommunicationIsEnabled())
                    {
                        // Indexes used below: 0 and 10 form the main code version, 1 to 6 are axes
                        // 1 to 6, 7 to 9 are fingers 1 to 3, 11 is the main CAN board and 12 is
                        // the external CAN board; the array must hold at least 13 entries, or the
                        // catch runs.
                        int[] codeVersion = this.m_Win.GetController().GetCodeVersion();
                        this.m_RobotType = CConnectionManager.Instance.JacoArm.ControlManager.GetQuickStatus().RobotType;
                        // 0 gets the default CAN label texts, 1 gets the Mico texts, and anything
                        // else gets the defaults again.
                        if (this.m_RobotType == ROBOTTYPE_JACO)
                        {
                            this.labelCANprinc.Content = (string) this.FindResource("Tab_Diagnosis_FirmwareInfo_CanPrinc");
                            this.labelCANextern.Content = (string) this.FindResource("Tab_Diagnosis_FirmwareInfo_CanExt");
                        }
                        else if (this.m_RobotType == ROBOTTYPE_MICO)
                        {
                            this.labelCANprinc.Content = (string) this.FindResource("Tab_Diagnosis_FirmwareInfo_CanPrincMico");
                            this.labelCANextern.Content = (string) this.FindResource("Tab_Diagnosis_FirmwareInfo_CanExtMico");
                        }
                        else
                        {
                            this.labelCANprinc.Content = (string) this.FindResource("Tab_Diagnosis_FirmwareInfo_CanPrinc");
                            this.labelCANextern.Content = (string) this.FindResource("Tab_Diagnosis_FirmwareInfo_CanExt");
                        }
                        // The string formatted from entries 0 and 10 is tested below, so the
                        // result of FormatSoftVersionStrDSP decides the connection state.
                        this.labelCodeVersionNumber.Content = CUtils.FormatSoftVersionStrDSP(codeVersion[0], codeVersion[10]);
                        this.labelFirmwareVersionAxis1Data.Content = CUtils.FormatSoftVersionStr(codeVersion[1]);
                        this.labelFirmwareVersionAxis2Data.Content = CUtils.FormatSoftVersionStr(codeVersion[2]);
                        this.labelFirmwareVersionAxis3Data.Content = CUtils.FormatSoftVersionStr(codeVersion[3]);
                        this.labelFirmwareVersionAxis4Data.Content = CUtils.FormatSoftVersionStr(codeVersion[4]);
                        this.labelFirmwareVersionAxis5Data.Content = CUtils.FormatSoftVersionStr(codeVersion[5]);
                        this.labelFirmwareVersionAxis6Data.Content = CUtils.FormatSoftVersionStr(codeVersion[6]);
                        this.labelFirmwareVersionFinger1Data.Content = CUtils.FormatSoftVersionStr(codeVersion[7]);
                        this.labelFirmwareVersionFinger2Data.Content = CUtils.FormatSoftVersionStr(codeVersion[8]);
                        this.labelFirmwareVersionFinger3Data.Content = CUtils.FormatSoftVersionStr(codeVersion[9]);
                        this.labelCANprincData.Content = CUtils.FormatSoftVersionStr(codeVersion[11]);
                        this.labelCANexternData.Content = CUtils.FormatSoftVersionStr(codeVersion[12]);
                        // The order of the tests matters: a version text that starts with "1"
                        // counts as bootloader mode before the numeric support check is made.
                        if (this.labelCodeVersionNumber.Content.ToString().StartsWith("1"))
                        {
                            this.m_Win.imageWarning.Visibility = Visibility.Hidden;
                            this.m_Win.labelMainWinConnectionErrorMessage.Foreground = Brushes.Transparent;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).ConnectionBroken = false;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).BootLoaderActived = true;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).DspVersionUnsupported = false;
                        }
                        else if (this.labelCodeVersionNumber.Content.ToString() == "0")
                        {
                            // A version text of exactly "0" marks the connection as broken; the
                            // error label colour is left as it was.
                            this.m_Win.imageWarning.Visibility = Visibility.Visible;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).ConnectionBroken = true;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).BootLoaderActived = false;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).DspVersionUnsupported = false;
                        }
                        else if (codeVersion[0] < 0x40106)
                        {
                            // A numeric value in entry 0 below 0x40106, for example 0x40105, marks
                            // the firmware as unsupported and keeps the connection flags clear.
                            this.m_Win.imageWarning.Visibility = Visibility.Visible;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).ConnectionBroken = false;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).BootLoaderActived = false;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).DspVersionUnsupported = true;
                        }
                        else
                        {
                            // Every check passed: the warning is hidden and all three flags are
                            // cleared.
                            this.m_Win.imageWarning.Visibility = Visibility.Hidden;
                            this.m_Win.labelMainWinConnectionErrorMessage.Foreground = Brushes.Transparent;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).ConnectionBroken = false;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).BootLoaderActived = false;
                            CConnectionManager.GetInstance(this.m_Win, syncLock).DspVersionUnsupported = false;
                        }
                        // Forces a layout pass so the new label texts are measured at once.
                        this.UpdateLayout();
                    }
                }
                catch (Exception exception)
                {
                    if (MessageBox.Show("An error occurred ! [CPageDiagnostic::UpdateData] - Show callstack ? " + exception, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    {
                        MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    // On any failure the warning is shown, the error text turns black and the
                    // connection is flagged broken; the bootloader and support flags keep their
                    // old values.
                    this.m_Win.imageWarning.Visibility = Visibility.Visible;
                    this.m_Win.labelMainWinConnectionErrorMessage.Foreground = Brushes.Black;
                    CConnectionManager.GetInstance(this.m_Win, syncLock).ConnectionBroken = true;
                }
            }
        }
    }
}
