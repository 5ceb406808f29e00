/*
 * Provides one lazily created shared manager instance; the private constructor blocks construction
 * from outside and starts the client id counter at 100.
 */
using Velribex.DLL.Data;
using Velribex.DLL.CommData;
using Velribex.DLL.Tools;

namespace Velribex.DLL.USBManager
{
    public class CVelribexUSBManager
    {
        const string Copyright_en = "Velribex inc -- Copyright 2006-2011 Velribex Incorporated. All rights reserved.";
        const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2011 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Client id counter, set to 100 when the single instance is built.
        /// </summary>
        int m_ClientIdCpt;

        private static CVelribexUSBManager m_Instance;
        public static CVelribexUSBManager Instance
        {
            get
            {
                // The first read of Instance builds the object, and every later read returns that
                // same object.
                if (m_Instance == null)
                {
                    m_Instance = new CVelribexUSBManager();
                }

                return m_Instance;
            }
        }

        private CVelribexUSBManager()
        {
            m_ClientIdCpt = 100;
        }

        ~CVelribexUSBManager()
        {
        }
    }
}
