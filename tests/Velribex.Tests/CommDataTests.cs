/*
 * Sends every software command type through CTcpFactory's packet encoding and back, as the
 * receiving side would, and checks each returns as the same class with equal field values.
 * Commands come from a buffer whose words past offset 48 are never zero, except the two client
 * configuration kinds, which use a prebuilt valid configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velribex.DLL.CommData.General;
using Velribex.DLL.CommData.SwApplication.Command;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.CommData.TCP;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Xunit;

namespace Velribex.Tests
{
    public class CommDataTests
    {
        /// <summary>What the other side does: joins the packets' 5600-byte data areas and decodes them by the header's type.</summary>
        private static CTalviNiawareCommand ThroughTcp(CTalviNiawareCommand command, out int packetCount)
        {
            // The type, source and destination are read from the first packet's header at offsets
            // 4, 8 and 12, and Skip(24) drops each packet's header before the data areas are
            // joined.
            List<CTcpPacket> packets = CTcpFactory.BuildTcpPackets(command);
            packetCount = packets.Count;
            byte[] header = packets[0].Data;
            return CTcpFactory.BuildSoftwareCommand(packets.SelectMany(p => p.Data.Skip(24)).ToArray(),
                (CDataType.SwCommandType)BitConverter.ToUInt32(header, 4), BitConverter.ToUInt32(header, 8), BitConverter.ToUInt32(header, 12));
        }

        [Fact]
        public void TcpFactory_EachCommandKind_IsDecodedBackEqualFromItsPackets()
        {
            // The client configuration's setters take only values in range: those two kinds carry a valid, changed one
            // (strings of the full 20 characters: the GET's decoder drops the end mark of shorter ones).
            CClientConfigurations config = new CClientConfigurations { Laterality = CJacoStructures.ArmLaterality.LeftHandedness, MaxLinearSpeed = 0.1f };
            config.ClientNo = config.ClientName = config.Organization = config.SerialNo = config.ModelNo = "Someone at somewhere";
            config.InitRetract();
            // One retract position's delay is changed so the configuration differs from a freshly
            // initialised one.
            config.RetractPositions[3].Delay = 2f;
            Dictionary<CDataType.SwCommandType, CTalviNiawareCommand> valid = new Dictionary<CDataType.SwCommandType, CTalviNiawareCommand>
            {
                [CDataType.SwCommandType.GetClientConfig] = new CGetClientConfigSwCmd { ClientConfig = config },
                [CDataType.SwCommandType.SetClientConfig] = new CSetClientConfigSwCmd { ClientConfig = config },
            };
            int mostPackets = 0;
            foreach (CDataType.SwCommandType type in Enum.GetValues<CDataType.SwCommandType>())
            {
                // Every field of the command filled: its 48-byte header, then the 32-bit words 1 2 3 4 5 1 2 ...
                byte[] raw = new byte[60000];
                BitConverter.GetBytes((uint)type).CopyTo(raw, 4);
                for (int i = 48; i < raw.Length; i += 4)
                {
                    // At offset 48 the word is 12 % 5 + 1 = 3, then 4, 5, 1, 2 and so on every 4
                    // bytes.
                    BitConverter.GetBytes(i / 4 % 5 + 1).CopyTo(raw, i);
                }
                CTalviNiawareCommand sent;
                try
                {
                    // Other kinds are built from the raw buffer as if it had arrived, taking their
                    // field values from the pattern.
                    sent = valid.ContainsKey(type) ? valid[type] : CTcpFactory.BuildSoftwareCommand(raw, type, 0, 0);
                }
                catch (Exception e) when (e.Message == "Unknown software command type")
                {
                    // Enum values the factory cannot build are skipped.
                    continue;
                }

                CTalviNiawareCommand received = ThroughTcp(sent, out int packets);
                // A new instance of the class reports the same type, so the mapping between type
                // and class holds both ways.
                Assert.Equal(type, ((CTalviNiawareCommand)Activator.CreateInstance(sent.GetType())).Type);
                Assert.IsType(sent.GetType(), received);
                // Every public member must match, nested ones included.
                Assert.Equivalent(sent, received, strict: true);
                mostPackets = Math.Max(mostPackets, packets);
            }
            // At least one command needed several packets, so joining data areas across packets
            // was exercised.
            Assert.True(mostPackets > 1);
            Assert.True(((CIsApiInControlSwCmd)ThroughTcp(new CIsApiInControlSwCmd { IsInControl = true }, out _)).IsInControl);
            // A default protection zone command comes back with 10 zones in its list.
            Assert.Equal(10, ((CGetProtectionZonesSwCmd)ThroughTcp(new CGetProtectionZonesSwCmd(), out _)).Zones.Zones.Count);
        }
    }
}
