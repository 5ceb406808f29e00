using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Velribex.Tests
{
    /// <summary>Points XDG_CONFIG_HOME at a fresh temporary folder before any PathCatalog path is used.</summary>
    internal static class TestHome
    {
        [ModuleInitializer]
        internal static void Init()
        {
            string home = Path.Combine(Path.GetTempPath(), "velribex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home + "/");
        }
    }
}
