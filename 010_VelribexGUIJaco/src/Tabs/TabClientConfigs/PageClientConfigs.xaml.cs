/*
 * Shows the arm's owner details and firmware version, and writes edited owner details back to the
 * arm. All of it goes through the main window. UpdateData copies the controller's client
 * parameters into the labels and text boxes. The Save button packs them back through
 * PackClientConfigurationsData, asks for confirmation and sends them with SetClientParameters.
 * Reading and saving both need the main window to report communication as enabled. Every edit to
 * the three text boxes has its accented letters replaced at once, and every failure shows a dialog
 * that can also display the call stack.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Timers;

using Velribex.DLL.Data.Jaco.Config;

namespace Velribex.GUI.Jaco.Tabs.TabClientConfigs
{
    /// <summary>
    /// Interaction logic for PageClientConfigs.xaml
    /// </summary>
    public partial class CPageClientConfigs : Page
    {
        #region Attributes

        /// <summary>
        /// Main window that provides the communication state, the controller and the message
        /// resources; when it is null, UpdateData and the save handler do nothing.
        /// </summary>
        CMainWindow m_Win;

        #endregion

        #region Constructor

        public CPageClientConfigs(CMainWindow win)
        {
            m_Win = win;
            InitializeComponent();

        }
        #endregion

        #region Logical methods

        /// <summary>
        /// Returns true only after the page has been filled from the controller. Returns false when
        /// there is no window or no communication, and also after an error dialog.
        /// </summary>
        public bool UpdateData()
        {
            CClientConfigurations clientparams;
            int[] version;

            try
            {
                if ((m_Win != null) && (m_Win.CommunicationIsEnabled()))
                {
                    // Reads the current parameters from the controller; each null field below is
                    // shown as an empty string, so old content is never left in place.
                    clientparams = m_Win.GetController().GetClientParameters();
                    
                    //Update of client label informations
                    labelParamNumSerie.Content = clientparams.SerialNo == null ? "" : clientparams.SerialNo;
                    labelParamNumModele.Content = clientparams.ModelNo == null ? "" : clientparams.ModelNo;
                    // Setting the text boxes raises their TextChanged handlers, so owner,
                    // organization and client number appear with accents already replaced, and a
                    // later save sends that replaced text.
                    textBoxParamProprietaire.Text = clientparams.ClientName == null ? "" : clientparams.ClientName;
                    textBoxParamOrganisation.Text = clientparams.Organization == null ? "" : clientparams.Organization;
                    textBoxParamNumClient.Text = clientparams.ClientNo == null ? "" : clientparams.ClientNo;

                    version = m_Win.GetController().GetCodeVersion();
                    if (version.Length > 1)
                    {
                        labelParamSoftwareVersion.Content = CUtils.FormatSoftVersionStrDSP(version[0], version[10]);
                    }
                    else
                    {
                        labelParamSoftwareVersion.Content = "0";
                    }

                    // Recomputes layout right away, so the new content is measured before the
                    // method returns.
                    this.UpdateLayout();

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // The dialog names this method and includes the exception text; answering Yes
                // opens a second dialog.
                System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show("An error occurred ! [CPageClientConfigs::UpdateData] - Show callstack ? " + e.ToString(),
                                                                                        "Error Message",
                                                                                        System.Windows.MessageBoxButton.YesNo,
                                                                                        System.Windows.MessageBoxImage.Exclamation);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    // GetCallStackInfos runs inside the catch block, so it lists the frames
                    // leading into this method, not the frames where the exception was thrown.
                    System.Windows.MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information",
                                                                            System.Windows.MessageBoxButton.OK,
                                                                            System.Windows.MessageBoxImage.Information);
                }

                return false;
            }
        }

        /// <summary>
        /// Turns the save button, the three text boxes and the caption labels on or off together;
        /// the labels that show serial number, model and version values keep their state.
        /// </summary>
        public void Enable(bool enable)
        {
            try
            {
                buttonInfoClientEnregistrer.IsEnabled = enable;
                textBoxParamNumClient.IsEnabled = enable;
                textBoxParamOrganisation.IsEnabled = enable;
                textBoxParamProprietaire.IsEnabled = enable;

                labelInfoClientNumSerie.IsEnabled = enable;
                labelInfoClientModele.IsEnabled = enable;
                labelInfoClientNumClient.IsEnabled = enable;
                labelInfoClientOrganisation.IsEnabled = enable;
                labelInfoClientProprio.IsEnabled = enable;
                labelInfoClientSoftwareVersion.IsEnabled = enable;
            }
            catch (Exception e)
            {
                System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show("An error occurred ! [CPageClientConfigs::Enable] - Show callstack ? " + e.ToString(),
                                                                                        "Error Message",
                                                                                        System.Windows.MessageBoxButton.YesNo,
                                                                                        System.Windows.MessageBoxImage.Exclamation);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    System.Windows.MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information",
                                                                            System.Windows.MessageBoxButton.OK,
                                                                            System.Windows.MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Starts from the controller's current parameters, so everything except the five fields
        /// set below is sent back as the controller returned it. m_Win must be set; otherwise the
        /// call throws into the catch.
        /// </summary>
        public CClientConfigurations PackClientConfigurationsData()
        {
            CClientConfigurations clientparams;

            try
            {
                clientparams = m_Win.GetController().GetClientParameters();

                // Serial and model numbers come from the labels filled by UpdateData; when a
                // label's content is null, the controller's value is kept.
                if (labelParamNumSerie.Content != null)
                {
                    clientparams.SerialNo = labelParamNumSerie.Content.ToString();
                }
                if (labelParamNumModele.Content != null)
                {
                    clientparams.ModelNo = labelParamNumModele.Content.ToString();
                }

                // Owner, organization and client number are taken as typed, after accent
                // replacement.
                clientparams.ClientName = textBoxParamProprietaire.Text;
                clientparams.Organization = textBoxParamOrganisation.Text;
                clientparams.ClientNo = textBoxParamNumClient.Text;

                return clientparams;
            }
            catch (Exception e)
            {
                System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show("An error occurred ! [CPageClientConfigs::PackClientConfigurationsData] - Show callstack ? " + e.ToString(),
                                                                                        "Error Message", System.Windows.MessageBoxButton.YesNo,
                                                                                        System.Windows.MessageBoxImage.Exclamation);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    System.Windows.MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information",
                                                                            System.Windows.MessageBoxButton.OK,
                                                                            System.Windows.MessageBoxImage.Information);
                }

                // On failure, after the error dialog, null is returned instead of the
                // controller's data.
                return null;
            }
        }

        private void ButtonClientConfigsRecord_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Without a window or an enabled connection the click does nothing and gives no
                // feedback.
                if ((m_Win != null) && (m_Win.CommunicationIsEnabled()))
                {
                    // Packing happens before the confirmation, so the data reflects the page at
                    // the moment Save was clicked.
                    CClientConfigurations clientParams = PackClientConfigurationsData();
                    if (clientParams == null)
                    {
                        return;
                    }

                    // All dialog texts are looked up as resources on the main window; a missing
                    // key throws and ends in the error dialog below.
                    System.Windows.MessageBoxResult windowResult = System.Windows.MessageBox.Show((string)m_Win.FindResource("PopupMessageBackupDataToJacoQuestion"),
                                              (string)m_Win.FindResource("PopupMessageQuestion"),
                                              System.Windows.MessageBoxButton.YesNo,
                                              System.Windows.MessageBoxImage.Question);

                    if (windowResult == System.Windows.MessageBoxResult.Yes)
                    {
                        // The controller reports success as a bool, which chooses between the pass
                        // and fail messages.
                        if (m_Win.GetController().SetClientParameters(clientParams))
                        {
                            System.Windows.MessageBox.Show((string)m_Win.FindResource("PopupMessageBackupDataToJacoPass"),
                                                           (string)m_Win.FindResource("PopupMessageInformation"),
                                                           System.Windows.MessageBoxButton.OK,
                                                           System.Windows.MessageBoxImage.Information);
                        }
                        else
                        {
                            System.Windows.MessageBox.Show((string)m_Win.FindResource("PopupMessageBackupDataToJacoFail"),
                                                           (string)m_Win.FindResource("PopupMessageErreur"),
                                                           System.Windows.MessageBoxButton.OK,
                                                           System.Windows.MessageBoxImage.Error);
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                // Same error dialog as in UpdateData, with the call stack offered on Yes.
                System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show("An error occurred ! [CPageClientConfigs::ButtonClientConfigsRecord_Click] - Show callstack ? " + exception.ToString(),
                                                                                        "Error Message",
                                                                                        System.Windows.MessageBoxButton.YesNo,
                                                                                        System.Windows.MessageBoxImage.Exclamation);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    System.Windows.MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information",
                                                                            System.Windows.MessageBoxButton.OK,
                                                                            System.Windows.MessageBoxImage.Information);
                }
            }
        }

        #endregion

        #region UI events

        /// <summary>
        /// Rewrites the owner text on every change with accented letters replaced, e.g. "Hôpital"
        /// becomes "Hopital"; the rewritten text has no accents left, so a further pass changes
        /// nothing.
        /// </summary>
        private void textBoxParamProprietaire_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                textBoxParamProprietaire.Text = CUtils.ConvertRemoveAccentuation(textBoxParamProprietaire.Text);
            }
            catch (Exception exception)
            {
                System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show("An error occurred ! [CPageClientConfigs::ButtonClientConfigsRecord_Click] - Show callstack ? " + exception.ToString(),
                                                                                        "Error Message",
                                                                                        System.Windows.MessageBoxButton.YesNo,
                                                                                        System.Windows.MessageBoxImage.Exclamation);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    System.Windows.MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information",
                                                                            System.Windows.MessageBoxButton.OK,
                                                                            System.Windows.MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Same accent replacement for the organization text.
        /// </summary>
        private void textBoxParamOrganisation_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                textBoxParamOrganisation.Text = CUtils.ConvertRemoveAccentuation(textBoxParamOrganisation.Text);
            }
            catch (Exception exception)
            {
                System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show("An error occurred ! [CPageClientConfigs::ButtonClientConfigsRecord_Click] - Show callstack ? " + exception.ToString(),
                                                                                        "Error Message",
                                                                                        System.Windows.MessageBoxButton.YesNo,
                                                                                        System.Windows.MessageBoxImage.Exclamation);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    System.Windows.MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information",
                                                                            System.Windows.MessageBoxButton.OK,
                                                                            System.Windows.MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Same accent replacement for the client number text.
        /// </summary>
        private void textBoxParamNumClient_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                textBoxParamNumClient.Text = CUtils.ConvertRemoveAccentuation(textBoxParamNumClient.Text);
            }
            catch (Exception exception)
            {
                System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show("An error occurred ! [CPageClientConfigs::ButtonClientConfigsRecord_Click] - Show callstack ? " + exception.ToString(),
                                                                                        "Error Message",
                                                                                        System.Windows.MessageBoxButton.YesNo,
                                                                                        System.Windows.MessageBoxImage.Exclamation);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    System.Windows.MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information",
                                                                            System.Windows.MessageBoxButton.OK,
                                                                            System.Windows.MessageBoxImage.Information);
                }
            }
        }

        #endregion
    }
}
