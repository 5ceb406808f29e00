/*
 * Exercises static helpers from the DLL's tools: version-string comparison, binary and XML round
 * trips of a client configuration, byte packing, factory-default detection and the console dump of
 * a control mapping. The file tests share only the XDG_CONFIG_HOME folder that TestHome sets at
 * module load. NewFolder gives each file test a separate path beneath it, and ChangedConfig
 * supplies a configuration with several fields moved away from a freshly built one.
 */
using System;
using System.Collections;
using System.IO;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Tools.Data;
using Velribex.DLL.Tools.JacoStructures;
using Velribex.DLL.Tools.Serialization;
using Velribex.DLL.Tools.String;
using Velribex.DLL.Tools.XML;
using Xunit;

namespace Velribex.Tests
{
    public class ToolsTests
    {
        private static string NewFolder()
        {
            // XDG_CONFIG_HOME already holds a temporary folder set by TestHome. The GUID makes
            // each call a new path, so tests writing files never share one. The path is not
            // created here.
            return Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "tools-" + Guid.NewGuid().ToString("N"));
        }

        private static CClientConfigurations ChangedConfig()
        {
            CClientConfigurations config = new CClientConfigurations();
            config.ClientName = "Someone";
            config.MaxLinearSpeed = 0.1f;
            config.DrinkingHeight = -0.05f;
            config.InitRetract();
            return config;
        }

        /// <summary>
        /// The rows cover dotted versions with a one- or two-digit first part, undotted forms and
        /// leading zeros. "30201" equals "3.02.01", so both forms must reduce to the same number.
        /// "10.00.00" is greater than "9.99.99", which plain string ordering would get backwards.
        /// </summary>
        [Theory]
        [InlineData("3.03.03", "3.03.04", true, false, false)]
        [InlineData("3.03.03", "3.03.03", false, false, true)]
        [InlineData("30303", "30304", true, false, false)]
        [InlineData("13.03.03", "13.03.04", true, false, false)]
        [InlineData("130303", "130303", false, false, true)]
        [InlineData("3.03.03", "03.03.04", true, false, false)]
        [InlineData("03.03.03", "3.03.03", false, false, true)]
        [InlineData("30201", "3.02.01", false, false, true)]
        [InlineData("10.00.00", "9.99.99", false, true, false)]
        public void CStringCompare_ComparesVersionsInEachForm(string version, string target, bool lesser, bool greater, bool equal)
        {
            Assert.Equal(lesser, CStringCompare.IsVersionLesser(version, target));
            Assert.Equal(greater, CStringCompare.IsVersionGreater(version, target));
            Assert.Equal(equal, CStringCompare.IsVersionEqual(version, target));
            // The or-equal forms are checked against the single results, so every row pins all
            // five methods at once.
            Assert.Equal(lesser || equal, CStringCompare.IsVersionLesserEqual(version, target));
            Assert.Equal(greater || equal, CStringCompare.IsVersionGreaterEqual(version, target));
        }

        /// <summary>
        /// A version equal to the lower bound is between only in the included form, as the second
        /// row shows. A version above the upper bound fails both forms.
        /// </summary>
        [Theory]
        [InlineData("1.07.00", "1.06.16", "1.07.01", true, true)]
        [InlineData("1.06.16", "1.06.16", "1.07.01", false, true)]
        [InlineData("1.07.02", "1.06.16", "1.07.01", false, false)]
        public void CStringCompare_IsBetween(string version, string min, string max, bool between, bool included)
        {
            Assert.Equal(between, CStringCompare.IsBetween(version, min, max));
            Assert.Equal(included, CStringCompare.IsBetweenIncluded(version, min, max));
        }

        [Fact]
        public void CSerializationToolkit_BinaryRoundTripKeepsClientConfiguration()
        {
            CClientConfigurations config = ChangedConfig();
            string folder = NewFolder();

            CSerializationToolkit.SerializeObjectToBinary(config, folder, "ClientConfig.bin");
            CClientConfigurations read = (CClientConfigurations)CSerializationToolkit.DeserializeBinaryToObject(folder, "ClientConfig.bin");

            // AreEquals compares the whole configuration. The name is checked separately as a
            // value ChangedConfig sets.
            Assert.True(CJacoStructuresToolkit.AreEquals(config, read));
            Assert.Equal("Someone", read.ClientName);
        }

        [Fact]
        public void CXMLToolbox_XmlRoundTripKeepsClientConfiguration()
        {
            CClientConfigurations config = ChangedConfig();
            // The reader is given folder plus "ClientConfig.xml". The folder therefore needs a
            // trailing separator, and the writer is expected to add the extension to the bare
            // name.
            string folder = NewFolder() + Path.DirectorySeparatorChar;

            CXMLToolbox.SerializeObjectToXML(config, typeof(CClientConfigurations), folder, "ClientConfig");
            CClientConfigurations read = (CClientConfigurations)CXMLToolbox.DeserializeXMLToObject(typeof(CClientConfigurations), folder + "ClientConfig.xml");

            Assert.True(CJacoStructuresToolkit.AreEquals(config, read));
            Assert.Equal("Someone", read.ClientName);
        }

        [Fact]
        public void CDataManipulator_PacksValuesIntoBytes()
        {
            // 0x01020304 is expected as 4, 3, 2, 1, which is little-endian. "AB" follows as 65,
            // 66.
            byte[] packed = CDataManipulator.AppendArrays(CDataManipulator.RawSerialize(0x01020304), CDataManipulator.StrToByteArray("AB"));

            Assert.Equal(new byte[] { 4, 3, 2, 1, 65, 66 }, packed);
            // Only the first four bytes of the six are needed to rebuild the int.
            Assert.Equal(0x01020304, (int)CDataManipulator.RawDeserialize(packed, typeof(int)));
            // 6 is binary 110, so the result holds one byte per bit, most significant first, with
            // no leading zeros.
            Assert.Equal(new byte[] { 1, 1, 0 }, CDataManipulator.GetBinaryByteArray(6).ToArray());
            // Converting the bytes to a BitArray and back must give the same six bytes.
            Assert.Equal(packed, CDataManipulator.ToByteArray(new BitArray(packed)));
        }

        [Fact]
        public void CJacoStructuresToolkit_TellsFactoryAndChangedConfigurations()
        {
            CClientConfigurations factory = new CClientConfigurations();
            CClientConfigurations changed = ChangedConfig();

            Assert.True(CJacoStructuresToolkit.IsDefaultFactory(factory));
            Assert.False(CJacoStructuresToolkit.IsDefaultFactory(changed));
            // Two separately built defaults compare equal, so AreEquals compares contents rather
            // than references.
            Assert.True(CJacoStructuresToolkit.AreEquals(factory, new CClientConfigurations()));
            Assert.False(CJacoStructuresToolkit.AreEquals(factory, changed));
        }

        [Fact]
        public void Display_ShowPrintsStickValuesUnderMinusAndPlus()
        {
            CControlMapping mapping = new CControlMapping();
            mapping.ModeControlsA[0].ControlSticks[0].Minus = CJacoStructures.ControlFunctionnalityValues.X_Minus;
            mapping.ModeControlsA[0].ControlSticks[0].Plus = CJacoStructures.ControlFunctionnalityValues.X_Plus;
            StringWriter output = new StringWriter();
            TextWriter previous = Console.Out;

            // Show writes to the console. The console output is captured in a StringWriter and
            // restored in finally, so a throw inside Show cannot leave later tests writing into
            // this buffer.
            Console.SetOut(output);
            try
            {
                // The type is named in full because Console in this file means System.Console.
                Velribex.DLL.Tools.Console.Display.Show(mapping);
            }
            finally
            {
                Console.SetOut(previous);
            }

            // Each line shows the full member path with indices, followed by the enum value's
            // name.
            Assert.Contains("ControlMapping.ModeControlsA[0].ControlSticks[0].Minus = X_Minus", output.ToString());
            Assert.Contains("ControlMapping.ModeControlsA[0].ControlSticks[0].Plus = X_Plus", output.ToString());
        }
    }
}
