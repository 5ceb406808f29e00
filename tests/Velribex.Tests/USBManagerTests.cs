/*
 * Drives the USB connector through raw packet exchanges with the arm. Packets are built with
 * CCommandFactory, and the Velribex and USB header fields are read at fixed offsets of each reply.
 * Every test uses one static connector, and the "Arm" collection keeps xUnit from running these
 * tests in parallel with others in that collection. Exchange sends one packet, and SetThenGet
 * writes data with a SET and reads it back page by page with a GET. The tests cover header echo, a
 * missing reply, draining, breaking, timing, serialization round trips through the arm and the
 * splitting of a flash image into pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velribex.DLL.CommData.USB;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.USBManager.Connectivity.DeviceConnection;
using Velribex.DLL.USBManager.Transaction;
using Velribex.DLL.USBManager.Utils;
using Xunit;
using static Velribex.DLL.Data.Jaco.CJacoStructures;

namespace Velribex.Tests
{
    /// <summary>The arm is the USB stand-in (stubs/mpusbapi): one native state, shared with the API's tests.</summary>
    [Collection("Arm")]
    public class USBManagerTests
    {
        /// <summary>
        /// A single connector is shared by every test, so the tests keep no per-test connection
        /// state.
        /// </summary>
        private static readonly CUsbConnector Arm = new CUsbConnector(0, "vid_22cd&pid_0000");

        /// <summary>One exchange as CCommManager does it: 80 bytes out, the 16-byte header and the arm's 64 bytes back.</summary>
        private static byte[] Exchange(CUSBPacket packet)
        {
            return Arm.SendPacket(packet.GetRawVelribexPacket());
        }

        /// <summary>A SET's packets, then the matching GET asked packet by packet until the size the arm reports, 56 bytes a reply.</summary>
        private static byte[] SetThenGet(IDCommand set, IDCommand get, byte[] payload)
        {
            // A SET may span several packets. For each packet, reply bytes 16 to 23 must repeat
            // that packet's 8-byte USB header.
            foreach (CUSBPacket packet in CCommandFactory.BuildSetCommand(false, set, payload).List)
            {
                Assert.Equal(packet.UsbHeader, Exchange(packet).Skip(16).Take(8));
            }
            CUSBPacket request = CCommandFactory.BuildGetCommand(get);
            List<byte> data = new List<byte>();
            // Size starts at 1 so the first request always goes out, and the real size comes from
            // reply offset 22. Each reply adds 56 bytes, so a size of 100 takes two replies and
            // returns 112 bytes. Callers therefore trim or deserialize only what they need.
            for (ushort id = 1, size = 1; data.Count < size; id++)
            {
                request.SetIdPacket(id);
                byte[] reply = Exchange(request);
                // The arm answers with the requested packet id at offset 16.
                Assert.Equal(id, BitConverter.ToUInt16(reply, 16));
                size = BitConverter.ToUInt16(reply, 22);
                data.AddRange(reply.Skip(24));
            }
            return data.ToArray();
        }

        [Fact]
        public void IsJacoReady_FindsTheArm()
        {
            Assert.True(Arm.IsJacoReady());
        }

        [Fact]
        public void SendPacket_SetThenGet_GivesBackWhatWasSet()
        {
            // The payload is 8 bytes, a float 0.25 then an int 3, which fits one packet, hence
            // Single.
            byte[] filter = BitConverter.GetBytes(0.25f).Concat(BitConverter.GetBytes(3)).ToArray();
            CUSBPacket packet = CCommandFactory.BuildSetCommand(false, IDCommand.SetSpasmFilter, filter).List.Single();
            // the header's 32-bit ids come back whole
            packet.VelribexHeader = new CTransactionData.CVelribexHeader(70000, 80000, CTransactionData.UsbAcknoledgement.Ack,
                CTransactionData.UsbOption.LowSpeed, CTransactionData.UsbErrorCode.NoError).RawPacket;
            Assert.Equal(packet.VelribexHeader, Exchange(packet).Take(16));
            // The GET reply is padded past the payload, so only the first 8 bytes are compared.
            Assert.Equal(filter, SetThenGet(IDCommand.SetSpasmFilter, IDCommand.GetSpasmFilter, filter).Take(8));
        }

        [Fact]
        public void SendPacket_WithoutAReply_Throws()
        {
            CUSBPacket request = CCommandFactory.BuildGetCommand(IDCommand.GetCodeVersion);
            request.SetIdPacket(0); // the arm answers no packet 0
            // A request that gets no reply surfaces from SendPacket as this exception.
            Assert.Throws<CUSBConnectionException>(() => Exchange(request));
        }

        [Fact]
        public void RepairConnection_DrainsWhatIsPendingAndTheNextExchangeIsInStep()
        {
            int length = 64;
            // The native write bypasses SendPacket and sends only the 64-byte USB part, past the
            // 16-byte header. It leaves the arm's reply pending and unread.
            CUsbConnector._MPUSBWrite(IntPtr.Zero, CCommandFactory.BuildGetCommand(IDCommand.GetCodeVersion).GetRawVelribexPacket().Skip(16).ToArray(), 64, ref length, 50);
            Assert.True(Arm.RepairConnection());
            // Offset 20 holds the reply's command id. Seeing GetQuickStatus rather than the
            // leftover GetCodeVersion proves the pending reply was drained.
            Assert.Equal((ushort)IDCommand.GetQuickStatus, BitConverter.ToUInt16(Exchange(CCommandFactory.BuildGetCommand(IDCommand.GetQuickStatus)), 20));
        }

        [Fact]
        public void BreakConnection_GetsNoReplyAndLeavesNothingPending()
        {
            Arm.BreakConnection();
            int length = 64;
            // A direct read right after breaking returns 0 and reads no bytes, so nothing is
            // pending. The following exchange then still gets its own reply.
            Assert.Equal(0, CUsbConnector._MPUSBRead(IntPtr.Zero, new byte[64], 64, ref length, 50).ToInt32());
            Assert.Equal(0, length);
            Assert.Equal((ushort)IDCommand.GetCodeVersion, BitConverter.ToUInt16(Exchange(CCommandFactory.BuildGetCommand(IDCommand.GetCodeVersion)), 20));
        }

        [Fact]
        public void RealSpeedTest_TimesTwoThousandExchanges()
        {
            // Only the range of the returned figure is checked.
            Assert.InRange(Arm.RealSpeedTest(), 0, 10000);
        }

        [Fact]
        public void SerializationTools_ConfigurationZonesAndChartsComeBackEqualThroughTheArm()
        {
            CClientConfigurations config = new CClientConfigurations { Laterality = ArmLaterality.LeftHandedness, MaxLinearSpeed = 0.1f };
            config.ClientNo = config.ClientName = config.Organization = config.SerialNo = "Someone at somewhere";
            config.ModelNo = "Jaco";   // a shorter name comes back padded with spaces, without the end mark '\0'
            config.InitRetract();
            config.RetractPositions[3].Delay = 2f;
            byte[] bytes = CSerializationTools.SerializeClientConfigurations(config);
            config.ModelNo = config.ModelNo.TrimEnd('\0');
            // With strict set, members that exist on one object but not the other also fail the
            // comparison.
            Assert.Equivalent(config, CSerializationTools.DeserializeClientConfigurations(SetThenGet(IDCommand.SetClientConfig, IDCommand.GetClientConfig, bytes)), strict: true);

            // NbZoneActive is set before Init. The point coordinate and speed are then changed so
            // the zone differs from its initialized values.
            CZoneList zones = new CZoneList { NbZoneActive = 1 };
            zones.Init();
            zones.Zones[0].ZoneShape.Point[2].Position[1] = 0.5f;
            zones.Zones[0].ZoneLimitation.LinearSpeed = 0.1f;
            bytes = CSerializationTools.SerializeConfigurationZones(zones);
            Assert.Equivalent(zones, CSerializationTools.DeserializeConfigurationZonesList(SetThenGet(IDCommand.SetProtectionZoneList, IDCommand.GetProtectionZoneList, bytes)), strict: true);

            CControlMappingCharts charts = new CControlMappingCharts { ActualControlMapping = 2 };
            charts.ControlMapping[1].ModeAQuantity = 3;
            bytes = CSerializationTools.SerializeControlMappingCharts(charts);
            Assert.Equivalent(charts, CSerializationTools.DeserializeControlMappingCharts(SetThenGet(IDCommand.SetControlMappingCharts, IDCommand.GetControlMappingCharts, bytes)), strict: true);

            // the singularity vector's repulsion: position, then rotation
            CSingularityVector singularity = CSerializationTools.DeserializeSingularityVector(Enumerable.Range(0, 10).SelectMany(i => BitConverter.GetBytes((float)i)).ToArray());
            // The ten floats are 0 to 9, and the repulsion vector receives 4 to 9. Values 0 to 3
            // therefore land elsewhere.
            Assert.Equal(new[] { 4f, 5f, 6f, 7f, 8f, 9f }, singularity.RepulsionVector.Position.Take(3).Concat(singularity.RepulsionVector.Rotation.Take(3)));
        }

        [Theory]
        [InlineData(4096, 2)]
        [InlineData(4097, 3)]
        public void SplitDataByPage_CutsAnImageIntoPagesOfFortyPackets(int length, int pages)
        {
            // The bytes are varied so that any misplaced slice changes the compared data.
            byte[] image = Enumerable.Range(0, length).Select(i => (byte)(i % 251)).ToArray();
            List<CPacketList> split = CSerializationTools.SplitDataByPage(image, (ushort)IDCommand.ProgramFlash);
            // A page carries 2048 bytes, so 4096 bytes fill two pages and a 4097th byte opens a
            // third.
            Assert.Equal(pages, split.Count);
            for (int page = 0; page < pages; page++)
            {
                for (int i = 0; i < 40; i++)
                {
                    CUSBPacket packet = split[page].List[i];
                    // Each packet has ids 1 to 40 of 40, the ProgramFlash command and a command
                    // size of 2048. Its first four data bytes hold the page's start address, page
                    // * 2048.
                    Assert.Equal(new[] { i + 1, 40, (int)IDCommand.ProgramFlash, 2048, page * 2048 },
                        new[] { packet.GetIdPacket(), packet.GetPacketQuantity(), packet.GetIdCommand(), packet.GetCommandSize(), BitConverter.ToInt32(packet.Data, 0) });
                    // After the 4-byte address each packet carries 52 image bytes, padded with
                    // 0xFF past the image's end. For 4097 bytes, packet 1 of the third page holds
                    // one byte and 51 bytes of 0xFF, and its other packets are all 0xFF.
                    Assert.Equal(image.Skip(page * 2048 + i * 52).Concat(Enumerable.Repeat((byte)0xFF, 52)).Take(52), packet.Data.Skip(4));
                }
            }
        }
    }
}
