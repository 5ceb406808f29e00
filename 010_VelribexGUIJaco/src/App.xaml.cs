/*
 * The WPF application that CMainClass builds and runs. InitializeComponent loads App.xaml, which
 * merges the en-US string dictionary into the application resources before any window is built,
 * and hooks Startup. Startup builds CMainWindow, which checks the licence in its constructor, and
 * shows it only while it is still the main window: on the refused-licence path the window closes
 * itself, leaves the application's window list and the application shuts down. SelectCulture
 * swaps the string dictionary for the one of another culture.
 */
using System;
using System.Windows;

namespace Velribex.GUI.Jaco
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Pack path of the string dictionaries; the culture name and ".xaml" complete it.
        /// </summary>
        private const string StringResourcesPath = "/Velribex.GUI.Jaco;component/Resources/StringResources.";

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The first window built in the application becomes its main window; a window that
            // closed itself in its constructor is no longer the main window and is not shown.
            CMainWindow window = new CMainWindow();
            if (this.MainWindow == window)
            {
                window.Show();
            }
        }

        /// <summary>
        /// Replaces the merged string dictionary with the one of the given culture ("fr-CA",
        /// "en-US", "es-ES"); DynamicResource texts follow at once.
        /// </summary>
        public static void SelectCulture(string culture)
        {
            ResourceDictionary dictionary = new ResourceDictionary();
            dictionary.Source = new Uri(StringResourcesPath + culture + ".xaml", UriKind.Relative);

            Application.Current.Resources.MergedDictionaries.Clear();
            Application.Current.Resources.MergedDictionaries.Add(dictionary);
        }
    }
}
