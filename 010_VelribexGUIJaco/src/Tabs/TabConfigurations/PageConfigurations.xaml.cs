/*
 * Loads the arm's client configuration and spasm filter from the controller held by the main
 * window into the page's controls, lets the user edit them, and writes them back in two separate
 * groups. UpdateData fills every control and sets m_flagIsInitDone, which the angular and
 * cartesian radio handlers check before they send any mode change to the controller. The retract
 * position lives in two managers: a single angle in m_SimpleRetractManager, and an ordered, capped
 * list of joint positions in m_ComplexRetractManager that the list-box buttons edit in place and
 * UpdateList redraws. ButtonSendPositionningData_Click saves retract, handedness and finger
 * options, while buttonSendConfigCTRL_Click saves speed, sensitivity, drinking mode and the spasm
 * filter. Every handler catches its own exceptions and offers a call stack in a message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.GUI.Jaco.Tabs.TabConfigurations.RetractPosition;
using Velribex.GUI.Jaco.Tabs.TabConfigurations.Mapping;

namespace Velribex.GUI.Jaco.Tabs.TabConfigurations
{
    /// <summary>
    /// Interaction logic for PageConfigurations.xaml
    /// </summary>
    public partial class CPageConfigurations : Page
    {
        /// <summary>
        /// Owning window; every controller call, the communication check and the localized message
        /// strings go through it.
        /// </summary>
        private CMainWindow m_Win;
        /// <summary>
        /// Holds the single retract angle used when the advanced checkbox is off, and draws its own
        /// image onto this page.
        /// </summary>
        private CSimpleRetractPositionManager m_SimpleRetractManager;
        /// <summary>
        /// Ordered list of recorded joint positions for the advanced retract, capped at
        /// MaxPosition; handlers edit RetractPositions directly and then call UpdateList to redraw
        /// the list box.
        /// </summary>
        private CComplexRetractPositionManager m_ComplexRetractManager;
        /// <summary>
        /// Set when a save changes the handedness. It is cleared only after a successful save has
        /// shown the reboot message, so after a failed save it stays set for the next one.
        /// </summary>
        private bool m_JacoNeedReboot = false;
        /// <summary>
        /// False until InitializeConfigurations completes once. The radio-button handlers ignore
        /// Checked events until then, so setting the buttons from stored data during the first load
        /// sends no control-mode command.
        /// </summary>
        private bool m_flagIsInitDone = false;

        /// <summary>
        /// Takes the main window and creates both retract managers empty; no data is read until
        /// UpdateData is called.
        /// </summary>
        public CPageConfigurations(CMainWindow win)
        {
            this.m_Win = win;
            this.m_SimpleRetractManager = new CSimpleRetractPositionManager();
            this.m_ComplexRetractManager = new CComplexRetractPositionManager();

            InitializeComponent();
        }

        /// <summary>
        /// Public refresh that reloads every control from the controller. The radio handlers also
        /// call it to put the buttons back when the controller refuses a mode change.
        /// </summary>
        public void UpdateData()
        {
            InitializeConfigurations();
        }

        /// <summary>
        /// Copies each field of the client parameters and spasm filter into its control.
        /// Out-of-range values are skipped, so the matching slider keeps its previous position.
        /// </summary>
        private void InitializeConfigurations()
        {
            try
            {
                // Without communication the controller is not queried at all, so the page keeps
                // its last values and m_flagIsInitDone is not changed.
                if (m_Win.CommunicationIsEnabled() == false)
                    return;

                // Each send handler fetches this same kind of object again, edits its own fields
                // and writes it back.
                CClientConfigurations jacoConfig = m_Win.GetController().GetClientParameters();
                CSpasmFilter spasmFilter = m_Win.GetController().GetSpasmFilter();

                CJacoStructures.ArmLaterality laterality = jacoConfig.Laterality;

                // Both the list box and the manager's list are cleared before reloading, so
                // positions from an earlier load are not appended a second time.
                listBoxAdvanceRetractPositions.Items.Clear();
                this.m_ComplexRetractManager.RetractPositions.Clear();

                // The simple angle is loaded even when advanced mode is active, so turning the
                // checkbox off shows the stored angle.
                this.m_SimpleRetractManager.SetActiveImage(jacoConfig.AngleRetractedPosition, this);

                // When the controller returns no list, the advanced checkbox and the complex-mode
                // buttons keep whatever state they had.
                if (jacoConfig.RetractPositions != null)
                {
                    // Set activation mode
                    if (jacoConfig.ComplexRetractActive == 1)
                    {
                        // The handler is called directly because assigning IsChecked raises
                        // Checked only when the value changes. The direct call makes the button
                        // states follow ComplexRetractActive even when the checkbox already shows
                        // that value.
                        checkBoxCfgPosAdvEnable_Checked(null, null);
                        checkBoxCfgPosAdvEnable.IsChecked = true;
                        m_RadioButtonAngular.IsEnabled = true;
                        m_RadioButtonCartesian.IsEnabled = true;
                    }
                    else
                    {
                        checkBoxCfgPosAdvEnable_Unchecked(null, null);
                        checkBoxCfgPosAdvEnable.IsChecked = false;
                    }

                    // Set complex retract positions
                    this.m_ComplexRetractManager.SetRetracPositionList(jacoConfig.RetractPositions, jacoConfig.RetractPositions.Count);
                    // The list box is filled only after the mode is set, and from the manager's
                    // list rather than directly from jacoConfig.
                    this.m_ComplexRetractManager.UpdateList(this);
                }

                // Finger inversion is stored as an integer: only 1 checks the box and any other
                // value clears it. The pre-programmed-position flag below follows the same rule.
                if (jacoConfig.Fingers2and3inverted == 1)
                {
                    checkBoxFingesrOption.IsChecked = true;
                }
                else
                {
                    checkBoxFingesrOption.IsChecked = false;
                }

                if (jacoConfig.DeletePreProgrammedPositionsAtRetract == 1)
                {
                    checkBoxDeletePreProgrammedPositionsAtRetract.IsChecked = true;
                }
                else
                {
                    checkBoxDeletePreProgrammedPositionsAtRetract.IsChecked = false;
                }


                // Any laterality other than Right selects the left-handed button.
                if (laterality == CJacoStructures.ArmLaterality.RightHandedness)
                {
                    radioButtonDroitier.IsChecked = true;
                }
                else
                {
                    radioButtonGaucher.IsChecked = true;
                }

                // The slider shows the stored height times 100, rounded, which its label prints as
                // cm: 0.25 becomes 25. Values outside 0 to 10 are skipped and the slider keeps its
                // current value.
                if (jacoConfig.DrinkingHeight <= 10.0f && jacoConfig.DrinkingHeight >= 0.0f)
                    sliderDrinkingModeHeight.Value = Math.Round(jacoConfig.DrinkingHeight * 100.0f, 0);

                // Distance uses the same scaling but is accepted only from 0 to 6; 0.4 becomes 40.
                if (jacoConfig.DrinkingDistance <= 6.0f && jacoConfig.DrinkingDistance >= 0.0f)
                    sliderDrinkingModeDistance.Value = Math.Round(jacoConfig.DrinkingDistance * 100.0f, 0);

                // Max speed is shown as text holding the stored value times 100, so 0.15 shows as
                // 15. Setting Text raises TextBoxParamMaxSpeed_TextChanged, which validates it at
                // once.
                textBoxParamVitesseMaxPermise.Text = "" + (jacoConfig.MaxLinearSpeed * 100.0f);
                // Sensitivity has only an upper bound of 1000; anything above it leaves the slider
                // unchanged.
                if (jacoConfig.Sensibility <= CThreshold.SENSIBILITY_UPPER)
                    sliderParamSensibilite.Value = jacoConfig.Sensibility;

                // The spasm filter level goes straight to the slider; only an ActivationStatus of
                // 1 checks the box.
                this.sliderSpasmFilter.Value = spasmFilter.Level;
                if (spasmFilter.ActivationStatus == 1)
                {
                    checkBoxSpasmFilter.IsChecked = true;
                }
                else
                {
                    checkBoxSpasmFilter.IsChecked = false;
                }

                // Reached only when no step above threw, so an exception before the first complete
                // load leaves the radio handlers inactive.
                this.m_flagIsInitDone = true;
            }
            catch (Exception ex)
            {
                // Every handler in this page reports failures the same way: the exception text in
                // a Yes/No box, then, on Yes, a second box with CUtils.GetCallStackInfos. Controls
                // keep whatever the handler had set before the exception.
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::InitializeConfigurations] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Turns the page's controls on or off together. The two retract labels always follow the
        /// advanced checkbox, whatever enable is. Reads IsChecked.Value, so the checkbox must hold
        /// true or false when this runs.
        /// </summary>
        public void Enable(bool enable)
        {
            try
            {
                // Client configurations
                this.radioButtonDroitier.IsEnabled = enable;
                this.radioButtonGaucher.IsEnabled = enable;
                this.labelPositionRetracteSimple.IsEnabled = !this.checkBoxCfgPosAdvEnable.IsChecked.Value;
                this.labelPositionRetracteAdvance.IsEnabled = this.checkBoxCfgPosAdvEnable.IsChecked.Value;

                this.checkBoxCfgPosAdvEnable.IsEnabled = enable;

                this.labelDrinkingMode.IsEnabled = enable;

                // On true, only the simple-retract controls are set here, and they are usable only
                // while the advanced checkbox is off. The complex-list buttons keep the state
                // ManageAdvRetractMode gave them.
                if (enable == true)
                { 
                    this.labelDegreRetract.IsEnabled = !this.checkBoxCfgPosAdvEnable.IsChecked.Value;
                    this.buttonRetractDOWN.IsEnabled = !this.checkBoxCfgPosAdvEnable.IsChecked.Value;
                    this.buttonRetractUP.IsEnabled = !this.checkBoxCfgPosAdvEnable.IsChecked.Value;

                }
                else
                {
                    // Disabling also turns off the four complex-list buttons, which the enabled
                    // branch does not touch.
                    this.labelDegreRetract.IsEnabled = enable;
                    this.buttonRetractDOWN.IsEnabled = enable;
                    this.buttonRetractUP.IsEnabled = enable;
                    this.buttonAddAdvanceRetractPosition.IsEnabled = enable;
                    this.buttonRemoveAdvanceRetractPosition.IsEnabled = enable;
                    this.buttonComplexRetractPositionMoveUp.IsEnabled = enable;
                    this.buttonComplexRetractPositionMoveDown.IsEnabled = enable;
                }


                // From here on every control simply follows enable.
                this.ButtonSendPositionningData.IsEnabled = enable;

                this.buttonSendConfigCTRL.IsEnabled = enable;
                this.buttonShowMappingWindow.IsEnabled = enable;
                this.labelPilotage.IsEnabled = enable;
                this.labelInfoClientVitesseMaxPermise.IsEnabled = enable;
                this.sliderParamSensibilite.IsEnabled = enable;
                this.labelInfoClientSensibilite.IsEnabled = enable;
                this.labelParamSensibilite2.IsEnabled = enable;
                this.textBoxParamVitesseMaxPermise.IsEnabled = enable;
                this.labelInfoClientDrinkingHeightMode.IsEnabled = enable;
                this.labelDrinkingModeHeightValue.IsEnabled = enable;
                this.sliderDrinkingModeHeight.IsEnabled = enable;
                this.labelInfoClientDrinkingDistanceMode.IsEnabled = enable;
                this.labelDrinkingModeDistanceValue.IsEnabled = enable;
                this.sliderDrinkingModeDistance.IsEnabled = enable;
                this.sliderSpasmFilter.IsEnabled = enable;
                this.labelSpasmFilter.IsEnabled = enable;
                this.labelSpasmLevel.IsEnabled = enable;
                this.labelSpasmLevelValue.IsEnabled = enable;
                this.checkBoxFingesrOption.IsEnabled = enable;
                this.checkBoxDeletePreProgrammedPositionsAtRetract.IsEnabled = enable;
                this.checkBoxSpasmFilter.IsEnabled = enable;
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::Enable] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Steps the simple retract angle up through the manager, which also updates the page's
        /// image. Nothing is sent until ButtonSendPositionningData_Click.
        /// </summary>
        private void ButtonRetractUP_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_Win.CommunicationIsEnabled() == true)
                {
                    this.m_SimpleRetractManager.UpdateRetractPosition(true, this);
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::ButtonRetractUP_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Same as ButtonRetractUP_Click, with the step in the other direction.
        /// </summary>
        private void ButtonRetractDOWN_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_Win.CommunicationIsEnabled() == true)
                {
                    this.m_SimpleRetractManager.UpdateRetractPosition(false, this);
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::ButtonRetractDOWN_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Called both by the checkbox and directly by InitializeConfigurations with null
        /// arguments; ManageAdvRetractMode does not use them.
        /// </summary>
        private void checkBoxCfgPosAdvEnable_Checked(object sender, RoutedEventArgs e)
        {
            ManageAdvRetractMode(true);
        }

        private void checkBoxCfgPosAdvEnable_Unchecked(object sender, RoutedEventArgs e)
        {
            ManageAdvRetractMode(false);
        }

        /// <summary>
        /// Enables the four list buttons and the two control-mode radio buttons only when
        /// communication is on and modeEnabled is true; in every other case all six are disabled.
        /// The radio selection is read from the controller, not kept by the page.
        /// </summary>
        private void ManageAdvRetractMode(bool modeEnabled)
        {
            try
            {
                if (m_Win.CommunicationIsEnabled() == true && modeEnabled == true)
                {
                    this.buttonAddAdvanceRetractPosition.IsEnabled = modeEnabled;
                    this.buttonRemoveAdvanceRetractPosition.IsEnabled = modeEnabled;
                    this.buttonComplexRetractPositionMoveUp.IsEnabled = modeEnabled;
                    this.buttonComplexRetractPositionMoveDown.IsEnabled = modeEnabled;
                    this.m_RadioButtonCartesian.IsEnabled = modeEnabled;
                    this.m_RadioButtonAngular.IsEnabled = modeEnabled;
                    // Checking a radio button that was not checked raises its Checked handler.
                    // After the first load, that handler sends the same mode back to the
                    // controller.
                    if (m_Win.GetController().IsCartesianModeActive())
                    {   // Cartesian mode
                        this.m_RadioButtonCartesian.IsChecked = true;
                        this.m_RadioButtonAngular.IsChecked = false;
                    }
                    else
                    {   // Angular mode
                        this.m_RadioButtonCartesian.IsChecked = false;
                        this.m_RadioButtonAngular.IsChecked = true;
                    }
                }
                else
                {
                    this.buttonAddAdvanceRetractPosition.IsEnabled = false;
                    this.buttonRemoveAdvanceRetractPosition.IsEnabled = false;
                    this.buttonComplexRetractPositionMoveUp.IsEnabled = false;
                    this.buttonComplexRetractPositionMoveDown.IsEnabled = false;
                    this.m_RadioButtonCartesian.IsEnabled = false;
                    this.m_RadioButtonAngular.IsEnabled = false;
                }

                // Enable(true) runs in every case. Toggling the checkbox therefore turns the rest
                // of the page on even if it was disabled, and sets the simple-retract buttons to
                // the opposite of the checkbox.
                Enable(true);
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::ManageAdvRetractMode] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Records the arm's current joint angles as a new retract position. With a row selected,
        /// the position is inserted just after it: with index 2 selected it goes to index 3 and the
        /// old item 3 moves to 4. With no selection it is appended. Once the list holds MaxPosition
        /// entries, the add is refused with a warning.
        /// </summary>
        private void buttonAddAdvanceRetractPosition_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_Win.CommunicationIsEnabled() == true)
                {
                    // The joint angles are read before the capacity check, so the controller is
                    // queried even when the add is refused.
                    CUserPosition userPosition = new CUserPosition();
                    userPosition.AnglesJoints = m_Win.GetController().GetJointPositions();

                    if (this.m_ComplexRetractManager.RetractPositions.Count < this.m_ComplexRetractManager.MaxPosition)
                    {
                        if (this.listBoxAdvanceRetractPositions.SelectedIndex != -1)
                            this.m_ComplexRetractManager.RetractPositions.Insert(this.listBoxAdvanceRetractPositions.SelectedIndex + 1, userPosition);
                        else
                            this.m_ComplexRetractManager.RetractPositions.Add(userPosition);

                        this.m_ComplexRetractManager.UpdateList(this);
                        // Clearing the selection makes the next add append unless the user picks a
                        // row again.
                        this.listBoxAdvanceRetractPositions.UnselectAll();
                    }
                    else
                    {
                        MessageBox.Show("You have reached the maximum number of positions you can add.", "Warning !", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::buttonAddAdvanceRetractPosition_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Removes the selected position from the manager's list and redraws; without a selection
        /// only a warning is shown. Changes stay local until ButtonSendPositionningData_Click sends
        /// them.
        /// </summary>
        private void buttonRemovePosition_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_Win.CommunicationIsEnabled() == true)
                {
                    if (this.listBoxAdvanceRetractPositions.SelectedIndex != -1)
                    {
                        if (this.listBoxAdvanceRetractPositions.SelectedIndex >= 0)
                        {
                            if (this.m_ComplexRetractManager.RetractPositions.Count >= this.listBoxAdvanceRetractPositions.SelectedIndex)
                            {
                                this.m_ComplexRetractManager.RetractPositions.RemoveAt(this.listBoxAdvanceRetractPositions.SelectedIndex);

                                // The list box is redrawn from the manager and left unselected, so
                                // another removal needs a new selection.
                                this.m_ComplexRetractManager.UpdateList(this);
                                this.listBoxAdvanceRetractPositions.UnselectAll();
                            }
                            else
                            {
                                MessageBox.Show("You have reached the maximum number of positions you can remove.", "Warning !", MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("First, select a position to remove.", "Warning !", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::buttonRemovePosition_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Swaps the selected position with the one above it and keeps the moved item selected. The
        /// first item swaps with the last instead: A,B,C,D with index 0 selected becomes D,B,C,A
        /// with index 3 selected. Indices come from the list box, so its items must match
        /// RetractPositions one for one.
        /// </summary>
        private void buttonComplexRetractPositionMoveUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_Win.CommunicationIsEnabled() == true && this.listBoxAdvanceRetractPositions.SelectedIndex != -1)
                {
                    int newSelectedIndex = 0;

                    if (this.listBoxAdvanceRetractPositions.SelectedIndex > 0)
                    {
                        CUserPosition pos1 = this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex - 1];
                        this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex - 1] = this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex];
                        this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex] = pos1;

                        // The new index is taken from SelectedIndex before UpdateList redraws the
                        // list, and applied after it.
                        newSelectedIndex = this.listBoxAdvanceRetractPositions.SelectedIndex - 1;
                        this.m_ComplexRetractManager.UpdateList(this);
                    }
                    else
                    {
                        // Rotation list
                        CUserPosition pos1 = this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.Items.Count - 1];
                        this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.Items.Count - 1] = this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex];
                        this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex] = pos1;

                        newSelectedIndex = this.listBoxAdvanceRetractPositions.Items.Count - 1;
                        this.m_ComplexRetractManager.UpdateList(this);
                    }
                    // Select modified item
                    this.listBoxAdvanceRetractPositions.SelectedIndex = newSelectedIndex;
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::buttonComplexRetractPositionMoveUp_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Mirror of the move-up handler: the selected item swaps with the one below, and the last
        /// item swaps with the first. A,B,C,D with index 3 selected becomes D,B,C,A with index 0
        /// selected.
        /// </summary>
        private void buttonComplexRetractPositionMoveDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_Win.CommunicationIsEnabled() == true && this.listBoxAdvanceRetractPositions.SelectedIndex != -1)
                {
                    int newSelectedIndex = 0;

                    if (this.listBoxAdvanceRetractPositions.SelectedIndex < this.listBoxAdvanceRetractPositions.Items.Count - 1)
                    {
                        CUserPosition pos1 = this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex + 1];
                        this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex + 1] = this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex];
                        this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex] = pos1;

                        newSelectedIndex = this.listBoxAdvanceRetractPositions.SelectedIndex + 1;
                        this.m_ComplexRetractManager.UpdateList(this);
                    }
                    else
                    {
                        // Rotation list
                        CUserPosition pos1 = this.m_ComplexRetractManager.RetractPositions[0];
                        this.m_ComplexRetractManager.RetractPositions[0] = this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex];
                        this.m_ComplexRetractManager.RetractPositions[this.listBoxAdvanceRetractPositions.SelectedIndex] = pos1;

                        newSelectedIndex = 0;
                        this.m_ComplexRetractManager.UpdateList(this);
                    }
                    // Select modified item
                    this.listBoxAdvanceRetractPositions.SelectedIndex = newSelectedIndex;
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::buttonComplexRetractPositionMoveUp_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Sends the retract, handedness, finger-inversion and pre-programmed-position options. It
        /// starts from the current client parameters and changes only these fields, so speed,
        /// sensitivity and drinking values keep the controller's values.
        /// </summary>
        private void ButtonSendPositionningData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_Win.CommunicationIsEnabled() == true)
                {
                    // In advanced mode, a list of zero or one position makes the handler return
                    // before any confirmation, with no message and nothing sent.
                    if (this.checkBoxCfgPosAdvEnable.IsChecked.Value == true &&
                        this.listBoxAdvanceRetractPositions.Items.Count <= 1)
                        return;

                    // Starts as Left and becomes Right only when the right-handed button is
                    // checked. It holds the laterality chosen on the page, which is compared below
                    // with the stored one.
                    CJacoStructures.ArmLaterality oldArmLaterality = CJacoStructures.ArmLaterality.LeftHandedness;

                    // Nothing is read or written until the user answers Yes to the localized
                    // confirmation.
                    MessageBoxResult result = MessageBox.Show((string)m_Win.FindResource("PopupMessageBackupDataToJacoQuestion"), (string)m_Win.FindResource("PopupMessageQuestion"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        CClientConfigurations jacoConfig = m_Win.GetController().GetClientParameters();

                        // Set retract position
                        if (this.checkBoxCfgPosAdvEnable.IsChecked.Value == false)
                        {
                            // Simple mode sends the manager's real angle and clears
                            // ComplexRetractActive; the stored complex list is left as the
                            // controller had it.
                            jacoConfig.AngleRetractedPosition = this.m_SimpleRetractManager.GetRealActiveAngleValue();
                            jacoConfig.ComplexRetractActive = 0;
                        }
                        else
                        {
                            // Advanced mode hands the manager's list to the configuration and sets
                            // ComplexRetractActive; the simple angle keeps its stored value.
                            jacoConfig.RetractPositions = this.m_ComplexRetractManager.RetractPositions;
                            jacoConfig.ComplexRetractActive = 1;
                        }

                        // Set laterality
                        if (this.radioButtonDroitier.IsChecked.Value == true)
                        {
                            oldArmLaterality = CJacoStructures.ArmLaterality.RightHandedness;
                        }

                        // Only an actual change of handedness marks the arm for a reboot; sending
                        // the same side again does not.
                        if (oldArmLaterality != jacoConfig.Laterality)
                        {
                            jacoConfig.Laterality = oldArmLaterality;
                            this.m_JacoNeedReboot = true;
                        }

                        // Set fingers inversion
                        if (this.checkBoxFingesrOption.IsChecked.Value == true)
                        {
                            jacoConfig.Fingers2and3inverted = 1;
                        }
                        else
                        {
                            jacoConfig.Fingers2and3inverted = 0;
                        }

                        // Set deletion of pre-programmed positions at retract
                        if (this.checkBoxDeletePreProgrammedPositionsAtRetract.IsChecked.Value == true)
                        {
                            jacoConfig.DeletePreProgrammedPositionsAtRetract = 1;
                        }
                        else
                        {
                            jacoConfig.DeletePreProgrammedPositionsAtRetract = 0;
                        }

                        // Save all work
                        bool pass = m_Win.GetController().SetClientParameters(jacoConfig);

                        // Test result
                        if (pass == true)
                        {
                            // Message texts come from the window's resources by key; the success
                            // and failure keys are shared with buttonSendConfigCTRL_Click.
                            MessageBox.Show((string)m_Win.FindResource("PopupMessageRetractPositionpdatedPass"), (string)m_Win.FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Information);
                            // The reboot notice follows the success message and then clears the
                            // flag, so it appears once per change.
                            if (this.m_JacoNeedReboot == true)
                            {
                                MessageBox.Show((string)"Reboot your Jaco !", (string)m_Win.FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Information);
                                this.m_JacoNeedReboot = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show((string)m_Win.FindResource("PopupMessageRetractPositionpdatedFail"), (string)m_Win.FindResource("PopupMessageAttention"), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::ButtonSendNewRetract_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);

                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Validates the max-speed text on every edit. Values below 4 or above 20 show
        /// imageMaxSpeedWarning, which buttonSendConfigCTRL_Click checks before sending: 25 shows
        /// it and blocks the send, while 15 hides it.
        /// </summary>
        private void TextBoxParamMaxSpeed_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // Text that fails CUtils.IsNumericNotDecimal is replaced by 4; that assignment
                // raises this handler again with the new text.
                if (CUtils.IsNumericNotDecimal(this.textBoxParamVitesseMaxPermise.Text) == false)
                    this.textBoxParamVitesseMaxPermise.Text = "4";

                int tmpVal = Convert.ToInt32(this.textBoxParamVitesseMaxPermise.Text);

                if (tmpVal < 4 || tmpVal > 20)
                {
                    this.imageMaxSpeedWarning.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.imageMaxSpeedWarning.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::TextBoxParamMaxSpeed_TextChanged] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                // After an error, for example a number too large for Convert.ToInt32, the text
                // falls back to 4.
                this.textBoxParamVitesseMaxPermise.Text = "4";
            }
        }

        /// <summary>
        /// Shows the sensitivity slider as a whole-number percentage, truncated, so 42.7 shows as
        /// 42%. The null check skips events raised before the label exists.
        /// </summary>
        private void SliderParamSensibility_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.labelParamSensibilite2 != null)
                {
                    this.labelParamSensibilite2.Content = "" + (int)sliderParamSensibilite.Value + "%";
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::SliderParamSensibility_ValueChanged] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Shows the height slider in whole centimetres, truncated. buttonSendConfigCTRL_Click
        /// sends from the slider value, not from this label.
        /// </summary>
        private void SliderDrinkingModeHeight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderDrinkingModeHeight != null)
                {
                    this.labelDrinkingModeHeightValue.Content = (int)sliderDrinkingModeHeight.Value + " cm";
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::SliderDrinkingModeHeight_ValueChanged] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Same display rule as the height slider, for the drinking distance.
        /// </summary>
        private void SliderDrinkingModeDistance_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderDrinkingModeDistance != null)
                {
                    this.labelDrinkingModeDistanceValue.Content = (int)sliderDrinkingModeDistance.Value + " cm";
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::SliderDrinkingModeDistance_ValueChanged] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Sends speed, sensitivity, drinking mode and the spasm filter after a Yes confirmation,
        /// and does nothing while the max-speed warning is visible. Like the retract send, it
        /// starts from the current client parameters and overwrites only its own fields.
        /// </summary>
        private void buttonSendConfigCTRL_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.imageMaxSpeedWarning.Visibility != System.Windows.Visibility.Visible)
                {
                    MessageBoxResult result = MessageBox.Show((string)m_Win.FindResource("PopupMessageBackupDataToJacoQuestion"), (string)m_Win.FindResource("PopupMessageQuestion"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        CClientConfigurations jacoConfig = m_Win.GetController().GetClientParameters();

                        // The text is divided by 100, and the angular limit is derived from the
                        // result. Text 15 gives MaxLinearSpeed 0.15 and MaxAngularSpeed 0.15 /
                        // 0.15 * 0.6 = 0.6; text 10 gives 0.1 and 0.4.
                        jacoConfig.MaxLinearSpeed = (float)Convert.ToDecimal(this.textBoxParamVitesseMaxPermise.Text) / 100f;
                        jacoConfig.MaxAngularSpeed = jacoConfig.MaxLinearSpeed / 0.15f * 0.6f;
                        jacoConfig.Sensibility = (float)Convert.ToDecimal(sliderParamSensibilite.Value);
                        // A new filter object is built from the slider and checkbox instead of
                        // reading the controller's current one.
                        CSpasmFilter spasmFilter = new CSpasmFilter();

                        // If values are realistic save it
                        if (this.labelDrinkingModeHeightValue.Content != null)
                            jacoConfig.DrinkingHeight = (float)Convert.ToDecimal((int)this.sliderDrinkingModeHeight.Value) / 100.0f;

                        // Each drinking value is the slider value truncated to an integer and
                        // divided by 100, the inverse of the load: slider 25.7 becomes 25 and is
                        // sent as 0.25. It is written only while the matching label has content.
                        if (this.labelDrinkingModeDistanceValue.Content != null)
                            jacoConfig.DrinkingDistance = (float)Convert.ToDecimal((int)this.sliderDrinkingModeDistance.Value) / 100.0f;

                        // Level is the slider value truncated to an int; ActivationStatus is 1
                        // only when the checkbox is checked.
                        spasmFilter.Level = (int)this.sliderSpasmFilter.Value;
                        if (this.checkBoxSpasmFilter.IsChecked == true)
                        {
                            spasmFilter.ActivationStatus = 1;
                        }
                        else
                        {
                            spasmFilter.ActivationStatus = 0;
                        }

                        // Save all work
                        bool passConfig = m_Win.GetController().SetClientParameters(jacoConfig);
                        // Both writes are attempted even if the first fails; success is reported
                        // only when both return true.
                        bool passSpasmFilter = m_Win.GetController().SetSpasmFilter(spasmFilter);

                        // Test result
                        if (passConfig == true && passSpasmFilter == true)
                        {
                            MessageBox.Show((string)m_Win.FindResource("PopupMessageRetractPositionpdatedPass"), (string)m_Win.FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            MessageBox.Show((string)m_Win.FindResource("PopupMessageRetractPositionpdatedFail"), (string)m_Win.FindResource("PopupMessageAttention"), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::buttonSendConfigCTRL_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Opens the mapping editor as a modal dialog; this handler waits until it closes.
        /// </summary>
        private void buttonShowMappingWindow_Click(object sender, RoutedEventArgs e)
        {
            PageMappingConfiguration pageMappingConfig = new PageMappingConfiguration();
            pageMappingConfig.ShowDialog();
        }

        /// <summary>
        /// Switches the arm to cartesian control when the user selects it, but only after the first
        /// complete load. A refused switch calls UpdateData, which reads the mode again from the
        /// controller and puts the radio buttons back. On success the angular warning image and
        /// label are hidden.
        /// </summary>
        private void m_RadioButtonCartesian_Checked(object sender, RoutedEventArgs e)
        {
            if (this.m_flagIsInitDone == true)
            {
                try
                {
                    // Returns early while the warning label is still null, so events raised before
                    // that element exists do not reach the controller.
                    if (this.m_labelWarningAngular != null)
                    {
                        if (m_Win.GetController().SetCartesianControl() == false)
                        {
                            UpdateData();
                        }
                        else
                        {
                            this.m_ImageWarningAngular.Visibility = Visibility.Hidden;
                            this.m_labelWarningAngular.Visibility = Visibility.Hidden;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::m_RadioButtonCartesian_Checked] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (result == MessageBoxResult.Yes)
                    {
                        MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart for angular control: on success it shows the angular warning image and
        /// label, and on refusal it reloads the page through UpdateData.
        /// </summary>
        private void m_RadioButtonAngular_Checked(object sender, RoutedEventArgs e)
        {
            if (this.m_flagIsInitDone == true)
            {
                try
                {
                    if (this.m_labelWarningAngular != null)
                    {
                        if (m_Win.GetController().SetAngularControl() == false)
                        {
                            UpdateData();
                        }
                        else
                        {
                            this.m_ImageWarningAngular.Visibility = Visibility.Visible;
                            this.m_labelWarningAngular.Visibility = Visibility.Visible;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::m_RadioButtonAngular_Checked] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (result == MessageBoxResult.Yes)
                    {
                        MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the spasm filter level as a whole number, truncated from the slider value.
        /// </summary>
        private void sliderSpasmFilter_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (this.sliderSpasmFilter != null)
                {
                    this.labelSpasmLevelValue.Content = (int)sliderSpasmFilter.Value;
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::SliderDrinkingModeDistance_ValueChanged] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Nothing runs on load; the controls are filled only when UpdateData is called.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
