/*
 * Shows one protection zone at a time from the zone list passed to the constructor. The zone combo
 * box holds the indices 0 to 9, and its selection drives every refresh. Each SelectionChanged
 * reloads the zone's ID, its five shape points (three position and three rotation values each) and
 * its nine limits into text boxes, and sets the activation check box. The active-zone count is
 * written once. Data flows only from m_zoneList to the controls, and nothing reads the boxes back.
 */
using Velribex.DLL.Data.Jaco.Config;
using System.Windows;
using System.Windows.Controls;

namespace Velribex.GUI.Jaco.Tabs.TabProtectionZones
{
    /// <summary>
    /// Interaction logic for ProtectionZoneViewer.xaml
    /// </summary>
    public partial class ProtectionZoneViewer 
    {
        #region Members
        /// <summary>
        /// The list of protection zones to display.
        /// </summary>
        private CZoneList m_zoneList;
        #endregion

        public ProtectionZoneViewer(CZoneList zoneList)
        {          
            // Assigned before anything else because setting SelectedIndex in InitializeData raises
            // SelectionChanged, whose handler reads m_zoneList at once. Assigning it later would
            // leave it null during that first refresh.
            this.m_zoneList = zoneList;

            // Creates the named controls and attaches comboBoxZoneId_SelectionChanged. Both
            // InitializeData and the handler need these, so this call must come before
            // InitializeData.
            InitializeComponent();

            InitializeData();
        }

        /// <summary>
        /// Sets the comboBoxZoneId items and sets the textBoxNbZoneActive text.
        /// </summary>
        private void InitializeData() 
        {
            // Initializes the combobox items with 10 zone id.
            for (int i = 0; i < CZoneList.NB_ZONE_MAX; i++)
            {
                // Items are the ints 0 to 9 in order, so each SelectedIndex equals its item value
                // and is used directly as the index into Zones. Zones therefore needs entries 0
                // through 9.
                comboBoxZoneId.Items.Add(i);
            }
            // Moving from no selection (-1) to 0 raises SelectionChanged, which does the first
            // fill of the zone fields. Without this line the boxes stay empty until the user picks
            // a zone.
            comboBoxZoneId.SelectedIndex = 0;

            // The number of zones currently active.
            textBoxNbZoneActive.Text = m_zoneList.NbZoneActive.ToString();
        }

        /// <summary>
        /// Sets the labels and textboxes with the data of the selected zone.
        /// </summary>
        private void InitializeZoneData() 
        {
            int zoneId = comboBoxZoneId.SelectedIndex;

            // Shows the ID stored on the zone itself, which the code does not tie to the combo
            // index.
            textBoxZoneId.Text = m_zoneList.Zones[zoneId].ID.ToString();

            // Initializes the 5 vectors of the select protection zone.
            InitializeVectorData(zoneId);

            // Initializes the selected zone limitation.
            InitializeVectorLimitations(zoneId);

            // Shows if the selected zone is activated or not.
            if (zoneId < m_zoneList.NbZoneActive)
            {
                // Active zones are taken to be the first NbZoneActive entries. With NbZoneActive =
                // 3, zones 0, 1 and 2 are checked and zones 3 to 9 are not. A count of 0 leaves
                // every zone unchecked.
                checkBoxActivated.IsChecked = true;
            } 
            else
            {
            	checkBoxActivated.IsChecked = false;
            }
        }

        /// <summary>
        /// Sets the labels and textboxes with the protection zone vectors.
        /// </summary>
        /// <param name="zoneId"></param>
        private void InitializeVectorData(int zoneId)
        {
            // Box names encode the point and the field: textBoxVectorNM holds Point[N-1], where M
            // 1 to 3 is Position[0..2] and M 4 to 6 is Rotation[0..2]. For example,
            // textBoxVector34 shows Point[2].Rotation[0]. Each point needs at least three entries
            // in both arrays.
            textBoxVector11.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[0].Position[0].ToString(); 
            textBoxVector12.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[0].Position[1].ToString(); 
            textBoxVector13.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[0].Position[2].ToString(); 
            textBoxVector14.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[0].Rotation[0].ToString();
            textBoxVector15.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[0].Rotation[1].ToString();   
            textBoxVector16.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[0].Rotation[2].ToString();

            textBoxVector21.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[1].Position[0].ToString();   
            textBoxVector22.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[1].Position[1].ToString();   
            textBoxVector23.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[1].Position[2].ToString();
            textBoxVector24.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[1].Rotation[0].ToString();
            textBoxVector25.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[1].Rotation[1].ToString(); 
            textBoxVector26.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[1].Rotation[2].ToString();   
            
            textBoxVector31.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[2].Position[0].ToString();   
            textBoxVector32.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[2].Position[1].ToString();   
            textBoxVector33.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[2].Position[2].ToString();
            textBoxVector34.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[2].Rotation[0].ToString();
            textBoxVector35.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[2].Rotation[1].ToString(); 
            textBoxVector36.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[2].Rotation[2].ToString();   
            
            textBoxVector41.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[3].Position[0].ToString();   
            textBoxVector42.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[3].Position[1].ToString();   
            textBoxVector43.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[3].Position[2].ToString();
            textBoxVector44.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[3].Rotation[0].ToString();
            textBoxVector45.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[3].Rotation[1].ToString(); 
            textBoxVector46.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[3].Rotation[2].ToString();   
            
            textBoxVector51.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[4].Position[0].ToString();   
            textBoxVector52.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[4].Position[1].ToString();   
            textBoxVector53.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[4].Position[2].ToString();
            textBoxVector54.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[4].Rotation[0].ToString();
            textBoxVector55.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[4].Rotation[1].ToString(); 
            textBoxVector56.Text = m_zoneList.Zones[zoneId].ZoneShape.Point[4].Rotation[2].ToString();    
        }

         /// <summary>
        /// Sets the labels and textboxes with the protection zone limits.
        /// </summary>
        /// <param name="zoneId"></param>
        private void InitializeVectorLimitations(int zoneId)
        {
            // Copies the nine limits, speed, acceleration and force for each of angular, linear
            // and finger motion, each shown through its own ToString.
            textBoxAngularAcceleration.Text = m_zoneList.Zones[zoneId].ZoneLimitation.AngularAcceleration.ToString();
            textBoxAngularForce.Text        = m_zoneList.Zones[zoneId].ZoneLimitation.AngularForce.ToString();
            textBoxAngularSpeed.Text        = m_zoneList.Zones[zoneId].ZoneLimitation.AngularSpeed.ToString();
            textBoxFingersAcceleration.Text = m_zoneList.Zones[zoneId].ZoneLimitation.FingersAcceleration.ToString();
            textBoxFingersForce.Text        = m_zoneList.Zones[zoneId].ZoneLimitation.FingersForce.ToString();
            textBoxFingerSpeed.Text         = m_zoneList.Zones[zoneId].ZoneLimitation.FingersSpeed.ToString();
            textBoxLinearAcceleration.Text  = m_zoneList.Zones[zoneId].ZoneLimitation.LinearAcceleration.ToString();
            textBoxLinearForce.Text         = m_zoneList.Zones[zoneId].ZoneLimitation.LinearForce.ToString();
            textBoxLinearSpeed.Text         = m_zoneList.Zones[zoneId].ZoneLimitation.LinearSpeed.ToString();
        }

        /// <summary>
        /// Update the content  of the labels and textboxes when the zoneId is changed with the combobox.
        /// </summary>
        private void comboBoxZoneId_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs on every selection change, including the one made in InitializeData, and
            // rewrites all per-zone fields. The active-zone count box is not refreshed here.
            InitializeZoneData();
        }
    }
}
