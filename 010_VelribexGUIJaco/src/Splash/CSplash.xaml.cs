/*
 * Splash screen of the program. CMainWindow shows it once the licence is accepted, while the tabs
 * are built, and calls FadedClosing when the main window has loaded: the window fades out and then
 * closes itself.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Velribex.GUI.Jaco.Splash
{
    /// <summary>
    /// Interaction logic for Splash.xaml
    /// </summary>
    public partial class CSplash : Window
    {
        /// <summary>
        /// Length of the fade-out in milliseconds.
        /// </summary>
        private const int FADE_DURATION = 800;

        public CSplash()
        {
            InitializeComponent();
            labelVersion.Content = "Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Fades the window from opaque to transparent, then closes it.
        /// </summary>
        public void FadedClosing()
        {
            DoubleAnimation fade = new DoubleAnimation(1.0, 0.0, new Duration(TimeSpan.FromMilliseconds(FADE_DURATION)));
            fade.Completed += delegate(object sender, EventArgs e) { this.Close(); };
            this.BeginAnimation(UIElement.OpacityProperty, fade);
        }
    }
}
