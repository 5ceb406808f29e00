/*
 * Decides which user category the program runs under by matching a serial number against five
 * fixed constants, and stores an accepted serial as an encrypted, binary-serialized license file
 * in the product license directory. One shared instance comes from GetInstance, and its
 * constructor reads and checks that file at once, so ActiveUser and LicenseWasFound reflect any
 * stored license from first access. GenerateLicense checks a typed serial, which also sets
 * ActiveUser, then writes the file. ReadLicence reverses this and checks the stored serial against
 * the stored user type. The checking and file methods catch exceptions and report failure through
 * a false result or the InvalidUser state.
 */
#region "Using"

using System;
using System.IO;
using Velribex.DLL.SafeGate;
using Velribex.DLL.Data.Path;
using Velribex.DLL.Tools.Serialization; 

#endregion

namespace Velribex.GUI.Jaco.Security.Licensing
{
    class CLicenseManagement
    {        
        /// <summary>
        /// ReadLicence parses these names back from the license file, ignoring case, so the names
        /// are part of the stored format: renaming a member makes existing license files
        /// unreadable. InvalidUser is the state while no serial or license has been accepted.
        /// </summary>
        public enum UserTypes:int {Academic, Jaltatro, Rehab, SimpleUser, Service, InvalidUser};

        #region "Members"

        /// <summary>
        /// Each constant is a complete serial, matched whole with string.CompareTo, which compares
        /// using the current culture; each maps to one user type, this one to Jaltatro.
        /// </summary>
        private const string m_SerialNumberVelribex = "SERIAL_NUMBER_STAFF_PLACEHOLDER";
        private const string m_SerialNumberAcademic = "SERIAL_NUMBER_ACADEMIC_PLACEHOLDER";
        private const string m_SerialNumberRehab = "SERIAL_NUMBER_REHAB_PLACEHOLDER";
        private const string m_SerialNumberSimpleUser = "SERIAL_NUMBER_SIMPLE_USER_PLACEHOLDER";
        private const string m_SerialNumberService = "SERIAL_NUMBER_SERVICE_PLACEHOLDER";
        

        
        /// <summary>
        /// Set by ValidSerialNumber and ReadLicence, and reset to InvalidUser whenever a check or
        /// license write fails.
        /// </summary>
        private UserTypes m_ActiveUser = UserTypes.InvalidUser;
        private bool m_LicenseWasFound = false;
        #endregion

        #region "Properties"

        #region "Setters/Getters"

        internal CLicenseManagement.UserTypes ActiveUser
        {
            get { return m_ActiveUser; }
        }

        public bool LicenseWasFound
        {
            get { return m_LicenseWasFound; }
        }

        public string SerialNumberUser
        {
            get { return m_SerialNumberRehab; }
        }

        public string SerialNumberVelribex
        {
            get { return m_SerialNumberVelribex; }
        }

        public string SerialNumberDistributor
        {
            get { return m_SerialNumberAcademic; }
        }
        public string SerialNumberSimpleUser
        {
            get { return m_SerialNumberSimpleUser; }
        }
        public string SerialNumberService
        {
            get { return m_SerialNumberService; }
        }
        #endregion

        #endregion

        #region "Constructors"

        /// <summary>
        /// Private, so callers must go through GetInstance. The state is reset before the stored
        /// license is read, and any exception is swallowed, so construction itself does not fail.
        /// </summary>
        private CLicenseManagement()
        {
            try
            {
                m_LicenseWasFound = false;
                m_ActiveUser = UserTypes.InvalidUser;
                this.ValidLicence();
            }
            catch (Exception)
            {
            }

        }

        private static CLicenseManagement m_Instance = null;        

        /// <summary>
        /// Builds the instance on the first call and returns that same object afterwards; that
        /// first call is also when the license file is read.
        /// </summary>
        public static CLicenseManagement GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new CLicenseManagement();
            }

            return m_Instance;
        }

        #endregion

        #region "Accessors"

        #region "Methods"

        /// <summary>
        /// On success ActiveUser has already been set by ReadLicence, so only the found flag is
        /// updated here.
        /// </summary>
        private void ValidLicence()
        {
            try
            {
                if (ReadLicence() == false)
                {
                    m_LicenseWasFound = false;
                    m_ActiveUser = UserTypes.InvalidUser;
                }
                else
                {
                    m_LicenseWasFound = true;                  
                }
            }
            catch (Exception)
            {
            }
        }     

        /// <summary>
        /// Tests the constants in a fixed order, and the first match sets ActiveUser and returns
        /// true. A null serial throws inside CompareTo and yields false, with ActiveUser left as it
        /// was.
        /// </summary>
        public bool ValidSerialNumber(string serialNumber)
        {
            try
            {
                if (serialNumber.CompareTo(m_SerialNumberVelribex) == 0)
                {
                    m_ActiveUser = UserTypes.Jaltatro;
                    return true;
                }
                else if (serialNumber.CompareTo(m_SerialNumberRehab) == 0)
                {
                    m_ActiveUser = UserTypes.Rehab;
                    return true;
                }
                else if (serialNumber.CompareTo(m_SerialNumberAcademic) == 0)
                {
                    m_ActiveUser = UserTypes.Academic;
                    return true;
                }
                else if (serialNumber.CompareTo(m_SerialNumberSimpleUser) == 0)
                {
                    m_ActiveUser = UserTypes.SimpleUser;
                    return true;
                }
                else if (serialNumber.CompareTo(m_SerialNumberService) == 0)
                {
                    m_ActiveUser = UserTypes.Service;
                    return true;
                }
                else
                {
                    m_ActiveUser = UserTypes.InvalidUser;
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Used when reading a stored license: the serial and the stored type must belong to the
        /// same constant, so a valid serial paired with another type fails. A match leaves
        /// ActiveUser untouched; a mismatch resets it to InvalidUser.
        /// </summary>
        private bool ValidSerialNumber(UserTypes userType, string serialNumber)
        {
            try
            {
                if (serialNumber.CompareTo(m_SerialNumberVelribex) == 0 && userType == UserTypes.Jaltatro)
                {                    
                    return true;
                }
                else if (serialNumber.CompareTo(m_SerialNumberRehab) == 0 && userType ==  UserTypes.Rehab)
                {                    
                    return true;
                }
                else if (serialNumber.CompareTo(m_SerialNumberAcademic) == 0 && userType == UserTypes.Academic)
                {                    
                    return true;
                }
                else if (serialNumber.CompareTo(m_SerialNumberSimpleUser) == 0 && userType == UserTypes.SimpleUser)
                {                    
                    return true;
                }
                else if (serialNumber.CompareTo(m_SerialNumberService) == 0 && userType == UserTypes.Service)
                {
                    return true;
                }
                else
                {
                    m_ActiveUser = UserTypes.InvalidUser;
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool GenerateLicense(string serialNumber)
        {
            try
            {
                if (ValidSerialNumber(serialNumber) == false)
                {
                    return false;
                }

                File.AppendAllText(PathCatalog.BASE_PRODUCT_LICENSES_PATH + "private.key", "");
                File.AppendAllText(PathCatalog.BASE_PRODUCT_LICENSES_PATH + "public.key", "");

                // The plaintext is three space-separated words: a fixed marker, the serial, and
                // the user type name. ReadLicence takes words 1 and 2, so a serial containing a
                // space would shift those fields.
                CCypherMessage encriptedSerialNumber = Crypto.GetInstance().Encrypt("Jaco_watching_you " + serialNumber.ToString() + " " + m_ActiveUser.ToString());
                // ReadLicence reads this same directory and file name, so the two must change
                // together.
                CSerializationToolkit.SerializeObjectToBinary(encriptedSerialNumber, PathCatalog.BASE_PRODUCT_LICENSES_PATH, "Talvinia.knv");

                return true;
            }
            catch (Exception)
            {
                m_LicenseWasFound = false;
                m_ActiveUser = UserTypes.InvalidUser;
                return false;
            }
        }

        /// <summary>
        /// A missing file, a non-CCypherMessage object, fewer than three words or an unknown type
        /// name all throw and end in the catch, leaving the state invalid.
        /// </summary>
        private bool ReadLicence()
        {
            try
            {
                CCypherMessage encriptedSerialNumber;
                encriptedSerialNumber = (CCypherMessage)CSerializationToolkit.DeserializeBinaryToObject(PathCatalog.BASE_PRODUCT_LICENSES_PATH, "Talvinia.knv");

                string serialNUmber = Crypto.GetInstance().Decrypt(encriptedSerialNumber);

                string[] myArray = serialNUmber.Split(' ');
                // For example, decrypted text "Jaco_watching_you X Rehab" splits into three words,
                // giving serial "X" and UserTypes.Rehab.
                UserTypes user = (UserTypes)System.Enum.Parse(typeof(UserTypes), myArray[2], true);                

                if (this.ValidSerialNumber(user, myArray[1]))
                {                    
                    m_LicenseWasFound = true;
                    m_ActiveUser = user;

                    return true;
                }
                else
                {
                    m_LicenseWasFound = false;
                    m_ActiveUser = UserTypes.InvalidUser;
                    return false;
                }
            }
            catch (Exception)
            {
                m_LicenseWasFound = false;
                m_ActiveUser = UserTypes.InvalidUser;
                return false;
            }
        }

        #endregion

        #endregion
    }
}
