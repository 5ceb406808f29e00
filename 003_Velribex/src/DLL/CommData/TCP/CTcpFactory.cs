/*
 * Converts between software commands and TCP packets. BuildTcpPackets serializes a command once
 * and splits the bytes into consecutive 5600-byte chunks. Each chunk is copied into its own packet
 * at byte 24 of the packet data, and the packet is stamped with the command type, source,
 * destination, its 1-based index, the packet count and the total length. BuildSoftwareCommand goes
 * the other way: given payload bytes and a command type, it picks the matching command class, lets
 * it decode the bytes, then stamps the source and destination passed in.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.CommData.General;
using Velribex.DLL.CommData.SwApplication.Command;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic.Tool;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.CommData.SwApplication.Command.Test;

namespace Velribex.DLL.CommData.TCP
{
    /// <summary>
    /// Provide the methods to facilitate the creation of tcp packets and software command.
    /// </summary>
    public class CTcpFactory
    {
        /// <summary>
        /// Build a list of TCP Packets from a Jaco software command.
        /// </summary>
        /// <param name="command">The Jaco software command.</param>
        /// <returns>The list of TCP Packets.</returns>
        public static List<CTcpPacket> BuildTcpPackets(CTalviNiawareCommand command)
        {
            // One entry is added per chunk, in send order.
            List<CTcpPacket> packets = new List<CTcpPacket>();
            // The whole command is serialized once up front; every packet copies its slice from
            // this one array.
            byte[] serialized = command.Serialize();

            // Dividing by 5600d makes this a floating-point division, so Math.Ceiling can round up
            // a partial last chunk. For 12000 bytes, 12000 / 5600 = 2.14, which gives 3 packets;
            // integer division would give 2 and lose the last 800 bytes.
            int nbPackets = (int)Math.Ceiling(serialized.Length / 5600d);
            //There is always at least one packet
            if (nbPackets == 0)
            {
                // An empty serialization gives 0 from Ceiling. Forcing one packet still sends the
                // header fields, with a zero-length copy.
                nbPackets = 1;
            }

            // Packet i carries bytes i×5600 up to i×5600 + size − 1 of the serialized command.
            for (int i = 0; i < nbPackets; i++)
            {
                // A new packet is created for every chunk. The payload is copied into packet.Data
                // starting at byte 24, so BlockCopy throws if Data holds fewer than 24 + size
                // bytes.
                CTcpPacket packet = new CTcpPacket();
                int size = 0;

                // Only the last packet can be short. For 12000 bytes, i = 2 gives size = 12000 −
                // 11200 = 800; for an exact multiple such as 11200 bytes, the last packet gets a
                // full 5600.
                if (i == nbPackets - 1)
                {
                    size = serialized.Length - i * 5600;
                }
                else
                {
                    // Every packet before the last carries a full 5600-byte chunk.
                    size = 5600;
                }

                //Fill the packet data with part of the software command raw data.
                System.Buffer.BlockCopy(serialized, i * 5600, packet.Data, 24, size);

                // Every packet gets the same type, source, destination, total length and count;
                // only the packet id differs between them.
                packet.SetCommandType((uint)command.Type);
                packet.SetIdDestination(command.Destination);
                // Packet ids run from 1 to nbPackets, so the last packet's id equals the packet
                // count.
                packet.SetIdPacket((uint)(i+1)); // index begin to one
                packet.SetIdSource(command.Source);
                // NbData is the length of the whole serialized command, not of this chunk.
                // Together with the packet count it gives each chunk's size; for example, a
                // 12000-byte total means packet 3 holds 800 bytes.
                packet.SetNbData((uint)serialized.Length);
                packet.SetNbPacket((uint)nbPackets);

                packets.Add(packet);
            }
            // Packets are returned in send order, with id 1 first.
            return packets;
        }

        /// <summary>
        /// Decode raw data to contruct the appropriate software command.
        /// </summary>
        /// <param name="rawData">The raw data to be decode.</param>
        /// <param name="commandType">The type of the software command.</param>
        /// <param name="source">The ID of the source.</param>
        /// <param name="destination">The ID of the destination.</param>
        /// <returns>A Jaco software command.</returns>
        public static CTalviNiawareCommand BuildSoftwareCommand(byte[] rawData, CDataType.SwCommandType commandType, uint source, uint destination)
        {
            // Assigned by exactly one case below; the default throws, so it is always set once the
            // switch completes.
            CTalviNiawareCommand talviNiawareCmd;
            // Each case creates the class paired with that enum value and has it decode rawData.
            // Class names do not always repeat the enum name, so search by enum value when adding
            // or changing a command.
            switch (commandType)
            {
                case CDataType.SwCommandType.GetCommunicationInfo:
                    talviNiawareCmd = new CGetCommInfoCmd();
                    ((CGetCommInfoCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.InitConnection:
                    talviNiawareCmd = new CInitConnectionCmd();
                    ((CInitConnectionCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.IsJacoReady:
                    talviNiawareCmd = new CIsJacoReadySwCmd();
                    ((CIsJacoReadySwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.EndConnection:
                    talviNiawareCmd = new CEndConnectionCmd();
                    ((CEndConnectionCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                // DeleteProtectionZoneList is decoded by a class named for deleting all zones.
                case CDataType.SwCommandType.DeleteProtectionZoneList:
                    talviNiawareCmd = new CDeleteAllProtectionZoneSwCmd();
                    ((CDeleteAllProtectionZoneSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetClientConfig:
                    talviNiawareCmd = new CGetClientConfigSwCmd();
                    ((CGetClientConfigSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetCodeVersion:
                    talviNiawareCmd = new CGetCodeVersionSwCmd();
                    ((CGetCodeVersionSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetControlMappingCharts:
                    talviNiawareCmd = new CGetControlMappingChartsSwCmd();
                    ((CGetControlMappingChartsSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetGripperStatusInformation:
                    talviNiawareCmd = new CGetGripperInfoSwCmd();
                    ((CGetGripperInfoSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetProtectionZoneList:
                    talviNiawareCmd = new CGetProtectionZonesSwCmd();
                    ((CGetProtectionZonesSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.SetClientConfig:
                    talviNiawareCmd = new CSetClientConfigSwCmd();
                    ((CSetClientConfigSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.SetControlMappingCharts:
                    talviNiawareCmd = new CSetControlMappingChartsSwCmd();
                    ((CSetControlMappingChartsSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.SetProtectionZoneList:
                    talviNiawareCmd = new CSetProtectionZonesSwCmd();
                    ((CSetProtectionZonesSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.EraseTrajectory:
                    talviNiawareCmd = new CEraseTrajectorySwCmd();
                    ((CEraseTrajectorySwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                // The trajectory and status queries from here to IsApiInControl follow the same
                // create-then-decode pattern; each class decodes its own payload layout.
                case CDataType.SwCommandType.GetActualTrajectoryInfo:
                    talviNiawareCmd = new CGetActualTrajectoryInfoSwCmd();
                    ((CGetActualTrajectoryInfoSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetCommandAngularInfo:
                    talviNiawareCmd = new CGetCommandAngularInfoSwCmd();
                    ((CGetCommandAngularInfoSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetCommandCartesianInfo:
                    talviNiawareCmd = new CGetCommandCartesianInfoSwCmd();
                    ((CGetCommandCartesianInfoSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetCurrentAngularInfo:
                    talviNiawareCmd = new CGetCurrentAngularInfoSwCmd();
                    ((CGetCurrentAngularInfoSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetForceAngularInfo:
                    talviNiawareCmd = new CGetForceAngularInfoSwCmd();
                    ((CGetForceAngularInfoSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetForceCartesianInfo:
                    talviNiawareCmd = new CGetForceCartesianInfoSwCmd();
                    ((CGetForceCartesianInfoSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetInfoFIFOTrajectory:
                    talviNiawareCmd = new CGetInfoFIFOTrajectorySwCmd();
                    ((CGetInfoFIFOTrajectorySwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                // GetPositioningCartesianInfo maps to CGetPositionCartesianSwCmd, while the
                // angular case below uses a class carrying the full Positioning name.
                case CDataType.SwCommandType.GetPositioningCartesianInfo:
                    talviNiawareCmd = new CGetPositionCartesianSwCmd();
                    ((CGetPositionCartesianSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetPositioningAngularInfo:
                    talviNiawareCmd = new CGetPositioningAngularInfoSwCmd();
                    ((CGetPositioningAngularInfoSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetSingularityVector:
                    talviNiawareCmd = new CGetSingularityVectorSwCmd();
                    ((CGetSingularityVectorSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.IsApiInControl:
                    talviNiawareCmd = new CIsApiInControlSwCmd();
                    ((CIsApiInControlSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                // This class sets SendBasicTrajectory in its constructor; its decoder reads a
                // position type first and then one of two six-float layouts.
                case CDataType.SwCommandType.SendBasicTrajectory:
                    talviNiawareCmd = new CSendBasicTrajectorySwCmd();
                    ((CSendBasicTrajectorySwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                // ExecuteJoystickFunctionnalities is decoded as CSendJoystickFuncSwCmd.
                case CDataType.SwCommandType.ExecuteJoystickFunctionnalities:
                    talviNiawareCmd = new CSendJoystickFuncSwCmd();
                    ((CSendJoystickFuncSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.SendTrajectory:
                    talviNiawareCmd = new CSendTrajectorySwCmd();
                    ((CSendTrajectorySwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.SetArmAngularControl:
                    talviNiawareCmd = new CSetAngularControlSwCmd();
                    ((CSetAngularControlSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.SetArmCartesianControl:
                    talviNiawareCmd = new CSetCartesianControlSwCmd();
                    ((CSetCartesianControlSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.StartControlAPI:
                    talviNiawareCmd = new CStartControlAPISwCmd();
                    ((CStartControlAPISwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.StopControlAPI:
                    talviNiawareCmd = new CStopControlAPISwCmd();
                    ((CStopControlAPISwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetPositionCurrentActuators:
                    talviNiawareCmd = new CGetPositionCurrentActuatorsSwCmd();
                    ((CGetPositionCurrentActuatorsSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                // Configuration and maintenance commands, such as PID settings, reprogramming and
                // joint zeroing, are only decoded here; this method sends nothing to the arm.
                case CDataType.SwCommandType.SetActuatorPID:
                    talviNiawareCmd = new CSetActuatorPIDSwCmd();
                    ((CSetActuatorPIDSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.ReprogramJaco:
                    talviNiawareCmd = new CReprogramJacoSwCmd();
                    ((CReprogramJacoSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                // RestoreFactorySettings maps to CRestoreFactoryDefaultSwCmd.
                case CDataType.SwCommandType.RestoreFactorySettings:
                    talviNiawareCmd = new CRestoreFactoryDefaultSwCmd();
                    ((CRestoreFactoryDefaultSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.SetJointZero:
                    talviNiawareCmd = new CSetJointZeroSwCmd();
                    ((CSetJointZeroSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.DeleteErrorLog:
                    talviNiawareCmd = new CDeleteErrorLogSwCmd();
                    ((CDeleteErrorLogSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetErrorCount:
                    talviNiawareCmd = new CGetErrorCountSwCmd();
                    ((CGetErrorCountSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetErrorLog:
                    talviNiawareCmd = new CGetErrorLogSwCmd();
                    ((CGetErrorLogSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetPeripheralInformations:
                    talviNiawareCmd = new CGetPeripheralInfoSwCmd();
                    ((CGetPeripheralInfoSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetPositionCount:
                    talviNiawareCmd = new CGetPositionCountSwCmd();
                    ((CGetPositionCountSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetPositionLog:
                    talviNiawareCmd = new CGetPositionLogSwCmd();
                    ((CGetPositionLogSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetPositionLive:
                    talviNiawareCmd = new CGetPositionLiveSwCmd();
                    ((CGetPositionLiveSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                case CDataType.SwCommandType.GetSensorsInfo:
                    talviNiawareCmd = new CGetSensorsInfoSwCmd();
                    ((CGetSensorsInfoSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                // CExecuteAutomaticTestsSwCmd sets ExecuteJacoTest in its constructor. It reads a
                // product type, a 20-byte description, a test id, a 20-byte name and a test type,
                // in that order.
                case CDataType.SwCommandType.ExecuteJacoTest:
                    talviNiawareCmd = new CExecuteAutomaticTestsSwCmd();
                    ((CExecuteAutomaticTestsSwCmd)talviNiawareCmd).Deserialize(rawData);
                    break;

                default:
                    // Any enum value without a case, including a numeric code that matches no
                    // member, ends here as a plain Exception, so no command object is returned.
                    throw new Exception("Unknown software command type");
            }
            // Source and destination are set after decoding, so the returned command carries the
            // values passed in, whatever Deserialize read.
            talviNiawareCmd.Source = source;
            talviNiawareCmd.Destination = destination;
            return talviNiawareCmd;
        }
    }
}
