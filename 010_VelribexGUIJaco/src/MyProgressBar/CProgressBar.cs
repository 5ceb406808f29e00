/*
 * Animates a supplied WPF ProgressBar as a never-ending busy indicator. enableProgressBar starts
 * one background thread that steps a counter every 10 ms and posts it to the bar's dispatcher,
 * where updateProgressBar writes it. _estActif is shared between the two threads and decides
 * whether the posted value or 0 is shown. disableProgressBar clears the thread field, which ends
 * that thread's loop, and resets the bar to 0.
 */
using System;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;


namespace Velribex.GUI.Jaco.MyProgressBar
{
    class CProgressBar
    {
        private delegate void UpdateUserInterfaceDelegate(Int32 value);

        private const Int32 WindowHeight = 50;
        private const Int32 WindowWidth = 500;

        private Thread m_ProgressBarThread = null;

        private Boolean _estActif;
        private ProgressBar _progressBar;

        /// <param name="left">position qui doit être centré a la position de la souris (x position du curseur)</param>
        /// <param name="top">position qui doit être centré a la position de la souris (y position du curseur)</param>
        public CProgressBar(Int32 left, Int32 top, ProgressBar progressBar)
        {
            left -= 250;
            top -= 50;

            _estActif = false;
            _progressBar = progressBar;
            // Opacity 1 makes the bar fully visible as soon as this object is built, before any
            // animation starts.
            _progressBar.Opacity = 1;
        }

        /// <summary>
        /// Blocks the calling thread for 800 ms and always returns true.
        /// </summary>
        public Boolean Test()
        {

            Thread.Sleep(800);
            return true;
        }


        public Boolean enableProgressBar()
        {
           

            try
            {
                // A later call finds the thread already created, so it ends it instead and
                // returns false.
                if (m_ProgressBarThread == null)
                {
                    m_ProgressBarThread = new Thread(animeProgressBar);
                    // At highest priority the thread competes strongly for CPU, and as a
                    // background thread it does not keep the process alive at exit.
                    m_ProgressBarThread.Priority = ThreadPriority.Highest;
                    m_ProgressBarThread.IsBackground = true;
                    m_ProgressBarThread.Name = "Thread - CProgressBar.cs";
                    m_ProgressBarThread.Start();


                    // This is set after Start, so the first values posted may reach
                    // updateProgressBar while it is still inactive and show 0.
                    _estActif = true;
                    return _estActif;
                }
                else
                {
                    disableProgressBar();
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Boolean disableProgressBar()
        {
            try
            {
                if (m_ProgressBarThread != null)
                {
                    // Clearing the field ends the animation loop. Writing Value below requires the
                    // caller to be on the bar's UI thread; from another thread the access throws
                    // and the catch returns false.
                    m_ProgressBarThread = null;
                    _progressBar.Value = 0;
                }

                _estActif = false;
                return !_estActif;
            }
            catch (Exception)
            {
                _estActif = false;
                return false;
            }
        }

        private void animeProgressBar()
        {
            UpdateUserInterfaceDelegate updateUserInterface = new UpdateUserInterfaceDelegate(updateProgressBar);
            Int32 progressBarValue = 0;

            try
            {
                // The loop keeps posting values until disableProgressBar clears the thread field
                // (or a later enable replaces it).
                while (m_ProgressBarThread == Thread.CurrentThread)
                {
                    Thread.Sleep(10);
                    //Si la progress bar est finie on la remet a 0 pour simuler une MAJ sans fin
                    if (progressBarValue < 100)
                    {
                        // The counter goes 1, 2, … 100, then 0, then 1 again: 101 steps of at
                        // least 10 ms each, so one sweep takes roughly a second.
                        progressBarValue += 1;
                    }
                    else
                        progressBarValue = 0;

                    // BeginInvoke queues the update on the UI thread without waiting; Loaded
                    // priority runs it after pending render work.
                    _progressBar.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, updateUserInterface, progressBarValue);
                }
            }
            catch ( Exception exe)
            {
                throw exe;
            }
        }

        /// <summary>
        /// Function to update the progress bar UI.
        /// </summary>
        /// <param name="value">update value</param>
        private void updateProgressBar(Int32 value)
        {
            try
            {
                // Runs on the UI thread; while inactive it forces the bar back to 0 whatever value
                // was posted.
                if (_estActif)
                {
                    _progressBar.Value = value;
                    _progressBar.UpdateLayout();
                }
                else
                {
                    _progressBar.Value = 0;
                    _progressBar.UpdateLayout();
                }
            }
            catch (Exception exe)
            {
                throw exe;
            }
        }
    }
}
