/*
 * Shows a diagnostic window placed at caller-given screen coordinates and hands itself to
 * CJacoHealthCenterManager.GetInstance, which fills the read-only fields. When the window closes,
 * the manager is told to stop its display thread. The Angular and Cartesian radio buttons set
 * DisplayMode, whose setter relabels the six joint rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace Velribex.GUI.Jaco.Tabs.TabDiagnostic
{
    /// <summary>
    /// Interaction logic for CJacoHealthCenter.xaml
    /// </summary>
    public partial class CJacoHealthCenter : Window
    {
        /// <summary>
        /// These are the only two values DisplayMode reacts to. Any other value is stored but
        /// leaves the labels as they were.
        /// </summary>
        public const int DISPLAY_MODE_ANGULAR   = 0;
        public const int DISPLAY_MODE_CARTESIAN = 1;

        private CJacoHealthCenterManager manager;
        private int m_DisplayMode;

        /// <summary>
        /// x and y become Left and Top after InitializeComponent. The XAML's Manual startup
        /// location keeps them in effect. An exception during setup is shown in a warning box, with
        /// an optional call stack, instead of being thrown to the caller.
        /// </summary>
        public CJacoHealthCenter(int x, int y)
        {
            try
            {
                InitializeComponent();

                // USed for window placement
                this.Top = y;
                this.Left = x;

                //Startup the manager.
                this.manager = CJacoHealthCenterManager.GetInstance(this);
            }
            catch (Exception e)
            {
                MessageBoxResult res = MessageBox.Show("An error occurred ! [CJacoHealthCenter::Contructor] - Show callstack ? " + e.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (res == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Wired to the window's Closing event in the XAML.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.manager != null)
            {
                this.manager.StopDisplayThread();
            }
        }

        #region GETTERS AND SETTERS
        public int DisplayMode
        {
            get
            {
                return m_DisplayMode;
            }
            set
            {
                // Only the six joint labels change; the finger rows keep their names in both
                // modes. For example, value 1 renames rows 1 to 6 to X, Y, Z, Theta X, Theta Y and
                // Theta Z.
                m_DisplayMode = value;

                if (m_DisplayMode == DISPLAY_MODE_ANGULAR)
                {
                    txtJoint1.Content = "Joint # 1";
                    txtJoint2.Content = "Joint # 2";
                    txtJoint3.Content = "Joint # 3";
                    txtJoint4.Content = "Joint # 4";
                    txtJoint5.Content = "Joint # 5";
                    txtJoint6.Content = "Joint # 6";
                }

                if (m_DisplayMode == DISPLAY_MODE_CARTESIAN)
                {
                    txtJoint1.Content = "X";
                    txtJoint2.Content = "Y";
                    txtJoint3.Content = "Z";
                    txtJoint4.Content = "Theta X";
                    txtJoint5.Content = "Theta Y";
                    txtJoint6.Content = "Theta Z";
                }
            }
        }
        #endregion GETTERS AND SETTERS

        private void radioAngular_Checked(object sender, RoutedEventArgs e)
        {
            this.DisplayMode = DISPLAY_MODE_ANGULAR;
        }

        private void radioCartesian_Checked(object sender, RoutedEventArgs e)
        {
            this.DisplayMode = DISPLAY_MODE_CARTESIAN;
        }

    }
}
