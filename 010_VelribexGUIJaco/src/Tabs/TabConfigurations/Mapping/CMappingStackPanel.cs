/*
 * Builds one horizontal row of the mapping settings list. The first constructor makes an editable
 * row: a name label, a combo of stick or button events, a combo of arm functions, and a puzzle
 * icon that UpdateNeeded shows or hides. The second constructor makes a bold header row with
 * labels only. Type records which kind of row was built, so callers can tell rows apart.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using Velribex.DLL.USBManager;
using Velribex.DLL.Tools;

namespace Velribex.GUI.Jaco.Tabs.TabConfigurations.Mapping
{
    public class CMappingStackPanel:StackPanel
    {
        #region Enumeration

        /// <summary>
        /// Kind of row; Other marks a header row built from a single title string.
        /// </summary>
        public enum StackMapppingType
        {
            Stick,
            Button,
            Other
        }

        #endregion

        #region Attributs

        private StackMapppingType m_Type;
        /// <summary>
        /// Puzzle icon at the right end of an editable row; it stays null on Other rows, so
        /// UpdateNeeded must only be used on Stick or Button rows.
        /// </summary>
        private Image m_UpdateNeeded;
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructor used to create an user preference for stick or buttons.
        /// </summary>
        /// <param name="controlEventName">Name of the stick.*</param>
        /// <param name="controlEventValue">Type of mouse event.*</param>
        /// <param name="functionnalityValue">Stick or button action.</param>
        /// <param name="stick">Boolean, true = stick , false = button.</param>
        public CMappingStackPanel(String controlEventName, String controlEventValue, String functionnalityValue, Boolean stick)
        {
            this.Orientation = Orientation.Horizontal;

            // label0 and label1 hold no text; they are 25-pixel spacers, one before the name and
            // one between the two combos.
            Label label0 = new Label();
            label0.Width = 25;

            Label label1 = new Label();
            label1.Width = 25;

            Label label2 = new Label();
            label2.Width = 75;
            m_UpdateNeeded = new Image();

            ComboBox functionnalityValueAll;
            ComboBox controlEventValueAll;
          
            // The pack URI is relative to this assembly's resources; BeginInit and EndInit wrap
            // the property change so the image loads once, with UriSource already set.
            BitmapImage logo = new BitmapImage();
            logo.BeginInit();
            logo.UriSource = new Uri("/Velribex.GUI.Jaco;component/Resources/puzzle.png", UriKind.Relative);
            logo.EndInit();

            m_UpdateNeeded.Source = logo;
            m_UpdateNeeded.Width = 23;
            m_UpdateNeeded.Height = 23;
            // Hidden rather than Collapsed keeps the 23-pixel slot in the layout, so showing the
            // icon later does not shift the row.
            m_UpdateNeeded.Visibility = Visibility.Hidden;


            // Stick and button rows share the same function list; they differ only in which event
            // list fills the first combo and in the recorded Type.
            if (stick)
            {
                functionnalityValueAll = new CMappingDataTools().FunctionalityValueAll;
                controlEventValueAll = new CMappingDataTools().StickEvents;

                m_Type = StackMapppingType.Stick;
            }
            else
            {
                functionnalityValueAll = new CMappingDataTools().FunctionalityValueAll;
                controlEventValueAll = new CMappingDataTools().ButtonEvents;

                m_Type = StackMapppingType.Button;
            }

            controlEventValueAll.Width = 100;
            functionnalityValueAll.Width = 200;

            label2.Content = controlEventName;
            // Selection is by value: the string must equal an item in the combo to appear
            // selected, otherwise the combo shows no selection.
            functionnalityValueAll.SelectedItem = functionnalityValue;
            controlEventValueAll.SelectedItem = controlEventValue;
            
            // Add to the grid panel
            this.Children.Add(label0);
            this.Children.Add(label2);
            this.Children.Add(controlEventValueAll);
            this.Children.Add(label1);
            this.Children.Add(functionnalityValueAll);
            this.Children.Add(m_UpdateNeeded);
        }

        /// <summary>
        /// Constructor used to create an user preference for information only.
        /// </summary>
        /// <param name="eventType">Type of preference.</param>
        public CMappingStackPanel(String eventType)
        {
            this.Orientation = Orientation.Horizontal;

            Label label1 = new Label();
            label1.Width = 25;
            m_Type = StackMapppingType.Other;

            Label label2 = new Label();
            label2.Width = 150;
            label2.FontWeight = FontWeights.Bold;
            label2.Content = eventType;

            // Add to the grid panel
            this.Children.Add(label1);
            this.Children.Add(label2);
        }


        #endregion

        #region Accesseurs

        /// <summary>
        /// Get/Set if this stackpanel needs an update to be operationnal for mapping the button or stick.
        /// This update is due to changes made by the user, such as active buttons.
        /// </summary>
        public bool UpdateNeeded
        {
            // Reads the icon's own Visibility, so the value holds whether or not the row is shown.
            get { return m_UpdateNeeded.Visibility == Visibility.Visible; }
            set 
            {
                if (value)
                {
                    m_UpdateNeeded.Visibility = Visibility.Visible;
                }
                else
                {
                    m_UpdateNeeded.Visibility = Visibility.Hidden; 
                }
            }
        }

        /// <summary>
        /// Get/Set Type.
        /// </summary>
        public StackMapppingType Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                // Changing Type does not rebuild the controls created by the constructor.
                m_Type = value;
            }
        }

        #endregion
    }
}
