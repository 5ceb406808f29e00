/*
 * Checks the API's licence gate with no License.knv in the licences folder: an encrypted arbitrary
 * text and an empty cypher both fail validation, and a CJacoArm built with the first throws
 * CAccessDeniedException from its calls and leaves its three managers null.
 */
using System.Collections.Generic;
using System.IO;
using Velribex.API.Jaco;
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Path;
using Velribex.DLL.SafeGate;
using Xunit;

namespace Velribex.Tests
{
    /// <summary>The API's password gate: with no licence in the Licenses folder it refuses.</summary>
    public class ApiGateTests
    {
        [Fact]
        public void CJacoArm_WithoutLicence_RefusesAndBuildsNoManager()
        {
            // The whole test assumes this file is absent.
            Assert.False(File.Exists(Path.Combine(PathCatalog.BASE_PRODUCT_LICENSES_PATH, "License.knv")));
            CCypherMessage password = Crypto.GetInstance().Encrypt("not a licence");

            Assert.False(PasswordManager.GetInstance().ValidatePassword(password));
            // An empty list of values is refused as well.
            Assert.False(PasswordManager.GetInstance().ValidatePassword(new CCypherMessage(new List<long>())));

            CJacoArm arm = new CJacoArm(password);

            Assert.Throws<CAccessDeniedException>(() => arm.GetAPIVersion());
            Assert.Throws<CAccessDeniedException>(() => arm.JacoIsReady());
            Assert.Null(arm.ControlManager);
            Assert.Null(arm.DiagnosticManager);
            Assert.Null(arm.ConfigurationsManager);
        }
    }
}
