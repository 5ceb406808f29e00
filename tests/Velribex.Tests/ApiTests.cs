/*
 * Runs the API's Funcs against the local arm and checks their replies, many tests writing a value,
 * reading it back and, where a save and load exist, saving it under a name, overwriting it and
 * loading it back. Every test goes through Run; Config builds the configurations written. All
 * tests act on the one CCommManager instance and the same arm, so a test that reads back a value
 * it cares about sets it first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Velribex.API.Jaco.IO.Comm;
using Velribex.API.Jaco.ValidationTools.Functionality;
using Velribex.API.Jaco.ValidationTools.Functionality.Configurations;
using Velribex.API.Jaco.ValidationTools.Functionality.Control;
using Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic;
using Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic.Tool;
using Velribex.API.Jaco.ValidationTools.Functionality.Test;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.Data.Path;
using Velribex.DLL.Data.Util;
using Velribex.DLL.TestData.Test;
using Velribex.DLL.USBManager.Connectivity.DeviceConnection;
using Velribex.DLL.TestData.Test.Common;
using Xunit;

namespace Velribex.Tests
{
    /// <summary>002's jobs on the local arm: the Funcs (local branch) -> CCommManager -> 009 CUsbConnector -> the USB stand-in.</summary>
    [Collection("Arm")]
    public class ApiTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the Talvinia directories are initialised
        /// before every test, ahead of the Funcs that save and load files.
        /// </summary>
        public ApiTests() { PathCatalog.InitDirectoryTalvinia(); }

        /// <summary>
        /// Wraps the arguments, in the order given, in the List&lt;object&gt; that
        /// ExecuteFunctionality takes, and returns its result boxed for the test to cast.
        /// </summary>
        private static object Run(CAbstractFunc func, params object[] param)
        {
            return func.ExecuteFunctionality(new List<object>(param));
        }

        /// <summary>
        /// A default configuration with retract positions initialised and only serial number and
        /// maximum linear speed changed, so configurations written one after another differ by
        /// serial.
        /// </summary>
        private static CClientConfigurations Config(string serial, float speed)
        {
            CClientConfigurations c = new CClientConfigurations();
            c.InitRetract();
            c.SerialNo = serial;
            c.MaxLinearSpeed = speed;
            return c;
        }

        [Fact]
        public void FunctionalityLog_AFailedWriteLeavesTheLogUsable()
        {
            // The manager is a shared singleton, so its storing directory is kept here and put
            // back at the end.
            CFunctionalityManager log = CFunctionalityManager.GetInstance();
            string folder = log.StoringDirectory;
            System.Threading.Tasks.Task run = System.Threading.Tasks.Task.Run(() =>
            {
                // A new GUID under the temp path names a folder that is not there, so the Func's
                // run fails with the IOException the assert expects.
                log.StoringDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
                Assert.ThrowsAny<IOException>(() => Run(new CGetAPIVersionFunc()));
                log.StoringDirectory = folder;
                // With the folder back, the same Func must complete without throwing, showing the
                // failed write left the log usable.
                Run(new CGetAPIVersionFunc());
            });
            // A run still going after 10000 ms fails the test instead of hanging it.
            bool done = run.Wait(10000);
            // Restored again outside the task, so an assert failing inside it does not leave the
            // singleton pointing at the missing folder for later tests.
            log.StoringDirectory = folder;
            Assert.True(done);
        }

        [Fact]
        public void Session_ReadyVersionsBreakAndClose()
        {
            Assert.True((bool)Run(new CJacoIsReadyFunc()));
            Assert.Equal(typeof(CCommManager).Assembly.GetName().Version.ToString(), Run(new CGetAPIVersionFunc()));
            Assert.Equal(13, ((int[])Run(new CGetCodeVersionFunc())).Length);
            Run(new CBreakConnectionFunc());

            // The connector is taken before the close so its state can be checked afterwards, when
            // the manager may hold another one.
            CUsbConnector usb = CCommManager.GetInstance().m_UsbConnector;
            Run(new CCloseConnectionFunc());
            Assert.False(usb.ConnectionEstablished);
            Assert.True((bool)Run(new CJacoIsReadyFunc())); // a later Func reaches the arm again, through a fresh connector
            Assert.Equal(13, ((int[])Run(new CGetCodeVersionFunc())).Length);
            Assert.True(CCommManager.GetInstance().m_UsbConnector.ConnectionEstablished);
        }

        [Fact]
        public void GripperHandAndJointPositions()
        {
            Assert.NotNull((CJacoGripper)Run(new CGetGripperInfoFunc()));
            Assert.NotNull(Run(new CGetHandPositionFunc()));
            Assert.NotNull(Run(new CGetJointPositionsFunc()));
        }

        [Fact]
        public void ClientConfiguration_SetGetSaveLoad()
        {
            // Set then get round trip through the arm: serial PJ00123 and speed 0.15 must both
            // come back.
            Run(new CSetClientConfigFunc(), Config("PJ00123", 0.15f));
            CClientConfigurations got = (CClientConfigurations)Run(new CGetClientConfigFunc());
            Assert.Equal("PJ00123", got.SerialNo.TrimEnd()); // padded to the arm's 20 characters
            Assert.Equal(0.15f, got.MaxLinearSpeed);

            // Saves the arm's configuration under the name cfg, overwrites the arm with OTHER,
            // then loads cfg, so the PJ00123 read afterwards comes from the saved file.
            Run(new CSerializeClientConfigFunc(), "cfg");
            Run(new CSetClientConfigFunc(), Config("OTHER", 0.1f));
            Run(new CDeserializeClientConfigFunc(), "cfg");
            Assert.Equal("PJ00123", ((CClientConfigurations)Run(new CGetClientConfigFunc())).SerialNo.TrimEnd());
            // An empty name is rejected with an argument exception rather than read as a file.
            Assert.Throws<Velribex.API.Jaco.ValidationTools.Exceptions.CInvalidFunctionalityArgumentException>(() => Run(new CDeserializeClientConfigFunc(), ""));
        }

        [Fact]
        public void MappingCharts_SetGetSaveLoad()
        {
            // Starts from the arm's current charts so only ActualControlMapping differs from what
            // the arm holds.
            CControlMappingCharts charts = (CControlMappingCharts)Run(new CGetControlMappingChartsFunc());
            charts.ActualControlMapping = 2;
            Run(new CSetControlMappingChartsFunc(), charts);
            Assert.Equal(2, ((CControlMappingCharts)Run(new CGetControlMappingChartsFunc())).ActualControlMapping);

            Run(new CSerializeMappingFunc(), "map");
            // The same object is changed to 4 and written, so reading 2 after the load shows the
            // saved charts were sent back to the arm.
            charts.ActualControlMapping = 4;
            Run(new CSetControlMappingChartsFunc(), charts);
            Run(new CDeserializeMappingFunc(), "map");
            Assert.Equal(2, ((CControlMappingCharts)Run(new CGetControlMappingChartsFunc())).ActualControlMapping);
        }

        [Fact]
        public void ProtectionZones_SetGetDeleteSaveLoad()
        {
            CZoneList zones = new CZoneList();
            zones.Init();
            zones.NbZoneActive = 3;
            Run(new CSetProtectionZonesFunc(), zones);
            Assert.Equal(3, ((CZoneList)Run(new CGetProtectionZonesFunc())).NbZoneActive);

            Run(new CSerializeProtectionZonesFunc(), "zones");
            // After deleting all zones the arm reports 0 active, so the 3 seen after the load
            // comes from the file saved before the delete.
            Run(new CDeleteAllProtectionZonesFunc());
            Assert.Equal(0, ((CZoneList)Run(new CGetProtectionZonesFunc())).NbZoneActive);
            Run(new CDeserializeProtectionZonesFunc(), "zones");
            Assert.Equal(3, ((CZoneList)Run(new CGetProtectionZonesFunc())).NbZoneActive);
        }

        [Fact]
        public void ProfileBackup_CreateAndLoad()
        {
            Run(new CSetClientConfigFunc(), Config("BACKUP1", 0.12f));
            // The backup taken while the arm holds BACKUP1 is what loading restores after CHANGED
            // was written.
            Run(new CCreateProfileBackupFunc(), "backup");
            Run(new CSetClientConfigFunc(), Config("CHANGED", 0.12f));
            Run(new CLoadProfileBackupFunc(), "backup");
            Assert.Equal("BACKUP1", ((CClientConfigurations)Run(new CGetClientConfigFunc())).SerialNo.TrimEnd());
        }

        [Fact]
        public void ControlModesApiControlAndStatus()
        {
            Run(new CSetCartesianControlFunc());
            Assert.Equal(0, (int)Run(new CGetControlTypeFunc()));
            Run(new CSetAngularControlFunc());
            Assert.Equal(1, (int)Run(new CGetControlTypeFunc()));

            // Start and stop each change what IsAPIInControl reports, checked in both directions.
            Run(new CStartControlAPIFunc());
            Assert.True((bool)Run(new CIsAPIInControlFunc()));
            Run(new CStopControlAPIFunc());
            Assert.False((bool)Run(new CIsAPIInControlFunc()));

            Assert.Equal(0, (int)Run(new CSetFrameTypeFunc(), 1));
            Assert.NotNull((CQuickStatus)Run(new CGetQuickStatusFunc()));
        }

        [Fact]
        public void ForceControlCurrentLimitationTorqueGain()
        {
            // Each of these calls returns 0 as its result code, the only outcome checked.
            Assert.Equal(0, (int)Run(new CStartForceControlFunc()));
            Assert.Equal(0, (int)Run(new CStopForceControlFunc()));
            Assert.Equal(0, (int)Run(new CStartCurrentLimitationFunc()));
            Assert.Equal(0, (int)Run(new CStopCurrentLimitationFunc()));
            Assert.Equal(0, (int)Run(new CSetGainTorqueSensorFunc(), 16u, 1.5f));
        }

        [Fact]
        public void ActuatorSettingsSpasmFilterAndChecks()
        {
            Assert.Equal(0, (int)Run(new CSetActuatorPIDFunc(), 16u, 1f, 0.1f, 0.01f));
            Assert.Equal(0, (int)Run(new CSetPIDFilterFunc(), 16u, 1f, 0.5f, 0.2f));
            CSpasmFilter filter = new CSpasmFilter();
            filter.ActivationStatus = 1;
            filter.Level = 3;
            Run(new CSetSpasmFilterFunc(), filter);
            Assert.Equal(3, ((CSpasmFilter)Run(new CGetSpasmFilterFunc())).Level);
            Assert.NotNull(Run(new CGetSingularityVectorFunc()));
            // Convert.ToUInt32 takes whatever numeric type comes back boxed, where an unboxing
            // cast would need the exact type.
            Assert.Equal(0u, Convert.ToUInt32(Run(new CValidateCartesianTransitionFunc())));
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
            // The reading is one array of exactly 12 floats.
            Assert.Equal(12, ((float[])Run(new CGetPositionCurrentActuatorsFunc())).Length);
        }

        [Fact]
        public void Trajectories_SendFifoInfoErase()
        {
            // Erasing first empties the queue, so the counts below do not depend on trajectories
            // left by another test.
            Run(new CEraseTrajectoriesFunc());
            CTrajectoryInfo point = new CTrajectoryInfo();
            point.UserPosition.Position.Position[0] = 0.25f;
            Run(new CSendPointTrajectory(), point);
            Run(new CSendBasicTrajectory(), point);
            // A point trajectory and a basic trajectory are both queued, giving 2 still in the
            // FIFO.
            Assert.Equal(2, ((CInfoFIFOTrajectory)Run(new CGetInfoFIFOTrajectory())).StillInFIFO);
            // The actual trajectory carries the 0.25 written into the first position value.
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
            // With nothing logged, the count is 0 and the error list is empty.
            Assert.Equal(0ul, (ulong)Run(new CGetErrorCountFunc()));
            Assert.Empty((List<CError>)Run(new CGetErrorsFunc()));
            // Reading log entry 0 straight from CCommManager, bypassing the Funcs, still returns
            // an object.
            Assert.NotNull(CCommManager.GetInstance().GetErrorLogFromJaco(0));
            Assert.Equal(0, (int)Run(new CDeleteErrorsFunc()));
        }

        [Fact]
        public void PositionLog_CountReadLive()
        {
            Assert.Equal(0, (int)Run(new CGetPositionCountFunc()));
            Assert.NotNull((CPosition)Run(new CGetPositionFunc(), 0));
            Assert.NotNull((CPosition)Run(new CGetPositionLiveFunc()));
        }

        [Fact]
        public void PeripheralSensorsAndSpeedTest()
        {
            Assert.NotNull(Run(new CGetPeripheralInfoFunc()));
            // The sensor array's length must equal SENSORSINFO_SIZE as the diagnostic manager
            // declares it.
            Assert.Equal(Velribex.API.Jaco.Diagnostic.CJacoDiagnosticDataManager.SENSORSINFO_SIZE, ((float[])Run(new CGetSensorsInfoFunc())).Length);
            Assert.True((double)Run(new CRealSpeedTestFunc()) >= 0);
        }

        [Fact]
        public void Tools()
        {
            CZoneList zones = new CZoneList();
            zones.Init();
            zones.NbZoneActive = 1;
            // One active zone and, below, a non-default configuration are written first, so the
            // factory restore has something to undo in both.
            Run(new CSetProtectionZonesFunc(), zones);
            Assert.Equal(0, (int)Run(new CSetSerialNumberFunc(), "PJ00999"));
            Run(new CSetClientConfigFunc(), Config("PJ00777", 0.1f));
            Assert.Equal(0, (int)Run(new CRestoreFactoryDefaultFunc()));
            Assert.Equal(0, ((CZoneList)Run(new CGetProtectionZonesFunc())).NbZoneActive);
            CClientConfigurations factory = (CClientConfigurations)Run(new CGetClientConfigFunc());
            // After the restore the configuration equals a newly constructed one, and its serial
            // number is compared on its own as well.
            Assert.True(new CClientConfigurations().IsEqual(factory));
            Assert.Equal(new CClientConfigurations().SerialNo, factory.SerialNo);
            Assert.Equal(0, (int)Run(new CSetZeroTorqueSensorFunc(), new byte[] { 16, 0, 0, 0 }));
            Assert.Equal(0, (int)Run(new CSetJointZeroFunc(), new byte[] { 16, 0, 0, 0 }));
            Assert.Equal(0, (int)Run(new CSetActuatorAddressFunc(), new byte[] { 16, 17, 0, 0 }));

            // A unique temp file name keeps runs from meeting leftover images; the 300 zero bytes
            // are the firmware image sent.
            string firmware = Path.Combine(Path.GetTempPath(), "velribex-firmware-" + Guid.NewGuid().ToString("N") + ".hex");
            File.WriteAllBytes(firmware, new byte[300]);
            try { Assert.Equal(0, (int)Run(new CReprogramJacoFunc(), firmware)); }
            finally { File.Delete(firmware); }
        }

        [Fact]
        public void AutomaticTest_ReturnsTheArmsResult()
        {
            CTestDetails details = new CTestDetails();
            details.Name = "Actuators";
            details.Id = 7;
            // Runs test 7 with parameters 5 and 9 for the Jaco product type.
            CTest test = (CTest)Run(new CExecuteAutomaticTestFunc(), ProductType.ASY_Jaco, details, 5u, 9u);
            // The arm's result echoes the test id and both parameters, so each is checked against
            // what was sent.
            CTestResultJaco result = (CTestResultJaco)test.TestResult;
            Assert.Equal(ProductType.ASY_Jaco, test.ProductType);
            Assert.Equal(7u, result.TestID);
            Assert.Equal(5u, result.ParameterOfTest1);
            Assert.Equal(9u, result.ParameterOfTest2);
        }
    }
}
