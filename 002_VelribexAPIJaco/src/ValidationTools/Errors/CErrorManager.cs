/*
 * Keeps a single process-wide error logger that appends time-stamped error descriptions to a daily
 * text file and deletes old log files. GetInstance creates the instance lazily under a lock. The
 * constructor first deletes log files older than StoringTime days and then fixes the file name
 * from the current date. Because the name is computed only once, one instance keeps writing to the
 * same file for its whole life, even after the date changes. LogError uses a one-slot semaphore so
 * only one thread writes at a time.
 */
using Velribex.DLL.Data.Path;
using System;
using System.IO;
using System.Threading;

namespace Velribex.API.Jaco.ValidationTools.Errors
{
    internal class CErrorManager
    {
        #region Copyright
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        #endregion

        //static lock use for multithread
        private static Semaphore m_Sem;

        private static CErrorManager m_Instance = null;
        private static readonly object m_InstanceLock = new object();
        //storing time in day of an error, if an error as been saved more than m_StoringTime the error message will be deleted
        private int m_StoringTime;
        /// <summary>
        /// Built once in the constructor as LOG_ERRORS_year_month_day.txt under the log path, with
        /// no zero padding, so month 3 gives "_3_" rather than "_03_".
        /// </summary>
        private string m_ErrorFileName;

        public static CErrorManager GetInstance()
        {
            // The null check is done under the lock so that two threads cannot each create an
            // instance.
            lock (m_InstanceLock)
            {
                if (m_Instance == null)
                {
                    m_Instance = new CErrorManager();
                }
            }
            return m_Instance;
        }

        private CErrorManager()
        {
            // A one-slot semaphore, so at most one thread at a time can be inside the write in
            // LogError.
            m_Sem = new Semaphore(1, 1);
            DateTime c_time = System.DateTime.Now;
            // With 5, a log file is deleted once its date is more than 5 whole days in the past.
            m_StoringTime = 5;

            // Runs before m_ErrorFileName is set, which works because the clean-up only reads
            // StoringTime and that is already 5 at this point.
            CleanErrorLogFile();

            m_ErrorFileName = PathCatalog.BASE_JACOAPI_LOGERRORS_PATH + "LOG_ERRORS_" + c_time.Date.Year + "_" + c_time.Date.Month + "_" + c_time.Date.Day + ".txt";
        }

        /// <summary>
        /// Write error on error file
        /// </summary>
        /// <param name="error"></param>
        internal void LogError(CInternalError error)
        {
            //enter error log zone
            m_Sem.WaitOne();
            try
            {
                Console.WriteLine("Error detected, see log at " + Velribex.DLL.Data.Path.PathCatalog.BASE_JACOAPI_LOGERRORS_PATH);

                // AppendAllText creates the file on the first error of the day and appends to it
                // after that.
                File.AppendAllText(m_ErrorFileName, error.GetTimeStamppedDescription());
            }
            finally
            {
                //End of critical region
                m_Sem.Release();
            }
        }

        /// <summary>
        /// Remove error files older than storing time
        /// </summary>
        internal void CleanErrorLogFile()
        {
            //get all files name
            string[] l_AllFiles = Directory.GetFiles(PathCatalog.BASE_JACOAPI_LOGERRORS_PATH);
            foreach (string filePath in l_AllFiles)
            {
                //remove long file names
                string[] l_dateTab = filePath.Split('\\');
                // Keeps only the part after the last backslash, which is the bare file name.
                string l_dateFile = l_dateTab[l_dateTab.Length - 1];
                DateTime l_fileDate;
                try
                {
                    // Splitting on '_' gives LOG, ERRORS, year, month and day.txt, so the year,
                    // month and day sit at indexes 2, 3 and 4.
                    string l_year = l_dateFile.Split('_')[2];
                    string l_month = l_dateFile.Split('_')[3];
                    string l_day = l_dateFile.Split('_')[4].Split('.')[0];
                    l_fileDate = new DateTime(int.Parse(l_year), int.Parse(l_month), int.Parse(l_day));
                }
                catch (Exception)
                {
                    // Files whose names do not split into enough parts or do not form a real date
                    // are left in place.
                    continue;
                }

                //Calculate time different
                TimeSpan tm = DateTime.Now.Subtract(l_fileDate);
                // TimeSpan.Days counts whole days from midnight of the file's date. With
                // StoringTime at 5, a file dated six days ago (Days = 6) is deleted, while one
                // dated five days ago (Days = 5) is kept.
                if (tm.Days > this.StoringTime)
                {
                    File.Delete(filePath);
                }
            }
        }

        /// <summary>
        /// Changing StoringTime only affects later calls to CleanErrorLogFile; the constructor's
        /// clean-up has already used 5.
        /// </summary>
        public int StoringTime
        {
            get { return m_StoringTime; }
            set { m_StoringTime = value; }

        }
    }
}
