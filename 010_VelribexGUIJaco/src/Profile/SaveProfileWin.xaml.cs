/*
 * Lists saved profiles by their folder names and lets the user pick one, name a new one or delete
 * one. Index 0 of the combo box is always the create-new entry, so each handler uses the selected
 * index to tell a new name from an existing profile. The chosen name is left in ProfileName when
 * the window closes. Cancel, deletion and every caught error leave it empty, so an empty
 * ProfileName means no choice was made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using Velribex.DLL.Data.Path;

namespace Velribex.GUI.Jaco.Profile
{
    /// <summary>
    /// Interaction logic for SaveProfileWin.xaml
    /// </summary>
    public partial class SaveProfileWin : Window
    {
        #region Attributes

        /// <summary>
        /// Result the caller reads after the window closes; every action resets it to empty before
        /// setting it.
        /// </summary>
        string m_ProfileName;

        /// <summary>
        /// Full folder path of each listed profile, in the same order as the combo box items after
        /// the create-new entry.
        /// </summary>
        List<string> m_ProfileFolders = new List<string>();

        #endregion

        #region Properties

        public string ProfileName 
        {
            get { return m_ProfileName; }
        }

        #endregion

        #region Constructor

        public SaveProfileWin()
        {
            InitializeComponent();
            m_ProfileName = "";
            string Profilename = "";

            //Insert first item to create a new profile
            comboBoxProfileName.Items.Add("<< - Create new profile - >>");
            // Setting index 0 raises SelectionChanged, which enables the new-name box and fills it
            // with "NewProfile".
            comboBoxProfileName.SelectedIndex = 0;
            
            try
            {
                // Each profile is a subfolder of the profiles path; if the folder is missing, the
                // throw lands in the catch and the list keeps only the create-new entry.
                foreach (string d in Directory.GetDirectories(PathCatalog.BASE_JACOAPI_PROFILES_PATH))
                {
                    Profilename = d;

                    if (d.LastIndexOf('\\') > 0)
                    {
                        // Keeps only the last path segment, e.g. "...\Profiles\Arm1" becomes
                        // "Arm1"; every ".xml" in the name is then removed.
                        Profilename = Profilename.Remove(0, d.LastIndexOf('\\') + 1);
                    }
                    Profilename = Profilename.Replace(".xml", "");
                    comboBoxProfileName.Items.Add(Profilename);
                    m_ProfileFolders.Add(d);
                }
            }
            catch (Exception)
            {
                m_ProfileName = "";
            }

            if (comboBoxProfileName.Items.Count <= 0)
            {
                buttonSelect.IsEnabled = false;
            }
        }
        #endregion

        #region Logical methods

        private void buttonSelect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                m_ProfileName = "";

                //If profile selected is the one meant to be a new profile
                if (comboBoxProfileName.SelectedIndex == 0)
                {
                    // The typed text is returned unchanged, so an empty box gives an empty name,
                    // the same result as cancelling.
                    m_ProfileName = textBoxNewProfile.Text;
                    this.Close();
                }
                else if (comboBoxProfileName.SelectedIndex >= 0)
                {
                    // SelectedValue is the item itself, because the items are plain strings.
                    m_ProfileName = (string)comboBoxProfileName.SelectedValue;
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Select a profile!");
                }
            }
            catch (Exception)
            {
                m_ProfileName = "";
            }

        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            m_ProfileName = "";
            this.Close();
        }

        private void comboBoxProfileName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Only the create-new entry accepts typing; either way the box is reset to
                // "NewProfile".
                if (comboBoxProfileName.SelectedIndex == 0)
                {
                    textBoxNewProfile.IsEnabled = true;
                    textBoxNewProfile.Text = "NewProfile";
                }
                else
                {
                    textBoxNewProfile.IsEnabled = false;
                    textBoxNewProfile.Text = "NewProfile";
                }
            }
            catch (Exception)
            {
                m_ProfileName = "";
            }
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //If there's a selected profile
                if (comboBoxProfileName.SelectedIndex >= 0)
                {
                    string selectedName = (string)comboBoxProfileName.SelectedValue;

                    MessageBoxResult windowResult = MessageBox.Show("Delete profile " + selectedName + " ?",
                                                                    (string)FindResource("PopupMessageQuestion"),
                                                                    MessageBoxButton.YesNo,
                                                                    MessageBoxImage.Question);

                    if (windowResult == MessageBoxResult.Yes)
                    {
                        // Removes the folder and everything in it, using the full path recorded
                        // when the list was filled.
                        Directory.Delete(m_ProfileFolders[comboBoxProfileName.SelectedIndex - 1], true);
                        m_ProfileName = "";
                        // The window closes before the success message, so the message appears on
                        // its own.
                        Close();
                        MessageBox.Show("Operation Succeeded", (string)FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
            }
            catch (Exception)
            {
                m_ProfileName = "";
                // Any exception from the delete, for example a missing folder, ends here with
                // ProfileName empty.
                MessageBox.Show("Operation Failed!", (string)FindResource("PopupMessageErreur"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion
    }
}
