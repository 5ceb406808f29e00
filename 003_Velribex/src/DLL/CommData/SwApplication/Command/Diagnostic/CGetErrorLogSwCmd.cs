/*
 * Converts one error-log entry between a CError object and the flat byte layout of the GetErrorLog
 * command. DeserializeSpecific consumes a 28-byte header (the entry index, code version, error
 * code and sixteen reserved bytes), then 49 position records of 992 bytes each, writing straight
 * into the existing m_Error and the index field. GetSpecificRawData walks the same fields in the
 * same order, fills the reserved slots with zero bytes, and hands each of the four user-position
 * blocks per record to SerializeUserPosition. The reader spells those blocks out inline. The Error
 * and Index properties expose the state both methods share.
 */
using System;

using Velribex.DLL.CommData;
using Velribex.DLL.CommData.General;
using Velribex.DLL.Data;
using Velribex.DLL.Tools.Data;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.Data.Jaco.Config;
using static Velribex.DLL.Data.Jaco.CJacoStructures;

namespace Velribex.DLL.CommData.SwApplication.Command.Diagnostic
{
    public class CGetErrorLogSwCmd : CTalviNiawareCommand
    {
        #region ==============================================================Variables

        /// <summary>
        /// Error entry both methods work on. The constructor supplies a new CError,
        /// DeserializeSpecific overwrites its fields in place rather than building a new one, and
        /// the Error property can swap it.
        /// </summary>
        CError m_Error;

        #endregion =========================================================================

        #region =================================================================Constructors
        public CGetErrorLogSwCmd():base()
        {
            // Both GetSpecificRawData and DeserializeSpecific index into m_Error.Positions and its
            // nested arrays without creating anything, so at least 49 records with arrays of the
            // loop lengths must already exist.
            this.m_Type = CDataType.SwCommandType.GetErrorLog;

            m_Error = new CError();


        }

        /// <summary>
        /// Entry index carried as the first four bytes of the payload. It starts at 0, is written
        /// by GetSpecificRawData, is overwritten by DeserializeSpecific and is exposed through
        /// Index. DeserializeSpecific has a parameter of the same name that hides it, so that
        /// method assigns it through this.
        /// </summary>
        private int index = 0;
        #endregion =========================================================================
        #region ====================================================================Methodes
        /// <summary>
        /// Appends the header and then the 49 records in the exact order DeserializeSpecific reads
        /// them. Changing an order, a count or a type here without the same change there shifts
        /// every later field. Each per-record array must be at least as long as its loop count, for
        /// example ExpansionsBytes at least 192, or the indexing throws.
        /// </summary>
        protected override byte[] GetSpecificRawData()
        {
            byte[] rawData = new byte[0];

            // The index field goes first so the reader can restore it before the error data.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(index));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.CodeVersion));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.ErrorCode));
            // Sixteen zero bytes fill the reserved slot after ErrorCode, which DeserializeSpecific
            // skips without reading.
            rawData = CDataManipulator.AppendArrays(rawData, new byte[16]);
            // Forty-nine records are written whatever the error data holds, matching the fixed
            // count the reader expects.
            for(int x = 0; x < 49; x++)
            {
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].TimeAbsolute));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].TimeFromStartup));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].IndexStartup));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ExpansionLong1));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].TimeStampSavings));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ExpansionFloat));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].SupplyVoltage));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].CurrentConsumed));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].PowerConsumed));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].AveragePower));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].AccelerationCaptorX));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].AccelerationCaptorY));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].AccelerationCaptorZ));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ExpansionCaptor1));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ExpansionCaptor2));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ExpansionCaptor3));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].CodeVersion));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].CodeRevision));
                // From Status to NbErrorsCanExternal the reader decodes each field as a two-byte
                // unsigned value.
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].Status));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ControlOperator));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ControlMode));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].HandMode));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ConnectedJointQuantity));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].PositionType));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].NbErrorsSpiExpansion1));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].NbErrorsSpiExpansion2));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].NbErrorsSpiPrincipal));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].NbErrorsSpiExternal));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].NbErrorsCanPrincipal));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].NbErrorsCanExternal));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].SystemStatus.JoystickActive));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].SystemStatus.RetractStatus));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].SystemStatus.DrinkingMode));
                // ArmLaterality is written as an int; the reader casts the four bytes straight
                // back to the enum.
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((int)m_Error.Positions[x].SystemStatus.ArmLaterality));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].SystemStatus.TranslationActive));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].SystemStatus.RotationActive));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].SystemStatus.FingersActive));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].SystemStatus.WarningOverchargeForce));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].SystemStatus.WarningOverchargeFingers));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].SystemStatus.WarningLowVoltage));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].SystemStatus.MajorErrorOccured));
                // Four zero bytes after the SystemStatus flags fill the slot the reader skips
                // before the first user-position block.
                rawData = CDataManipulator.AppendArrays(rawData, new byte[4]);
                // The four user-position blocks go out as UserPosition, UserCommand, UserCurrent,
                // UserForce, which is the order the reader fills them.
                rawData = SerializeUserPosition(rawData, m_Error.Positions[x].UserPosition);
                rawData = SerializeUserPosition(rawData, m_Error.Positions[x].UserCommand);
                rawData = SerializeUserPosition(rawData, m_Error.Positions[x].UserCurrent);
                rawData = SerializeUserPosition(rawData, m_Error.Positions[x].UserForce);
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ActualLimitation.LinearSpeed));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ActualLimitation.AngularSpeed));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ActualLimitation.FingersSpeed));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ActualLimitation.LinearForce));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ActualLimitation.AngularForce));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ActualLimitation.FingersForce));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ActualLimitation.LinearAcceleration));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ActualLimitation.AngularAcceleration));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ActualLimitation.FingersAcceleration));
                for(int cnt = 0; cnt < 6; cnt++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].IncrementControl[cnt]));
                }
                for(int cnt = 0; cnt < 3; cnt++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].IncrementFingersControl[cnt]));
                }
                for(int cnt = 0; cnt < 16; cnt++)
                {
                    // The reader takes two bytes per button value, sixteen in all, and stores each
                    // as a short.
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].JoystickValue.ButtonValue[cnt]));
                }
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].JoystickValue.InclineLR));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].JoystickValue.InclineFB));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].JoystickValue.Rotate));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].JoystickValue.MoveLR));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].JoystickValue.MoveFB));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].JoystickValue.PushPull));
                for(ulong cnt = 0; cnt < 4; cnt++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].PeripheralsConnected[cnt]));
                }
                for(ulong cnt = 0; cnt < 4; cnt++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].PeripheralsDeviceID[cnt]));
                }
                for(int cnt = 0; cnt < 6; cnt++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ActuatorsTemperatures[cnt]));
                }
                for(int cnt = 0; cnt < 3; cnt++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].FingersTemperatures[cnt]));
                }
                for(int cnt = 0; cnt < 3; cnt++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].FutureTemperatures[cnt]));
                }
                for(int cnt = 0; cnt < 6; cnt++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ActuatorsErrorsCommunication[cnt]));
                }
                for(int cnt = 0; cnt < 3; cnt++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].FingersErrorsCommunication[cnt]));
                }
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ExpansionLong2));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ControlTimeAbsolute));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ControlTimeFromStartup));
                // The 192 expansion bytes end the record; the reader copies them one byte at a
                // time.
                for(int cnt = 0; cnt < 192; cnt++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_Error.Positions[x].ExpansionsBytes[cnt]));
                }
            }

            return rawData;
        }

        /// <summary>
        /// Appends one user position (type, delay, position, rotation, joints, hand mode, fingers) as DeserializeSpecific reads it.
        /// </summary>
        private static byte[] SerializeUserPosition(byte[] rawData, CUserPosition userPosition)
        {
            // PositionType goes out as an int, matching the ToInt32 read and enum cast in
            // DeserializeSpecific.
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((int)userPosition.PositionType));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(userPosition.Delay));
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(userPosition.Position.NbPosition));
            for (ulong cnt = 0; cnt < 3; cnt++)
            {
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(userPosition.Position.Position[cnt]));
            }
            // Four zero bytes after the three position values, and again after the three rotation
            // values, match the two four-byte skips inside each block on the read side, where each
            // block is 96 bytes.
            rawData = CDataManipulator.AppendArrays(rawData, new byte[4]);
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(userPosition.Position.NbRotation));
            for (ulong cnt = 0; cnt < 3; cnt++)
            {
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(userPosition.Position.Rotation[cnt]));
            }
            rawData = CDataManipulator.AppendArrays(rawData, new byte[4]);
            // Six joint angles, then the hand mode as an int and three finger positions, close the
            // block.
            for(ulong k = 0; k < 6; k++)
            {
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(userPosition.AnglesJoints.Angle[k]));
            }
            rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((int)userPosition.HandMode));
            for(int k = 0; k < 3; k++)
            {
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(userPosition.FingerPosition[k]));
            }
            return rawData;
        }

        /// <summary>
        /// Reads the header and the 49 records from index onward in the order GetSpecificRawData
        /// writes them, consuming 28 + 49 × 992 = 48636 bytes. A shorter buffer makes BitConverter
        /// or the byte indexer throw partway through. Fields go into m_Error as they are decoded,
        /// so such a failure leaves earlier records updated and later ones holding their previous
        /// values. The parameter index is a local copy, so the caller does not learn how far
        /// reading got.
        /// </summary>
        protected override void DeserializeSpecific(byte[] rawData, int index)
        {
            // The parameter is advanced past the four bytes just read; the value itself goes to
            // the field.
            this.index = BitConverter.ToInt32(rawData, index);                                              index += 4;
            m_Error.CodeVersion = BitConverter.ToUInt32(rawData, index);                                    index += 4;
            m_Error.ErrorCode = BitConverter.ToUInt32(rawData, index);                                      index += 4;
            // Skips the sixteen reserved bytes, which GetSpecificRawData fills with zeros.
            index += 16;


            // As read, each record is 992 bytes: 24 for two doubles and two 32-bit counters, 48
            // for twelve floats, 8 for code version and revision, 24 for twelve 16-bit fields, 48
            // for SystemStatus plus padding, 384 for four user-position blocks, 36 for
            // limitations, 36 for increments, 56 for the joystick, 32 for peripherals, 84 for
            // temperatures and communication-error counts, 20 for ExpansionLong2 and the control
            // times, and 192 expansion bytes.
            for(int x = 0; x < 49; x++)
            {
                m_Error.Positions[x].TimeAbsolute = BitConverter.ToDouble(rawData, index);                                   
                index += 8;
                
                m_Error.Positions[x].TimeFromStartup = BitConverter.ToDouble(rawData, index);                               
                index += 8;
                
                m_Error.Positions[x].IndexStartup = BitConverter.ToUInt32(rawData, index);                                  
                index += 4;
                
                m_Error.Positions[x].ExpansionLong1 = BitConverter.ToUInt32(rawData, index);                                
                index += 4;
                
                m_Error.Positions[x].TimeStampSavings = BitConverter.ToSingle(rawData, index);                              
                index += 4;
                
                m_Error.Positions[x].ExpansionFloat = BitConverter.ToSingle(rawData, index);                                
                index += 4;
                
                m_Error.Positions[x].SupplyVoltage = BitConverter.ToSingle(rawData, index);                                 
                index += 4;
                
                m_Error.Positions[x].CurrentConsumed = BitConverter.ToSingle(rawData, index);                               
                index += 4;
                
                m_Error.Positions[x].PowerConsumed = BitConverter.ToSingle(rawData, index);                                 
                index += 4;
                
                m_Error.Positions[x].AveragePower = BitConverter.ToSingle(rawData, index);                                  
                index += 4;
                
                m_Error.Positions[x].AccelerationCaptorX = BitConverter.ToSingle(rawData, index);                           
                index += 4;
                
                m_Error.Positions[x].AccelerationCaptorY = BitConverter.ToSingle(rawData, index);                           
                index += 4;
                
                m_Error.Positions[x].AccelerationCaptorZ = BitConverter.ToSingle(rawData, index);                           
                index += 4;
                
                m_Error.Positions[x].ExpansionCaptor1 = BitConverter.ToSingle(rawData, index);                              
                index += 4;
                
                m_Error.Positions[x].ExpansionCaptor2 = BitConverter.ToSingle(rawData, index);                              
                index += 4;
                
                m_Error.Positions[x].ExpansionCaptor3 = BitConverter.ToSingle(rawData, index);                              
                index += 4;
                
                m_Error.Positions[x].CodeVersion = BitConverter.ToUInt32(rawData, index);                                   
                index += 4;
                
                m_Error.Positions[x].CodeRevision = BitConverter.ToUInt32(rawData, index);                                  
                index += 4;
                
                // Status through NbErrorsCanExternal are twelve two-byte unsigned fields, so each
                // step here advances by 2 rather than 4.
                m_Error.Positions[x].Status = BitConverter.ToUInt16(rawData, index);                                        
                index += 2;
                
                m_Error.Positions[x].ControlOperator = BitConverter.ToUInt16(rawData, index);                                
                index += 2;
                
                m_Error.Positions[x].ControlMode = BitConverter.ToUInt16(rawData, index);                                   
                index += 2;
                
                m_Error.Positions[x].HandMode = BitConverter.ToUInt16(rawData, index);                                      
                index += 2;
                
                m_Error.Positions[x].ConnectedJointQuantity = BitConverter.ToUInt16(rawData, index);                        
                index += 2;
                
                m_Error.Positions[x].PositionType = BitConverter.ToUInt16(rawData, index);                                  
                index += 2;
                
                m_Error.Positions[x].NbErrorsSpiExpansion1 = BitConverter.ToUInt16(rawData, index);                         
                index += 2;
                
                m_Error.Positions[x].NbErrorsSpiExpansion2 = BitConverter.ToUInt16(rawData, index);                         
                index += 2;
                
                m_Error.Positions[x].NbErrorsSpiPrincipal = BitConverter.ToUInt16(rawData, index);                          
                index += 2;
                
                m_Error.Positions[x].NbErrorsSpiExternal = BitConverter.ToUInt16(rawData, index);                           
                index += 2;
                
                m_Error.Positions[x].NbErrorsCanPrincipal = BitConverter.ToUInt16(rawData, index);                          
                index += 2;
                
                m_Error.Positions[x].NbErrorsCanExternal = BitConverter.ToUInt16(rawData, index);                           
                index += 2;


                // The SystemStatus flags are eleven four-byte values in a row; all are read
                // unsigned except ArmLaterality.
                m_Error.Positions[x].SystemStatus.JoystickActive               = BitConverter.ToUInt32(rawData, index);     
                index += 4;
                m_Error.Positions[x].SystemStatus.RetractStatus                = BitConverter.ToUInt32(rawData, index);     
                index += 4;
                m_Error.Positions[x].SystemStatus.DrinkingMode                 = BitConverter.ToUInt32(rawData, index);     
                index += 4;
                // Any signed value converts to ArmLaterality, including one that matches no named
                // member.
                m_Error.Positions[x].SystemStatus.ArmLaterality                = (ArmLaterality)BitConverter.ToInt32(rawData, index);     
                index += 4;
                m_Error.Positions[x].SystemStatus.TranslationActive            = BitConverter.ToUInt32(rawData, index);     
                index += 4;
                m_Error.Positions[x].SystemStatus.RotationActive               = BitConverter.ToUInt32(rawData, index);     
                index += 4;
                m_Error.Positions[x].SystemStatus.FingersActive                = BitConverter.ToUInt32(rawData, index);     
                index += 4;
                m_Error.Positions[x].SystemStatus.WarningOverchargeForce       = BitConverter.ToUInt32(rawData, index);     
                index += 4;
                m_Error.Positions[x].SystemStatus.WarningOverchargeFingers     = BitConverter.ToUInt32(rawData, index);     
                index += 4;
                m_Error.Positions[x].SystemStatus.WarningLowVoltage            = BitConverter.ToUInt32(rawData, index);     
                index += 4;
                m_Error.Positions[x].SystemStatus.MajorErrorOccured            = BitConverter.ToUInt32(rawData, index);     
                index += 4;
                                                                    // Skips the four bytes after the SystemStatus flags,
                                                                    // which GetSpecificRawData writes as zeros.
                                                                    index   += 4;
                
                // First of four user-position blocks with the same 96-byte layout, read in the
                // order SerializeUserPosition writes them. Each holds type, delay, an 8-byte
                // position count, three floats and four skipped bytes. Then come an 8-byte
                // rotation count, three floats and four skipped bytes, followed by six joint
                // angles, the hand mode and three finger positions.
                m_Error.Positions[x].UserPosition.PositionType = (PositionType)BitConverter.ToInt32(rawData, index);                             
                index += 4;
                
                m_Error.Positions[x].UserPosition.Delay = BitConverter.ToSingle(rawData, index);                                                   
                index += 4;
                
                m_Error.Positions[x].UserPosition.Position.NbPosition = BitConverter.ToUInt64(rawData, index);                                     
                index += 8;

                for (ulong cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].UserPosition.Position.Position[cnt] = BitConverter.ToSingle(rawData, index);                                
                    index += 4;
                }

                // Skips the padding after the position values; the matching skip after the
                // rotation values mirrors the second run of zero bytes SerializeUserPosition
                // writes.
                index += 4;

                m_Error.Positions[x].UserPosition.Position.NbRotation = BitConverter.ToUInt64(rawData, index);                                    
                index += 8;

                for (ulong cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].UserPosition.Position.Rotation[cnt] = BitConverter.ToSingle(rawData, index);                                
                    index += 4;
                }
                                
                index += 4;
                
                for(ulong k = 0; k < 6; k++)
                {
                    m_Error.Positions[x].UserPosition.AnglesJoints.Angle[k] = BitConverter.ToSingle(rawData, index);                                 
                    index += 4;
                }                

                // Any signed value converts to HandMode, including one that matches no named
                // member.
                m_Error.Positions[x].UserPosition.HandMode = (HandMode)BitConverter.ToInt32(rawData, index);                                       
                index += 4;
                
                for(int k = 0; k < 3; k++)
                {
                    m_Error.Positions[x].UserPosition.FingerPosition[k] = BitConverter.ToSingle(rawData, index);                                     
                    index += 4;
                }

                // UserCommand repeats the block above; a layout change has to be made in all four
                // blocks and in SerializeUserPosition together.
                m_Error.Positions[x].UserCommand.PositionType = (PositionType)BitConverter.ToInt32(rawData, index);                             
                index += 4;
                
                m_Error.Positions[x].UserCommand.Delay = BitConverter.ToSingle(rawData, index);                                                   
                index += 4;
                
                m_Error.Positions[x].UserCommand.Position.NbPosition = BitConverter.ToUInt64(rawData, index);                                     
                index += 8;

                for (ulong cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].UserCommand.Position.Position[cnt] = BitConverter.ToSingle(rawData, index);                                
                    index += 4;
                }

                index += 4;

                m_Error.Positions[x].UserCommand.Position.NbRotation = BitConverter.ToUInt64(rawData, index);                                    
                index += 8;

                for (ulong cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].UserCommand.Position.Rotation[cnt] = BitConverter.ToSingle(rawData, index);                                
                    index += 4;
                }

                index += 4;
                
                for(ulong k = 0; k < 6; k++)
                {
                    m_Error.Positions[x].UserCommand.AnglesJoints.Angle[k] = BitConverter.ToSingle(rawData, index);                                  
                    index += 4;
                }                

                m_Error.Positions[x].UserCommand.HandMode = (HandMode)BitConverter.ToInt32(rawData, index);                                        
                index += 4;
                
                for(int k = 0; k < 3; k++)
                {
                    m_Error.Positions[x].UserCommand.FingerPosition[k] = BitConverter.ToSingle(rawData, index);                                      
                    index += 4;
                }

                // UserCurrent, the third block, with the same 96-byte layout.
                m_Error.Positions[x].UserCurrent.PositionType = (PositionType)BitConverter.ToInt32(rawData, index);                            
                index += 4;
                
                m_Error.Positions[x].UserCurrent.Delay = BitConverter.ToSingle(rawData, index);                                                 
                index += 4;
                
                m_Error.Positions[x].UserCurrent.Position.NbPosition = BitConverter.ToUInt64(rawData, index);                                   
                index += 8;

                for (ulong cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].UserCurrent.Position.Position[cnt] = BitConverter.ToSingle(rawData, index);                              
                    index += 4;
                }

                index += 4;

                m_Error.Positions[x].UserCurrent.Position.NbRotation = BitConverter.ToUInt64(rawData, index);                                  
                index += 8;

                for (ulong cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].UserCurrent.Position.Rotation[cnt] = BitConverter.ToSingle(rawData, index);                              
                    index += 4;
                }

                index += 4;
                
                for(ulong k = 0; k < 6; k++)
                {
                    m_Error.Positions[x].UserCurrent.AnglesJoints.Angle[k] = BitConverter.ToSingle(rawData, index);                               
                    index += 4;
                }                

                m_Error.Positions[x].UserCurrent.HandMode = (HandMode)BitConverter.ToInt32(rawData, index);                                     
                index += 4;
                
                for(int k = 0; k < 3; k++)
                {
                    m_Error.Positions[x].UserCurrent.FingerPosition[k] = BitConverter.ToSingle(rawData, index);                                   
                    index += 4;
                }

                // UserForce, the last block; when it ends the reader is 536 bytes into the record.
                m_Error.Positions[x].UserForce.PositionType = (PositionType)BitConverter.ToInt32(rawData, index);                               
                index += 4;
                
                m_Error.Positions[x].UserForce.Delay = BitConverter.ToSingle(rawData, index);                                                   
                index += 4;
                
                m_Error.Positions[x].UserForce.Position.NbPosition = BitConverter.ToUInt64(rawData, index);                                     
                index += 8;

                for (ulong cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].UserForce.Position.Position[cnt] = BitConverter.ToSingle(rawData, index);                                
                    index += 4;
                }

                index += 4;

                m_Error.Positions[x].UserForce.Position.NbRotation = BitConverter.ToUInt64(rawData, index);                                    
                index += 8;

                for (ulong cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].UserForce.Position.Rotation[cnt] = BitConverter.ToSingle(rawData, index);                                
                    index += 4;
                }
                                
                index += 4;
                
                for(ulong k = 0; k < 6; k++)
                {
                    m_Error.Positions[x].UserForce.AnglesJoints.Angle[k] = BitConverter.ToSingle(rawData, index);                                 
                    index += 4;
                }                

                m_Error.Positions[x].UserForce.HandMode = (HandMode)BitConverter.ToInt32(rawData, index);                                      
                index += 4;
                
                for(int k = 0; k < 3; k++)
                {
                    m_Error.Positions[x].UserForce.FingerPosition[k] = BitConverter.ToSingle(rawData, index);                                     
                    index += 4;
                }

                // The nine ActualLimitation values are four-byte floats grouped as speed, force
                // and acceleration, each for linear, angular and fingers.
                m_Error.Positions[x].ActualLimitation.LinearSpeed               = BitConverter.ToSingle(rawData, index);                         
                index += 4;
                
                m_Error.Positions[x].ActualLimitation.AngularSpeed              = BitConverter.ToSingle(rawData, index);                         
                index += 4;
                
                m_Error.Positions[x].ActualLimitation.FingersSpeed              = BitConverter.ToSingle(rawData, index);                         
                index += 4;
                
                m_Error.Positions[x].ActualLimitation.LinearForce               = BitConverter.ToSingle(rawData, index);                         
                index += 4;
                
                m_Error.Positions[x].ActualLimitation.AngularForce              = BitConverter.ToSingle(rawData, index);                         
                index += 4;
                
                m_Error.Positions[x].ActualLimitation.FingersForce              = BitConverter.ToSingle(rawData, index);                         
                index += 4;
                
                m_Error.Positions[x].ActualLimitation.LinearAcceleration        = BitConverter.ToSingle(rawData, index);                         
                index += 4;
                
                m_Error.Positions[x].ActualLimitation.AngularAcceleration       = BitConverter.ToSingle(rawData, index);                         
                index += 4;
                
                m_Error.Positions[x].ActualLimitation.FingersAcceleration       = BitConverter.ToSingle(rawData, index);                         
                index += 4;

                // Six control increments and then three finger increments, four bytes each.
                for(int cnt = 0; cnt < 6; cnt++)
                {
                    m_Error.Positions[x].IncrementControl[cnt] = BitConverter.ToSingle(rawData, index);                                           
                    index += 4;
                }
                
                for(int cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].IncrementFingersControl[cnt] = BitConverter.ToSingle(rawData, index);                                  
                    index += 4;
                }
                
                for(int cnt = 0; cnt < 16; cnt++)
                {
                    // Each button value is decoded as unsigned and cast to short, so in the
                    // default unchecked context the bytes FF FF give 65535 and then -1.
                    m_Error.Positions[x].JoystickValue.ButtonValue[cnt] = (short)BitConverter.ToUInt16(rawData, index);                         
                    index += 2;
                }
                
                m_Error.Positions[x].JoystickValue.InclineLR =          BitConverter.ToSingle(rawData, index);                              
                index += 4;
                m_Error.Positions[x].JoystickValue.InclineFB =          BitConverter.ToSingle(rawData, index);                              
                index += 4;
                m_Error.Positions[x].JoystickValue.Rotate =             BitConverter.ToSingle(rawData, index);                              
                index += 4;
                m_Error.Positions[x].JoystickValue.MoveLR =             BitConverter.ToSingle(rawData, index);                              
                index += 4;
                m_Error.Positions[x].JoystickValue.MoveFB =             BitConverter.ToSingle(rawData, index);                              
                index += 4;
                m_Error.Positions[x].JoystickValue.PushPull =           BitConverter.ToSingle(rawData, index);                              
                index += 4;
                
                for(ulong cnt = 0; cnt < 4; cnt++)
                {
                    // The four bytes are read as a signed int and cast to uint, keeping the bit
                    // pattern: FF FF FF FF gives -1 and then 4294967295.
                    m_Error.Positions[x].PeripheralsConnected[cnt] =    (uint)BitConverter.ToInt32(rawData, index); index += 4;
                }

                for(ulong cnt = 0; cnt < 4; cnt++)
                {
                    m_Error.Positions[x].PeripheralsDeviceID[cnt] =     (uint)BitConverter.ToInt32(rawData, index); index += 4;
                }

                for(int cnt = 0; cnt < 6; cnt++)
                {
                    // Temperatures come as six actuator, three finger and three further floats, 48
                    // bytes together.
                    m_Error.Positions[x].ActuatorsTemperatures[cnt] =   BitConverter.ToSingle(rawData, index);  index += 4;
                }

                for(int cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].FingersTemperatures[cnt] =     BitConverter.ToSingle(rawData, index);  index += 4;
                }

                for(int cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].FutureTemperatures[cnt] =      BitConverter.ToSingle(rawData, index);  index += 4;
                }
                
                for(int cnt = 0; cnt < 6; cnt++)
                {
                    // Communication-error counts for six actuators and three fingers are read as
                    // signed 32-bit integers.
                    m_Error.Positions[x].ActuatorsErrorsCommunication[cnt] = BitConverter.ToInt32(rawData, index);  index += 4;
                }
                
                for(int cnt = 0; cnt < 3; cnt++)
                {
                    m_Error.Positions[x].FingersErrorsCommunication[cnt] = BitConverter.ToInt32(rawData, index);  index += 4;
                }
                
                // ExpansionLong2 is read signed, while ExpansionLong1 near the start of the record
                // is read unsigned.
                m_Error.Positions[x].ExpansionLong2 =               BitConverter.ToInt32(rawData, index);  index += 4;
                
                // The two eight-byte control times end the fixed fields, 800 bytes into the
                // record.
                m_Error.Positions[x].ControlTimeAbsolute =          BitConverter.ToDouble(rawData, index);  index += 8;
                
                m_Error.Positions[x].ControlTimeFromStartup =       BitConverter.ToDouble(rawData, index);  index += 8;
                
                // The last 192 bytes are copied raw, bringing the record to 992 bytes; the next
                // iteration starts right after them with no padding.
                for(int cnt = 0; cnt < 192; cnt++)
                {
                    m_Error.Positions[x].ExpansionsBytes[cnt] = (byte)rawData[index];                         index ++;
                }
            }
        }

        #endregion =========================================================================
        #region ===========================================================Getters / Setters

        /// <summary>
        /// A replacement entry needs the same shape as the one it replaces, since both methods
        /// index into it with fixed counts.
        /// </summary>
        public CError Error
        {
            get
            {
                return m_Error;
            }
            set
            {
                m_Error = value;
            }
        }

        /// <summary>
        /// Setting Index before serialising chooses the value sent in the first four bytes;
        /// deserialising overwrites it with the value received.
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }
        #endregion =========================================================================


    }
}
