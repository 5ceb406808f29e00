/*
 * Builds the main window of the arm configuration tool and decides which tabs a user may see. The
 * constructor first asks the license manager for the active user type, sets one show flag per tab
 * from it, and only then loads the XAML and calls Init, which gets the controller, creates the
 * allowed tab pages and disables their controls until EtatBoutonsActivationConnection turns them
 * on. The tab page fields start as null and are cleared again when a page fails to build, so every
 * later call through them (UpdateData, Enable, SendClickCommand) checks for null or sits in a try
 * block. Menu handlers load, save, import and export profiles, reset factory settings, switch
 * culture and control mode through the shared controller. Closing stops API control and retries
 * disconnection before shutting the application down.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Threading;
using MessageBox = System.Windows.MessageBox;

using Velribex.DLL.Data.Path;

using Velribex.API.Jaco;

using Velribex.GUI.Jaco.Security.Licensing;
using Velribex.GUI.Jaco.Tabs.TabConfigurations;
using Velribex.GUI.Jaco.Tabs.TabDiagnostic;
using Velribex.GUI.Jaco.Tabs.TabProtectionZones;
using Velribex.GUI.Jaco.Tabs.TabClientConfigs;
using Velribex.GUI.Jaco.Tabs.TabProduction;
using Velribex.GUI.Jaco.Tabs.TabRoboticist;
using Velribex.GUI.Jaco.Tabs.TabTrajectory;
using Velribex.GUI.Jaco.Profile;
using Velribex.GUI.Jaco.Communication;
using Velribex.GUI.Jaco.Splash;



////////////////////////////////////////////////////////////////////
// CMainWindow
////////////////////////////////////////////////////////////////////

namespace Velribex.GUI.Jaco
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class CMainWindow : System.Windows.Window
    {

        #region Internal Constant

        /// <summary>
        /// Uid values given to each created TabItem. Update and MainWindow_KeyDown compare the Uid
        /// against these same constants to find a tab, so changing a value here changes which tab
        /// gets which header and which tab reacts to Enter.
        /// </summary>
        private const string IDClientConfig = "ClientConfigs";
        private const string IDConfig = "Configs";
        private const string IDProtectionZones = "ProtectionZones";
        private const string IDControl = "Control";
        private const string IDTrajectory = "Trajectory";
        private const string IDDiagnosis = "Diagnosis";
        private const string IDRoboticistCentral = "Roboticist Central";
        private const string IDProductionCentral = "Production Tools";
        #endregion

        #region private
        /// <summary>
        /// Created only when the license is valid, so it stays null on the rejected path, and
        /// Windows1_Loaded checks for null before fading it out.
        /// </summary>
        private CSplash m_SplashScreen = null;

        /// <summary>
        /// Set by GetController during Init and read directly by the menu handlers without a null
        /// check. It is set back to null in Windows1_Closing after disconnection and in the
        /// finalizer.
        /// </summary>
        private CControleur m_Controller;
        /// <summary>
        /// One static lock object for the whole process. It is handed to the controller, the
        /// connection manager, the trajectory page and the diagnostic page, so all of them receive
        /// the same instance.
        /// </summary>
        private static object syncLock = new object(); 
        private bool m_DataRefreshed = false;       // Will be set to true when data were refreshed for this license
        /// <summary>
        /// True while the arm controls are enabled, or in reprogram-only mode when the diagnostic
        /// tab exists. CommunicationIsEnabled exposes it to the pages.
        /// </summary>
        private bool m_CommunicationEnabled;

        /// <summary>
        /// Stays InvalidUser until ValidLicence copies the license manager's ActiveUser into it.
        /// The constructor's tab selection depends on that value.
        /// </summary>
        private CLicenseManagement.UserTypes m_UserType = CLicenseManagement.UserTypes.InvalidUser;
        /// <summary>
        /// Each m_Show flag is written once in the constructor and read only by InitTabs. A false
        /// flag leaves the matching page field null.
        /// </summary>
        private bool m_ShowClientConfigTab = false;
        private CPageClientConfigs m_ClientConfigTab = null;

        private bool m_ShowDiagnosysTab = false;
        /// <summary>
        /// Public page fields are null when the tab is hidden for this user type or when its
        /// construction threw.
        /// </summary>
        public CPageDiagnostic m_DiagnosysTab = null;

        private bool m_ShowConfigTab = false;
        public CPageConfigurations m_ConfigTab = null;

        private bool m_ShowProtectionZoneTab = false;
        public CPageProtectionZones m_ProtectionZonesTab = null;

        private bool m_ShowTrajectoryTab = false;
        public CTrajectoryPage m_TrajectoryTab = null;

        private bool m_ShowRoboticistTab = false;
		public CPageRoboticist m_RoboticistTab = null;

        private bool m_ShowProductionTab = false;
        public CPageProduction m_ProductionTab = null;
        #endregion

        #region Constructor, Destructor
        /////////////////////////////////////////////////////////////////////////////
        // CONSTRUCTOR
        /////////////////////////////////////////////////////////////////////////////
        public CMainWindow()
        {
            try
            {
                m_DataRefreshed = false;
                m_CommunicationEnabled = false;

                m_UserType = CLicenseManagement.UserTypes.InvalidUser;

                // ValidLicence also sets m_UserType as a side effect, so this check must run
                // before the user type branches below read it.
                if (this.ValidLicence())
                {
                    m_SplashScreen = new CSplash();
                    m_SplashScreen.Show();

                    // Every recognised user type gets client configs, diagnostics, configurations
                    // and protection zones. The types differ only in trajectory, roboticist and
                    // production. For example, Rehab sees four tabs, while Service sees those four
                    // plus Production.
                    if (m_UserType == CLicenseManagement.UserTypes.Jaltatro)
                    {
                        m_ShowClientConfigTab = true;
                        m_ShowDiagnosysTab = true;
                        m_ShowConfigTab = true;
                        m_ShowProtectionZoneTab = true;
                        m_ShowTrajectoryTab = true;
                        m_ShowRoboticistTab = true;
                        m_ShowProductionTab = true;
                    }
                    else if (m_UserType == CLicenseManagement.UserTypes.Academic)
                    {
                        m_ShowClientConfigTab = true;
                        m_ShowDiagnosysTab = true;
                        m_ShowConfigTab = true;
                        m_ShowProtectionZoneTab = true;
                        m_ShowTrajectoryTab = true;
                        m_ShowRoboticistTab = true;
                        m_ShowProductionTab = false;
                    }
                    else if (m_UserType == CLicenseManagement.UserTypes.Rehab)
                    {
                        m_ShowClientConfigTab = true;
                        m_ShowDiagnosysTab = true;
                        m_ShowConfigTab = true;
                        m_ShowProtectionZoneTab = true;
                        m_ShowTrajectoryTab = false;
                        m_ShowRoboticistTab = false;
                        m_ShowProductionTab = false;
                    }
                    else if (m_UserType == CLicenseManagement.UserTypes.Service)
                    {
                        m_ShowClientConfigTab = true;
                        m_ShowDiagnosysTab = true;
                        m_ShowConfigTab = true;
                        m_ShowProtectionZoneTab = true;
                        m_ShowTrajectoryTab = false;
                        m_ShowRoboticistTab = false;
                        m_ShowProductionTab = true;
                    }
                    else // invalide user type
                    {   
                        // Reached when the license check passed but ActiveUser is none of the four
                        // known types. Only the diagnostic tab is built in that case.
                        m_ShowClientConfigTab = false;
                        m_ShowDiagnosysTab = true;
                        m_ShowConfigTab = false;
                        m_ShowProtectionZoneTab = false;
                        m_ShowTrajectoryTab = false;
                        m_ShowRoboticistTab = false;
                        m_ShowProductionTab = false;
                    }

                    InitializeComponent();

                   
                    // Add Info on main title: version + license
                    this.Title = this.Title + "   |   " + (string)this.FindResource("MainWindow_Title_ItemVersion") + " " + 
                                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + "   |   " +
                                (string)this.FindResource("MainWindow_Title_ItemLicenseType") + " : " + m_UserType.ToString() +  "  |";

                    // Runs only on the valid-license path. It has its own try block, so a failure
                    // inside it is reported there and does not reach the constructor's catch.
                    Init();
                }
                else
                {
                    // When the license is rejected, the message is shown and the window is closed
                    // without building tabs or a controller, and without calling
                    // InitializeComponent.
                    MessageBox.Show((string)this.FindResource("MainWindow_License"));          
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Every handler in this window uses the same error pattern: a Yes/No warning with
                // the exception text, then an optional second box with the call stack from
                // CUtils.GetCallStackInfos. The exception is not rethrown, so execution continues
                // after the catch.
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::Constructor] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns true when a license was already found. Otherwise it returns whatever the
        /// licensing dialog reports. Any exception inside is reported and the method returns false,
        /// which sends the constructor to the license-rejected path.
        /// </summary>
        private bool ValidLicence()
        {
            try
            {
                CLicenseManagement licenseManager;
                licenseManager = CLicenseManagement.GetInstance();
                // Read before the dialog so that the user type is set even when no dialog is
                // needed.
                m_UserType = licenseManager.ActiveUser;

                // license was not found, show licensing window
                if (licenseManager.LicenseWasFound == false)
                {
                    WindowLicensing window = new WindowLicensing();
                    // Centres the dialog on the primary screen from its own Width and Height. For
                    // example, a 1920-pixel-wide screen and a 400-pixel-wide window give Left =
                    // 960 − 200 = 760.
                    window.Left = Screen.PrimaryScreen.Bounds.Width / 2 - window.Width / 2;
                    window.Top = Screen.PrimaryScreen.Bounds.Height / 2 - window.Height / 2;
                    window.ShowDialog();

                    // Read again because the licensing dialog can change the active user while it
                    // is open.
                    m_UserType = licenseManager.ActiveUser;
                    return window.RESULT;
                }
                // A license was already present, so no dialog is shown and the user type read
                // above is kept.
                return true;
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::ValidLicence] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }

            // Reached only after an exception has been reported. The constructor then treats the
            // license as invalid.
            return false;
        }

        #region Destructor
        /// <summary>
        /// Finalizer that only drops the controller reference. It does not disconnect the arm; that
        /// happens in Windows1_Closing.
        /// </summary>
        ~CMainWindow()
        {
            m_Controller = null;
        }
        #endregion Destructor

        #region Graphic Event Handler



        ////////////////////////////////////////////////////////////////////////////
        // Windows1_Loaded
        ////////////////////////////////////////////////////////////////////////////
        private void Windows1_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The splash screen was shown in the constructor before InitializeComponent, and
                // it fades out once the main window has loaded.
                if (m_SplashScreen != null)
                	m_SplashScreen.FadedClosing();
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::Windows1_Loaded] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        #endregion Graphic Event Handler

        #region Method


        /////////////////////////////////////////////////////////////////////////////
        // Init
        /////////////////////////////////////////////////////////////////////////////
        private void Init()
        {
            // Order matters here. The controller must exist before the pages are built, because
            // the menu handlers use m_Controller directly. The pages must exist before
            // EtatBoutonsActivationConnection, which disables only the pages that are non-null at
            // that moment.
            try
            {
                //define the Controller
                GetController();
                // Init tabs
                InitTabs();
                // Buttons are disabled by default, 
                //   they will be enabled after serial port connection is made
                EtatBoutonsActivationConnection(false, false);
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::Init] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }


        /////////////////////////////////////////////////////////////////////////////
        // InitTabs
        /////////////////////////////////////////////////////////////////////////////
        private void InitTabs()
        {
            // Builds the tabs in a fixed order: client configs, configurations, protection zones,
            // trajectory, roboticist, production, and diagnostic last. Each tab is a TabItem whose
            // content is a Frame holding the page. No header is set here; Update fills in the
            // headers at the end.
            try
            {
                // depending on the usertype, different tabs will be created

                // tab1 : Parametres
                if (m_ShowClientConfigTab)
                {
                    // Each tab has its own try block, so a page that throws in its constructor is
                    // reported and skipped while the other tabs are still built.
                    try
                    {
                        TabItem tab = new TabItem();
                        tab.Uid = IDClientConfig;
                        // Each page receives this window, which gives it access to methods such as
                        // GetController and CommunicationIsEnabled.
                        m_ClientConfigTab = new CPageClientConfigs(this);
                        Frame parametresFrame = new Frame();
                        // Every frame gets the same Name. The frames are never looked up by that
                        // name in this class; tabs are identified by Uid instead.
                        parametresFrame.Name = "MyXamlFrame";
                        parametresFrame.Content = m_ClientConfigTab;
                        tab.Content = parametresFrame;
                        // Added last, so a tab whose page threw in its constructor is never placed
                        // in the tab control.
                        tabControlPrincipal.Items.Add(tab);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.MessageBox.Show("Can't add tab Client Configs. Exeption = " + ex);
                        // Clearing the field on failure keeps the null checks in the Update
                        // methods and in EtatBoutonsActivationConnection from touching a
                        // half-built page.
                        m_ClientConfigTab = null;
                    }
                }

                // tab2 : Configuration
                if (m_ShowConfigTab)
                {
                    try
                    {
                        TabItem tab = new TabItem();
                        tab.Uid = IDConfig;
                        m_ConfigTab = new CPageConfigurations(this);
                        Frame configurationFrame = new Frame();
                        configurationFrame.Name = "MyXamlFrame";
                        configurationFrame.Content = m_ConfigTab;
                        tab.Content = configurationFrame;
                        tabControlPrincipal.Items.Add(tab);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.MessageBox.Show("Can't add tab Configurations. Exeption = " + ex);
                        m_ConfigTab = null;
                    }
                }

                // tab3 : Zones de protection
                if (m_ShowProtectionZoneTab)
                {
                    try
                    {
                        TabItem tab = new TabItem();
                        tab.Uid = IDProtectionZones;
                        m_ProtectionZonesTab = new CPageProtectionZones(this);
                        Frame zonesProtectionFrame = new Frame();
                        zonesProtectionFrame.Name = "MyXamlFrame";
                        zonesProtectionFrame.Content = m_ProtectionZonesTab;
                        tab.Content = zonesProtectionFrame;
                        tabControlPrincipal.Items.Add(tab);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.MessageBox.Show("Can't add tab ProtectionZones. Exeption = " + ex);
                        m_ProtectionZonesTab = null;
                    }
                }

                // tab4 : Trajectory
                if (m_ShowTrajectoryTab)
                {
                    try
                    {
                        TabItem tab = new TabItem();
                        tab.Uid = IDTrajectory;
                        // The trajectory page and the diagnostic page are the two pages that
                        // receive the shared syncLock, along with the window.
                        m_TrajectoryTab = new CTrajectoryPage(this, syncLock);

                        Frame TrajectoryFrame = new Frame();
                        TrajectoryFrame.Name = "MyXamlFrame";
                        TrajectoryFrame.Content = m_TrajectoryTab;
                        tab.Content = TrajectoryFrame;

                        tabControlPrincipal.Items.Add(tab);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.MessageBox.Show("Can't add tab Trajectory. Exeption = " + ex);
                        m_TrajectoryTab = null;
                    }
                }
                
                
                // tab5 : Roboticist
                if (m_ShowRoboticistTab)
                {
                    try
                    {
                        TabItem tab = new TabItem();
                        tab.Uid = IDRoboticistCentral;
                        m_RoboticistTab = new CPageRoboticist(this);
                        Frame parametresFrame = new Frame();
                        parametresFrame.Name = "MyXamlFrame";
                        parametresFrame.Content = m_RoboticistTab;
                        tab.Content = parametresFrame;
                        tabControlPrincipal.Items.Add(tab);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.MessageBox.Show("Can't add tab Roboticist Exeption = " + ex);
                        m_DiagnosysTab = null;
                    }
                }

                // tab6: Production
                if (m_ShowProductionTab)
                {
                    try
                    {
                        TabItem tab = new TabItem();
                        tab.Uid = IDProductionCentral;
                        m_ProductionTab = new CPageProduction(this);
                        Frame parametresFrame = new Frame();
                        parametresFrame.Name = "MyXamlFrame";
                        parametresFrame.Content = m_ProductionTab;
                        tab.Content = parametresFrame;
                        tabControlPrincipal.Items.Add(tab);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.MessageBox.Show("Can't add tab Production Exeption = " + ex);
                        m_DiagnosysTab = null;
                    }
                }

                // tab X : Diagnostic
                if (m_ShowDiagnosysTab)
                {
                    try
                    {
                        TabItem tab = new TabItem();
                        tab.Uid = IDDiagnosis;
                        // Created after all the other tabs, so the diagnostic tab always appears
                        // last in the tab strip.
                        m_DiagnosysTab = new CPageDiagnostic(this, syncLock);
                        Frame diagnosticFrame = new Frame();
                        diagnosticFrame.Name = "MyXamlFrame";
                        diagnosticFrame.Content = m_DiagnosysTab;
                        tab.Content = diagnosticFrame;
                        tabControlPrincipal.Items.Add(tab); 
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.MessageBox.Show("Can't add tab Diagnostic. Exeption = " + ex);
                        m_DiagnosysTab = null;
                    }
                }

                // The tabs were created without headers, so Update assigns the localized header
                // text to each one.
                Update();
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::InitTabs] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        
        /////////////////////////////////////////////////////////////////////////////
        // Update
        /////////////////////////////////////////////////////////////////////////////
        public void Update()
        {
            // Sets each tab's header from the resource that matches its Uid. A tab whose Uid
            // matches no constant keeps its current header.
            foreach (TabItem item in tabControlPrincipal.Items)
            {
                if (item.Uid == IDClientConfig)
                {
                    // FindResource returns the string as it is at call time, not a live reference,
                    // so ChangeCulture has to call Update again for the headers to show the new
                    // language.
                    item.Header = (string)this.FindResource("Tab_ClientConfigs");
                }
                else if (item.Uid == IDConfig)
                {
                    item.Header = (string)this.FindResource("Tab_Configs");
                }
                else if (item.Uid == IDProtectionZones)
                {
                    item.Header = (string)this.FindResource("Tab_Zone");
                }
                else if (item.Uid == IDControl)
                {
                    item.Header = (string)this.FindResource("tabPilotage");
                }
                else if (item.Uid == IDTrajectory)
                {
                    item.Header = (string)this.FindResource("Tab_Trajectoire");
                }
                else if (item.Uid == IDDiagnosis)
                {
                    item.Header = (string)this.FindResource("Tab_Diagnosis");
                }
                else if (item.Uid == IDRoboticistCentral)
                {
                    item.Header = (string)this.FindResource("Tab_Roboticist");
                }
                else if (item.Uid == IDProductionCentral)
                {
                    item.Header = (string)this.FindResource("Tab_Production");
                }
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Internal Method
        /////////////////////////////////////////////////////////////////////
        private bool UpdateParametresClient()
        {
            // Forwards to the client config page when it exists. The return value is always false
            // on both paths, and UpdateData does not read it.
            try
            {
                if (m_ClientConfigTab != null)
                    m_ClientConfigTab.UpdateData();

                return false;
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::InitParametresClient] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                return false;
            }
        }


        /////////////////////////////////////////////////////////////////////
        // UpdateZonesProtection()
        /////////////////////////////////////////////////////////////////////
        public void UpdateZonesProtection()
        {
            try
            {
                // A null page means the tab is hidden for this user type or failed to build, and
                // in that case nothing is refreshed.
                if (m_ProtectionZonesTab != null)
                    m_ProtectionZonesTab.UpdateData();
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::InitZonesProtection] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }

        }

        /////////////////////////////////////////////////////////////////////
        // UpdateConfigurations()
        /////////////////////////////////////////////////////////////////////
        public void UpdateConfigurations()
        {
            try
            {
                if (m_ConfigTab != null)
                    m_ConfigTab.UpdateData();
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::InitConfigurations] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            
        }

        /////////////////////////////////////////////////////////////////////
        // UpdateDiagnostic()
        /////////////////////////////////////////////////////////////////////
        public void UpdateDiagnostic()
        {
            try
            {
                if (m_DiagnosysTab != null)
                    m_DiagnosysTab.UpdateData();
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::InitDiagnostic] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }


        /////////////////////////////////////////////////////////////////////
        // UpdateRoboticist()
        /////////////////////////////////////////////////////////////////////
        public void UpdateRoboticist()
        {
            try
            {
                if (m_RoboticistTab != null)
                    m_RoboticistTab.UpdateData();
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::InitControl] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /////////////////////////////////////////////////////////////////////
        // UpdateProduction()
        /////////////////////////////////////////////////////////////////////
        public void UpdateProduction()
        {
            try
            {
                if (m_ProductionTab != null)
                    m_ProductionTab.UpdateData();
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::InitControl] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /////////////////////////////////////////////////////////////////////
        // UpdateData()
        /////////////////////////////////////////////////////////////////////
        public void UpdateData()
        {
            try
            {                
                // All tab refreshes are skipped while the connection manager reports the
                // bootloader as active. The connection manager is obtained with the same window
                // and lock that the controller uses.
                if (!CConnectionManager.GetInstance(this, syncLock).BootLoaderActived)
                {
                    // Update Config
                    UpdateDiagnostic();
                    // The diagnostic page is refreshed first, then the remaining pages in a fixed
                    // order. Each Update method has its own try block, so one failing page does
                    // not stop the later ones from refreshing.
                    UpdateParametresClient();
                    UpdateZonesProtection();
                    UpdateConfigurations();
                    UpdateRoboticist();
                    UpdateProduction();
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::RefreshData] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        #endregion Method

        #region Menu Eventhandler
        private void itemFichierProfileLoadConfigFromXML_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string name = "";

                // The profile chooser is centred the same way as the licensing dialog. Its
                // ProfileName is read after it closes.
                LoadProfileWin window = new LoadProfileWin();
                window.Left = Screen.PrimaryScreen.Bounds.Width / 2 - window.Width / 2;
                window.Top = Screen.PrimaryScreen.Bounds.Height / 2 - window.Height / 2;
                window.ShowDialog();

                name = window.ProfileName;

                // if a profile was selected (not cancelled)
                if (name != "")
                {
                    // Loads the named profile through the controller. A false result shows the
                    // failure box and leaves the tabs unrefreshed.
                    if (m_Controller.LoadProfile(name))
                    {
                        // Refreshes all tabs from the newly loaded profile before the success
                        // message and the reboot prompt are shown.
                        UpdateData();
                        MessageBox.Show("Operation Succeeded", FindResource("PopupMessageInformation") as string, MessageBoxButton.OK, MessageBoxImage.Information);
                        MessageBox.Show("Reboot your Jaco !", FindResource("PopupMessageInformation") as string, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        MessageBox.Show("Operation Failed!", FindResource("PopupMessageErreur") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::itemFichierProfileLoadConfigFromXML_Click] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        private void itemFichierProfileSaveConfigFromXML_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string name = "";

                SaveProfileWin window = new SaveProfileWin();
                window.Left = Screen.PrimaryScreen.Bounds.Width / 2 - window.Width / 2;
                window.Top = Screen.PrimaryScreen.Bounds.Height / 2 - window.Height / 2;
                window.ShowDialog();

                name = window.ProfileName;

                // if a profile was selected (not cancelled)
                if (name != "")
                {
                    if (m_Controller.SaveProfile(name))
                    {
                        MessageBox.Show("Operation Succeeded", FindResource("PopupMessageInformation") as string, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        MessageBox.Show("Operation Failed!", FindResource("PopupMessageErreur") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::itemFichierProfileLoadConfigFromXML_Click] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        private void itemFichierProfileImportConfigFromXML_Click(object sender, RoutedEventArgs e)
        {
            // Imports a profile folder the user picks. Its files are copied into a folder of the
            // same name under the profiles path, and the profile is then loaded under that name.
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            DialogResult result = dlg.ShowDialog();

            // If user has selected Open file dialog
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                string oldPath = dlg.SelectedPath;

                try
                {
                    // Verify if file's validity
                    string[] oldFilePath = System.IO.Directory.GetFiles(oldPath);
                    // Only files at the top level of the chosen folder are counted; subfolders are
                    // ignored. A folder with no files does nothing and shows no message.
                    if (oldFilePath.Length > 0)
                    {
                        // A folder with 1 to 3 files is accepted. One with 4 or more files is
                        // rejected before anything is copied.
                        if (oldFilePath.Length > 3)
                        {
                            MessageBox.Show("Invalid profile folder !", FindResource("PopupMessageErreur") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            //Verify if File's name already exist and create repertory
                            string fileName = oldPath.Remove(0, oldPath.LastIndexOf('\\') + 1);
                            // The profile name is the last segment of the selected path. For
                            // example, a path ending in \Exports\Arm1 gives "Arm1". The
                            // destination is built by plain concatenation of
                            // BASE_JACOAPI_PROFILES_PATH and that name, with no separator added
                            // between them.
                            if (!System.IO.Directory.Exists(PathCatalog.BASE_JACOAPI_PROFILES_PATH + fileName))
                            {
                                System.IO.Directory.CreateDirectory(PathCatalog.BASE_JACOAPI_PROFILES_PATH + fileName);
                            }

                            // Copy profile 
                            foreach (string file in oldFilePath)
                            {
                                string filename = file.Remove(0, file.LastIndexOf('\\') + 1);
                                // Overwrite is true, so importing over an existing profile of the
                                // same name replaces its files. Files in the destination that are
                                // not in the source folder are kept.
                                System.IO.File.Copy(file, PathCatalog.BASE_JACOAPI_PROFILES_PATH + fileName + "\\" + filename, true);
                            }

                            // Load Profile
                            if (m_Controller.LoadProfile(fileName))
                            {
                                MessageBox.Show("Operation Succeeded", FindResource("PopupMessageInformation") as string, MessageBoxButton.OK, MessageBoxImage.Information);
                                MessageBox.Show("Reboot your Jaco !", FindResource("PopupMessageInformation") as string, MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                            else
                            {
                                MessageBox.Show("Operation Failed!", FindResource("PopupMessageErreur") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                    // Any I/O or load exception shows only the generic failure box. The exception
                    // details are not displayed.
                    MessageBox.Show("Operation Failed!", FindResource("PopupMessageErreur") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Exports a stored profile. The user picks a profile name, then a target folder, and the
        /// profile's files are copied into a subfolder with that name.
        /// </summary>
        private void itemFichierProfileExportConfigFromXML_Click(object sender, RoutedEventArgs e)
        {
            // Load Profile
            LoadProfileWin window = new LoadProfileWin();
            window.Left = Screen.PrimaryScreen.Bounds.Width / 2 - window.Width / 2;
            window.Top = Screen.PrimaryScreen.Bounds.Height / 2 - window.Height / 2;
            window.ShowDialog();

            string fileName = window.ProfileName;

            // Cancelling the profile chooser skips the folder dialog entirely.
            if (fileName != "")
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                DialogResult result = dlg.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // Copy the folder
                        string newPath = dlg.SelectedPath;
                        // Lists the files of the stored profile folder. If that folder does not
                        // exist, this throws and the catch shows the failure box.
                        string[] oldFilePath = System.IO.Directory.GetFiles(PathCatalog.BASE_JACOAPI_PROFILES_PATH + fileName);


                        // The subfolder is created only when it is missing, so exporting the same
                        // profile twice reuses it.
                        if (!System.IO.Directory.Exists(newPath + "\\" + fileName))
                        {
                            System.IO.Directory.CreateDirectory(newPath + "\\" + fileName);
                        }

                        newPath = newPath + "\\" + fileName;

                        foreach (string file in oldFilePath)
                        {
                            string filename = file.Remove(0, file.LastIndexOf('\\') + 1);
                            // Each file keeps its name and overwrites any file of the same name
                            // already in the target subfolder.
                            System.IO.File.Copy(file, newPath + "\\" + filename, true);
                        }

                        MessageBox.Show("Operation Succeeded", FindResource("PopupMessageInformation") as string, MessageBoxButton.OK, MessageBoxImage.Information);

                    }
                    catch (System.Exception)
                    {
                        MessageBox.Show("Operation Failed!", FindResource("PopupMessageErreur") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }


        private void itemOptionsAvanceResetToFactorySettings_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Nothing is sent to the arm unless the user answers Yes.
                MessageBoxResult result = MessageBox.Show("Reset to factory settings ?", this.FindResource("PopupMessageQuestion") as string, System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    // Restore Factory Settings 
                    if (m_Controller.RestorFactorySettings())
                    {
                        MessageBox.Show("Operation Succeeded", this.FindResource("PopupMessageInformation") as string, MessageBoxButton.OK, MessageBoxImage.Information);
                        MessageBox.Show("Reboot your Jaco !", this.FindResource("PopupMessageInformation") as string, MessageBoxButton.OK, MessageBoxImage.Information);                        
                    }
                    else
                    {
                        MessageBox.Show("Operation Failed!", this.FindResource("PopupMessageErreur") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::itemOptionsAvanceResetToFactorySettings_Click] - Show callstack ? " + ex.ToString(), "Error Message", System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        public void ChangeCulture(object sender, RoutedEventArgs e)
        {
            try
            {
                // Matches the clicked menu item by checking whether its string form contains the
                // localized label of each language item. The three checks are independent ifs, so
                // if more than one label matches, the last one selects the culture.
                if (sender.ToString().Contains(this.FindResource("itemOptionsLanguesFrCA") as string))
                {
                    App.SelectCulture("fr-CA");
                }
                if (sender.ToString().Contains(this.FindResource("itemOptionsLanguesEnUS") as string))
                {
                    App.SelectCulture("en-US");
                }
                if (sender.ToString().Contains(this.FindResource("itemOptionsLanguesEsES") as string))
                {
                    App.SelectCulture("es-ES");
                }
                // Reapplies the tab headers, because they were set as plain strings and do not
                // follow the culture switch on their own.
                Update();
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::ChangeCulture] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        private void itemFichierQuitter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Runs the same shutdown path as closing the window. Windows1_Closing never reads
                // its CancelEventArgs, so passing null is acceptable there.
                Windows1_Closing(sender, null);
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::itemFichierQuitter_Click] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }
        /// <summary>
        /// Handles both the window's Closing event and the Quit menu item. If m_Controller is null,
        /// the method does nothing, so no shutdown is requested.
        /// </summary>
        private void Windows1_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                int counter = 0;
                bool status = false;

                if (m_Controller != null)
                {
                    CConnectionManager conManager = CConnectionManager.Instance;
                    // If the API currently has control of the arm, control is released before
                    // disconnecting.
                    if (conManager.JacoArm.ControlManager.IsApiInControl())
                        conManager.JacoArm.ControlManager.StopControlAPI();

                    // try 5 disconnections before shutdown
                    do
                    {
                        // Tries to disconnect up to 5 times and stops at the first success. For
                        // example, false then true makes 2 calls, while five false results make 5
                        // calls and the loop then gives up.
                        status = m_Controller.DisableCommunication();
                        counter++;

                        // if after 5 time the controller is not disconnected, we stop but let the arm in its current state.
                    } while (!status && counter < 5);

                    m_Controller = null;
                    // Shutdown is requested whether or not disconnection succeeded. Exceptions
                    // anywhere in this method are swallowed without any message.
                    System.Windows.Application.Current.Shutdown();
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Opens the about box as a modal dialog, passing the local SerialNumber value to its
        /// constructor.
        /// </summary>
        private void itemInfoAbout_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string SerialNumber = "";

                // Open Window
                AboutBox.CAboutBox window = new AboutBox.CAboutBox(SerialNumber);
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::itemInfoAbout_Click] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        #endregion Menu Eventhandler

        #region Toolbar EventHandler

        /// <summary>
        /// Enables or disables the menus and tabs that need a live connection. The enable flag is
        /// true after connecting and false when disconnected. The reprogramOnly flag forces
        /// everything off except the diagnostic tab.
        /// </summary>
        public void EtatBoutonsActivationConnection(bool enable, bool reprogramOnly)
        {
            try
            {
                if (reprogramOnly == true)
                {
                    // Overriding enable makes the rest of the method run the disabled path,
                    // including resetting m_DataRefreshed, before the reprogram-only case is
                    // handled at the end.
                    enable = false;
                }
                // MENU
                itemInfoAbout.IsEnabled = enable;
                // Only these three menu entries follow the connection state. The language,
                // control-mode and quit items are not changed here.
                itemOptionsAvance.IsEnabled = enable;
                ProfilesManagement.IsEnabled = enable;

                // Only the client config, diagnostic, configuration, protection zone and
                // trajectory pages receive Enable. The roboticist and production pages are not
                // touched by this method.
                if (m_ClientConfigTab != null)
                {
                    // TAB PARAMETERS
                    m_ClientConfigTab.Enable(enable);
                }

                if (m_DiagnosysTab != null)
                {
                    // TAB SurveillanceTab
                    m_DiagnosysTab.Enable(enable);
                }

                if (m_ConfigTab != null)
                {
                    // TAB Configuration
                    m_ConfigTab.Enable(enable);
                }

                if (m_ProtectionZonesTab != null)
                {
                    // TAB Zone de protection
                    m_ProtectionZonesTab.Enable(enable);
                }
              
                if (m_TrajectoryTab != null)
                {
                    m_TrajectoryTab.Enable(enable);
                }
                
                // update property value
                m_CommunicationEnabled = enable;

                // when data were not refreshed before
                if (m_CommunicationEnabled)
                {
                    // Refreshes the data only on the first enable after a disable. For example,
                    // the call sequence true, true, false, true gives two UpdateData calls: one on
                    // the first true and one on the true after the false reset m_DataRefreshed.
                    if (m_DataRefreshed == false)
                    {
                        // refresh data
                        UpdateData();

                        // update flag
                        m_DataRefreshed = true;
                    }
                }
                else
                {
                    // invalidate data
                    m_DataRefreshed = false;
                }

                // In reprogram-only mode the diagnostic tab is turned back on and communication is
                // reported as enabled, while every other control stays disabled. If the diagnostic
                // tab is null, the flag stays false.
                if (reprogramOnly == true)
                {
                    if (m_DiagnosysTab != null)
                    {
                        m_DiagnosysTab.Enable(true);
                        m_CommunicationEnabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::EtatBoutonsActivationConnection] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }
        #endregion Toolbar EventHandler

        #region Other methods
        /////////////////////////////////////////////////////////////////////////////
        // GetController()
        /////////////////////////////////////////////////////////////////////////////
        public CControleur GetController()
        {
            try
            {
               // Lazily fetches the controller with this window and the shared lock. Later calls
               // return the cached reference until Windows1_Closing or the finalizer clears it.
               if (m_Controller == null)
                    m_Controller = CControleur.GetInstance(this, syncLock); 

                return m_Controller;
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CMainWindow::GetControleurInstance] - Show callstack ? " + ex.ToString(), "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Information);
                }

                // After the dialog the exception is thrown again, so Init's catch reports it a
                // second time, and InitTabs and EtatBoutonsActivationConnection are not run.
                throw ex;
            }
        }

        /////////////////////////////////////////////////////////////////////////////
        // CommunicationIsEnabled()
        /////////////////////////////////////////////////////////////////////////////
        public bool CommunicationIsEnabled()
        {
            // Reflects the last EtatBoutonsActivationConnection call, including the reprogram-only
            // case, rather than checking the arm directly.
            return m_CommunicationEnabled;
        }
        #endregion
        private void itemOptionsControlSetAngularControl_Click_1(object sender, RoutedEventArgs e)
        {
            // Neither control-mode handler has a try block, so an exception from the controller is
            // not turned into the error dialog used elsewhere.
            m_Controller.SetAngularControl();
        }

        private void itemOptionsControlSetCartesianControl_Click_1(object sender, RoutedEventArgs e)
        {
            m_Controller.SetCartesianControl();
        }

        /////////////////////////////////////////////////////////////////////////////
        // MainWindow_KeyDown()
        /////////////////////////////////////////////////////////////////////////////
        private void MainWindow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            try
            {
                
                // The selected item is cast to TabItem. With no tab selected it is null, and the
                // Uid read throws, which the catch writes to the console.
                TabItem tab = (System.Windows.Controls.TabItem)tabControlPrincipal.SelectedItem;
                if (tab.Uid == IDRoboticistCentral)
                {
                    if (e.Key == System.Windows.Input.Key.Return)
                    {
                        // Enter on the roboticist tab triggers that page's send command. Other
                        // keys and the other tabs are ignored.
                        m_RoboticistTab.SendClickCommand();
                    }
                }
                else if (tab.Uid == IDProductionCentral)
                {
                    if (e.Key == System.Windows.Input.Key.Return)
                    {
                        m_ProductionTab.SendClickCommand();
                    }
                }
            }
            catch (System.Exception exception)
            {
                // Key handling errors only go to the console, so the user never sees a message box
                // for them.
                System.Console.WriteLine("Exception = " + exception.Message);
            }
        }
        
    }
}
