/*
 * Builds a fixed folder layout under the user's roaming ApplicationData folder and creates it on
 * demand. Each path property is recomputed on every access by appending one backslash-terminated
 * segment to its parent. Every path therefore ends in a backslash and uses the Windows separator.
 * The Init methods form a chain: InitDirectoryJacoTestSuite first runs InitDirectoryTalvinia,
 * which first runs InitDirectoryVelribex. Each then passes its own list to VerifyCreateDirectory,
 * which creates whatever is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Velribex.DLL.Data.Path
{
    public class PathCatalog
    {
        /// <summary>
        /// A trailing backslash is appended here, so every child path can be built by plain string
        /// concatenation.
        /// </summary>
        public static string BASE_APPLICATION_DATA
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\"; }
        }
        public static string BASE_VELRIBEX_PATH
        {
            get { return BASE_APPLICATION_DATA + @"Velribex\"; }
        }
        /// <summary>
        /// Example: with ApplicationData at X:\Data, this yields X:\Data\Velribex\Products\, and
        /// the profiles path below becomes X:\Data\Velribex\Products\Talvinia\API\Data\Profiles\.
        /// </summary>
        public static string BASE_PRODUCT_PATH
        {
            get { return BASE_VELRIBEX_PATH + @"Products\"; }
        }
        public static string BASE_PRODUCT_LICENSES_PATH
        {
            get { return BASE_PRODUCT_PATH + @"Licenses\"; }
        }
        public static string BASE_TALVINIA_PATH
        {
            get { return BASE_PRODUCT_PATH + @"Talvinia\"; }
        }
        public static string BASE_JACOAPI_PATH
        {
            get { return BASE_TALVINIA_PATH + @"API\"; }
        }
        public static string BASE_JACOAPI_PROFILES_PATH
        {
            // Several API paths add two or three segments at once, such as Data\Profiles\.
            // Intermediate folders like Data or Data\Logs are listed nowhere, but they still
            // appear because Directory.CreateDirectory creates missing parents.
            get { return BASE_JACOAPI_PATH + @"Data\Profiles\"; }
        }
        public static string BASE_JACOAPI_TRAJECTORY_PATH
        {
            get { return BASE_JACOAPI_PATH + @"Data\Trajectories\"; }
        }
        public static string BASE_JACOAPI_LOGUSB_PATH
        {
            get { return BASE_JACOAPI_PATH + @"Data\Logs\LogUSB\";}
        }
        public static string BASE_JACOAPI_LOGERRORS_PATH
        {
            get { return BASE_JACOAPI_PATH + @"Data\Logs\LogErrors\"; }
        }
        public static string BASE_JACOAPI_TESTS_PATH
        {
            get { return BASE_JACOAPI_PATH + @"Data\Tests\"; }
        }
        public static string BASE_JACOAPI_TEST_FT_PATH
        {
            get { return BASE_JACOAPI_TESTS_PATH + @"FT\"; }
        }
        public static string BASE_JACOAPI_SAVEDPOSITION_PATH
        {
            get { return BASE_JACOAPI_PATH + @"Data\Positions\SavedPositions\"; }
        }
        public static string BASE_JACOAPI_CLIENTCONFIG_PATH
        {
            get { return BASE_JACOAPI_PATH + @"Data\Config\ClientConfig\"; }
        }
        public static string BASE_JACOAPI_MAPPING_PATH
        {
            get { return BASE_JACOAPI_PATH + @"Data\Config\Mapping\"; }
        }
        public static string BASE_JACOAPI_PROTECTIONZONE_PATH
        {
            get { return BASE_JACOAPI_PATH + @"Data\Config\ProtectionZone\"; }
        }
        public static string BASE_JACOAPI_LOGFUNCTIONALITY_PATH
        {
            get { return BASE_JACOAPI_PATH + @"Data\Logs\Activities\"; }
        }
        public static string BASE_JACOTESTSUITE_PATH
        {
            get { return BASE_PRODUCT_PATH + @"JacoTestSuite\"; }
        }
        public static string BASE_JACOTESTSUITE_REPORT_PATH
        {
            get { return BASE_JACOTESTSUITE_PATH + @"Reports\TestsReports\"; }
        }
        public static string BASE_JACOTESTSUITE_SCENARIO_PATH
        {
            get { return BASE_JACOTESTSUITE_PATH + @"Scenarios\"; }
        }
        public static string BASE_JACOTESTSUITE_TRAJECTORIES_PATH
        {
            get { return BASE_JACOTESTSUITE_PATH + @"Trajectories\"; }
        }

        public static string BASE_JACOTESTSUITE_SCENARIO_MANUAL_PATH
        {
            get { return BASE_JACOTESTSUITE_SCENARIO_PATH + @"Manual\"; }
        }
        public static string BASE_JACOTESTSUITE_SCENARIO_BACKUP_PATH
        {
            get { return BASE_JACOTESTSUITE_SCENARIO_PATH + @"Backup\"; }
        }




        /// <summary>
        /// Ensures the three top-level folders, listed parent first, though CreateDirectory would
        /// also create the parents on its own.
        /// </summary>
        public static void InitDirectoryVelribex()
        {
            List<string> ListDirectory = new List<string>();

            ListDirectory.Add(PathCatalog.BASE_VELRIBEX_PATH);
            ListDirectory.Add(PathCatalog.BASE_PRODUCT_PATH);
            ListDirectory.Add(PathCatalog.BASE_PRODUCT_LICENSES_PATH);

            VerifyCreateDirectory(ListDirectory);

        }
        /// <summary>
        /// Runs the Velribex step first and then ensures thirteen API folders. Calling it again is
        /// harmless because existing folders are skipped.
        /// </summary>
        public static void InitDirectoryTalvinia()
        {
            InitDirectoryVelribex();

            List<string> ListDirectory = new List<string>();

            ListDirectory.Add(PathCatalog.BASE_TALVINIA_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_PROFILES_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_LOGUSB_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_LOGERRORS_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_SAVEDPOSITION_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_CLIENTCONFIG_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_MAPPING_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_PROTECTIONZONE_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_TESTS_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_TEST_FT_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_LOGFUNCTIONALITY_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOAPI_TRAJECTORY_PATH);
            
            VerifyCreateDirectory(ListDirectory);
        }

        /// <summary>
        /// Covers all three levels, so this call alone creates the whole layout for the API and the
        /// test suite; it adds six test-suite folders.
        /// </summary>
        public static void InitDirectoryJacoTestSuite()
        {
            InitDirectoryTalvinia();

            List<string> ListDirectory = new List<string>();

            ListDirectory.Add(PathCatalog.BASE_JACOTESTSUITE_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOTESTSUITE_REPORT_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOTESTSUITE_SCENARIO_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOTESTSUITE_SCENARIO_MANUAL_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOTESTSUITE_SCENARIO_BACKUP_PATH);
            ListDirectory.Add(PathCatalog.BASE_JACOTESTSUITE_TRAJECTORIES_PATH);


            VerifyCreateDirectory(ListDirectory);

        }

        /// <summary>
        /// Checks each path in list order and creates only the missing ones. An exception from
        /// CreateDirectory, such as a permission failure or a file already holding the name,
        /// propagates and leaves later entries uncreated. A null list throws before any folder is
        /// touched.
        /// </summary>
        public static void VerifyCreateDirectory(List<string> ListDirectory)
        {

            for (int i = 0; i < ListDirectory.Count; i++)
            {
                // Directory.Exists also returns false when the path cannot be accessed or names a
                // file, so those cases fall through to CreateDirectory.
                if (!Directory.Exists(ListDirectory[i]))
                {

                    Directory.CreateDirectory(ListDirectory[i]);
                }
            }

        }


    }
}
