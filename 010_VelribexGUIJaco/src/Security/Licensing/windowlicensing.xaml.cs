/*
 * A dialog that collects a serial in six text boxes, passes their joined text to the shared
 * license manager's GenerateLicense, and exposes RESULT for the caller to read after the window
 * closes. RESULT is true only when a license was written; Cancel or a rejected serial leaves it
 * false. The first box also takes a pasted full serial and spreads it across the six boxes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Velribex.GUI.Jaco.Security.Licensing
{
    /// <summary>
    /// Interaction logic for WindowLicensing.xaml
    /// </summary>
    public partial class WindowLicensing : Window
    {
        private CLicenseManagement m_LicenseManagement = null;
        private bool m_result = false;

        public WindowLicensing()
        {
            InitializeComponent();
            m_LicenseManagement = CLicenseManagement.GetInstance();
            labelTitle.Content = "Jaco software version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();           
            m_result = false;
        }        

        public bool RESULT
        {
            get { return m_result; }
        }

        /// <summary>
        /// The six parts are joined with no separator. On success the window closes with RESULT
        /// true; otherwise it stays open with a message so the user can try again.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string serialNumber = textBoxLicence1.Text + textBoxLicence2.Text + textBoxLicence3.Text + textBoxLicence4.Text + textBoxLicence5.Text + textBoxLicence6.Text;
                if (m_LicenseManagement.GenerateLicense(serialNumber))
                {
                    m_result = true;
                    this.Close();
                }
                else
                {
                    m_result = false;
                    labelMessage.Content = "Incorrect serial number !";
                }
            }
            catch (Exception)
            {
                m_result = false;
                labelMessage.Content = "Incorrect serial number !";
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            m_result = false;
            this.Close();
        }

        /// <summary>
        /// Handles a full serial pasted into the first box once it holds more than five characters.
        /// A split on '-' into at most six parts fills the boxes, and Replace strips any extra
        /// dashes left in the sixth part. Failing that, exactly 30 characters are cut into six
        /// groups of five, e.g. characters 10–14 go to the third box. Setting the first box's text
        /// raises this handler again, but the new text no longer meets either condition, so nothing
        /// changes the second time.
        /// </summary>
        private void textBoxLicence1_TextChanged(object sender, TextChangedEventArgs e)
        {
            string serialNumber = textBoxLicence1.Text;

            if (serialNumber.Length > 5)
            {
                string[] arrayCode = serialNumber.Split(new char[]{'-'},6);
                if (arrayCode.Length == 6)
                {
                    textBoxLicence1.Text = arrayCode[0].Replace("-","");
                    textBoxLicence2.Text = arrayCode[1].Replace("-", "");
                    textBoxLicence3.Text = arrayCode[2].Replace("-", "");
                    textBoxLicence4.Text = arrayCode[3].Replace("-", "");
                    textBoxLicence5.Text = arrayCode[4].Replace("-", "");
                    textBoxLicence6.Text = arrayCode[5].Replace("-", "");
                }
                else if (serialNumber.Length == 30)
                {
                    textBoxLicence1.Text = serialNumber.Substring(0, 5);
                    textBoxLicence2.Text = serialNumber.Substring(5, 5);
                    textBoxLicence3.Text = serialNumber.Substring(10, 5);
                    textBoxLicence4.Text = serialNumber.Substring(15, 5);
                    textBoxLicence5.Text = serialNumber.Substring(20, 5);
                    textBoxLicence6.Text = serialNumber.Substring(25, 5);
                }
            }
        }
    }
}
