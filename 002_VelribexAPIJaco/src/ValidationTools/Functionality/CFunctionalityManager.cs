using System;
using System.IO;
using System.Threading;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Path;

namespace Velribex.API.Jaco.ValidationTools.Functionality
{
#region Class CFunctionalityManager
    /// <summary>
    /// This class logs the executed functionalities in a daily activity log file.
    /// </summary>
    internal class CFunctionalityManager
    {
#region Members

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        private static CFunctionalityManager m_Instance = null;
        private static Semaphore m_Sem;
        private static readonly object m_InstanceLock = new object();
        private string m_StoringDirectory;
        private string m_FileName;

#endregion

#region Access

        /// <summary>
        /// Backdoor to the instance of the FunctionalityManager
        /// </summary>
        /// <returns></returns>
        public static CFunctionalityManager GetInstance()
        {
            lock (m_InstanceLock)
            {
                if (m_Instance == null)
                    m_Instance = new CFunctionalityManager();
                return m_Instance;
            }
        }

#endregion

#region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        private CFunctionalityManager()
        {
            m_Sem = new Semaphore(1, 1);
            m_StoringDirectory = PathCatalog.BASE_JACOAPI_LOGFUNCTIONALITY_PATH;
            DateTime time = DateTime.Now;
            m_FileName = "ActivityLog_" + time.Year + "_" + time.Month + "_" + time.Day + ".txt";

            CleanActivityLogFile();
        }

#endregion

#region Datas

        /// <summary>
        /// Property to get the directory in which the LogFunctionality are stored. To force a reset of FileName
        /// </summary>
        public string StoringDirectory
        {
            get { return m_StoringDirectory; }
            set { m_StoringDirectory = value; }
        }
        /// <summary>
        /// Property to get the name of the file in which the LogFunctionality are stored. To force a reset of FileName
        /// </summary>
        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

#endregion

        /// <summary>
        /// To fix the problem when the log file become too big after some time
        /// </summary>
        internal void CleanActivityLogFile()
        {
            string[] files = Directory.GetFiles(PathCatalog.BASE_JACOAPI_LOGFUNCTIONALITY_PATH);
            foreach (string file in files)
            {
                string[] tempFilePath = file.Split('\\');
                string TempfileName = tempFilePath[tempFilePath.Length - 1];
                DateTime fileDate;
                try
                {
                    string year = TempfileName.Split('_')[1];
                    string month = TempfileName.Split('_')[2];
                    string day = TempfileName.Split('_')[3].Split('.')[0];
                    fileDate = new DateTime(Int32.Parse(year), Int32.Parse(month), Int32.Parse(day));
                }
                catch (Exception)
                {
                    continue;
                }

                TimeSpan tempSpan = DateTime.Now.Subtract(fileDate);
                if (tempSpan.Days > 5)
                    File.Delete(file);
            }
        }

        /// <summary>
        /// To log the functionality
        /// </summary>
        /// <param name="functionality"></param>
        public void LogFunctionality(CAbstractFunc functionality)
        {
            m_Sem.WaitOne();
            try
            {
                string msg = Thread.CurrentThread.Name + " ~ " + DateTime.Now + " - " + functionality.Type + " - " + functionality.Description;

                File.AppendAllText(StoringDirectory + FileName, msg);
            }
            finally
            {
                m_Sem.Release();
            }
        }

    } // class CFunctionalityManager
#endregion
}
