using System.IO;
using Velribex.DLL.Data.Path;
using Velribex.DLL.SafeGate;
using Velribex.DLL.Tools.Serialization;

namespace Velribex.API.Jaco.Utils
{
    /// <summary>
    /// Checks the encrypted password given to the API against the licence held in the Licenses folder.
    /// </summary>
    internal class PasswordManager
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Licence file written by Crypto.createLicense in PathCatalog.BASE_PRODUCT_LICENSES_PATH
        /// </summary>
        private const string LICENSE_FILE_NAME = "License.knv";

        private static PasswordManager m_Instance = null;

        public static PasswordManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new PasswordManager();
            }
            return m_Instance;
        }

        private PasswordManager()
        {
        }

        /// <summary>
        /// The password is accepted only when its decrypted text equals the decrypted licence text.
        /// Without a licence file, every password is refused.
        /// </summary>
        /// <param name="encryptedPass">encrypted password</param>
        /// <returns>true if the password matches the licence</returns>
        public bool ValidatePassword(CCypherMessage encryptedPass)
        {
            if (!File.Exists(Path.Combine(PathCatalog.BASE_PRODUCT_LICENSES_PATH, LICENSE_FILE_NAME)))
            {
                return false;
            }

            CCypherMessage license = (CCypherMessage)CSerializationToolkit.DeserializeBinaryToObject(PathCatalog.BASE_PRODUCT_LICENSES_PATH, LICENSE_FILE_NAME);
            Crypto crypto = Crypto.GetInstance();

            return crypto.Decrypt(license).Equals(crypto.Decrypt(encryptedPass));
        }
    }
}
