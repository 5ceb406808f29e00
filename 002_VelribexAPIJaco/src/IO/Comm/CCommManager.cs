/*
 * Acts as the single gateway between the API and the arm over USB. Read operations build a GET
 * packet with CCommandFactory, pass it to CallGETUsbFunction, and get back a byte buffer that
 * SendGetCommand reassembles from one or more 56-byte reply packets; CSerializationTools then
 * turns that buffer into the result type. Write operations serialize their input into a
 * CPacketList and pass it to CallSETUsbFunction, which returns SendSetCommand's numeric status.
 * Both paths share one CUsbConnector and repair, release or re-initialise it when a transfer
 * fails, retrying the command once or for a bounded time. Most public operations log failures
 * through the shared error manager before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.IO;
using Velribex.DLL.CommData.USB;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.IO.Comm.Exceptions;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.USBManager.Utils;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.DLL.TestData.Test;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.TcpConnector;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Data.Util;
using Velribex.DLL.USBManager.Connectivity.DeviceConnection;
using Velribex.DLL.Tools.Data;

namespace Velribex.API.Jaco.IO.Comm
{
    /// <summary>
    /// A process-wide singleton: the constructor is private and every caller gets the same instance
    /// from GetInstance, so all commands go through the one USB connector held in m_UsbConnector
    /// and share its connection state, repairs and releases.
    /// </summary>
    public class CCommManager
    {
        #region Copyright

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #endregion

        #region Attributes

        /// <summary>
        /// Lazily created by GetInstance. CloseConnection resets it, so the next GetInstance builds a
        /// fresh instance whose connector opens the arm again.
        /// </summary>
        private static CCommManager m_Instance;
        /// <summary>
        /// Filled from the USB manager's shared Instance when the singleton is constructed.
        /// </summary>
        Velribex.DLL.USBManager.CVelribexUSBManager m_USBManager;
        /// <summary>
        /// Created once in the constructor. Every send, repair, release, re-init and speed test in
        /// this class goes through this one object, so a release or re-init triggered by one
        /// command affects every later command.
        /// </summary>
        public Velribex.DLL.USBManager.Connectivity.DeviceConnection.CUsbConnector m_UsbConnector;
        /// <summary>
        /// Read only by ReprogramJaco, which passes it to SendDataByPage as the source argument.
        /// Its default is 0 until a caller sets BinddingID.
        /// </summary>
        private int m_BinddingID;
        /// <summary>
        /// Read only by ReprogramJaco, which passes it to SendDataByPage as the destination
        /// argument.
        /// </summary>
        private int m_Destination;
        /// <summary>
        /// Every catch block that logs writes a CInternalError here before rethrowing, so failures
        /// are recorded even when a caller swallows the exception.
        /// </summary>
        private Velribex.API.Jaco.ValidationTools.Errors.CErrorManager m_ErrorManager;

        #endregion

        #region Accessors

        public int BinddingID
        {
            get
            {
                return m_BinddingID;
            }
            set
            {
                m_BinddingID = value;
            }
        }

        public int Destination
        {
            get
            {
                return m_Destination;
            }
            set
            {
                m_Destination = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Returns the single shared instance and creates it on the first call. Every later call
        /// returns that same object, until CloseConnection resets it.
        /// </summary>
        public static CCommManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new CCommManager();
            }

            return m_Instance;
        }

        private CCommManager()
        {
            // This raises the priority of whichever thread happens to call GetInstance first,
            // because construction runs on that thread. Threads that call later keep their own
            // priority.
            Thread.CurrentThread.Priority = ThreadPriority.Highest;
            m_USBManager = Velribex.DLL.USBManager.CVelribexUSBManager.Instance;
            m_ErrorManager = Velribex.API.Jaco.ValidationTools.Errors.CErrorManager.GetInstance();
            // The connector is built here with interface index 0 and the device-matching string
            // shown. No connection method is called at this point; the connect, repair and release
            // calls come later from the send paths.
            m_UsbConnector = new Velribex.DLL.USBManager.Connectivity.DeviceConnection.CUsbConnector(0, "vid_22cd&pid_0000");
        }

        ~CCommManager()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the plain read pattern used by several getters: build a GET command for one id,
        /// let CallGETUsbFunction fetch and reassemble the reply, and deserialize it. The bare
        /// rethrow adds no logging, so link failures reach the caller unchanged and are logged only
        /// if lower layers log them.
        /// </summary>
        internal CSingularityVector GetSingularityVector()
        {
            try
            {
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetSingularityVector));
                CSingularityVector SingularityVector = CSerializationTools.DeserializeSingularityVector(buffer);
                return (SingularityVector);
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal CVectorEuler GetHandPosition()
        {
            try
            {
                // The offset starts at 0 and is passed by reference, so deserialization begins at
                // the first byte of the reassembled reply.
                int offset = 0;
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetArmPosition));
                CVectorEuler HandPosition = CSerializationTools.DeserializeVectorEuler(buffer, ref offset);
                return (HandPosition);
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal int GetControlType()
        {
            try
            {
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetControlMode));
                // Reads only the first four bytes of the reply, in the host's byte order. A reply
                // always holds at least one 56-byte data block, so the buffer is long enough for
                // this read.
                int controlType = BitConverter.ToInt32(buffer, 0);
                return (controlType);
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal uint GetValidateCartesianTransition()
        {
            try
            {
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.ValidateCartesianTransition));
                // Reads the first four reply bytes as an unsigned value, so a device value with
                // the top bit set comes back as a large positive number rather than a negative
                // one.
                uint validateCartesianTransition = BitConverter.ToUInt32(buffer, 0);
                return (validateCartesianTransition);
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal CSpasmFilter GetSpasmFilter()
        {
            try
            {
                // The whole reassembled buffer goes to the spasm-filter deserializer. That buffer
                // can be longer than the command size, because reassembly stops at the first
                // 56-byte block that reaches the size.
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetSpasmFilter));
                CSpasmFilter spasmFilter = CSerializationTools.DeserializeSpasmFilter(buffer);
                return (spasmFilter);
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal CJacoGripper GetJacoGripperInfo()
        {
            try
            {
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetGripperStatusInformation));
                CJacoGripper JacoGripper = CSerializationTools.DeserializeJacoGripper(buffer);
                return (JacoGripper);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Passes the call straight to the connector. No state in this class is changed, so later
        /// commands still use the same connector object.
        /// </summary>
        public void BreakConnection()
        {
            m_UsbConnector.BreakConnection();
        }
        
        /// <summary>
        /// Decodes the reply as thirteen consecutive 32-bit integers in host byte order. The reply
        /// must hold at least 52 bytes (13 × 4).
        /// </summary>
        internal int[] GetCodeVersion()
        {
            try
            {
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetCodeVersion));
                int[] CodeVersion = new int[13];
                int offset = 0;

                // Each pass reads four bytes and advances the offset by four. For example, i = 0
                // reads bytes 0–3 and i = 12 reads bytes 48–51, so one 56-byte reply block is
                // enough.
                for (int i = 0; i < 13; i++)
                {
                    CodeVersion[i] = BitConverter.ToInt32(buffer, offset);
                    offset += 4;
                }

                return (CodeVersion);
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal CVectorAngle GetJointPositions()
        {
            try
            {
                // Uses the angular-positions command id. The reply holds the joint values that
                // DeserializeVectorAngle unpacks.
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetJointPositions));
                CVectorAngle CurrentPositions = CSerializationTools.DeserializeVectorAngle(buffer);

                return (CurrentPositions);
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal CTrajectoryInfo GetActualTrajectoryInfo()
        {
            try
            {
                // Returns the trajectory currently running, read through the same GET path as the
                // other getters.
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetActualTrajectoryInfo));
                CTrajectoryInfo ActualTrajectoryInfo = CSerializationTools.DeserializeTrajectoryInfo(buffer);

                return (ActualTrajectoryInfo);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the plain getters, this one logs each failure type before rethrowing. A USB
        /// connection failure is replaced by a new CUSBConnectionException, so the caller receives
        /// no inner exception; the original is kept only in the log entry.
        /// </summary>
        internal Velribex.DLL.Data.Jaco.Diagnostic.CCaptorsInfo GetSensorsInfo()
        {
            try
            {
                // The command id is IdCmdGetCaptorsInfo, and its reply decodes into a
                // CCaptorsInfo.
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetCaptorsInfo));
                Velribex.DLL.Data.Jaco.Diagnostic.CCaptorsInfo captorsInfo = CSerializationTools.DeserializeCaptorsInfo(buffer);

                return (captorsInfo);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.GetLogLivePosition()", e));
                throw new CUSBConnectionException();
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetLogLivePosition()", e));
                throw e;
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.GetLogLivePosition()", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetLogLivePosition()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetLogLivePosition()", e));
                throw e;
            }
        }

        /// <summary>
        /// Sends an action command with an empty payload and returns SendSetCommand's status after
        /// CallSETUsbFunction's retries. 0 means every packet passed; 1 to 7 are the failure codes
        /// described at SendSetCommand.
        /// </summary>
        internal int RestoreFactoryDefault()
        {
            try
            {
                int error_code = CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.RestoreFactorySettings, new byte[0]));

                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.RestoreFactoryDefault()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.RestoreFactoryDefault()", e));
                throw e;
            }
            catch (Exception e){
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.RestoreFactoryDefault()", e));
                throw e;
            }
        }

        /// <summary>
        /// Packs the actuator address and the three gains into one payload and sends it as a SET
        /// command. The first argument of BuildSetCommand is false here, as in every other SET call
        /// in this class.
        /// </summary>
        internal int SetActuatorPID(uint address, float proportional, float integral, float derivative)
        {
            try
            {
                int error_code;

                byte[] buffer = CSerializationTools.SerializePIDInfo(address, proportional, integral, derivative);
                error_code = (CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.SetActuatorPID, buffer)));
            
                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.SetActuatorPID(address, P, I, D)", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.SetActuatorPID(address, P, I, D)", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.SetActuatorPID(address, P, I, D)", e));
                throw e;
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.SetActuatorPID(address, P, I, D)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SetActuatorPID(address, P, I, D)", e));
                throw e;
            }
        }

        /// <summary>
        /// Asks the arm to switch to Cartesian control with an action command that has no payload.
        /// The log text in the catches is shared with other control commands.
        /// </summary>
        internal int SetControlCartesian()
        {
            try
            {
                int error_code = CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.SetArmCartesianControl, new byte[0]));

                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.StartControlAPI()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }
        }

        /// <summary>
        /// Same as SetControlCartesian but with the angular-control command id. It returns the
        /// numeric status from CallSETUsbFunction rather than throwing on a rejected command.
        /// </summary>
        internal int SetControlAngular()
        {
            try
            {
                int error_code = CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.SetArmAngularControl, new byte[0]));

                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.StartControlAPI()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }
        }

        /// <summary>
        /// The -1 default is never returned: the call either assigns error_code or throws. The
        /// packet comes from CCommandFactory.SetZeroJointCommand, which takes the caller's raw
        /// bytes directly instead of a serialized object.
        /// </summary>
        internal int SetZeroJoint(Byte[] val)
        {
            int error_code = -1;
            try
            {
                error_code = CallSETUsbFunction(CCommandFactory.SetZeroJointCommand(val));
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.SetZeroJoint(byte[] val)", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.SetZeroJoint(byte[] val)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.SetZeroJoint(byte[] val)", e));
                throw e;
            }

            return(error_code);
        }

        /// <summary>
        /// Serializes the filter and sends it with the set-spasm-filter id. A null or malformed
        /// filter surfaces as whatever the serializer throws, and that exception is logged and
        /// rethrown.
        /// </summary>
        internal int SetSpasmFilter(CSpasmFilter spasmFilter)
        {
            try
            {
                int error_code;
                byte[] buffer = CSerializationTools.SerializeSpasmFilter(spasmFilter);
                error_code = CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.SetSpasmFilter, buffer));
                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.SetControlMappingCharts(CControlMappingCharts)", e));
                throw new CUSBConnectionException();
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.SetControlMappingCharts(CControlMappingCharts)", e));
                throw e;
            }
            catch (OutOfMemoryException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (OutOfMemoryException) ~ CCommManager.SetControlMappingCharts(CControlMappingCharts)", e));
                throw e;
            }
            catch (ArgumentException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentException) ~ CCommManager.SetControlMappingCharts(CControlMappingCharts)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SetControlMappingCharts(CControlMappingCharts)", e));
                throw e;
            }
        }

        /// <summary>
        /// Serializes the whole chart set into one payload. CallSETUsbFunction splits nothing
        /// itself; the CPacketList from BuildSetCommand already holds every packet to send in
        /// order.
        /// </summary>
        internal int SetControlMappingCharts(CControlMappingCharts ControlMappingCharts)
        {
            try
            {
                int error_code;
                byte[] buffer = CSerializationTools.SerializeControlMappingCharts(ControlMappingCharts);
                error_code = CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.SetControlMappingCharts, buffer));
                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.SetControlMappingCharts(CControlMappingCharts)", e));
                throw new CUSBConnectionException();
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.SetControlMappingCharts(CControlMappingCharts)", e));
                throw e;
            }
            catch (OutOfMemoryException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (OutOfMemoryException) ~ CCommManager.SetControlMappingCharts(CControlMappingCharts)", e));
                throw e;
            }
            catch (ArgumentException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentException) ~ CCommManager.SetControlMappingCharts(CControlMappingCharts)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SetControlMappingCharts(CControlMappingCharts)", e));
                throw e;
            }
        }

        /// <summary>
        /// The CControlMappingCharts created first is replaced by the deserialized result, so the
        /// caller always gets the object built from the device reply.
        /// </summary>
        internal CControlMappingCharts GetControlMappingCharts()
        {
            try
            {
                CControlMappingCharts ControlMapping = new CControlMappingCharts();
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetControlMappingCharts));
                ControlMapping = CSerializationTools.DeserializeControlMappingCharts(buffer);
                return (ControlMapping);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.GetControlMappingCharts()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.GetControlMappingCharts()", e));
                throw e;
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetControlMappingCharts()", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetControlMappingCharts()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.GetControlMappingCharts()", e));
                throw e;
            }
        }

        /// <summary>
        /// The caller's index is passed by reference into the deserializer, so whatever position
        /// the deserializer leaves there is visible to the caller. The device command itself
        /// carries no index.
        /// </summary>
        internal CControlMapping GetControlMapping(ref int index)
        {
            try
            {
                CControlMapping ControlMapping = new CControlMapping();
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.ObtenirControlMapping));
                ControlMapping = CSerializationTools.DeserializeControlMapping(ref index, buffer);
                return (ControlMapping);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.GetControlMapping()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.GetControlMapping(ref int)", e));
                throw e;
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetControlMapping(ref int)", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetControlMapping(ref int)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.GetControlMapping(ref int)", e));
                throw e;
            }
        }

        /// <summary>
        /// Reads the positioning Cartesian parameters. This getter and the next few catch only
        /// Exception, so every failure is logged under one generic label and rethrown.
        /// </summary>
        internal CCartesianInfo GetPositioningCartesianInfo()
        {
            try
            {
                CCartesianInfo positioningCartesianInfo = new CCartesianInfo();
                CUSBPacket packet = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetPositioningCartesianInfo);
                byte[] out_data = CallGETUsbFunction(packet);

                positioningCartesianInfo = CSerializationTools.DeserializeCartesianInfo(out_data);

                return positioningCartesianInfo;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetPositioningCartesianInfo()", e));
                throw e;
            }
        }

        /// <summary>
        /// Same shape as GetPositioningCartesianInfo but decodes angular data. The log text here
        /// reuses the Cartesian label, so the command id is the reliable way to tell the two apart.
        /// </summary>
        internal CAngularInfo GetPositioningAngularInfo()
        {
            try
            {
                CAngularInfo positioningAngularInfo = new CAngularInfo();
                CUSBPacket packet = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetPositioningAngularInfo);
                byte[] out_data = CallGETUsbFunction(packet);

                positioningAngularInfo = CSerializationTools.DeserializeAngularInfo(out_data);

                return positioningAngularInfo;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetPositioningCartesianInfo()", e));
                throw e;
            }
        }

        /// <summary>
        /// Reads the force-related Cartesian parameters. It shares the CCartesianInfo deserializer
        /// with the positioning getter, so both replies must use the same layout.
        /// </summary>
        internal CCartesianInfo GetForceCartesianInfo()
        {
            try
            {
                CCartesianInfo forceCartesianInfo = new CCartesianInfo();
                CUSBPacket packet = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetForceCartesianInfo);
                byte[] out_data = CallGETUsbFunction(packet);
                forceCartesianInfo = CSerializationTools.DeserializeCartesianInfo(out_data);
                return forceCartesianInfo;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetForceCartesianInfo()", e));
                throw e;
            }
        }

        /// <summary>
        /// Reads the force-related angular parameters, decoded with the same DeserializeAngularInfo
        /// used by the positioning, current and command angular getters.
        /// </summary>
        internal CAngularInfo GetForceAngularInfo()
        {
            try
            {
                CAngularInfo forceAngularInfo = new CAngularInfo();
                CUSBPacket packet = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetForceAngularInfo);
                byte[] out_data = CallGETUsbFunction(packet);
                forceAngularInfo = CSerializationTools.DeserializeAngularInfo(out_data);
                return forceAngularInfo;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetForceAngularInfo()", e));
                throw e;
            }
        }

        /// <summary>
        /// Reads the current angular values. The command id is IdCmdGetCurrentAngular; the result
        /// is decoded exactly like the other CAngularInfo replies.
        /// </summary>
        internal CAngularInfo GetCurrentAngularInfo()
        {
            try
            {
                CAngularInfo currentAngularInfo = new CAngularInfo();

                CUSBPacket packet = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetCurrentAngularInfo);
                byte[] out_data = CallGETUsbFunction(packet);
                currentAngularInfo = CSerializationTools.DeserializeAngularInfo(out_data);
                return currentAngularInfo;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetCurrentAngularInfo()", e));
                throw e;
            }
        }

        /// <summary>
        /// Reads the angular command values through the shared GET path and CAngularInfo decoder.
        /// </summary>
        internal CAngularInfo GetCommandAngularInfo()
        {
            try
            {
                CAngularInfo commandAngularInfo = new CAngularInfo();
                CUSBPacket packet = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetCommandAngularInfo);
                byte[] out_data = CallGETUsbFunction(packet);
                commandAngularInfo = CSerializationTools.DeserializeAngularInfo(out_data);
                return commandAngularInfo;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetCommmandAngularInfo()", e));
                throw e;
            }
        }

        /// <summary>
        /// Cartesian counterpart of GetCommandAngularInfo, decoded with DeserializeCartesianInfo.
        /// </summary>
        internal CCartesianInfo GetCommandCartesianInfo()
        {
              try
              {
                  CCartesianInfo commandCartesianInfo = new CCartesianInfo();
                  CUSBPacket packet = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetCommandCartesianInfo);
                  byte[] out_data = CallGETUsbFunction(packet);
                  commandCartesianInfo = CSerializationTools.DeserializeCartesianInfo(out_data);
                  return commandCartesianInfo;
              }
              catch (Exception e)
              {
                  m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetCommandCartesianInfo()", e));
                  throw e;
              }
        }

        /// <summary>
        /// Fetches the stored client configuration. The empty object created first is always
        /// replaced by the deserialized one.
        /// </summary>
        internal CClientConfigurations GetClientConfiguration()
        {
            try
            {
                CClientConfigurations clientConfig = new CClientConfigurations();
                CUSBPacket packet = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetClientConfig);
                byte[] buffer = CallGETUsbFunction(packet);
                clientConfig = CSerializationTools.DeserializeClientConfigurations(buffer);
                return (clientConfig);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.GetClientConfiguration()", e));
                throw new CUSBConnectionException();
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetClientConfiguration()", e));
                throw e;
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.GetClientConfiguration()", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetClientConfiguration()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetClientConfiguration()", e));
                throw e;
            }
        }

        internal int SetClientConfiguration(CClientConfigurations ClientConfig)
        {
            try
            {
                // Validation runs before serialization, so an invalid configuration never reaches
                // the device. A null argument fails right here with a NullReferenceException,
                // which the general catch logs and rethrows.
                if (ClientConfig.IsValid())
                {
                    int error_code;
                    byte[] buffer = CSerializationTools.SerializeClientConfigurations(ClientConfig);
                    error_code = CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.SetClientConfig, buffer));
                    return (error_code);
                }
                else
                {
                    // This throw is inside the try, so it lands in the final catch(Exception)
                    // branch: it is logged and rethrown as the same ArgumentException.
                    throw (new ArgumentException("Argument ClientConfig is not valid. See method IsValid() from CCLientConfiguration class."));
                }
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.SetClientConfiguration()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.SetClientConfiguration(CClientConfigurations)", e));
                throw e;
            }
            catch (OutOfMemoryException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (OutOfMemoryException) ~ CCommManager.SetClientConfiguration(CClientConfigurations)", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.SetClientConfiguration(CClientConfigurations)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.SetClientConfiguration(CClientConfigurations)", e));
                throw e;
            }
        }

        /// <summary>
        /// The command comes ready-made from DeleteProtectionZoneCommand, and the method returns
        /// the set status. Nothing local is cleared; reading the zones afterwards shows the
        /// device's state.
        /// </summary>
        internal int DeleteProtectionZones()
        {
            try
            {
                int error_code = CallSETUsbFunction(CCommandFactory.DeleteProtectionZoneCommand());

                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.DeleteConfigurationZones()", e));
                throw new CUSBConnectionException();
            }
            catch (OutOfMemoryException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (OutOfMemoryException) ~ CCommManager.DeleteConfigurationsZones()", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.DeleteConfigurationsZones()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.DeleteConfigurationsZones()", e));
                throw e;
            }
        }

        /// <summary>
        /// Serializes the zone list and sends it with the set-configuration-zones id. Failures are
        /// rethrown without logging.
        /// </summary>
        internal int SetProtectionZones(CZoneList configurationsZones)
        {
            try
            {
                int error_code;
                byte[] buffer = CSerializationTools.SerializeConfigurationZones(configurationsZones);
                error_code = CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.SetProtectionZoneList, buffer));
                return (error_code);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the same GET command id as GetProtectionZones and decodes it the same way, so the
        /// two methods return equivalent results.
        /// </summary>
        internal CZoneList GetConfigurationsZones()
        {
            try
            {
                CZoneList configurationZonesList = new CZoneList();
                configurationZonesList = new CZoneList();
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetProtectionZoneList));
                configurationZonesList = CSerializationTools.DeserializeConfigurationZonesList(buffer);

                return (configurationZonesList);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get the quantity of error log available in Jaco Arm
        /// </summary>
        /// <returns>number of error log available</returns>
        internal ulong GetErrorLogQuantityFromJaco()
        {
            // Returns the number of error-log entries stored on the device. Valid indexes for
            // GetErrorLogFromJaco follow from this count.
            try
            {
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetLogErrorQuantity));

                // Only four bytes are read, as an unsigned 32-bit value, and then widened to
                // ulong. The result can never exceed uint.MaxValue.
                ulong errorQuantity = BitConverter.ToUInt32(buffer, 0);

                return (errorQuantity);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.GetErrorLogQuantityFromJaco()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.GetErrorLogQuantityFromJaco()", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetErrorLogQuantityFromJaco()", e));
                throw e;
            }
        }

        /// <summary>
        /// Get one error log in Jaco Arm at the provided index
        /// </summary>
        /// <returns>error log file</returns>
        internal CError GetErrorLogFromJaco(int index)
        {
            // Reading one error entry takes two steps: an action command first tells the device
            // which index to load, then an indexed GET reads that entry back. The status of the
            // first step is ignored, so a rejected index shows up only through the second step.
            try
            {
                int offset = 0;

                // Send set index command (order Jaco to get infos in flash mem)
                CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.LoadError, CDataManipulator.RawSerialize(index)));
                // The 100 ms pause gives the device time to load the selected entry before it is
                // read. Without it, the read may return data that is not yet ready.
                Thread.Sleep(100);

                // The index is sent again inside the GET packet built by
                // BuildGetIndexedErrorCommand, so both steps name the same entry.
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetIndexedErrorCommand(CJacoStructures.IDCommand.GetErrorLog, index));

                CError log = CSerializationTools.DeserializeLogErrorFromJaco(buffer, ref offset);

                return log;

            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.GetErrorLogFromJaco(ulong)", e));
                throw new CUSBConnectionException();
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetErrorLogFromJaco(ulong,)", e));
                throw e;
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.GetErrorLogFromJaco(ulong)", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetErrorLogFromJaco(ulong)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetErrorLogFromJaco(ulong)", e));
                throw e;
            }
        }

        /// <summary>
        /// Delete all the error log stored in Jaco
        /// </summary>
        /// <returns>result</returns>
        internal int DeleteErrorLogFromJaco()
        {
            // Removes every stored error entry with one prebuilt command and returns its set
            // status.
            try
            {
                int error_code = CallSETUsbFunction(CCommandFactory.DeleteErrorLogCommand());

                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.DeleteErrorLogFromJaco()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.DeleteErrorLogFromJaco()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.DeleteErrorLogFromJaco()", e));
                throw e;
            }

        }

        /// <summary>
        /// Returns the number of stored position-log entries, read as a signed 32-bit value. This
        /// differs from the unsigned read used for the error-log count.
        /// </summary>
        internal int GetPositionLogQuantityFromJaco()
        {
            try
            {
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetLogPositionQuantity));

                int positionQuantity = BitConverter.ToInt32(buffer, 0);

                return (positionQuantity);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.GetPositionLogQuantityFromJaco()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.GetPositionLogQuantityFromJaco()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetPositionLogQuantityFromJaco()", e));
                throw e;
            }
        }

        /// <summary>
        /// Reads the quick status block. The local packet is named TargetPosition, but it carries
        /// the quick-status command id.
        /// </summary>
        internal Velribex.DLL.Data.Jaco.Control.CQuickStatus GetQuickStatus()
        {
            try
            {

                Velribex.DLL.Data.Jaco.Control.CQuickStatus QuickStatus = new Velribex.DLL.Data.Jaco.Control.CQuickStatus();

                CUSBPacket TargetPosition = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetQuickStatus);
                byte[] buffer = CallGETUsbFunction(TargetPosition);

                QuickStatus = CSerializationTools.DeserializeQuickStatus(buffer);

                return (QuickStatus);
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetQuickStatus()", e));
                throw e;
            }
        }

        /// <summary>
        /// Stops force control with an empty action payload. As in the other action wrappers, the
        /// -1 default is overwritten or an exception is thrown, so it never reaches the caller.
        /// </summary>
        internal int StopForceControl()
        {
            
            int error_code = -1;
            try
            {
                error_code = CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.StopForceControl, new byte[0]));
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.StartControlAPI()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }

            return (error_code);
        }

        /// <summary>
        /// Starts force control. A nonzero result means the device or link rejected the command;
        /// the codes are listed at SendSetCommand.
        /// </summary>
        internal int StartForceControl()
        {
            
            int error_code = -1;
            try
            {
                error_code = CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.StartForceControl, new byte[0]));
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.StartControlAPI()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }

            return (error_code);
        }

        /// <summary>
        /// Starts current limitation with an empty action payload, through the same retry logic in
        /// CallSETUsbFunction.
        /// </summary>
        internal int StartCurrentLimitation()
        {

            int error_code = -1;
            try
            {
                error_code = CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.StartCurrentLimitation, new byte[0]));
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.StartControlAPI()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }

            return (error_code);
        }

        /// <summary>
        /// The raw bytes given by the caller go to SetZeroTorqueSensorsCommand unchanged, so the
        /// caller is responsible for their layout.
        /// </summary>
        internal int SetZeroTorqueSensor(Byte[] val)
        {
            int error_code = -1;
            try
            {
                error_code = CallSETUsbFunction(CCommandFactory.SetZeroTorqueSensorsCommand(val));
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.SetZeroTorqueSensor(byte[] val)", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.SetZeroTorqueSensor(byte[] val)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.SetZeroTorqueSensor(byte[] val)", e));
                throw e;
            }

            return (error_code);
        }

        /// <summary>
        /// Sends caller-supplied bytes as an actuator-address change through
        /// CCommandFactory.SetActuatorAddressCommand and returns the set status.
        /// </summary>
        internal int SetActuatorAddress(Byte[] val)
        {
            int error_code = -1;
            try
            {
                error_code = CallSETUsbFunction(CCommandFactory.SetActuatorAddressCommand(val));
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.SetActuatorAddress(byte[] val)", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.SetActuatorAddress(byte[] val)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.SetActuatorAddress(byte[] val)", e));
                throw e;
            }

            return (error_code);
        }

        /// <summary>
        /// Serializes the serial-number string into the payload. A null string fails inside the
        /// serializer, and the resulting exception is logged under its type before being rethrown.
        /// </summary>
        internal int SetSerialNumber(String SerialNumber)
        {
            try
            {
                int error_code;
                byte[] buffer = CSerializationTools.SerializeSerialNumber(SerialNumber);
                error_code = CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.SetSerialNumber, buffer));

                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.SetSerialNumber())", e));
                throw new CUSBConnectionException();
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.SetSerialNumber()", e));
                throw e;
            }
            catch (OutOfMemoryException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (OutOfMemoryException) ~ CCommManager.SetSerialNumber()", e));
                throw e;
            }
            catch (ArgumentException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentException) ~ CCommManager.SetSerialNumber()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SetSerialNumber()", e));
                throw e;
            }
        }

        /// <summary>
        /// Stops current limitation. It is the counterpart of StartCurrentLimitation and behaves
        /// the same way on failure.
        /// </summary>
        internal int StopCurrentLimitation()
        {

            int error_code = -1;
            try
            {
                error_code = CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.StopCurrentLimitation, new byte[0]));
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.StartControlAPI()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }

            return (error_code);
        }

        internal int SetPIDFilter(uint address, float command, float derivative, float error)
        {
            try
            {
                int error_code;

                byte[] buffer = CSerializationTools.SerializePIDInfo(address, command, derivative, error);
                error_code = CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.SetPIDFilter, buffer));

                return (error_code);
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SetPIDFilter(address, command, derivative, error)", e));
                throw e;
            }
        }

        /// <summary>
        /// Serializes one integer frame type and sends it as a SET command. Failures are logged
        /// only under a generic label.
        /// </summary>
        internal int SetFrameType(int type)
        {
            try
            {
                int error_code;

                byte[] buffer = CSerializationTools.SerializeFrameType(type);
                error_code = CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.SetFrameType, buffer));

                return (error_code);
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SetPIDFilter(address, command, derivative, error)", e));
                throw e;
            }
        }

        /// <summary>
        /// Sends one gain for the actuator at the given address, with the torque-calibration-gain
        /// command id.
        /// </summary>
        internal int SetGainTorqueSensor(uint address, float gain)
        {
            try
            {
                int error_code;

                byte[] buffer = CSerializationTools.SerializeGainTorqueSensor(address, gain);
                error_code = CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.SetGainTorqueSensor, buffer));

                return (error_code);
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SetPIDFilter(address, command, derivative, error)", e));
                throw e;
            }
        }

        /// <summary>
        /// The 12-element array created first is replaced by whatever the deserializer returns, so
        /// the length of the result comes from the deserializer.
        /// </summary>
        internal float[] GetPositionCurrentActuators()
        {
            try
            {
                float[] positionCurrentActuator = new float[12];
                CUSBPacket packet = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetPositionCurrentActuators);
                byte[] out_data = CallGETUsbFunction(packet);

                positionCurrentActuator = CSerializationTools.DeserializePositionCurrentActuators(out_data);

                return positionCurrentActuator;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetPositionCurrentActuators()", e));
                throw e;
            }
        }

        /// <summary>
        /// Reads the protection zones with the configuration-zones command id, the same request and
        /// decoding as GetConfigurationsZones.
        /// </summary>
        internal CZoneList GetProtectionZones()
        {
            try
            {
                CZoneList configurationZonesList = new CZoneList();
                configurationZonesList = new CZoneList();
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetProtectionZoneList));
                configurationZonesList = CSerializationTools.DeserializeConfigurationZonesList(buffer);

                return (configurationZonesList);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the live position record in one GET. The offset starts at 0, so deserialization
        /// reads from the start of the reply.
        /// </summary>
        internal CPosition GetLogLivePosition()
        {
            try
            {
                int offset = 0;
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetRealTimePositions));
                CPosition position = CSerializationTools.DeserializePosition(buffer, ref offset);

                return (position);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.GetLogLivePosition()", e));
                throw new CUSBConnectionException();
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetLogLivePosition()", e));
                throw e;
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.GetLogLivePosition()", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetLogLivePosition()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetLogLivePosition()", e));
                throw e;
            }
        }

        /// <summary>
        /// Reads peripheral information and decodes it from the start of the reply.
        /// </summary>
        internal CPeripheralInformation GetPeriphealInformationFromJaco()
        {
            try
            {
                int offset = 0;
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetPeripheralInformations));
                CPeripheralInformation log = CSerializationTools.DeserializePeriphealInformationFromJaco(buffer, ref offset);

                return (log);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.GetPeripheralInformationFromJaco()", e));
                throw new CUSBConnectionException();
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetPeriphealInformationFromJaco()", e));
                throw e;
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.GetPeriphealInformationFromJaco()", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetPeriphealInformationFromJaco()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetPeriphealInformationFromJaco()", e));
                throw e;
            }
        }

        /// <summary>
        /// Uses the same two-step read as GetErrorLogFromJaco, but with the position-index and
        /// position-log command ids. The status of the index step is ignored.
        /// </summary>
        internal CPosition GetPositionLogFromJaco(int index)
        {
            try
            {
                int offset = 0;

                //Send set index command (order Jaco to get infos in flash mem)
                CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.LoadPosition, CDataManipulator.RawSerialize(index)));
                // Gives the device 100 ms to load the selected position entry before the indexed
                // GET reads it.
                Thread.Sleep(100);

                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetIndexedPositionCommand(CJacoStructures.IDCommand.GetLogPosition, index));

                return CSerializationTools.DeserializePosition(buffer, ref offset);

            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.GetPositionLogFromJaco(int)", e));
                throw new CUSBConnectionException();
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetPositionLogFromJaco(int)", e));
                throw e;
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.GetPositionLogFromJaco(int)", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetPositionLogFromJaco(int)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetPositionLogFromJaco(int)", e));
                throw e;
            }
        }

        /// <summary>
        /// Reflashes the device. It reads the whole image file into memory, asks the device to
        /// erase enough flash for it, waits, then streams the image page by page. A nonzero erase
        /// status is returned at once and nothing is sent.
        /// </summary>
        internal int ReprogramJaco(String path)
        {
            try
            {
                // FileMode.Open requires the file to exist, and a missing file raises
                // FileNotFoundException, which is logged below. The whole file is read in one
                // call, so the image must fit in memory and its length must fit in an int.
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                byte[] buffer = br.ReadBytes((int)fs.Length);
                fs.Close();

                // Each erase unit is 131072 bytes (128 × 1024).
                int PacketSize = 128 * 1024;
                int packets_count = buffer.Length / PacketSize;

                // Rounds the count up so a partial last block still gets erased. For example, a
                // 300000-byte image gives 300000 / 131072 = 2 with a remainder of 37856, so 3
                // blocks are erased; an empty file gives 0.
                if ((buffer.Length % PacketSize) > 0)
                {
                    packets_count++;
                }

                // The erase goes through CallSETUsbFunction, so it gets the same retry on status 6
                // and repair on status 1 as any other write.
                int error_code = CallSETUsbFunction(CCommandFactory.EraseFlash(packets_count));

                // A fixed two-second wait after the erase, before the device is checked or written
                // to.
                Thread.Sleep(2000);

                if (error_code == 0)
                {
                    Thread.Sleep(10);

                    // BinddingID and Destination are passed in as the source and destination
                    // arguments; the page data is split in SendDataByPage.
                    error_code = SendDataByPage(buffer,  CJacoStructures.IDCommand.ProgramFlash, BinddingID, Destination);

                    return (error_code);
                }
                else
                {
                    return error_code;
                }
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.ReprogramJaco(string)", e));
                throw new CUSBConnectionException();
            }
            catch (System.Security.SecurityException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (SecurityException) ~ CCommManager.ReprogramJaco(string)", e));
                throw e;
            }
            catch (PathTooLongException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (PathTooLongException) ~ CCommManager.ReprogramJaco(string)", e));
                throw e;
            }
            catch (FileNotFoundException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (FileNotFoundException) ~ CCommManager.ReprogramJaco(string)", e));
                throw e;
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.ReprogramJaco(string)", e));
                throw e;
            }
            catch (OutOfMemoryException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (OutOfMemoryException) ~ CCommManager.ReprogramJaco(string)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.ReprogramJaco(string)", e));
                throw e;
            }
        }

        /// <summary>
        /// Splits the data with SplitDataByPage, tagging each page with the command id, then sends
        /// the pages in order and stops at the first nonzero status. An empty page list returns 0
        /// without sending anything.
        /// </summary>
        internal int SendDataByPage(byte[] data, CJacoStructures.IDCommand idCmd, int source, int destination)
        {
            // The split happens before the online check, so even an offline call pays the cost of
            // splitting the whole image.
            List<CPacketList> packets = CSerializationTools.SplitDataByPage(data, (ushort)idCmd);

            // If the connector does not report the device ready, nothing is sent and
            // CJACOOfflineException is thrown.
            if (IsJacoOnline())
            {
                int error_code = 0;

                try
                {
                    for (int i = 0; i < packets.Count; i++)
                    {
                        try
                        {
                            // Each page is a full CPacketList that goes through
                            // CallSETUsbFunction, so each page gets the per-write retries on its
                            // own.
                            error_code = CallSETUsbFunction(packets[i]);
                        }
                        catch (CUSBConnectionException e)
                        {
                            m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SendDataByPage(byte[], CJacoStructures.IDCommand, int, int)", e));
                            // A link failure on a page is retried exactly once. CallSETUsbFunction
                            // has already released and re-initialised the connector before
                            // throwing, so this resend uses the fresh connection. A second
                            // CUSBConnectionException falls to the outer catch and aborts the
                            // transfer.
                            error_code = (CallSETUsbFunction(packets[i]));
                        }
                        // Pages are not resent on a nonzero status. The status of the first
                        // failing page is returned, and the pages after it are never sent.
                        if (error_code != 0)
                        {
                            return error_code;
                        }
                    }
                    return error_code;
                }
                catch (Exception e)
                {
                    m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SendDataByPage(byte[], CJacoStructures.IDCommand, int, int)", e));
                    throw e;
                }
            }
            else
            {
                throw new CJACOOfflineException();
            }
        }

        /// <summary>
        /// Asks the device to hand control to the API with an empty action payload. IsApiInControl
        /// can confirm the switch afterwards.
        /// </summary>
        internal int StartControlAPI()
        {

            int error_code = -1;
            try
            {
                error_code = CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.StartControlAPI, new byte[0]));
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.StartControlAPI()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.StartControlAPI()", e));
                throw e;
            }

            return (error_code);
        }

        /// <summary>
        /// Reads the trajectory FIFO information through the usual GET path and logs each failure
        /// type before rethrowing.
        /// </summary>
        internal CInfoFIFOTrajectory GetInfoFIFOTrajectory()
        {
            try
            {
                CInfoFIFOTrajectory InfoFIFOTrajectory = new CInfoFIFOTrajectory();
                CUSBPacket packet = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetInfoFIFOTrajectory);
                byte[] buffer = CallGETUsbFunction(packet);
                InfoFIFOTrajectory = CSerializationTools.DeserializeInfoFIFOTrajectory(buffer);

                return (InfoFIFOTrajectory);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.GetInfoFIFOTrajectory()", e));
                throw new CUSBConnectionException();
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetInfoFIFOTrajectory()", e));
                throw e;
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.GetInfoFIFOTrajectory()", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetInfoFIFOTrajectory()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.GetInfoFIFOTrajectory()", e));
                throw e;
            }
        }

        /// <summary>
        /// Erases every trajectory stored on the device with a single empty action command and
        /// returns its set status.
        /// </summary>
        internal int EraseTrajectories()
        {
            try
            {
                int error_code = CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.EraseTrajectory, new byte[0]));

                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.EraseTrajectories()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.EraseTrajectories()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.EraseTrajectories()", e));
                throw e;
            }
        }

        /// <summary>
        /// Starts an automatic test. The packet is a GET command whose data is replaced by the
        /// serialized test parameters.
        /// </summary>
        internal byte[] ExecuteAutomaticTest(CTestResultJaco testParam)
        {
            byte[] val = new byte[1];
            try
            {
                CUSBPacket packetStartTest = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.ExecuteJacoTest);
                packetStartTest.Data = CSerializationTools.SerializeTestResultJaco(testParam);
                // Calls SendGetCommand directly, not CallGETUsbFunction, so a nack, a link failure
                // or a lost sync is not repaired or retried here; it goes straight to the caller.
                val = SendGetCommand(packetStartTest);
            }
            catch (Exception e)
            {
                throw (e);
            }

            return val;
        }

        /// <summary>
        /// Reads the automatic test status through a plain GET command.
        /// </summary>
        internal byte[] GetAutomaticTestStatus()
        {
            byte[] val = new byte[1];
            try
            {
                //Status
                CUSBPacket packetStatusTest = CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetJacoTestStatus);

                byte[] emptyData = new byte[56];
                for (int i = 0; i < 56; i++)
                {
                    emptyData[i] = 0;
                }

                // Like ExecuteAutomaticTest, this sends without the recovery in
                // CallGETUsbFunction, so any transfer exception reaches the caller directly.
                val = SendGetCommand(packetStatusTest);
            }
            catch (Exception e)
            {
                throw (e);
            }

            return val;
        }

        /// <summary>
        /// Gives control back from the API with an empty action payload. It is the counterpart of
        /// StartControlAPI.
        /// </summary>
        internal int StopControlAPI()
        {

            int error_code = -1;
            try
            {
                error_code = CallSETUsbFunction(CCommandFactory.BuildActionCommand(CJacoStructures.IDCommand.StopControlAPI, new byte[0]));
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.StopControlAPI()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.StopControlAPI()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (Exception) ~ CCommManager.StopControlAPI()", e));
                throw e;
            }

            return (error_code);
        }

        /// <summary>
        /// Serializes the full trajectory point with SerializeTrajectoryInfo and sends it under the
        /// advance-trajectory command id. The returned status tells whether the device took the
        /// point.
        /// </summary>
        internal int SendTrajectory(CTrajectoryInfo Trajectory)
        {
            try
            {
                int error_code;
                byte[] buffer = CSerializationTools.SerializeTrajectoryInfo(Trajectory);
                error_code = CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.WriteTrajectory, buffer));

                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.SendTrajectory(CUserPosition)()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.SendTrajectory(CUserPosition)", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.SendTrajectory(CUserPosition)", e));
                throw e;
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.SendTrajectory(CUserPosition)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SendTrajectory(CUserPosition)", e));
                throw e;
            }
        }

        /// <summary>
        /// Same as SendTrajectory, but serialized with SerializeBasicTrajectoryInfo and sent under
        /// the basic-trajectory command id, so the two payload layouts must not be swapped.
        /// </summary>
        internal int SendBasicTrajectory(CTrajectoryInfo Trajectory)
        {
            try
            {
                int error_code;
                byte[] buffer = CSerializationTools.SerializeBasicTrajectoryInfo(Trajectory);
                error_code = CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.WriteBasicTrajectory, buffer));
                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.SendTrajectory(CUserPosition)()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.SendTrajectory(CUserPosition)", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.SendTrajectory(CUserPosition)", e));
                throw e;
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.SendTrajectory(CUserPosition)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SendTrajectory(CUserPosition)", e));
                throw e;
            }
        }

        /// <summary>
        /// Sends one joystick state as a SET command. Each call is a single write, so a caller
        /// streaming joystick input pays the SET retry delays on every failed write.
        /// </summary>
        internal int SendJoystickFunctionality(CJoystickValue Functionnality)
        {
            try
            {
                int error_code;
                byte[] buffer = CSerializationTools.SerializeJoystickValue(Functionnality);
                error_code = CallSETUsbFunction(CCommandFactory.BuildSetCommand(false, CJacoStructures.IDCommand.ExecuteJoystickFunctionnalities, buffer));
                return (error_code);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.SendJoystickFunctionnality(CJoystickValue)", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.SendJoystickFunctionnality(CJoystickValue)", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.SendJoystickFunctionnality(CJoystickValue)", e));
                throw e;
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.SendJoystickFunctionnality(CJoystickValue)", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SendJoystickFunctionnality(CJoystickValue)", e));
                throw e;
            }
        }

        internal bool IsApiInControl()
        {
            try
            {
                bool controlAPIStatus = false;
                byte[] buffer = CallGETUsbFunction(CCommandFactory.BuildGetCommand(CJacoStructures.IDCommand.GetControlOperator));

                // Only a first reply byte equal to 2 counts as in control; any other value,
                // including 0 and 1, returns false.
                if (buffer[0] == 0x02)
                {
                    controlAPIStatus = true;
                }
                else
                {
                    controlAPIStatus = false;
                }

                return (controlAPIStatus);
            }
            catch (CUSBConnectionException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CUSBConnectionException) ~ CCommManager.IsApiInControl()", e));
                throw new CUSBConnectionException();
            }
            catch (CJACOOfflineException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CCommManager.IsApiInControl()", e));
                throw e;
            }
            catch (IndexOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (IndexOutOfRangeException) ~ CCommManager.IsApiInControl()", e));
                throw e;
            }
            catch (Exception e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.IsApiInControl()", e));
                throw e;
            }
        }

        /// <summary>
        /// Takes the readiness flag from the connector. No packet is exchanged with the device by
        /// this call itself.
        /// </summary>
        internal bool IsJacoOnline()
        {
            return m_UsbConnector.IsJacoReady();
        }

        /// <summary>
        /// Every exception from the connector's repair becomes false, so callers cannot tell a
        /// failed repair from one that threw.
        /// </summary>
        public bool RepairConnection()
        {
            try
            {
                return m_UsbConnector.RepairConnection();
            }
            catch (Exception)
            {
                return false;

            }
        }

        /// <summary>
        /// Does one raw exchange: it sends the packet's raw bytes and splits the reply into the
        /// three parts that SendGetCommand and SendSetCommand read.
        /// </summary>
        private CUSBPacket SendRawPacket(CUSBPacket Packet)
        {
            CUSBPacket curPacket = new CUSBPacket();

            try
            {
                // The reply must be at least 80 bytes, because the header and data copies below
                // read up to offset 80.
                byte[] Received_Datas = m_UsbConnector.SendPacket(Packet.GetRawVelribexPacket());

                // Bytes 0–15 become the header whose byte 8 is the error flag and whose bytes
                // 12–15 hold the error code.
                curPacket.VelribexHeader = GetHeaderFromPacket(Received_Datas, 16);
                // Takes the 64 bytes that start at offset 16 and keeps their first 8, so UsbHeader
                // holds reply bytes 16–23.
                curPacket.UsbHeader = GetHeaderFromPacket(GetDataFromPacket(Received_Datas, 16, 64), 8);
                // The data block is reply bytes 24–79, always 56 bytes, which is why every reply
                // adds 56 bytes to the reassembled buffer.
                curPacket.Data = GetDataFromPacket(Received_Datas, 24, 56);
            }
            catch (CUSBConnectionException)
            {
                throw new CUSBConnectionException();
            }

            return curPacket;
        }

        /// <summary>
        /// Wraps SendGetCommand with one round of recovery for three failure kinds: a nack on the
        /// first packet, a lost USB connection, and a lost packet sync. Each recovery resends once;
        /// an exception during that resend propagates without further retries.
        /// </summary>
        internal byte[] CallGETUsbFunction(CUSBPacket sendingPacket)
        {
            try
            {
                return SendGetCommand(sendingPacket);
            }
            catch (CJacoNackFirstException e)
            {
                // A nack on the first packet is treated as recoverable: the connection is repaired
                // and the same packet object is sent again. If the repair fails, the original nack
                // is wrapped as the inner exception of CJacoCommFailedException.
                if (m_UsbConnector.RepairConnection())
                {
                    return SendGetCommand(sendingPacket);
                }
                else
                {
                    throw new CJacoCommFailedException("System received a CJacoNackFirstException but wasn't able to recover the communication.", e);
                }
            }
            catch (CUSBConnectionException e)
            {
                // A lost connection gets a full release and re-init before the repair. This order
                // makes the repair start from a freshly opened connection.
                m_UsbConnector.ReleaseUSBConnection();
                m_UsbConnector.InitUSBConnection();
                if (m_UsbConnector.RepairConnection())
                {
                    return SendGetCommand(sendingPacket);
                }
                else
                {
                    throw new CJacoCommFailedException("System received a CUSBConnectionException, reinitialize the connection but wasn't able to recover from the fault.", e);
                }
            }
            catch (CPacketSynchroException)
            {
                // After a sync loss the connection is repaired and the command resent. If the
                // repair fails, the original CPacketSynchroException is rethrown unchanged.
                if (m_UsbConnector.RepairConnection())
                {
                    return SendGetCommand(sendingPacket);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reassembles a multi-packet reply. It sends the request, checks each reply's flags,
        /// appends its 56 data bytes, and asks for the next packet id until the buffer reaches the
        /// size the device reports. The caller's packet is changed in place: its packet id and
        /// command size are overwritten on every pass.
        /// </summary>
        private byte[] SendGetCommand(CUSBPacket usbPacket)
        {
            byte[] Buffer = new byte[0];
            bool endOfPacket = false;
            CUSBPacket recvPacket;
            // The same loop variable holds the id read from the reply and, after the increment,
            // the id requested next.
            UInt16 idPacket = 0;
            UInt16 idCommand = 0;

            while (!endOfPacket)
            {
                try
                {
                    recvPacket = SendRawPacket(usbPacket);
                }
                catch (CUSBConnectionException)
                {
                    throw new CUSBConnectionException();
                }

                // A 1 in header byte 8 flags a low-level transfer error, and the 32-bit code in
                // header bytes 12–15 says which.
                if (recvPacket.VelribexHeader[8] == 1)
                {
                    int error_code = BitConverter.ToInt32(recvPacket.VelribexHeader, 12);

                    // Only code 0 earns a retry, as in SendSetCommand: wait 4 ms and send the same
                    // packet again. Codes 1 to 3 throw at once, as time-out, corruption and link break.
                    if (error_code == 0)
                    {
                        Thread.Sleep(4);

                        recvPacket = SendRawPacket(usbPacket);

                        // The retried reply must echo the id and command of the packet that was
                        // sent; otherwise the stream is out of step and CPacketSynchroException is
                        // thrown, which CallGETUsbFunction answers with a repair.
                        if (recvPacket.ValidJacoHeader(usbPacket.GetIdPacket(), usbPacket.GetIdCommand()))
                        {
                            if (recvPacket.VelribexHeader[8] == 0x01)
                            {
                                error_code = BitConverter.ToInt32(recvPacket.VelribexHeader, 12);
                                // A second error flag on the retried reply maps codes straight to
                                // exceptions: 1 or 2 to data corruption, 3 to link break, 4 to
                                // wrong destination, anything else to unsupported.
                                if (error_code == 1)
                                    throw new CVelribexCommDataCorruptException();
                                else if (error_code == 2)
                                    throw new CVelribexCommDataCorruptException();
                                else if (error_code == 3)
                                    throw new CVelribexCommBreakException();
                                else if (error_code == 4)
                                    throw new CVelribexCommWrongDestException();
                                else
                                    throw new CUnsupportedErrorCodeException();
                            }

                            // From here the retried reply is handled exactly like the normal
                            // branch below: check the status bits, append data, and advance the
                            // packet id.
                            idPacket = recvPacket.GetIdPacket();
                            idCommand = recvPacket.GetIdCommand();
                            // A nack on the first packet becomes CJacoNackFirstException, which
                            // CallGETUsbFunction repairs and retries; a nack on a later packet
                            // becomes CJacoNackNormalException, which it does not catch.
                            if (idPacket == 1) // First packet of the list
                            {
                                if ((idCommand & (1 << 15)) == (1 << 15)) // 15th bit set to 1 means a nack am received from jaco (doesn't understand command)
                                {
                                    throw new CJacoNackFirstException();
                                }
                                // Bit 14 of the echoed command id marks a failure on the device
                                // side. It throws CJacoCommFailedException for any packet number,
                                // and CallGETUsbFunction does not retry it.
                                if ((idCommand & (1 << 14)) == (1 << 14))
                                {
                                    throw new CJacoCommFailedException();
                                }
                            }
                            else
                            {
                                if ((idCommand & (1 << 15)) == (1 << 15))//15th bit set to 1 means a nack am received from jaco (doesn't understand command)
                                {
                                    throw new CJacoNackNormalException();
                                }
                                if ((idCommand & (1 << 14)) == (1 << 14))
                                {
                                    throw new CJacoCommFailedException();
                                }
                            }

                            //Stock received data
                            Buffer = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(Buffer, recvPacket.Data);
                            // The total size is read from every reply and copied into the next
                            // request, so the device always sees the size it reported.
                            ushort dataSize = recvPacket.GetCommandSize();
                            //Prepare next packet to send
                            idPacket++;
                            // The next request carries id + 1; the first reply is expected to
                            // carry id 1, so the second request asks for packet 2.
                            usbPacket.SetIdPacket(idPacket);
                            usbPacket.SetCommandSize(dataSize);

                            //Check if we get the last packet of the command
                            if ((Buffer.Length >= dataSize))
                            {
                                //Flag to stop the loop
                                endOfPacket = true;
                            }
                        }
                        else
                        {
                            // A retried reply that does not match the request ends the read with a
                            // sync error, and all data collected so far is discarded.
                            throw new CPacketSynchroException();
                        }
                    }
                    else
                    {
                        // For first-pass codes other than 0, code 1 maps to time-out, 2 to data
                        // corruption, 3 to link break, and anything else to unsupported.
                        if (error_code == 1)
                            throw new CVelribexCommTimeOutException();
                        else if (error_code == 2)
                            throw new CVelribexCommDataCorruptException();
                        else if (error_code == 3)
                            throw new CVelribexCommBreakException();
                        else
                            throw new CUnsupportedErrorCodeException();
                    }
                }
                else
                {
                    // Normal path, with no error flag: the same status-bit checks as the retry
                    // branch apply before the data is kept.
                    idPacket = recvPacket.GetIdPacket();
                    idCommand = recvPacket.GetIdCommand();
                    if (idPacket == 1) // First packet of the list
	                {
                        if ((idCommand & (1 << 15)) == (1 << 15))//15th bit set to 1 means a nack am received from jaco (doesn't understand command)
                        {
                            throw new CJacoNackFirstException();
                        }
                        if ((idCommand & (1 << 14)) == (1 << 14))
                        {
                            throw new CJacoCommFailedException();
                        }
	                }
                    else
                    {
                        if ((idCommand & (1 << 15)) == (1 << 15))//15th bit set to 1 means a nack am received from jaco (doesn't understand command)
                        {
                            throw new CJacoNackNormalException();
                        }
                        if ((idCommand & (1 << 14)) == (1 << 14))
                        {
                            throw new CJacoCommFailedException();
                        }
                    }

                    // Each reply adds its fixed 56 bytes. For a reported size of 120, the buffer
                    // grows 56 → 112 → 168 and the loop stops after the third packet, so the
                    // buffer can end with padding beyond the reported size.
                    Buffer = Velribex.DLL.Tools.Data.CDataManipulator.AppendArrays(Buffer, recvPacket.Data);
                    // A reported size of 0 still makes the loop stop after the first reply, with
                    // 56 bytes in the buffer.
                    ushort dataSize = recvPacket.GetCommandSize();
                    //Prepare next packet to send
                    idPacket++;
                    usbPacket.SetIdPacket(idPacket);
                    usbPacket.SetCommandSize(dataSize);

                    //Check if we get the last packet of the command
                    if ((Buffer.Length >= dataSize))
                    {
                        //Flag to stop the loop
                        endOfPacket = true;
                    }
                }
            }
            // Returns the whole reassembled buffer, including any trailing bytes past the reported
            // size; each deserializer reads only the part it expects.
            return Buffer;
        }

        /// <summary>
        /// Hands the measurement to the connector and returns its result unchanged.
        /// </summary>
        public double RealSpeedTest()
        {
            return m_UsbConnector.RealSpeedTest();
        }

        /// <summary>
        /// Sends each packet of the list in order and turns the first problem into a status code. 0
        /// means all passed; 1 is a nack or error bit on the first packet; 2 is the same on a later
        /// packet; 3 is the failure bit; 4 to 7 map low-level error codes 0 to 3. Only a link
        /// failure, a sync loss or an unknown error code throws.
        /// </summary>
        private int SendSetCommand(CPacketList listPacket)
        {
            int nbrPackets = listPacket.List.Count;
            CUSBPacket recvPacket;

            // Packets are sent in order and the method returns at the first one that reports a
            // problem; the packets after it are never sent.
            for (int i = 0; i < nbrPackets; i++)
            {
                try
                {
                    recvPacket = SendRawPacket(listPacket.List[i]);
                }
                catch (CUSBConnectionException)
                {
                    throw new CUSBConnectionException();
                }

                // Header byte 8 equal to 1 flags a transfer error. The attempt is logged as a
                // retry before anything else happens.
                if (recvPacket.VelribexHeader[8] == 1)
                {
                    m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SendCommand(List<byte[]>) ~ NACK on packet # " + i + " RETRY"));

                    int error_code = BitConverter.ToInt32(recvPacket.VelribexHeader, 12);

                    // Here only error code 0 is retried, after a 4 ms pause; codes 1 to 3 return 5
                    // to 7 at once without a resend.
                    if (error_code == 0)
                    {
                        Thread.Sleep(4);

                        recvPacket = SendRawPacket(listPacket.List[i]);

                        // The retried reply must echo the sent packet's id and command. A mismatch
                        // throws CPacketSynchroException, which CallSETUsbFunction passes on
                        // without repairing.
                        if (recvPacket.ValidJacoHeader(listPacket.List[i].GetIdPacket(), listPacket.List[i].GetIdCommand()))
                        {
                            if (recvPacket.VelribexHeader[8] == 0x01)
                            {
                                m_ErrorManager.LogError(new CInternalError("ERROR (exception) ~ CCommManager.SendCommand(List<byte[]>) ~ NACK on packet # " + i + " ERROR"));
                                error_code = BitConverter.ToInt32(recvPacket.VelribexHeader, 12);
                                // A second error flag maps codes 0, 1, 2 and 3 to statuses 4, 5, 6
                                // and 7; any other code throws CUnsupportedErrorCodeException.
                                if (error_code == 0)
                                    return 4;
                                else if (error_code == 1)
                                    return 5;
                                else if (error_code == 2)
                                    return 6;
                                else if (error_code == 3)
                                    return 7;
                                else
                                    throw new CUnsupportedErrorCodeException();
                            }

                            // Reads a 16-bit status from UsbHeader bytes 4–5, which are reply
                            // bytes 20–21.
                            short usb_error = BitConverter.ToInt16(recvPacket.UsbHeader, 4);

                            // After a successful retry, bit 15 gives 1 on the first packet or 2 on
                            // a later one, and bit 14 gives 3. If neither bit is set, the loop
                            // moves on to the next packet.
                            if (i == 0)// first packet
                            {
                                if ((usb_error & (1 << 15)) == (1 << 15))
                                {
                                    return 1;
                                }
                                else if ((usb_error & (1 << 14)) == (1 << 14))
                                {
                                    return 3;
                                }
                            }
                            else
                            {
                                // Later packets report bit 15 as 2 rather than 1, so
                                // CallSETUsbFunction's repair branch, which reacts only to 1, does
                                // not run for them.
                                if ((usb_error & (1 << 15)) == (1 << 15))
                                {
                                    return 2;
                                }
                                else if ((usb_error & (1 << 14)) == (1 << 14))
                                {
                                    return 3;
                                }
                            }
                        }
                        else
                        {
                            // A mismatched retry reply ends the whole list with a sync error
                            // instead of a status code.
                            throw new CPacketSynchroException();
                        }
                    }
                    else
                    {
                        // When the first error code is not 0, the same 1→5, 2→6, 3→7 mapping
                        // applies without a retry.
                        if (error_code == 1)
                            return 5;
                        else if (error_code == 2)
                            return 6;
                        else if (error_code == 3)
                            return 7;
                        else
                            throw new CUnsupportedErrorCodeException();
                    }
                }
                else
                {
                    // Normal path: the same 16-bit status is read from the reply, and bits 15
                    // and 14 are tested as in the retry branch.
                    short usb_error = BitConverter.ToInt16(recvPacket.UsbHeader, 4);

                    if (i == 0)// first packet
                    {
                        // On the first packet this gives status 1, which makes CallSETUsbFunction
                        // repair the link and keep resending for a short time.
                        if ((usb_error & (1 << 15)) == (1 << 15))//15th bit set to 1 means a nack am received from jaco (doesn't understand command)
                        {
                            return 1;
                        }
                        else if ((usb_error & (1 << 14)) == (1 << 14))
                        {
                            return 3;
                        }
                    }
                    else
                    {
                        // On a later packet a nack gives status 2, which CallSETUsbFunction
                        // returns without retrying.
                        if ((usb_error & (1 << 15)) == (1 << 15))//15th bit set to 1 means a nack am received from jaco (doesn't understand command)
                        {
                            return 2;
                        }
                        else if ((usb_error & (1 << 14)) == (1 << 14))
                        {
                            return 3;
                        }
                    }
                }
            }
            // Reached only when every packet replied without an error flag and without any of the
            // status bits checked above.
            return 0;
        }

        /// <summary>
        /// Releases the connector's USB connection. The singleton and its connector object stay in
        /// place, so a later command goes through the connector again.
        /// </summary>
        internal void ReleaseConnection()
        {
            m_UsbConnector.ReleaseUSBConnection();
        }

        /// <summary>
        /// Calls a SET function of JACO API.
        /// </summary>
        /// <returns>An error code (int)</returns>
        internal int CallSETUsbFunction(CPacketList listPacket)
        {
            // Runs SendSetCommand once, then applies extra handling for two statuses: 6 is resent
            // once after 100 ms, and 1 triggers a link repair followed by repeated resends. A lost
            // connection releases and re-initialises the connector before the exception is
            // rethrown, so the next call starts on a fresh connection.
            int error_code = 0;
            try
            {               
                error_code = SendSetCommand(listPacket);
            }
            catch (CUSBConnectionException)
            {
                // Release comes before re-init, so the connection is reopened from scratch. The
                // exception is still rethrown, so this call itself does not resend.
                m_UsbConnector.ReleaseUSBConnection();
                m_UsbConnector.InitUSBConnection();
                throw;
            }
     
            switch (error_code)
            {
                // Status 6, low-level code 2, gets one resend after 100 ms, and the result of that
                // resend is returned whatever it is.
                case 6:
                    {
                        Thread.Sleep(100);
                        error_code = SendSetCommand(listPacket);
                    } break;
                case 1:
                    {
                        // If the repair fails, CJacoCommFailedException is thrown and nothing is
                        // resent.
                        if (m_UsbConnector.RepairConnection())
                        {
                            error_code = SendSetCommand(listPacket);
                        }
                        else
                        {
                            throw new CJacoCommFailedException();
                        }

                        // After the first resend, status 1 is retried every 50 ms.
                        // TimeSpan.Seconds is the whole-second part, so the loop runs while under
                        // 3 seconds have passed: at 2.9 s it is 2 and the loop continues; at 3.0 s
                        // it is 3 and the loop stops.
                        DateTime start_time = DateTime.Now;
                        while (((DateTime.Now - start_time).Seconds <= 2) && (error_code == 1))
                        {
                            Thread.Sleep(50);
                            error_code = SendSetCommand(listPacket);
                        }
                    } return error_code;
                    
                // Every other status, including 0 and the codes 2 to 5 and 7, is returned as it
                // came from the first send.
                default:
                    {
                        return error_code;
                    }
            }

            return error_code;
        }

        /// <summary>
        /// Joins the two arrays with the header first. For a 16-byte header and a 64-byte packet,
        /// the result is 80 bytes: header at 0–15, packet at 16–79.
        /// </summary>
        private byte[] AddHeaderToPacket(byte[] packet, byte[] header)
        {
            try
            {
                // A null header or packet fails here with NullReferenceException on Length, before
                // BlockCopy runs, so the ArgumentNullException catch below does not see that case.
                byte[] Result = new byte[packet.Length + header.Length];
                Buffer.BlockCopy(header, 0, Result, 0, header.Length);
                Buffer.BlockCopy(packet, 0, Result, header.Length, packet.Length);
                return Result;
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetHeaderFromPacket(byte[], int)", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetHeaderFromPacket(byte[], int)", e));
                throw e;
            }
        }

        /// <summary>
        /// Copies the first headerSize bytes into a new array. SendRawPacket uses it with 16 for
        /// the main header and with 8 for the USB header.
        /// </summary>
        private byte[] GetHeaderFromPacket(byte[] packet, int headerSize)
        {
            try
            {
                byte[] Result = new byte[headerSize];
                // A source shorter than headerSize makes BlockCopy throw ArgumentException, which
                // neither catch here handles, so it propagates without a log entry.
                Buffer.BlockCopy(packet, 0, Result, 0, headerSize);
                return Result;
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetHeaderFromPacket(byte[], int)", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetHeaderFromPacket(byte[], int)", e));
                throw e;
            }
        }

        /// <summary>
        /// Copies dataSize bytes starting at offset headerSize. For SendRawPacket's call with 24
        /// and 56, that is reply bytes 24–79.
        /// </summary>
        private byte[] GetDataFromPacket(byte[] packet, int headerSize, int dataSize)
        {
            try
            {
                byte[] Result = new byte[dataSize];
                // The source must hold at least headerSize + dataSize bytes. A shorter source
                // throws ArgumentException from BlockCopy, which is not logged here.
                Buffer.BlockCopy(packet, headerSize, Result, 0, dataSize);
                return Result;
            }
            catch (ArgumentOutOfRangeException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentOutOfRangeException) ~ CCommManager.GetDataFromPacket(byte[], int)", e));
                throw e;
            }
            catch (ArgumentNullException e)
            {
                m_ErrorManager.LogError(new CInternalError("ERROR (ArgumentNullException) ~ CCommManager.GetDataFromPacket(byte[], int)", e));
                throw e;
            }
        }
        #endregion

        public void CloseConnection()
        {
            ReleaseConnection();
            m_Instance = null;
        }
    }
}
