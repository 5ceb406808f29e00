/*
 * Program entry point: Main builds CMainClass, whose constructor runs the whole application. It
 * counts running processes whose names match the application and starts App only when no second
 * copy is found. Any exception thrown during startup or while the app runs becomes a series of
 * message boxes that ends with a forced close.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using Velribex.DLL.Data.Path;

namespace Velribex.GUI.Jaco
{
    class CMainClass : Window
    {
        public App app;

        [STAThread]
        static void Main()
        {
            new CMainClass();
        }

        public CMainClass()
        {
            try
            {
               // Avoid multi instances of app
                Process[] processes = Process.GetProcesses();
                uint count = 0;
                Thread.CurrentThread.Name = "Velribex.GUI.Jaco"; // Because compile on x86 is in another directory and with .tmp on the end of the file. 
                foreach (Process process in processes)
                {
                    // Either name counts as a copy, and Contains also matches any process name
                    // that merely includes one of these strings.
                    if (process.ProcessName.Contains("Velribex.GUI.Jaco") || process.ProcessName.Contains("Talvinia"))
                    {
                        process.Refresh();
                        count++;
                    }
                }

                // The current process matches its own test, so count is at least 1; count below 2
                // means no other copy is running.
                if (count < 2)
                {
                    // Create direcoty of Talvinia id needed
                    PathCatalog.InitDirectoryTalvinia();
                    // Instanciates App
                    app = new App();
                    app.InitializeComponent();
                    // Run blocks until the application shuts down, so exceptions escaping it are
                    // also caught below.
                    app.Run();
                }
                else
                {
                    MessageBox.Show("Jaco software is already open!");
                }
            }
            catch (Exception ex)
            {
                // Every failure leads here; the call stack is shown only on Yes, and the closing
                // message always follows.
                MessageBoxResult result = MessageBox.Show("An error occurred ! Show callstack ? ", "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(ex.ToString(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                MessageBox.Show("Error! Jaco software must close.");
            }
        }
    }
}
