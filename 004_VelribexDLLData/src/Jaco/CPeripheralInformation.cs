using Velribex.DLL.Data.Util;

namespace Velribex.DLL.Data.Jaco
{
    /************************************************************************
    *
    *   NAME:       CPeripheralInformation.cs
    *
    *   PURPOSE:
    *       Structure containing information about peripherals and serial number.
    *
    *   LANGUAGE: C# .NET 2010.  Some constructs might not compile with
    *                            .NET 2008.  Source code not verified under
    *                            .NET 2008
    *
    ************************************************************************/
    /// <summary>Structure containing information about peripherals and serial number</summary>
    public class CPeripheralInformation 
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Attributes

        /// <summary>Device identification</summary>
        private int m_DeviceID;

        /// <summary>Firmware version code</summary>
        private int m_VersionCode;

        /// <summary>Connection status</summary>
        private int m_DeviceConnected;

        /// <summary>Peripheral usage status</summary>
        private int m_DeviceInUsed;

        /// <summary>Reserved address</summary>
        private int m_Address;

        /// <summary>Reserved</summary>
        private int m_Expansion1;

        /// <summary>Software peripheral serial number</summary>
        private string m_SerialNumber = "";

        /// <summary>PartNumber</summary>
        private string m_PartNumber = "";
        #endregion

        #region Properties
        /// <summary>Device identification</summary>
        public int DeviceID
        {
            get
            {
                return this.m_DeviceID;
            }

            set
            {
                this.m_DeviceID = value;
            }
        }

        /// <summary>Firmware version code</summary>
        public int VersionCode
        {
            get
            {
                return this.m_VersionCode;
            }

            set
            {
                this.m_VersionCode = value;
            }
        }

        /// <summary>Connection status</summary>
        public int DeviceConnected
        {
            get
            {
                return this.m_DeviceConnected;
            }

            set
            {
                this.m_DeviceConnected = value;
            }
        }

        /// <summary>Peripheral usage status</summary>
        public int DeviceInUsed
        {
            get
            {
                return this.m_DeviceInUsed;
            }

            set
            {
                this.m_DeviceInUsed = value;
            }
        }

        /// <summary>Reserved address</summary>
        public int Address
        {
            get
            {
                return this.m_Address;
            }

            set
            {
                this.m_Address = value;
            }
        }

        /// <summary>Reserved</summary>
        public int Expansion1
        {
            get
            {
                return this.m_Expansion1;
            }

            set
            {
                this.m_Expansion1 = value;
            }
        }

        /// <summary>Software peripheral serial number</summary>
        public string SerialNumber
        {
            get
            {
                return this.m_SerialNumber;
            }

            set
            {
                this.m_SerialNumber = value;
            }
        }

        /// <summary>Software peripheral part number</summary>
        public string PartNumber
        {
            get
            {
                return this.m_PartNumber;
            }

            set
            {
                this.m_PartNumber = value;
            }
        }
        #endregion

       
    }
}
