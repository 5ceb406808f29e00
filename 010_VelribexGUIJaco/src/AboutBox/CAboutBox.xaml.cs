/*
 * About box opened as a modal dialog from the Info menu. It shows the program version, the serial
 * number handed to the constructor and the copyright notice; OK closes it.
 */
using System.Windows;

namespace Velribex.GUI.Jaco.AboutBox
{
    /// <summary>
    /// Interaction logic for AboutBox.xaml
    /// </summary>
    public partial class CAboutBox : Window
    {
        public CAboutBox(string serial)
        {
            InitializeComponent();
            labelVersion.Content = "Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            labelSerialNumber.Content = "Serial number : " + serial;
            textBlockCopyright.Text = CControleur.Copyright_en;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
