/*
 * Modal picker that lists the profile directories by name and exposes the one chosen through
 * ProfileName. The constructor fills the combo box from the profiles base path. Select stores the
 * current item and closes the window, and Cancel closes it with an empty name. Callers read
 * ProfileName after the window closes, and "" means no profile was chosen.
 */
namespace Velribex.GUI.Jaco.Profile
{
    using Velribex.DLL.Data.Path;
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;

    public partial class LoadProfileWin : Window
    {
        private string m_ProfileName;
        // Folder name of each listed profile, in the order of the combo box items.
        private System.Collections.Generic.List<string> m_ProfileFolders = new System.Collections.Generic.List<string>();

        public LoadProfileWin()
        {
            this.InitializeComponent();
            this.m_ProfileName = "";
            string str = "";
            try
            {
                // Each directory name is cut after its last backslash and any ".xml" in it is
                // removed, so "...\Profiles\arm1.xml" is listed as "arm1".
                foreach (string str2 in System.IO.Directory.GetDirectories(PathCatalog.BASE_JACOAPI_PROFILES_PATH))
                {
                    str = str2;
                    if (str2.LastIndexOf('\\') > 0)
                    {
                        str = str2.Remove(0, str2.LastIndexOf('\\') + 1);
                    }
                    this.m_ProfileFolders.Add(str);
                    str = str.Replace(".xml", "");
                    this.comboBoxProfileName.Items.Add(str);
                }
                this.comboBoxProfileName.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
            // A missing or unreadable directory is ignored, which leaves the list empty and the
            // Select button disabled.
            if (this.comboBoxProfileName.Items.Count <= 0)
            {
                this.buttonSelect.IsEnabled = false;
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.m_ProfileName = "";
            base.Close();
        }

        private void buttonSelect_Click(object sender, RoutedEventArgs e)
        {
            this.m_ProfileName = "";
            if (this.comboBoxProfileName.SelectedIndex >= 0)
            {
                // The folder's own name, which the shown name may have lost its ".xml" from.
                this.m_ProfileName = this.m_ProfileFolders[this.comboBoxProfileName.SelectedIndex];
                base.Close();
            }
            else
            {
                MessageBox.Show("Select a profile!");
            }
        }

        public string ProfileName
        {
            get
            {
                return this.m_ProfileName;
            }
        }
    }
}
