/*
 * Code-behind of a small password dialog. OK checks the entered text against the shared
 * CPasswordManagement instance and closes only on success, while Cancel or Escape closes with
 * RESULT false. The caller reads RESULT after the window closes.
 */
using System.Windows;
using System.Windows.Input;

namespace Velribex.GUI.Jaco.Security.Accessibility.PasswordBox
{
    /// <summary>
    /// Interaction logic for CWindowPassword.xaml
    /// </summary>
    public partial class CWindowPassword : Window
    {
        /// <summary>
        /// Defaults to false, so closing through the title bar also reports failure.
        /// </summary>
        private bool m_result;

        private CPasswordManagement m_PasswordManagement;

        /// <summary>
        /// top and left are screen coordinates applied directly, so the caller decides where the
        /// dialog appears.
        /// </summary>
        public CWindowPassword(int top, int left)
        {
            InitializeComponent();
            passwordBox1.Focus();
            this.Top = top;
            this.Left = left;

            m_PasswordManagement = CPasswordManagement.GetInstance();
        }

        public bool RESULT { get { return m_result; } }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            if (m_PasswordManagement.ValidPassword(passwordBox1.Password))
            {
                m_result = true;
                this.Close();
            }
            else
            {
                m_result = false;
                // A wrong password keeps the dialog open with the red message so the user can
                // retry.
                labelMessage.Content = "Incorrect password !";
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            m_result = false;
            this.Close();
        }

        private void passwordBox1_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The handlers ignore sender and args, so calling them with null reuses the button
                // logic for Enter and Escape.
                button1_Click(null, null);
            }

            if (e.Key == Key.Escape)
            {
                buttonCancel_Click(null, null);
            }
        }
    }
}
