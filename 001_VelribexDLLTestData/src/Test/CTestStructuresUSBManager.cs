/*
 * Two nested enums of test identifiers, each numbered from 0 and ending in ERROR. The first runs
 * from LoadTest 0 to RealSpeedTest 4 with ERROR 5; the second has ERROR 2.
 */
using System;
using Velribex.DLL.TestData.Test.Common;

namespace Velribex.DLL.TestData.Test
{
    [Serializable()]
    public class CTestStructuresUSBManager
    {
        [Serializable()]
        public enum Id_USBManager_PST_Tests : int
        {
            LoadTest = 0,
            ControlMappingSpeedTest,
            ClientConfigSpeedTest,
            PositionSpeedTest,
            RealSpeedTest,
            ERROR
        };

        [Serializable()]
        public enum Id_USBManager_FT_Tests : int
        {
            RecoverFromFault = 0,
            HardwareDisconnection,
            ERROR
        };
    }
}
