/*
 * Backs the protection-zone settings page: it reads the arm's current hand position, turns four
 * distances, a thickness slider and a speed slider into two nested box zones around that point,
 * and sends them to the arm through the main window's controller. The order of use matters: Get
 * position stores the position in m_CartesianInfo and is the only place that enables the entry
 * widgets and Send data, so Send data always works from the last position read. The page's own
 * Enable turns the entry widgets off again. Erase all zones clears the entries and does the same.
 * UpdateData refreshes the active-zone count, which decides whether Get position is allowed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Util;



namespace Velribex.GUI.Jaco.Tabs.TabProtectionZones
{
    /// <summary>
    /// CPageProtectionZones
    /// </summary>
    public partial class CPageProtectionZones : Page
    {
        #region Attributes Definition

        /// <summary>
        /// Owning window. Every controller call and every FindResource lookup for message text goes
        /// through it.
        /// </summary>
        private CMainWindow m_Win;
        /// <summary>
        /// Hand position captured by Get position and read later by Send data. It stays null until
        /// Get position succeeds. Send data starts disabled in the markup, so it cannot run before
        /// this field is set.
        /// </summary>
        private CCartesianInfo m_CartesianInfo;
       

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="win">Windows</param>
        public CPageProtectionZones(CMainWindow win)
        {
            try
            {
                // If InitializeComponent throws, the assignment below is skipped and m_Win stays
                // null. UpdateData checks for that.
                InitializeComponent();
                
                m_Win = win;
            }
            catch (Exception e)
            {
                MessageBoxResult result1 = MessageBox.Show("An error occurred ! [CPageProtectionZones::Constructor] - Show callstack ? " + e, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result1 == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }

        }


        #endregion 

        #region Functions (new & override)

        /// <summary>
        /// Update all Data
        /// </summary>
        public void UpdateData()
        {
            try
            {
               
                // Does nothing until the page has a window and communication is enabled. The count
                // label and slider minimum then keep their markup defaults of "0" and 0.
                if( m_Win != null && m_Win.CommunicationIsEnabled() ) 
                {
                    // The active-zone count read from the arm is shown in labelNbZoneInfo. Get
                    // position parses that label later to decide whether a new position may be
                    // taken.
                    CZoneList zl = m_Win.GetController().GetZoneConfigurationsFromJaco();

                    labelNbZoneInfo.Content = zl.NbZoneActive;

                    CClientConfigurations clConfigs = m_Win.GetController().GetClientParameters();
                 
                    // Sets the speed slider's minimum so the lowest percentage gives a linear
                    // speed of 0.04 in MaxLinearSpeed's units. For example, with MaxLinearSpeed
                    // 0.2 the minimum is 0.04 / 0.2 * 100 = 20 %, and Send data turns 20 % back
                    // into 0.2 * 20 / 100 = 0.04.
                    sliderProtectionZonesTabSimpleZoneSpeed.Minimum = (double)(0.04f / clConfigs.MaxLinearSpeed * 100);
                    sliderProtectionZonesTabSimpleZoneSpeed.Maximum = 100;

                }
            }
            catch (Exception e)
            {
                MessageBoxResult result1 = MessageBox.Show("An error occurred ! [CPageProtectionZones::UpdateData] - Show callstack ? " + e, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result1 == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }

        }

        /// <summary>
        /// Enable all Widget
        /// </summary>
        /// <param name="enable">boolean true or false</param>
        public void Enable(bool enable)
        {
            try
            {
               
                // These widgets follow the enable flag both ways. The zone entry widgets in the
                // block below are only switched off here; only Get position switches them back on.
                buttonProtectionZonesTabSimpleShowViewer.IsEnabled = enable;
                buttonProtectionZonesTabSimpleGetPos.IsEnabled = enable;
                buttonProtectionZonesTabSimpleEraseAllZone.IsEnabled = enable;
                labelProtectionZonesTabSimpleMouth.IsEnabled = enable;
                labelProtectionZonesTabSimplePos1.IsEnabled = enable;
                labelProtectionZonesTabSimplePos1unit.IsEnabled = enable;
                labelProtectionZonesTabSimplePos2.IsEnabled = enable;
                labelProtectionZonesTabSimplePos2unit.IsEnabled = enable;
                labelProtectionZonesTabSimplePos3.IsEnabled = enable;
                labelProtectionZonesTabSimplePos3unit.IsEnabled = enable;
                labelProtectionZonesTabSimplePos4.IsEnabled = enable;
                labelProtectionZonesTabSimplePos4unit.IsEnabled = enable;
                labelProtectionZonesTabSimpleZoneSpeed.IsEnabled = enable;
                labelProtectionZonesTabSimpleZoneThickness.IsEnabled = enable;
                label1.IsEnabled = enable;
                label2.IsEnabled = enable;
                label3.IsEnabled = enable;
                labelNbZoneInfo.IsEnabled = enable;

                // Disabling also locks Send data and every entry field, so a new Get position is
                // needed before zones can be sent again.
                if (enable == false)
                {
                    
                    buttonProtectionZonesTabSimpleSendData.IsEnabled = enable;
                    textBoxProtectionZonesTabSimpleVal1.IsEnabled = enable;
                    textBoxProtectionZonesTabSimpleVal2.IsEnabled = enable;
                    textBoxProtectionZonesTabSimpleVal3.IsEnabled = enable;
                    textBoxProtectionZonesTabSimpleVal4.IsEnabled = enable;
                    sliderProtectionZonesTabSimpleSZTickness.IsEnabled = enable;
                    sliderProtectionZonesTabSimpleZoneSpeed.IsEnabled = enable;
                    labelProtectionZonesTabSimpleSZTicknessData.IsEnabled = enable;
                    labelProtectionZonesTabSimpleZoneSpeedData.IsEnabled = enable;


                }

            }
            catch (Exception e)
            {
                MessageBoxResult result1 = MessageBox.Show("An error occurred ! [CPageProtectionZones::Enable] - Show callstack ? " + e, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result1 == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            
        }

        #region Action Function

        #region Button


        private void buttonProtectionZonesTabSimpleShowViewer_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                // Reads the current zone list from the arm and opens it in a separate viewer
                // window. Any exception from the read or the window is caught and reported to the
                // user.
                ProtectionZoneViewer aPZViewer = new ProtectionZoneViewer(m_Win.GetController().GetZoneConfigurationsFromJaco());

                aPZViewer.Show();
                

            }
            catch (Exception ex)
            {
                MessageBoxResult result1 = MessageBox.Show("An error occurred ! [CPageProtectionZones::buttonProtectionZonesTabSimpleShowViewer_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result1 == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }

            }


        }
        
        private void ButtonProtectionZonesTabSimpleGetPos_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A new position is taken only while the label shows zero active zones. Otherwise
                // the user is told to delete the existing zones first. A label text that
                // Convert.ToInt32 cannot parse throws into the catch below.
                if (Convert.ToInt32(labelNbZoneInfo.Content.ToString()) == 0)
                {

                    // The position is kept in the field so Send data can later build the zones
                    // around this same point.
                    m_CartesianInfo = m_Win.GetController().GetCartesianCommand();

                    // Each coordinate is multiplied by 100 for the cm display and formatted with
                    // "{0:.##}", which keeps at most two decimals and no leading zero. For
                    // example, 0.2534 shows as "25.34" and 0.004 as ".4".
                    String str = "[";
                    str += (string.Format("{0:.##}", m_CartesianInfo.X * 100)) + "; ";
                    str += (string.Format("{0:.##}", m_CartesianInfo.Y * 100)) + "; ";
                    str += (string.Format("{0:.##}", m_CartesianInfo.Z * 100)) + "]";

                    textBoxProtectionZonesTabSimpleMouthPos.Text = str;

                    // This is the only place that enables Send data, both sliders, their value
                    // labels and the four distance boxes.
                    buttonProtectionZonesTabSimpleSendData.IsEnabled = true;
                    sliderProtectionZonesTabSimpleSZTickness.IsEnabled = true;
                    sliderProtectionZonesTabSimpleZoneSpeed.IsEnabled = true;
                    labelProtectionZonesTabSimpleSZTicknessData.IsEnabled = true;
                    labelProtectionZonesTabSimpleZoneSpeedData.IsEnabled = true;
                    textBoxProtectionZonesTabSimpleVal1.IsEnabled = true;
                    textBoxProtectionZonesTabSimpleVal2.IsEnabled = true;
                    textBoxProtectionZonesTabSimpleVal3.IsEnabled = true;
                    textBoxProtectionZonesTabSimpleVal4.IsEnabled = true;
                }
                else if (Convert.ToInt32(labelNbZoneInfo.Content.ToString()) != 0)
                {
                    MessageBox.Show("First, delete the existing protection zones.", (String)m_Win.FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result1 = MessageBox.Show("An error occurred ! [CPageProtectionZones::ButtonProtectionZonesTabSimpleGetPos_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result1 == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }

        }




        private void ButtonProtectionZonesTabSimpleSendData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing is built or sent unless the user answers Yes.
                MessageBoxResult result1 = MessageBox.Show((String)m_Win.FindResource("PopupMessageBackupDataToJacoQuestion"), (String)m_Win.FindResource("PopupMessageQuestion"), MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result1 == MessageBoxResult.Yes)
                {
                    // Recupere les max speeds
                    CClientConfigurations clConfigs = m_Win.GetController().GetClientParameters();

                    // Creation des zones de base XZ et XY
                    CZone zoneXZ, zoneXY;

                    // Variables of the points (XZ)
                    CPoint3d PointInterieurXZ = new CPoint3d();
                    // Corners of the inner zone. The first corner is declared on the line above.
                    CPoint3d PointAutreXZ = new CPoint3d();
                    CPoint3d PointInterieur_2XZ = new CPoint3d();
                    CPoint3d PointAutre_2XZ = new CPoint3d();                    
                    // Copy of the stored hand position. Every corner below is offset from it.
                    CPoint3d MiddlePoint= new CPoint3d();

                    // Height value given to both zones: the middle Z plus the Position 2 distance.
                    float m_pZThickness;

                    // Position 1 and Position 3 distances, converted from cm to the position's
                    // units by dividing by 100. The same holds for the next line.
                    float valBasXYZtoXY, valBasXYZtoXY_2;
                    // Position 2 and Position 4 distances, also divided by 100.
                    float valBasXYZtoXZ, valBasXYZtoXZ_2;

                    // Speeds given to the outer zone.
                    float vitesseTrans, vitesseAngul;
                    // Outer zone margin, the thickness slider value divided by 100.
                    float sztickness;

                    // Any box text that Convert.ToDecimal cannot parse, such as an empty box,
                    // throws in the conversions below. Control then goes to the catch, and nothing
                    // is sent.
                    MiddlePoint.X=m_CartesianInfo.X;
                    MiddlePoint.Y = m_CartesianInfo.Y;
                    MiddlePoint.Z = m_CartesianInfo.Z;


                    //Extraction des distances inserees dans les textBox et Slider
                    valBasXYZtoXY = (float)Convert.ToDecimal(textBoxProtectionZonesTabSimpleVal1.Text) / 100;
                    // Worked example used below: the middle point is (0.2, 0.3, 0.4) and the boxes
                    // hold 10, 20, 5 and 30, giving Val1 0.10, Val2 0.20, Val3 0.05 and Val4 0.30.
                    valBasXYZtoXZ = (float)Convert.ToDecimal(textBoxProtectionZonesTabSimpleVal2.Text) / 100;

                    // Val3 lowers the zone floor below the middle Z.
                    valBasXYZtoXY_2 = (float)Convert.ToDecimal(textBoxProtectionZonesTabSimpleVal3.Text) / 100;
                    // Val4 is the zone's full width along X, centred on the middle X.
                    valBasXYZtoXZ_2 = (float)Convert.ToDecimal(textBoxProtectionZonesTabSimpleVal4.Text) / 100;

                    // The slider percentage scales the client maximum speeds. For example, 50 % of
                    // a MaxLinearSpeed of 0.2 gives 0.1. The angular speed on the next line uses
                    // MaxAngularSpeed the same way.
                    vitesseTrans = ((float)Convert.ToDecimal(sliderProtectionZonesTabSimpleZoneSpeed.Value)) / 100 * clConfigs.MaxLinearSpeed;
                    vitesseAngul = ((float)Convert.ToDecimal(sliderProtectionZonesTabSimpleZoneSpeed.Value)) / 100 * clConfigs.MaxAngularSpeed;

                    // The slider keeps WPF's default range of 0 to 10, since its markup sets no
                    // Maximum, so the margin is 0 to 0.10. The example uses 5, giving 0.05.
                    sztickness = (float)Convert.ToDecimal(sliderProtectionZonesTabSimpleSZTickness.Value) / 100;
                
            
                    // ==> Deterimne les points du premier rectangle XZ (sur l'extérieur du tube)
                  
                    PointInterieurXZ.X = MiddlePoint.X - (valBasXYZtoXZ_2)/ 2;
                    // In the example this corner is (0.2 - 0.30/2, 0.3, 0.4 - 0.05) = (0.05, 0.3,
                    // 0.35).
                    PointInterieurXZ.Y = MiddlePoint.Y;
                    PointInterieurXZ.Z = MiddlePoint.Z - valBasXYZtoXY_2;

                    PointAutreXZ.X = PointInterieurXZ.X;
                    // The Y side runs from the middle Y to middle Y + Val1, giving (0.05, 0.4,
                    // 0.35) in the example.
                    PointAutreXZ.Y = MiddlePoint.Y + valBasXYZtoXY;
                    PointAutreXZ.Z = PointInterieurXZ.Z;

                    // Moves the full width Val4 along X, giving (0.35, 0.4, 0.35) in the example.
                    PointInterieur_2XZ.X = PointInterieurXZ.X + valBasXYZtoXZ_2;
                    PointInterieur_2XZ.Y = PointAutreXZ.Y;
                    PointInterieur_2XZ.Z = PointInterieurXZ.Z;

                    // Closes the rectangle back at the middle Y, giving (0.35, 0.3, 0.35) in the
                    // example. All four corners share the floor Z of 0.35, so the footprint spans
                    // X 0.05 to 0.35 and Y 0.3 to 0.4.
                    PointAutre_2XZ.X = PointInterieur_2XZ.X;
                    PointAutre_2XZ.Y = PointInterieurXZ.Y;
                    PointAutre_2XZ.Z = PointInterieurXZ.Z;



                    // In the example this is 0.4 + 0.20 = 0.6.
                    m_pZThickness = MiddlePoint.Z + valBasXYZtoXZ;


                    //Determine les points du rectangle de la zone lente
                    CPoint3d PointInterieur_3XY = new CPoint3d();
                    // The outer rectangle grows the inner one by sztickness on every side in X and
                    // Y and lowers its floor by sztickness. With a margin of 0.05 its corners are
                    // (0.0, 0.25), (0.0, 0.45), (0.40, 0.45) and (0.40, 0.25), all at Z 0.30.
                    PointInterieur_3XY.X = PointInterieurXZ.X - sztickness;
                    PointInterieur_3XY.Y = PointInterieurXZ.Y - sztickness;
                    PointInterieur_3XY.Z = PointInterieurXZ.Z - sztickness;

                    CPoint3d PointInterieur_4XY = new CPoint3d();
                    PointInterieur_4XY.X = PointAutreXZ.X - sztickness;
                    PointInterieur_4XY.Y = PointAutreXZ.Y + sztickness;
                    PointInterieur_4XY.Z = PointInterieur_3XY.Z;

                    CPoint3d PointInterieur_5XY = new CPoint3d();
                    PointInterieur_5XY.X = PointInterieur_2XZ.X + sztickness;
                    PointInterieur_5XY.Y = PointInterieur_2XZ.Y + sztickness;
                    PointInterieur_5XY.Z = PointInterieur_3XY.Z;

                    CPoint3d PointInterieur_6XY = new CPoint3d();
                    PointInterieur_6XY.X = PointAutre_2XZ.X + sztickness;
                    PointInterieur_6XY.Y = PointAutre_2XZ.Y - sztickness;
                    PointInterieur_6XY.Z = PointInterieur_3XY.Z;


                    // The inner zone is built from the inner corners with zero translation and
                    // angular speed.
                    zoneXZ = CZone.CreateBaseZoneXY(PointInterieurXZ, PointAutreXZ, PointInterieur_2XZ, PointAutre_2XZ, m_pZThickness,
                                                                                   0.0f, 0.0f);
                    

                    // The outer zone gets the slider speeds and a height value enlarged by the
                    // same margin, which is 0.65 in the example.
                    zoneXY = CZone.CreateBaseZoneXY(PointInterieur_3XY, PointInterieur_4XY, PointInterieur_5XY, PointInterieur_6XY, m_pZThickness + sztickness,
                                                                                 vitesseTrans, vitesseAngul);


                    // A fresh list holds only these two zones. Its count is set to 2 to match the
                    // filled slots 0 and 1.
                    CZoneList zl = new CZoneList();
                    zl.Init();

                    // The inner zone is placed in slot 0 and the outer zone in slot 1.
                    zl.Zones[0] = zoneXZ;
                    zl.Zones[1] = zoneXY;
                    zl.NbZoneActive = 2;


                    // The whole list is sent in one call, and success or failure is decided only
                    // by its boolean result. On success the user is also told to reboot the arm.
                    if (m_Win.GetController().SaveProtectionZoneToJaco(zl))
                    {
                        MessageBox.Show((String)m_Win.FindResource("PopupMessageBackupDataToJacoPass"), (String)m_Win.FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Information);
                        MessageBox.Show("Reboot your Jaco !", (String)m_Win.FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        MessageBox.Show((String)m_Win.FindResource("PopupMessageBackupDataToJacoFail") + " - SetProtectionZoneToJaco", (String)m_Win.FindResource("PopupMessageErreur"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                }
            }

            catch (Exception ex)
            {
                MessageBoxResult result1 = MessageBox.Show("An error occurred ! [CPageProtectionZones::ButtonProtectionZonesTabSimpleSendData_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result1 == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }


        #endregion

        #region TextChanged

        /// <summary>
        /// Condition pour la texteBoxe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxProtectionZonesTabSimpleVal1_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool varBool;

            // When the validator rejects the text, the box is reset to "0". Setting Text raises
            // TextChanged again, so "0" is itself validated. The other three distance boxes follow
            // the same rule.
            varBool = CUtils.IsNumericNotDecimal(textBoxProtectionZonesTabSimpleVal1.Text);

            // A rejected edit is replaced as a whole, not trimmed back to its valid part.
            if (varBool == false)
            {
                textBoxProtectionZonesTabSimpleVal1.Text = "0";
            }
        }


        /// <summary>
        /// Condition pour la texteBoxe d'Height
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxProtectionZonesTabSimpleVal2_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool varBool;

            varBool = CUtils.IsNumericNotDecimal(textBoxProtectionZonesTabSimpleVal2.Text);

            if (varBool == false)
            {
                textBoxProtectionZonesTabSimpleVal2.Text = "0";
            }
        }


        private void textBoxProtectionZonesTabSimpleVal3_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool varBool;

            varBool = CUtils.IsNumericNotDecimal(textBoxProtectionZonesTabSimpleVal3.Text);

            if (varBool == false)
            {
                textBoxProtectionZonesTabSimpleVal3.Text = "0";
            }
        }


        /// <summary>
        /// Condition pour la texteBoxe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxProtectionZonesTabSimpleVal4_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool varBool;

            varBool = CUtils.IsNumericNotDecimal(textBoxProtectionZonesTabSimpleVal4.Text);

            if (varBool == false)
            {
                textBoxProtectionZonesTabSimpleVal4.Text = "0";
            }
        }


        #endregion
        #region Slider

        private void sliderProtectionZonesTabSimpleSZTickness_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // The value label is declared after the slider in the markup, so while
                // InitializeComponent is running this field may still be null when the slider
                // raises ValueChanged.
                if (labelProtectionZonesTabSimpleSZTicknessData != null)
                {
                    // The value is truncated for display only, so 4.7 shows as "4 cm". Send data
                    // reads the unrounded slider value.
                    labelProtectionZonesTabSimpleSZTicknessData.Content = (int)sliderProtectionZonesTabSimpleSZTickness.Value + " cm";
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result1 = MessageBox.Show("An error occurred ! [CPageProtectionZones::sliderProtectionZonesTabSimpleSZTickness_ValueChanged] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result1 == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        private void sliderProtectionZonesTabSimpleZoneSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // Same null guard as the thickness handler, for the same markup order. The label
                // shows the value truncated to a whole percent.
                if (labelProtectionZonesTabSimpleZoneSpeedData != null)
                {
                    labelProtectionZonesTabSimpleZoneSpeedData.Content = (int)sliderProtectionZonesTabSimpleZoneSpeed.Value + " %";

               }
            }
            catch (Exception ex)
            {
                MessageBoxResult result1 = MessageBox.Show("An error occurred ! [CPageProtectionZones::sliderProtectionZonesTabSimpleZoneSpeed_ValueChanged] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result1 == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        #endregion




        /// <summary>
        /// Button pour effacer toutes les zones
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonProtectionZonesTabSimpleEraseAllZone_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MessageBoxResult result1 = MessageBox.Show("Are you sure you want to delete all protection zones in the Jaco Arm?", (String)m_Win.FindResource("PopupMessageQuestion"), MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result1 == MessageBoxResult.Yes)
                {
                    // The page is reset only when the controller reports success. On failure the
                    // entries and the stored position are left as they were.
                    if( m_Win.GetController().DeleteAllProtectionsZones() )
                    {
                        
                        // Resets the position display and the four distances to their markup
                        // defaults.
                        textBoxProtectionZonesTabSimpleMouthPos.Text = "[x; y; z;]";
                        textBoxProtectionZonesTabSimpleVal1.Text = "0";
                        textBoxProtectionZonesTabSimpleVal2.Text = "0";
                        textBoxProtectionZonesTabSimpleVal3.Text = "0";
                        textBoxProtectionZonesTabSimpleVal4.Text = "0";

                        // Disabling and then re-enabling leaves the always-available widgets on
                        // and the entry widgets off, so a new Get position is needed before
                        // sending again.
                        this.Enable(false);
                        this.Enable(true);

                        MessageBox.Show("Operation Succeeded", (String)m_Win.FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Information);
                        MessageBox.Show("Reboot your Jaco !", (String)m_Win.FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        MessageBox.Show("Operation Failed", (String)m_Win.FindResource("PopupMessageErreur"), MessageBoxButton.OK, MessageBoxImage.Error);   
                    }
                                     
                }

            }
            catch (Exception ex)
            {
                MessageBoxResult result1 = MessageBox.Show("An error occurred ! [CPageProtectionZones::buttonProtectionZonesTabSimpleEraseAllZone_Click] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result1 == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }


        #endregion

        #endregion

    }
}
