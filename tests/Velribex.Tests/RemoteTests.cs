/*
 * Integration tests that run each remote Func against a CCommServer listening on a loopback port.
 * The connection goes through the CTcpConnector singleton. One server serves the whole class.
 * Before each test, the constructor reconnects and opens product connection 0. Each test then
 * sends values and reads them back, or reads live data, logs and tools, and checks the return code
 * 0 or the shape of the result. The last test checks that a remote arm without a licence file is
 * refused before the connector's port is changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Velribex.API.Jaco;
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Functionality;
using Velribex.API.Jaco.ValidationTools.Functionality.Configurations;
using Velribex.API.Jaco.ValidationTools.Functionality.Control;
using Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic;
using Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic.Tool;
using Velribex.API.Jaco.ValidationTools.Functionality.Test;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.Data.Path;
using Velribex.DLL.Data.Util;
using Velribex.DLL.SafeGate;
using Velribex.DLL.TcpConnector;
using Velribex.DLL.TestData.Test;
using Velribex.DLL.TestData.Test.Common;
using Velribex.Stubs.CommServer;
using Xunit;

namespace Velribex.Tests
{
    /// <summary>002's remote jobs: the Funcs (IsControlRemote) -> 007 CTcpConnector -> the communication-server stand-in on a free loopback port.</summary>
    [Collection("Arm")]
    public class RemoteTests : IClassFixture<RemoteTests.Server>
    {
        /// <summary>
        /// xUnit creates this fixture once for all tests of the class and disposes it afterwards.
        /// Port 0 lets the system pick a free port, which is read back through CommServer.Port.
        /// </summary>
        public sealed class Server : IDisposable
        {
            public readonly CCommServer CommServer = new CCommServer();
            public Server() { CommServer.Start(IPAddress.Loopback, 0); }
            public void Dispose() { CommServer.Stop(); }
        }

        /// <summary>
        /// The singleton is shared with the other classes of the "Arm" collection. Its address and
        /// port are therefore set again for every test.
        /// </summary>
        private readonly CTcpConnector m_Tcp = CTcpConnector.GetInstance();
        private readonly int m_Port;
        private readonly CProductJaco m_Jaco;

        /// <summary>
        /// xUnit builds a new instance for every test. Address and port must be set before
        /// ConnectCommServer, and the connection must exist before InitConnection returns the
        /// product.
        /// </summary>
        public RemoteTests(Server server)
        {
            // Creates the directory tree that the file-based Funcs and the licence check in the
            // last test rely on.
            PathCatalog.InitDirectoryTalvinia();
            m_Port = server.CommServer.Port;
            m_Tcp.CommDispatcherAddress = IPAddress.Loopback;
            m_Tcp.ConnectionPort = m_Port;
            m_Tcp.ConnectCommServer();
            m_Jaco = m_Tcp.InitConnection(0).Product;
        }

        /// <summary>Runs a Func remotely, the product being its first parameter.</summary>
        private object Run(CAbstractFunc func, params object[] param)
        {
            // Remote mode is set before execution. The product goes first, followed by the
            // parameters in order, so Run(f, 16u, 1f) passes [m_Jaco, 16u, 1f].
            func.IsControlRemote = true;
            List<object> list = new List<object> { m_Jaco };
            list.AddRange(param);
            return func.ExecuteFunctionality(list);
        }

        private static CClientConfigurations Config(string serial, float speed)
        {
            // InitRetract fills the retract data. The speed goes through the range-checked setter,
            // so only accepted values (0.15 and 0.1 here) can be used.
            CClientConfigurations c = new CClientConfigurations();
            c.InitRetract();
            c.SerialNo = serial;
            c.MaxLinearSpeed = speed;
            return c;
        }

        [Fact]
        public void Session_CommunicationInfoInitAndClose()
        {
            CGetCommInfoCmd info = m_Tcp.GetCommunicationInfo();
            // The server reports one Jaco available. Its NextAvailableJacoID opens a connection
            // whose read and write handles are both non-zero.
            Assert.Equal(1u, info.ProductAvailableJaco);
            CInitConnectionCmd init = m_Tcp.InitConnection(info.NextAvailableJacoID);
            Assert.NotEqual(IntPtr.Zero, init.Product.HandleRead);
            Assert.NotEqual(IntPtr.Zero, init.Product.HandleWrite);
            // Closing the product connection also leaves the connector disconnected. The next
            // test's constructor reconnects it.
            Assert.True(m_Tcp.CloseConnection(init.Product));
            Assert.False(m_Tcp.IsConnected);
        }

        [Fact]
        public void ClientConfiguration_SetGetSaveLoad()
        {
            // A return of 0 means the configuration was accepted.
            Assert.Equal(0, (int)Run(new CSetClientConfigFunc(), Config("PJ00123", 0.15f)));
            CClientConfigurations got = (CClientConfigurations)Run(new CGetClientConfigFunc());
            // The serial comes back padded, hence TrimEnd.
            Assert.Equal("PJ00123", got.SerialNo.TrimEnd());
            Assert.Equal(0.15f, got.MaxLinearSpeed);

            // Saves under "remote-cfg", overwrites with another configuration, then loads. PJ00123
            // coming back shows that loading replaces the current configuration with the saved
            // one.
            Run(new CSerializeClientConfigFunc(), "remote-cfg");
            Run(new CSetClientConfigFunc(), Config("OTHER", 0.1f));
            Run(new CDeserializeClientConfigFunc(), "remote-cfg");
            Assert.Equal("PJ00123", ((CClientConfigurations)Run(new CGetClientConfigFunc())).SerialNo.TrimEnd());
            // An empty file name is refused with CInvalidFunctionalityArgumentException.
            Assert.Throws<CInvalidFunctionalityArgumentException>(() => Run(new CDeserializeClientConfigFunc(), ""));
        }

        [Fact]
        public void MappingCharts_SetGet()
        {
            // Reads the current charts and changes only the active mapping index to 2. It writes
            // the whole object back, then reads it again.
            CControlMappingCharts charts = (CControlMappingCharts)Run(new CGetControlMappingChartsFunc());
            charts.ActualControlMapping = 2;
            Assert.Equal(0, (int)Run(new CSetControlMappingChartsFunc(), charts));
            Assert.Equal(2, ((CControlMappingCharts)Run(new CGetControlMappingChartsFunc())).ActualControlMapping);
        }

        [Fact]
        public void ProtectionZones_SetGetDelete()
        {
            CZoneList zones = new CZoneList();
            zones.Init();
            // Only the active count of the round-tripped list is compared. Deleting all zones
            // brings it to 0.
            zones.NbZoneActive = 3;
            Assert.Equal(0, (int)Run(new CSetProtectionZonesFunc(), zones));
            Assert.Equal(3, ((CZoneList)Run(new CGetProtectionZonesFunc())).NbZoneActive);
            Assert.Equal(0, (int)Run(new CDeleteAllProtectionZonesFunc()));
            Assert.Equal(0, ((CZoneList)Run(new CGetProtectionZonesFunc())).NbZoneActive);
        }

        [Fact]
        public void FirmwareVersions()
        {
            // The version array has thirteen entries.
            Assert.Equal(13, ((int[])Run(new CGetCodeVersionFunc())).Length);
        }

        [Fact]
        public void ControlModesAndApiControl()
        {
            Assert.Equal(0, (int)Run(new CSetCartesianControlFunc()));
            Assert.Equal(0, (int)Run(new CSetAngularControlFunc()));

            // Starting and stopping API control flips what IsAPIInControl reports.
            Assert.Equal(0, (int)Run(new CStartControlAPIFunc()));
            Assert.True((bool)Run(new CIsAPIInControlFunc()));
            Assert.Equal(0, (int)Run(new CStopControlAPIFunc()));
            Assert.False((bool)Run(new CIsAPIInControlFunc()));
        }

        [Fact]
        public void LiveReadings()
        {
            Assert.NotNull((CCartesianInfo)Run(new CGetPositioningCartesianInfo()));
            Assert.NotNull((CAngularInfo)Run(new CGetPositioningAngularInfo()));
            Assert.NotNull((CCartesianInfo)Run(new CGetCommandCartesianInfo()));
            Assert.NotNull((CAngularInfo)Run(new CGetCommandAngularInfo()));
            Assert.NotNull((CCartesianInfo)Run(new CGetForceCartesianInfo()));
            Assert.NotNull((CAngularInfo)Run(new CGetForceAngularInfo()));
            Assert.NotNull((CAngularInfo)Run(new CGetCurrentAngularInfo()));
            // The actuator positions come back as twelve floats.
            Assert.Equal(12, ((float[])Run(new CGetPositionCurrentActuatorsFunc())).Length);
        }

        [Fact]
        public void SingularityVectorAndActuatorPid()
        {
            Assert.NotNull((CSingularityVector)Run(new CGetSingularityVectorFunc()));
            // After the product come a uint 16 and three floats; a return of 0 means they were
            // accepted.
            Assert.Equal(0, (int)Run(new CSetActuatorPIDFunc(), 16u, 1f, 0.1f, 0.01f));
        }

        [Fact]
        public void Trajectories_PointsAndBasic()
        {
            // Erasing first makes the FIFO count start at zero whatever ran before. Sending a
            // point trajectory and a basic trajectory then gives a count of 2. The actual
            // trajectory info carries the 0.25 first coordinate that was sent.
            Run(new CEraseTrajectoriesFunc());
            CTrajectoryInfo point = new CTrajectoryInfo();
            point.UserPosition.Position.Position[0] = 0.25f;
            Assert.Equal(0, (int)Run(new CSendPointTrajectory(), point));
            Assert.Equal(0, (int)Run(new CSendBasicTrajectory(), point));
            Assert.Equal(2, ((CInfoFIFOTrajectory)Run(new CGetInfoFIFOTrajectory())).StillInFIFO);
            Assert.Equal(0.25f, ((CTrajectoryInfo)Run(new CGetActualTrajectoryInfoFunc())).UserPosition.Position.Position[0]);
            Run(new CEraseTrajectoriesFunc());
            Assert.Equal(0, ((CInfoFIFOTrajectory)Run(new CGetInfoFIFOTrajectory())).StillInFIFO);
        }

        [Fact]
        public void Joystick()
        {
            CJoystickValue value = new CJoystickValue();
            value.InclineLR = 0.5f;
            Assert.Equal(0, (int)Run(new CSendJoystickFunc(), value));
        }

        [Fact]
        public void ErrorLog_CountReadDelete()
        {
            // The server holds no logged errors, and deleting the log still returns 0.
            Assert.Equal(0ul, (ulong)Run(new CGetErrorCountFunc()));
            Assert.Empty((List<CError>)Run(new CGetErrorsFunc()));
            Assert.Equal(0, (int)Run(new CDeleteErrorsFunc()));
        }

        [Fact]
        public void PositionLog_CountReadLive()
        {
            // The position count is 0, yet index 0 still returns a CPosition object.
            Assert.Equal(0, (int)Run(new CGetPositionCountFunc()));
            Assert.NotNull((CPosition)Run(new CGetPositionFunc(), 0));
            Assert.NotNull((CPosition)Run(new CGetPositionLiveFunc()));
        }

        [Fact]
        public void PeripheralAndSensorsInfo()
        {
            Assert.NotNull((CPeripheralInformation)Run(new CGetPeripheralInfoFunc()));
            Assert.NotNull((CCaptorsInfo)Run(new CGetSensorsInfoFunc()));
        }

        [Fact]
        public void Tools_FactorySettingsJointZeroReprogram()
        {
            Assert.Equal(0, (int)Run(new CRestoreFactoryDefaultFunc()));
            // The joint-zero command takes a four-byte array.
            Assert.Equal(0, (int)Run(new CSetJointZeroFunc(), new byte[] { 16, 0, 0, 0 }));

            // The GUID makes the temporary file name unique. 300 zero bytes serve as the firmware
            // file, and finally deletes it even when the assertion fails.
            string firmware = Path.Combine(Path.GetTempPath(), "velribex-firmware-" + Guid.NewGuid().ToString("N") + ".hex");
            File.WriteAllBytes(firmware, new byte[300]);
            try { Assert.Equal(0, (int)Run(new CReprogramJacoFunc(), firmware)); }
            finally { File.Delete(firmware); }
        }

        [Fact]
        public void AutomaticTest()
        {
            CTestDetails details = new CTestDetails();
            details.Name = "Actuators";
            details.Id = 7;
            // The arguments after the product are the product type, the details, 5u and 9u. The
            // returned CTest echoes the type and details. Its name may come back padded with NULs
            // or spaces, hence the Trim.
            CTest test = (CTest)Run(new CExecuteAutomaticTestFunc(), ProductType.ASY_Jaco, details, 5u, 9u);
            Assert.Equal(ProductType.ASY_Jaco, test.ProductType);
            Assert.Equal(7, test.TestDetails.Id);
            Assert.Equal("Actuators", test.TestDetails.Name.Trim('\0', ' '));
        }

        [Fact]
        public void CJacoArmRemote_WithoutLicence_RefusesBeforeReachingTheServer()
        {
            // Precondition: no permissions.knv licence file may exist, or the refusal would not be
            // exercised.
            Assert.False(File.Exists(PathCatalog.BASE_PRODUCT_LICENSES_PATH + "permissions.knv"));
            CCypherMessage password = Crypto.GetInstance().Encrypt("not a licence");

            // Without a licence, the constructor throws CAccessDeniedException.
            Assert.Throws<CAccessDeniedException>(() => new CJacoArmRemote(password, IPAddress.Loopback, false));
            Assert.Equal(m_Port, m_Tcp.ConnectionPort); // Init stopped before pointing the connector at port 8888
        }
    }
}
