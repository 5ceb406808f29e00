/*
 * Unit tests for the arm's data types. They cover client configuration defaults, range-checked
 * setters and equality, a protection zone built from four base corners plus a height, the sizes of
 * the control mapping charts, and the creation of the configuration directory tree under
 * XDG_CONFIG_HOME.
 */
using System.IO;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Jaco.Exceptions;
using Velribex.DLL.Data.Path;
using Xunit;

namespace Velribex.Tests
{
    public class DataTests
    {
        [Fact]
        public void CClientConfigurations_InitGivesValidConfiguration()
        {
            CClientConfigurations config = new CClientConfigurations();
            // A non-default speed and initialized retract data are set first, so the assertions
            // show that Init overwrites both: the speed goes back to 0.15 and the retract
            // positions are emptied.
            config.MaxLinearSpeed = 0.2f;
            config.InitRetract();

            config.Init();

            Assert.True(config.IsValid());
            Assert.Equal(0.15f, config.MaxLinearSpeed);
            Assert.Empty(config.RetractPositions);
        }

        [Fact]
        public void CClientConfigurations_SetterOutOfRangeThrowsNamingItsField()
        {
            CClientConfigurations config = new CClientConfigurations();

            // Each out-of-range assignment must throw CJACOInvalidArgumentException, and its
            // message must contain the property's name. Here 0.2 for DrinkingDistance and 96 for
            // AngleRetractedPosition are both rejected.
            Assert.Contains("DrinkingDistance", Assert.Throws<CJACOInvalidArgumentException>(() => config.DrinkingDistance = 0.2f).Message);
            Assert.Contains("AngleRetractedPosition", Assert.Throws<CJACOInvalidArgumentException>(() => config.AngleRetractedPosition = 96).Message);
            // A speed of 0.3 is rejected as well, but its message is not checked.
            Assert.Throws<CJACOInvalidArgumentException>(() => config.MaxLinearSpeed = 0.3f);
            // A rejected assignment leaves the earlier value in place, so the defaults 0.02 and
            // 0.15 are still there.
            Assert.Equal(0.02f, config.DrinkingDistance);
            Assert.Equal(0.15f, config.MaxLinearSpeed);
        }

        [Fact]
        public void CClientConfigurations_IsEqualComparesMotionSettings()
        {
            CClientConfigurations config = new CClientConfigurations();
            CClientConfigurations other = new CClientConfigurations();
            // The client names differ and IsEqual still holds, so the name takes no part in the
            // comparison. A different Sensibility breaks equality.
            other.ClientName = "Other";
            Assert.True(config.IsEqual(other));

            other.Sensibility = 200;
            Assert.False(config.IsEqual(other));
        }

        [Fact]
        public void CZone_CreateBaseZoneXYFillsShapeAndSpeedLimits()
        {
            CZoneList list = new CZoneList();
            list.Init();
            CPoint3d p1 = new CPoint3d(), p2 = new CPoint3d(), p3 = new CPoint3d(), p4 = new CPoint3d();
            // The base corners are (0,0), (1,0), (1,1) and (0,1), all at z 0.
            p2.X = 1; p3.X = 1; p3.Y = 1; p4.Y = 1;

            // After the four corners come the height 0.5, the linear speed 0.2 and the angular
            // speed 0.1, as the assertions below read them back.
            list.Zones[0] = CZone.CreateBaseZoneXY(p1, p2, p3, p4, 0.5f, 0.2f, 0.1f);
            list.NbZoneActive = 1;

            // Init already fills the list with NB_ZONE_MAX zones, so index 0 can be assigned and
            // the count stays at the maximum.
            Assert.Equal(CZoneList.NB_ZONE_MAX, list.Zones.Count);
            Assert.True(list.IsValid());
            CZone zone = list.Zones[0];
            Assert.Equal(CJacoStructures.ShapeType.PrismSquareBase_Z, zone.ZoneShape.ShapeType);
            // Point[2] is the third base corner, (1,1,0). Point[4], the first point after the four
            // base corners, has its z equal to the height 0.5.
            Assert.Equal(new float[] { 1, 1, 0 }, zone.ZoneShape.Point[2].Position);
            Assert.Equal(0.5f, zone.ZoneShape.Point[4].Position[2]);
            Assert.Equal(0.2f, zone.ZoneLimitation.LinearSpeed);
            Assert.Equal(0.1f, zone.ZoneLimitation.AngularSpeed);
            // No force is passed to CreateBaseZoneXY, so the linear force stays 0.
            Assert.Equal(0f, zone.ZoneLimitation.LinearForce);
        }

        [Fact]
        public void CControlMappingCharts_InitHoldsSixMappingsOfSixAndSixMaps()
        {
            CControlMappingCharts charts = new CControlMappingCharts();

            // The constructor alone fills the charts; no Init call is needed.
            Assert.Equal(CControlMappingCharts.CONTROLMAPPING_QUANTITY, charts.ControlMapping.Count);
            Assert.All(charts.ControlMapping, mapping =>
            {
                Assert.Equal(6, mapping.ModeControlsA.Count);
                Assert.Equal(6, mapping.ModeControlsB.Count);
            });
        }

        [Fact]
        public void PathCatalog_InitDirectoryTalviniaCreatesTheTree()
        {
            PathCatalog.InitDirectoryTalvinia();

            // The base path must lie under XDG_CONFIG_HOME, so that variable has to be set in the
            // test environment.
            Assert.StartsWith(System.Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), PathCatalog.BASE_VELRIBEX_PATH);
            Assert.True(Directory.Exists(PathCatalog.BASE_PRODUCT_LICENSES_PATH));
            Assert.True(Directory.Exists(PathCatalog.BASE_JACOAPI_PROFILES_PATH));
            Assert.True(Directory.Exists(PathCatalog.BASE_JACOAPI_TEST_FT_PATH));
            Assert.True(Directory.Exists(PathCatalog.BASE_JACOAPI_TRAJECTORY_PATH));
        }
    }
}
