/*
 * Converts arm configuration, status and diagnostic objects to and from the flat byte layouts
 * exchanged over USB, and cuts outgoing byte arrays into fixed-size USB packets. Every Deserialize
 * method walks an int cursor through the array. It reads each field with BitConverter in machine
 * byte order and advances by that field's width. Methods taking a ref index share one cursor, so
 * composite records such as CPosition, CUserPosition and CZone are decoded in one pass by chaining
 * them. Serialize methods rebuild the same order by appending CDataManipulator results, so each
 * Serialize and Deserialize pair must keep field order and widths in lockstep.
 */
using System;
using System.Collections.Generic;
//--- JACO
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Jaco.Diagnostic;
using Velribex.DLL.Data.Jaco.Control;
//--- Utils
using Velribex.DLL.Data.Util;

//--- Data Tools
using Velribex.DLL.Tools.Data;

//--- Packets
using Velribex.DLL.CommData.USB;

using System.Text;

using Velribex.DLL.TestData.Test;

using PositionType = Velribex.DLL.Data.Jaco.CJacoStructures.PositionType;
using HandMode = Velribex.DLL.Data.Jaco.CJacoStructures.HandMode;
using ArmLaterality = Velribex.DLL.Data.Jaco.CJacoStructures.ArmLaterality;
using ShapeType = Velribex.DLL.Data.Jaco.CJacoStructures.ShapeType;
using ControlMappingMode = Velribex.DLL.Data.Jaco.CJacoStructures.ControlMappingMode;
using ControlFunctionnalityValues = Velribex.DLL.Data.Jaco.CJacoStructures.ControlFunctionnalityValues;

namespace Velribex.DLL.USBManager.Utils
{
    /// <summary>
    ///
    /// <para>Classe utilise pour serializer et deserializer des objets depuis un USB</para>
    ///
    /// <para>@version 1.0.0</para>
    /// <para>@date 16/11/2008</para>
    ///
    /// <para></para>
    /// <para>Revision History :</para>
    /// <para></para>
    /// <para>@changes Version 1.0.0</para>
    /// <para> 16/11/2008 - Initial version. </para>
    ///
    /// <para></para>
    /// <para></para>
    ///
    /// </summary>
    public class CSerializationTools
    {
        #region "Constant"
#pragma warning disable
        internal const String Copyright_en = @"Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const String Copyright_fr = @"Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
#pragma warning restore
        /// <summary>
        /// Fourteen readings make up a sensor record. Each index below is the position of a reading
        /// in the order DeserializeCaptorsInfo and SerializeCaptorsInfo process the fields, so
        /// reading k sits at byte offset 4 * k of the 56-byte record; for example
        /// SENSORSINFO_FINGERTEMP3 = 13 is at offset 52.
        /// </summary>
        public const int SENSORSINFO_SIZE = 14;
        public const int SENSORSINFO_SUPPLYVOLTAGE = 0;
        public const int SENSORSINFO_CURRENTCONSUMED = 1;
        public const int SENSORSINFO_ACCELERATIONX = 2;
        public const int SENSORSINFO_ACCELERATIONY = 3;
        public const int SENSORSINFO_ACCELERATIONZ = 4;
        public const int SENSORSINFO_ACTUATORTEMP1 = 5;
        public const int SENSORSINFO_ACTUATORTEMP2 = 6;
        public const int SENSORSINFO_ACTUATORTEMP3 = 7;
        public const int SENSORSINFO_ACTUATORTEMP4 = 8;
        public const int SENSORSINFO_ACTUATORTEMP5 = 9;
        public const int SENSORSINFO_ACTUATORTEMP6 = 10;
        public const int SENSORSINFO_FINGERTEMP1 = 11;
        public const int SENSORSINFO_FINGERTEMP2 = 12;
        public const int SENSORSINFO_FINGERTEMP3 = 13;
        #endregion

        #region "Serializer/Deserializer"
        /// <summary>
        /// <B><Deserializer CJacoGripper.</B>
        /// </summary>
        /// <param name="BytesArray">Tableau de bytes.</param>
        /// <returns>CJacoGripper (Finger Values) </returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 04/12/2008 - Initial version.</para>
        /// </remarks>
        public static CJacoGripper DeserializeJacoGripper(byte[] BytesArray)
        {
            // Decodes three finger records followed by a 20-byte model string. Each finger record
            // is 132 bytes: a 20-byte ID, 21 four-byte values (8 floats, 2 ints, 11 floats), 12
            // skipped bytes, two 32-bit values and four 16-bit values, that is 20 + 84 + 12 + 8 +
            // 8. The three records therefore end at offset 396, the model is read from 396 to 415,
            // and the input must hold at least 416 bytes.
            int index = 0;
            CJacoGripper Gripper = new CJacoGripper();
            try
            {
                // ASCIIEncoding.GetString decodes exactly 20 bytes for ID and for Model, so
                // padding NUL characters stay in the resulting strings; unlike
                // DeserializeClientConfigurations, this method does not trim them.
                ASCIIEncoding encoding = new ASCIIEncoding();
                int taille = Velribex.DLL.Tools.String.CStringParser.GetEndStringIndex(BytesArray, index, 20);
                for (int i = 0; i < 3; i++)
                {
                    // The loop index picks one of the three Fingers entries, which must already
                    // exist on a new CJacoGripper because they are written into, not created. The
                    // cursor is not reset between fingers, so finger 1 starts at offset 132 and
                    // finger 2 at offset 264.
                    Gripper.Fingers[i].ID = encoding.GetString(BytesArray, index, 20);
                    index += 20;
                    Gripper.Fingers[i].ActualCommand = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].ActualSpeed = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].ActualForce = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].ActualAcceleration = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].ActualCurrent = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].ActualPosition = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].ActualAverageCurrent = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].ActualTemperature = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    // CommunicationErrors and OscillatorTuningValue are signed 32-bit integers
                    // sitting inside the run of floats; they take the same four bytes each, only
                    // the decoding differs.
                    Gripper.Fingers[i].CommunicationErrors = BitConverter.ToInt32(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].OscillatorTuningValue = BitConverter.ToInt32(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].CycleCount = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].Runtime = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].PeakMaxTemp = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].PeakMinTemp = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].PeakCurrent = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].MaxSpeed = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].MaxForce = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].MaxAcceleration = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].MaxCurrent = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].MaxAngle = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].MinAngle = BitConverter.ToSingle(BytesArray, index);
                    index += 4;
                    // Twelve bytes between MinAngle and DeviceID are stepped over without being
                    // decoded; dropping this step would shift DeviceID, CodeVersion and the four
                    // 16-bit fields onto the wrong bytes.
                    index += 12;
                    Gripper.Fingers[i].DeviceID = BitConverter.ToUInt32(BytesArray, index);
                    index += 4;
                    Gripper.Fingers[i].CodeVersion = BitConverter.ToUInt32(BytesArray, index);
                    index += 4;
                    // The record closes with four 16-bit fields, 8 bytes, each advancing the
                    // cursor by two, so the next finger begins exactly 132 bytes after the
                    // previous one.
                    Gripper.Fingers[i].FingerInit = BitConverter.ToUInt16(BytesArray, index);
                    index += 2;
                    Gripper.Fingers[i].Index = BitConverter.ToUInt16(BytesArray, index);
                    index += 2;
                    Gripper.Fingers[i].FingerAddress = BitConverter.ToUInt16(BytesArray, index);
                    index += 2;
                    Gripper.Fingers[i].IsConnected = BitConverter.ToUInt16(BytesArray, index);
                    index += 2;
                }

                // After the loop the cursor sits at 3 * 132 = 396, where the 20-byte model string
                // begins.
                Gripper.Model = encoding.GetString(BytesArray, index, 20);
            }
            catch (Exception ex)
            {
                // Any decoding error, such as the ArgumentException or ArgumentOutOfRangeException
                // BitConverter raises when the array is shorter than the layout, goes to the
                // caller; no partly filled object is returned.
                throw ex;
            }
            return Gripper;
        }

        /// <summary>
        /// <B><Deserializer CSingularityVector.</B>
        /// </summary>
        /// <param name="BytesArray">Tableau de bytes.</param>
        /// <returns>CSingularityVector (Singularity Vector) </returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 04/12/2008 - Initial version.</para>
        /// </remarks>
        public static CSingularityVector DeserializeSingularityVector(byte[] BytesArray)
        {
            // Reads a fixed 40-byte block from offset 0: two 32-bit counts, two float distances,
            // then the six floats of the repulsion vector, three position components followed by
            // three rotation components.
            int index = 0;
            CSingularityVector singularity_vector = new CSingularityVector();
            try
            {

                singularity_vector.NbSingularity = BitConverter.ToInt32(BytesArray, index);
                index += 4;
                singularity_vector.NbSingularityTheta = BitConverter.ToInt32(BytesArray, index);
                index += 4;
                singularity_vector.SingularityDistance = BitConverter.ToSingle(BytesArray, index);
                index += 4;
                singularity_vector.SingularityThetaDistance = BitConverter.ToSingle(BytesArray, index);
                index += 4;
                // The Position and Rotation arrays of RepulsionVector are written into but never
                // created here, so a new CSingularityVector must already provide both with at
                // least three elements; otherwise the assignment throws and the exception is
                // passed on.
                singularity_vector.RepulsionVector.Position[0] = BitConverter.ToSingle(BytesArray, index);
                index += 4;
                singularity_vector.RepulsionVector.Position[1] = BitConverter.ToSingle(BytesArray, index);
                index += 4;
                singularity_vector.RepulsionVector.Position[2] = BitConverter.ToSingle(BytesArray, index);
                index += 4;
                singularity_vector.RepulsionVector.Rotation[0] = BitConverter.ToSingle(BytesArray, index);
                index += 4;
                singularity_vector.RepulsionVector.Rotation[1] = BitConverter.ToSingle(BytesArray, index);
                index += 4;
                singularity_vector.RepulsionVector.Rotation[2] = BitConverter.ToSingle(BytesArray, index);
                index += 4;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return singularity_vector;
        }


        /// <summary>
        /// <B><Deserializer the Spasm Filter.</B>
        /// </summary>
        /// <param name="BytesArray">Tableau de bytes.</param>
        /// <returns>CSpasmFilter (Spasm filter)</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 03/22/2011 - Initial version.</para>
        /// </remarks>
        public static CSpasmFilter DeserializeSpasmFilter(byte[] BytesArray)
        {
            // Two 32-bit integers, ActivationStatus then Level, for 8 bytes in total;
            // SerializeSpasmFilter writes the same two fields in the same order.
            int index = 0;
            CSpasmFilter spasmFilter = new CSpasmFilter();
            try
            {
                spasmFilter.ActivationStatus = BitConverter.ToInt32(BytesArray, index);
                index += 4;
                spasmFilter.Level = BitConverter.ToInt32(BytesArray, index);
                index += 4;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return spasmFilter;
        }

        /// <summary>
        /// <B><Deserializer the Cartesian Informations.</B>
        /// </summary>
        /// <param name="BytesVector">Tableau de bytes.</param>
        /// <returns>CCartesianInfo (Cartesian Informations)</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 12/5/2008 - Initial version.</para>
        /// </remarks>
        public static CCartesianInfo DeserializeCartesianInfo(byte[] BytesVector)
        {
            // Nine consecutive floats, 36 bytes: the X, Y, Z position, the ThetaX, ThetaY, ThetaZ
            // angles and the three finger values. A shorter array makes BitConverter throw once
            // the cursor passes its end.
            int index = 0;
            CCartesianInfo Cartesian = new CCartesianInfo();
            try
            {
                Cartesian.X = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Cartesian.Y = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Cartesian.Z = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Cartesian.ThetaX = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Cartesian.ThetaY = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Cartesian.ThetaZ = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Cartesian.Finger1 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Cartesian.Finger2 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Cartesian.Finger3 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Cartesian;
        }

        /// <summary>
        /// <B><Deserializer the Angles Informations.</B>
        /// </summary>
        /// <param name="BytesVector">Tableau de bytes.</param>
        /// <returns>CAngularInfo (Angular Informations)</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 12/5/2008 - Initial version.</para>
        /// </remarks>
        public static CAngularInfo DeserializeAngularInfo(byte[] BytesVector)
        {
            // Same 36-byte shape as DeserializeCartesianInfo, but the first six floats go into
            // Joint1 to Joint6 instead of a Cartesian pose; the three finger floats follow at
            // offsets 24, 28 and 32.
            int index = 0;
            CAngularInfo Angular = new CAngularInfo();
            try
            {
                Angular.Joint1 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Angular.Joint2 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Angular.Joint3 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Angular.Joint4 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Angular.Joint5 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Angular.Joint6 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Angular.Finger1 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Angular.Finger2 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                Angular.Finger3 = BitConverter.ToSingle(BytesVector, index);
                index += 4;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Angular;
        }

        /// <summary>
        /// <B><Deserializer the Position and Current values for each actuator of jaco.</B>
        /// </summary>
        /// <param name="BytesVector">Tableau de bytes.</param>
        /// <returns>float[] (Position) Index : [1] = Position, [2] = Current, [3] = ... [6] = Position/Current...</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 12/17/2008 - Initial version.</para>
        /// </remarks>
        public static float[] DeserializePositionCurrentActuators(byte[] BytesVector)
        {
            // Copies twelve consecutive floats from offsets 0, 4, up to 44 into a new 12-element
            // array without interpreting them, so the caller needs at least 48 bytes and decides
            // what each slot means.
            int index = 0;
            float[] position = new float[12];
            try
            {

                position[0] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                position[1] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                position[2] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                position[3] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                position[4] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                position[5] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                position[6] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                position[7] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                position[8] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                position[9] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                position[10] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
                position[11] = BitConverter.ToSingle(BytesVector, index);
                index += 4;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return position;
        }

        /// <summary>
        /// <B><Deserializer the Cartesian Informations.</B>
        /// </summary>
        /// <param name="bytesVector">Tableau de bytes.</param>
        /// <returns>CVectorEuler (VectorEuler)</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 04/09/2009 - Initial version.</para>
        /// </remarks>
        public static CVectorEuler DeserializeVectorEuler(byte[] bytesVector, ref int index)
        {
            // Reads one Euler vector at the caller's cursor and leaves the cursor just past it: an
            // 8-byte NbPosition count, NB_POSITION floats, a 4-byte gap, an 8-byte NbRotation
            // count, NB_ROTATION floats and a second 4-byte gap. The block is 24 + 4 *
            // (NB_POSITION + NB_ROTATION) bytes; with three positions and three rotations that is
            // 48. The counts are stored as read, but the loops use the class constants, so a count
            // in the data never changes how many floats are consumed.
            CVectorEuler vectorEuler = new CVectorEuler();
            try
            {
                vectorEuler.NbPosition = BitConverter.ToUInt64(bytesVector, index);
                index += 8;
                for (ulong i = 0; i < CVectorEuler.NB_POSITION; i++)
                {
                    vectorEuler.Position[i] = BitConverter.ToSingle(bytesVector, index);
                    index += 4;
                }
                // Steps over the gap after the position floats; SerializeUserPosition and
                // SerializeConfigurationZones write a spacer field in this slot, and skipping it
                // keeps NbRotation aligned.
                index += 4;
                vectorEuler.NbRotation = BitConverter.ToUInt64(bytesVector, index);
                index += 8;
                for (ulong i = 0; i < CVectorEuler.NB_ROTATION; i++)
                {
                    vectorEuler.Rotation[i] = BitConverter.ToSingle(bytesVector, index);
                    index += 4;
                }
                // The trailing gap is consumed too, so a caller reading several vectors back to
                // back, as DeserializeConfigurationZones does for its points, lands on the next
                // vector's count.
                index += 4;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return vectorEuler;
        }

        /// <summary>
        /// <B><Deserializer the Angles Informations.</B>
        /// </summary>
        /// <param name="BytesVector">Tableau de bytes.</param>
        /// <returns>CAngular (Angles)</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 12/5/2008 - Initial version.</para>
        /// </remarks>
        public static CVectorAngle DeserializeVectorAngle(byte[] BytesVector)
        {
            // Unlike the ref overload, this one expects no count prefix: it reads NB_ANGLE floats
            // straight from offset 0 and leaves NbAngle untouched. A block that begins with the
            // 8-byte NbAngle count would shift every angle by two floats here.
            int index = 0;
            CVectorAngle vectorAngle = new CVectorAngle();
            try
            {
                for (ulong i = 0; i < CVectorAngle.NB_ANGLE; i++)
                {
                    vectorAngle.Angle[i] = BitConverter.ToSingle(BytesVector, index);
                    index += 4;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return vectorAngle;
        }

        /// <summary>
        /// <B><Deserializer the Angles Informations.</B>
        /// </summary>
        /// <param name="BytesVector">Tableau de bytes.</param>
        /// <param name="index">position dans le tableau de Bytes</param>
        /// <returns>CAngular (Angles)</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 04/08/2009 - Initial version.</para>
        /// </remarks>
        public static CVectorAngle DeserializeVectorAngle(byte[] BytesVector, ref int index)
        {
            // Reads an 8-byte NbAngle count and then NB_ANGLE floats, advancing the caller's
            // cursor by 8 + 4 * NB_ANGLE bytes. Unlike DeserializeVectorEuler there is no trailing
            // gap, so the next field, HandMode in DeserializeUserPosition, follows the last angle
            // directly.
            CVectorAngle vectorAngle = new CVectorAngle();
            try
            {
                vectorAngle.NbAngle = BitConverter.ToUInt64(BytesVector, index);
                index += 8;
                for (ulong i = 0; i < CVectorAngle.NB_ANGLE; i++)
                {
                    vectorAngle.Angle[i] = BitConverter.ToSingle(BytesVector, index);
                    index += 4;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return vectorAngle;
        }

        /// <summary>
        /// <B><Deserializer the trajectory Informations.</B>
        /// </summary>
        /// <param name="BytesVector">Tableau de bytes.</param>
        /// <returns>CTrajectoryInfo (Trajectory Informations)</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 12/18/2008 - Initial version.</para>
        /// </remarks>
        public static CTrajectoryInfo DeserializeTrajectoryInfo(byte[] BytesVector)
        {
            // A trajectory block is a CUserPosition record, a 4-byte LimitationActive flag, four
            // unused bytes and a nine-float zone limitation. The nested calls share index, so each
            // starts where the previous one stopped, and SerializeTrajectoryInfo writes the same
            // sequence. Convert.ToBoolean maps any non-zero integer to true.
            int index = 0;
            CTrajectoryInfo traj = new CTrajectoryInfo();
            try
            {
                traj.UserPosition = DeserializeUserPosition(BytesVector, ref index);
                traj.LimitationActive = Convert.ToBoolean(BitConverter.ToInt32(BytesVector, index));
                index += 4;
                // Steps over the four bytes that SerializeTrajectoryInfo fills with an int zero;
                // without it the zone limitation would be read four bytes early.
                index += 4;
                traj.ZoneLimitation = DeserializeZoneLimitation(BytesVector, ref index);
                return traj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><serializer the trajectory Informations.</B>
        /// </summary>
        /// <returns>CTrajectoryInfo (Trajectory Informations)</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 12/18/2008 - Initial version - (Case 284447)</para>
        /// </remarks>
        public static byte[] SerializeTrajectoryInfo(CTrajectoryInfo trajectoryInfo)
        {
            try
            {
                // Builds the byte image that DeserializeTrajectoryInfo reads back: the serialized
                // user position, the flag, a zero int as padding, then the nine zone limitation
                // values appended directly, in the order DeserializeZoneLimitation reads them:
                // speed, force and acceleration, each as linear, angular and fingers.
                byte[] data = SerializeUserPosition(trajectoryInfo.UserPosition);
                // LimitationActive is converted to 0 or 1 and written as a 32-bit int, which the
                // reader turns back into a bool with Convert.ToBoolean.
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Convert.ToInt32(trajectoryInfo.LimitationActive)));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0));

                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.ZoneLimitation.LinearSpeed));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.ZoneLimitation.AngularSpeed));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.ZoneLimitation.FingersSpeed));

                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.ZoneLimitation.LinearForce));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.ZoneLimitation.AngularForce));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.ZoneLimitation.FingersForce));

                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.ZoneLimitation.LinearAcceleration));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.ZoneLimitation.AngularAcceleration));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.ZoneLimitation.FingersAcceleration));
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><serializer the basic trajectory Informations.</B>
        /// </summary>
        /// <returns>CTrajectoryInfo (Trajectory Informations)</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 6/16/2011 - Initial version</para>
        /// </remarks>
        public static byte[] SerializeBasicTrajectoryInfo(CTrajectoryInfo trajectoryInfo)
        {
            try
            {
                byte[] data;
                // Builds a compact command instead of the full user position. For AngularSpeed and
                // AngularPosition types it writes joint angles 0 to 5, otherwise the three
                // Cartesian position values followed by the three rotation values. Both branches
                // produce six floats at the front and differ only in their source, so the trailing
                // PositionType is what tells a receiver which kind they are.
                if (trajectoryInfo.UserPosition.PositionType == PositionType.AngularSpeed
                    || trajectoryInfo.UserPosition.PositionType == PositionType.AngularPosition)
                {
                    data = CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.AnglesJoints.Angle[0]);
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.AnglesJoints.Angle[1]));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.AnglesJoints.Angle[2]));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.AnglesJoints.Angle[3]));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.AnglesJoints.Angle[4]));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.AnglesJoints.Angle[5]));
                }
                else
                {
                    data = CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.Position.Position[0]);
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.Position.Position[1]));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.Position.Position[2]));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.Position.Rotation[0]));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.Position.Rotation[1]));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.Position.Rotation[2]));

                }


                // After the six pose values come the three finger positions, the delay, then hand
                // mode and position type as ints. PositionType goes last here, whereas
                // SerializeUserPosition writes it first, so the two layouts are not
                // interchangeable.
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.FingerPosition[0]));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.FingerPosition[1]));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.FingerPosition[2]));

                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(trajectoryInfo.UserPosition.Delay));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)trajectoryInfo.UserPosition.HandMode));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)trajectoryInfo.UserPosition.PositionType));
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Serializer the PID Informations.</B>
        /// </summary>
        /// <param name="actuatorAddress"> Actuator address</param>
        /// <param name="proportional"> Proportional PID value </param>
        /// <param name="integral"> integral PID value </param>
        /// <param name="derivative"> Derivative PID value </param>
        /// <returns>byte Array contening PID values</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 24/05/2011 - Initial version</para>
        /// </remarks>
        public static byte[] SerializePIDInfo(uint actuatorAddress, float proportional, float integral, float derivative)
        {
            try
            {
                // Packs one actuator's PID gains as four consecutive values: the actuator address
                // first, then the proportional, integral and derivative terms. Starting from an
                // empty array lets every field go through the same AppendArrays call.
                byte[] data = new byte[0];

                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(actuatorAddress));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(proportional));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(integral));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(derivative));
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Serializer the PID filter Informations.</B>
        /// </summary>
        /// <param name="actuatorAddress"> Actuator address</param>
        /// <param name="command"> Command filter value </param>
        /// <param name="derivative"> Derivative filter value </param>
        /// <param name="error"> Error filter value </param>
        /// <returns>byte Array contening PID filter values</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 24/05/2011 - Initial version</para>
        /// </remarks>
        public static byte[] SerializePIDFilter(uint actuatorAddress, float command, float derivative, float error)
        {
            try
            {
                // Same shape as SerializePIDInfo, an address followed by three floats, but the
                // floats are the command, derivative and error filter values, in that order.
                byte[] data = new byte[0];

                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(actuatorAddress));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(command));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(derivative));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(error));
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Serializer the Gain Informations.</B>
        /// </summary>
        /// <param name="actuatorAddress"> Actuator address</param>
        /// <param name="gain"> Gain Torque Sensor</param>
        /// <returns>byte Array contening Torque Gain</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 24/05/2011 - Initial version</para>
        /// </remarks>
        public static byte[] SerializeGainTorqueSensor(uint actuatorAddress, float gain)
        {
            try
            {
                // An actuator address followed by a single torque-sensor gain; the address always
                // comes first in the result.
                byte[] data = new byte[0];

                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(actuatorAddress));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(gain));
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// <B><Serializer the frame type</B>
        /// </summary>
        /// <param name="type"> type value</param>
        /// <returns>byte Array containing the type</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 07/07/2011 - Initial version</para>
        /// </remarks>
        public static byte[] SerializeFrameType(int type)
        {
            try
            {
                // Wraps a single int frame type in a byte array; the result is RawSerialize(type)
                // appended to an empty array.
                byte[] data = new byte[0];

                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(type));
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Serializer the client configuration.</B>
        /// </summary>
        /// <param name="clientConfiguration">CClientConfigurations</param>
        /// <returns>Byte array contening value of the client configuration.</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 16/11/2008 - Initial version</para>
        /// </remarks>
        public static byte[] SerializeClientConfigurations(CClientConfigurations clientConfiguration)
        {
            try
            {
                // StringFormat is applied to the five text fields and the results are written back
                // into the caller's object, so after this call clientConfiguration holds the
                // formatted strings. DeserializeClientConfigurations reads each of these fields as
                // exactly 20 bytes, so the formatted strings must convert to 20 bytes for the
                // numeric fields after them to line up.
                clientConfiguration.ClientNo = CJacoStructures.StringFormat(clientConfiguration.ClientNo);
                clientConfiguration.ClientName = CJacoStructures.StringFormat(clientConfiguration.ClientName);
                clientConfiguration.Organization = CJacoStructures.StringFormat(clientConfiguration.Organization);
                clientConfiguration.SerialNo = CJacoStructures.StringFormat(clientConfiguration.SerialNo);
                clientConfiguration.ModelNo = CJacoStructures.StringFormat(clientConfiguration.ModelNo);

                byte[] data = CDataManipulator.StrToByteArray(clientConfiguration.ClientNo);

                data = CDataManipulator.AppendArrays(data, CDataManipulator.StrToByteArray(clientConfiguration.ClientName));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.StrToByteArray(clientConfiguration.Organization));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.StrToByteArray(clientConfiguration.SerialNo));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.StrToByteArray(clientConfiguration.ModelNo));
                // Laterality is sent as its int value, followed by nine configuration numbers in
                // the order DeserializeClientConfigurations expects, from MaxLinearSpeed to
                // AngleRetractedPosition.
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)clientConfiguration.Laterality));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.MaxLinearSpeed));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.MaxAngularSpeed));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.MaxLinearAcceleration));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.MaxAngularAcceleration));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.MaxForce));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.Sensibility));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.DrinkingHeight));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.ComplexRetractActive));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.AngleRetractedPosition));

                // The actual number of retract positions is written first, then exactly
                // RETRACT_POSITION_QUANTITY records, one per slot, so the block has a fixed size
                // whatever the list holds. Slots below Count carry real positions; the rest get a
                // placeholder record.
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions.Count));
                for (int i = 0; i < CClientConfigurations.RETRACT_POSITION_QUANTITY; i++)
                {
                    // A real slot is written in the same field order as SerializeUserPosition:
                    // position type, delay, the Euler vector with its counts and spacers, the
                    // joint angles with their count, hand mode and three finger positions.
                    // DeserializeClientConfigurations reads it back field by field with the same
                    // widths.
                    if (i < clientConfiguration.RetractPositions.Count)
                    {
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)clientConfiguration.RetractPositions[i].PositionType));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].Delay));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].Position.NbPosition));
                        for (ulong j = 0; j < CVectorEuler.NB_POSITION; j++)
                        {
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].Position.Position[j]));
                        }
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].Position.Spacer1));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].Position.NbRotation));
                        for (ulong j = 0; j < CVectorEuler.NB_ROTATION; j++)
                        {
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].Position.Rotation[j]));
                        }
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].Position.Spacer1));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].AnglesJoints.NbAngle));
                        for (ulong j = 0; j < CVectorAngle.NB_ANGLE; j++)
                        {
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].AnglesJoints.Angle[j]));
                        }

                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)clientConfiguration.RetractPositions[i].HandMode));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].FingerPosition[0]));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].FingerPosition[1]));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.RetractPositions[i].FingerPosition[2]));
                    }
                    else
                    {
                        // The placeholder has the same shape as a real record: the int 3 where
                        // PositionType goes, an int zero for the delay, zero counts and zero
                        // floats for every vector, the int 6 where HandMode goes and three zero
                        // finger positions. Keeping the shape lets the reader skip each empty slot
                        // with a fixed byte count.
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(3));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((ulong)0));
                        for (ulong j = 0; j < CVectorEuler.NB_POSITION; j++)
                        {
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0f));
                        }
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0f));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((ulong)0));
                        for (ulong j = 0; j < CVectorEuler.NB_ROTATION; j++)
                        {
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0f));
                        }
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0f));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((ulong)0));
                        for (ulong j = 0; j < CVectorAngle.NB_ANGLE; j++)
                        {
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0f));
                        }
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(6));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0f));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0f));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(0f));
                    }
                }

                // A null Expansion is replaced by a zero-filled array of EXPANSION_LENGTH floats
                // and stored back on the caller's object, so the trailing loop always has
                // EXPANSION_LENGTH values to write.
                if (clientConfiguration.Expansion == null)
                {
                    clientConfiguration.Expansion = new float[CClientConfigurations.EXPANSION_LENGTH];
                }
                // The trailing fields follow the retract slots in the order the reader expects:
                // drinking distance, the finger-inversion flag, drinking length and the
                // retract-deletion flag, then the expansion floats.
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.DrinkingDistance));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.Fingers2and3inverted));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.DrinkingLength));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.DeletePreProgrammedPositionsAtRetract));
                for (int i = 0; i < CClientConfigurations.EXPANSION_LENGTH; i++)
                {
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(clientConfiguration.Expansion[i]));
                }

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Serializer the serial number.</B>
        /// </summary>
        /// <param name="serialnumber">serialnumber</param>
        /// <returns>Byte array contening value of the serial number.</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 16/11/2008 - Initial version</para>
        /// </remarks>
        public static byte[] SerializeSerialNumber(string serialnumber)
        {
            try
            {
                serialnumber = CJacoStructures.StringFormat(serialnumber);
                // The serial number goes through the same StringFormat step as the text fields of
                // SerializeClientConfigurations before conversion; the parameter is only
                // reassigned locally, so the caller's string is left as it was.
                return CDataManipulator.StrToByteArray(serialnumber);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Deserializer the info FIFO trajectory.</B>
        /// </summary>
        /// <param name="infoFIFOTrajectoryBytes">infoFIFOTrajectoryBytes</param>
        /// <returns>CInfoFIFOTrajectory</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 16/11/2008 - Initial version</para>
        /// </remarks>
        public static CInfoFIFOTrajectory DeserializeInfoFIFOTrajectory(byte[] infoFIFOTrajectoryBytes)
        {
            try
            {
                // Reads an 8-byte record: a 32-bit count of entries still in the FIFO at offset 0
                // and a float use percentage at offset 4. The cursor is not advanced after the
                // float since nothing follows it.
                CInfoFIFOTrajectory InfoFIFOTrajectory = new CInfoFIFOTrajectory();
                ASCIIEncoding encoding = new ASCIIEncoding();

                int index = 0;

                InfoFIFOTrajectory.StillInFIFO = BitConverter.ToInt32(infoFIFOTrajectoryBytes, index);
                index += 4;
                InfoFIFOTrajectory.UsePercentage = BitConverter.ToSingle(infoFIFOTrajectoryBytes, index);

                return InfoFIFOTrajectory;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// <B><Deserializer the Client Configuration.</B>
        /// </summary>
        /// <param name="cfgClientBytes">cfgClientBytes.</param>
        /// <returns>CClientConfigurations</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 16/11/2008 - Initial version</para>
        /// </remarks>
        public static CClientConfigurations DeserializeClientConfigurations(byte[] cfgClientBytes)
        {
            try
            {
                // Decodes the client configuration block in the field order
                // SerializeClientConfigurations writes it. Expansion is allocated here because the
                // trailing loop writes into it, while RetractPositions must already exist on a new
                // object since it is cleared rather than created. The five strings occupy offsets
                // 0 to 99, laterality 100, nine values 104 to 139, the retract count 140, and
                // retract slots start at 144.
                CClientConfigurations CfgClient = new CClientConfigurations();
                CfgClient.Expansion = new float[CClientConfigurations.EXPANSION_LENGTH];
                ASCIIEncoding encoding = new ASCIIEncoding();
                int index = 0;

                int taillecode = Velribex.DLL.Tools.String.CStringParser.GetEndStringIndex(cfgClientBytes, index, 20);
                // Each string is decoded from a fixed 20-byte ASCII window, so padding NULs are
                // kept at this point and removed only at the end of the method.
                CfgClient.ClientNo = encoding.GetString(cfgClientBytes, index, 20);
                index += 20;
                CfgClient.ClientName = encoding.GetString(cfgClientBytes, index, 20);
                index += 20;
                CfgClient.Organization = encoding.GetString(cfgClientBytes, index, 20);
                index += 20;
                CfgClient.SerialNo = encoding.GetString(cfgClientBytes, index, 20);
                index += 20;
                CfgClient.ModelNo = encoding.GetString(cfgClientBytes, index, 20);
                index += 20;
                Int32 ValueEnumLaterality = BitConverter.ToInt32(cfgClientBytes, index);
                index += 4;
                // Only the two recognised laterality values are assigned; any other number leaves
                // Laterality at whatever the CClientConfigurations constructor set, and decoding
                // continues either way because the cursor has already moved past the value.
                switch (ValueEnumLaterality)
                {
                    case (int)ArmLaterality.RightHandedness:
                        CfgClient.Laterality = ArmLaterality.RightHandedness;
                        break;
                    case (int)ArmLaterality.LeftHandedness:
                        CfgClient.Laterality = ArmLaterality.LeftHandedness;
                        break;
                }

                CfgClient.MaxLinearSpeed = BitConverter.ToSingle(cfgClientBytes, index);
                index += 4;
                CfgClient.MaxAngularSpeed = BitConverter.ToSingle(cfgClientBytes, index);
                index += 4;
                CfgClient.MaxLinearAcceleration = BitConverter.ToSingle(cfgClientBytes, index);
                index += 4;
                CfgClient.MaxAngularAcceleration = BitConverter.ToSingle(cfgClientBytes, index);
                index += 4;
                CfgClient.MaxForce = BitConverter.ToSingle(cfgClientBytes, index);
                index += 4;
                CfgClient.Sensibility = BitConverter.ToSingle(cfgClientBytes, index);
                index += 4;
                CfgClient.DrinkingHeight = BitConverter.ToSingle(cfgClientBytes, index);
                index += 4;
                CfgClient.ComplexRetractActive = BitConverter.ToInt32(cfgClientBytes, index);
                index += 4;
                CfgClient.AngleRetractedPosition = BitConverter.ToSingle(cfgClientBytes, index);
                index += 4;
                // The retract count only decides how many slots are decoded; the loop still visits
                // all RETRACT_POSITION_QUANTITY slots so the cursor ends after the whole block. A
                // count of zero or less decodes none, and a count above the quantity decodes every
                // slot.
                int nbRetract = BitConverter.ToInt32(cfgClientBytes, index);
                index += 4;
                // Clearing first makes list position i match slot i, which the indexed assignments
                // below rely on right after each Add.
                CfgClient.RetractPositions.Clear();
                for (int i = 0; i < CClientConfigurations.RETRACT_POSITION_QUANTITY; i++)
                {
                    if (i < nbRetract)
                    {
                        CfgClient.RetractPositions.Add(new CUserPosition());
                        // PositionType and HandMode are cast straight from their stored ints, so a
                        // number outside the enum becomes an unnamed enum value rather than an
                        // error.
                        CfgClient.RetractPositions[i].PositionType = (PositionType)BitConverter.ToInt32(cfgClientBytes, index);
                        index += 4;
                        CfgClient.RetractPositions[i].Delay = BitConverter.ToSingle(cfgClientBytes, index);
                        index += 4;
                        // Fresh CVectorEuler and CVectorAngle objects are assigned before their
                        // counts and arrays are filled, so each decoded slot gets its own vectors.
                        CfgClient.RetractPositions[i].Position = new CVectorEuler();
                        CfgClient.RetractPositions[i].Position.NbPosition = BitConverter.ToUInt64(cfgClientBytes, index);
                        index += 8;
                        for (ulong j = 0; j < CVectorEuler.NB_POSITION; j++)
                        {
                            CfgClient.RetractPositions[i].Position.Position[j] = BitConverter.ToSingle(cfgClientBytes, index);
                            index += 4;
                        }
                        index += 4;//spacer
                        CfgClient.RetractPositions[i].Position.NbRotation = BitConverter.ToUInt64(cfgClientBytes, index);
                        index += 8;
                        for (ulong j = 0; j < CVectorEuler.NB_ROTATION; j++)
                        {
                            CfgClient.RetractPositions[i].Position.Rotation[j] = BitConverter.ToSingle(cfgClientBytes, index);
                            index += 4;
                        }
                        index += 4;//spacer
                        CfgClient.RetractPositions[i].AnglesJoints = new CVectorAngle();
                        CfgClient.RetractPositions[i].AnglesJoints.NbAngle = BitConverter.ToUInt64(cfgClientBytes, index);
                        index += 8;
                        for (ulong j = 0; j < CVectorAngle.NB_ANGLE; j++)
                        {
                            CfgClient.RetractPositions[i].AnglesJoints.Angle[j] = BitConverter.ToSingle(cfgClientBytes, index);
                            index += 4;
                        }
                        CfgClient.RetractPositions[i].HandMode = (HandMode)BitConverter.ToInt32(cfgClientBytes, index);
                        index += 4;
                        CfgClient.RetractPositions[i].FingerPosition[0] = BitConverter.ToSingle(cfgClientBytes, index);
                        index += 4;
                        CfgClient.RetractPositions[i].FingerPosition[1] = BitConverter.ToSingle(cfgClientBytes, index);
                        index += 4;
                        CfgClient.RetractPositions[i].FingerPosition[2] = BitConverter.ToSingle(cfgClientBytes, index);
                        index += 4;
                    }
                    else
                    {
                        // An empty slot is skipped by a fixed 104 bytes. The fixed fields of a
                        // slot take 56 bytes (4 + 4 + 8 + 4 + 8 + 4 + 8 + 4 + 12), so 104 matches
                        // the record size only when NB_POSITION, NB_ROTATION and NB_ANGLE together
                        // come to 12 floats; changing any of those constants means changing this
                        // number as well.
                        index += 104;
                    }
                }
                // After the retract slots come four fixed fields and EXPANSION_LENGTH floats,
                // matching the tail written by SerializeClientConfigurations.
                CfgClient.DrinkingDistance = BitConverter.ToSingle(cfgClientBytes, index);
                index += 4;
                CfgClient.Fingers2and3inverted = BitConverter.ToInt32(cfgClientBytes, index);
                index += 4;
                CfgClient.DrinkingLength = BitConverter.ToSingle(cfgClientBytes, index);
                index += 4;
                CfgClient.DeletePreProgrammedPositionsAtRetract = BitConverter.ToInt32(cfgClientBytes, index);
                index += 4;
                for (int i = 0; i < CClientConfigurations.EXPANSION_LENGTH; i++)
                {
                    CfgClient.Expansion[i] = BitConverter.ToSingle(cfgClientBytes, index);
                    index += 4;
                }
                // Each string is cut at its first NUL. For example, ClientNo bytes A, B, C
                // followed by 17 zeros decode to a 20-character string, IndexOf returns 3 and
                // Remove(3) leaves "ABC". The test is greater than zero, so a field whose first
                // byte is NUL keeps all 20 characters, and a field with no NUL stays as decoded.
                if (CfgClient.ClientNo.IndexOf('\0') > 0)
                {
                    CfgClient.ClientNo = CfgClient.ClientNo.Remove(CfgClient.ClientNo.IndexOf('\0'));
                }
                if (CfgClient.ClientName.IndexOf('\0') > 0)
                {
                    CfgClient.ClientName = CfgClient.ClientName.Remove(CfgClient.ClientName.IndexOf('\0'));
                }
                if (CfgClient.Organization.IndexOf('\0') > 0)
                {
                    CfgClient.Organization = CfgClient.Organization.Remove(CfgClient.Organization.IndexOf('\0'));
                }
                if (CfgClient.SerialNo.IndexOf('\0') > 0)
                {
                    CfgClient.SerialNo = CfgClient.SerialNo.Remove(CfgClient.SerialNo.IndexOf('\0'));
                }
                if (CfgClient.ModelNo.IndexOf('\0') > 0)
                {
                    CfgClient.ModelNo = CfgClient.ModelNo.Remove(CfgClient.ModelNo.IndexOf('\0'));
                }
                return CfgClient;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Serializer the Configuration Zones.</B>
        /// </summary>
        /// <param name="configurationsZones">CZone</param>
        /// <returns>Byte array contening value of the client configuration.</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 3/1/2010 - Initial version</para>
        /// </remarks>
        public static byte[] SerializeConfigurationZones(CZoneList configurationsZones)
        {
            try
            {
                // Writes NbZoneActive and Expansion1, then all NB_ZONE_MAX zones whether active or
                // not. Each zone is its ID, Expansion1, the shape type as an int, the shape's
                // Expansion1, POINT_QUANTITY Euler vectors, nine limitation values and Expansion2;
                // DeserializeConfigurationZonesList and DeserializeConfigurationZones read this
                // order back.
                byte[] data = CDataManipulator.RawSerialize(configurationsZones.NbZoneActive);
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Expansion1));

                for (int zoneCount = 0; zoneCount < CZoneList.NB_ZONE_MAX; zoneCount++)
                {
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ID));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].Expansion1));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)configurationsZones.Zones[zoneCount].ZoneShape.ShapeType));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneShape.Expansion1));

                    // Each point is laid out as DeserializeVectorEuler expects: the position
                    // count, the position floats, Spacer1, the rotation count, the rotation
                    // floats, Spacer2.
                    for (int pointCount = 0; pointCount < CZoneShape.POINT_QUANTITY; pointCount++)
                    {
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneShape.Point[pointCount].NbPosition));
                        for (ulong positionCount = 0; positionCount < CVectorEuler.NB_POSITION; positionCount++)
                        {
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneShape.Point[pointCount].Position[positionCount]));
                        }
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneShape.Point[pointCount].Spacer1));

                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneShape.Point[pointCount].NbRotation));
                        for (ulong rotationCount = 0; rotationCount < CVectorEuler.NB_ROTATION; rotationCount++)
                        {
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneShape.Point[pointCount].Rotation[rotationCount]));
                        }
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneShape.Point[pointCount].Spacer2));
                    }

                    // The limitation values follow the DeserializeZoneLimitation order: speeds,
                    // forces and accelerations, each for linear, angular and fingers.
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneLimitation.LinearSpeed));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneLimitation.AngularSpeed));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneLimitation.FingersSpeed));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneLimitation.LinearForce));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneLimitation.AngularForce));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneLimitation.FingersForce));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneLimitation.LinearAcceleration));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneLimitation.AngularAcceleration));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].ZoneLimitation.FingersAcceleration));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(configurationsZones.Zones[zoneCount].Expansion2));
                }

                return data;
            }
            catch (Exception)
            {
                // Unlike the other methods, an exception here is not passed on: the caller
                // receives a one-byte array, so the returned length is the only way to notice that
                // serialization did not complete.
                return new byte[1];
            }
        }

        /// <summary>
        /// <B><Deserializer the Configuration Zones.</B>
        /// </summary>
        /// <param name="cfgZonesBytes">cfgZonesBytes.</param>
        /// <returns>CZone</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 3/1/2010 - Initial version</para>
        /// </remarks>
        public static CZone DeserializeConfigurationZones(byte[] cfgZonesBytes, ref int index)
        {
            try
            {
                // Decodes one zone at the caller's cursor, in the order
                // SerializeConfigurationZones writes it, and leaves the cursor after the zone's
                // Expansion2 so DeserializeConfigurationZonesList can read the next zone straight
                // away.
                CZone CfgZones = new CZone();

                // ID, shape type and the shape's Expansion1 each take a four-byte slot, but only
                // the first two bytes are decoded with ToInt16 and widened to int; the cursor
                // still advances by four. The zone's own Expansion1 is read as a full Int32.
                CfgZones.ID = (int)(BitConverter.ToInt16(cfgZonesBytes, index));
                index += 4;
                CfgZones.Expansion1 = BitConverter.ToInt32(cfgZonesBytes, index);
                index += 4;

                int i = (int)BitConverter.ToInt16(cfgZonesBytes, index);
                index += 4;
                CfgZones.ZoneShape.ShapeType = (ShapeType)i;
                CfgZones.ZoneShape.Expansion1 = (int)BitConverter.ToInt16(cfgZonesBytes, index);
                index += 4;

                for (int pointCount = 0; pointCount < CZoneShape.POINT_QUANTITY; pointCount++)
                {
                    // All POINT_QUANTITY points are read through the shared cursor;
                    // DeserializeVectorEuler consumes each point's trailing gap, so the points sit
                    // back to back.
                    CfgZones.ZoneShape.Point[pointCount] = DeserializeVectorEuler(cfgZonesBytes, ref  index);
                }

                // The nine-float limitation and the final Expansion2 int close the zone record.
                CfgZones.ZoneLimitation = DeserializeZoneLimitation(cfgZonesBytes, ref index);
                CfgZones.Expansion2 = BitConverter.ToInt32(cfgZonesBytes, index);
                index += 4;

                return CfgZones;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Deserializer the Configuration Zones list .</B>
        /// </summary>
        /// <param name="cfgZonesBytes">cfgZonesBytes.</param>
        /// <returns>CZoneList</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 3/1/2010 - Initial version</para>
        /// </remarks>
        public static CZoneList DeserializeConfigurationZonesList(byte[] cfgZonesBytes)
        {
            try
            {
                CZoneList CfgZones = new CZoneList();
                ASCIIEncoding encoding = new ASCIIEncoding();
                int index = 0;

                // The list header is two four-byte slots, NbZoneActive and Expansion1, each
                // decoded from its first two bytes; zones start at offset 8.
                CfgZones.NbZoneActive = (int)BitConverter.ToInt16(cfgZonesBytes, index);
                index += 4;
                CfgZones.Expansion1 = (int)BitConverter.ToInt16(cfgZonesBytes, index);
                index += 4;

                List<CZone> listeZones = new List<CZone>();
                // Exactly NB_ZONE_MAX zones are decoded regardless of NbZoneActive, matching the
                // fixed number written by SerializeConfigurationZones, and the new list replaces
                // whatever Zones the constructor created.
                for (int zoneCount = 0; zoneCount < CZoneList.NB_ZONE_MAX; zoneCount++)
                {
                    CZone Zones = DeserializeConfigurationZones(cfgZonesBytes, ref index);
                    listeZones.Add(Zones);
                }
                CfgZones.Zones = listeZones;

                return CfgZones;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// <B><Deserializer the Control Mapping Charts.</B>
        /// </summary>
        /// <param name="cfgMapping">cfgMapping.</param>
        /// <returns>CControlMappingCharts</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 03/06/2010 - Initial version.</para>
        /// </remarks>
        public static CControlMappingCharts DeserializeControlMappingCharts(byte[] cfgMapping)
        {
            try
            {
                CControlMappingCharts CfgMap = new CControlMappingCharts();
                ASCIIEncoding encoding = new ASCIIEncoding();
                // Decoding starts at offset 4 because SerializeControlMappingCharts writes
                // ActualControlMapping twice; the first copy is skipped and the second one is
                // assigned.
                int index = 4;

                CfgMap.ActualControlMapping = BitConverter.ToInt32(cfgMapping, index);
                index += 4;

                List<CControlMapping> controlMappingList = new List<CControlMapping>();

                // CONTROLMAPPING_QUANTITY mappings follow back to back; DeserializeControlMapping
                // advances the shared index past each one.
                for (int controlMappingCount = 0; controlMappingCount < CControlMappingCharts.CONTROLMAPPING_QUANTITY; controlMappingCount++)
                {
                    controlMappingList.Add(DeserializeControlMapping(ref index, cfgMapping));
                }
                CfgMap.ControlMapping = controlMappingList;

                return CfgMap;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Deserializer the Control Mapping modes.</B>
        /// </summary>
        /// <param name="cfgMapping">cfgMapping.</param>
        /// <returns>CControlMapping</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 03/06/2010 - Initial version.</para>
        /// </remarks>
        public static CControlMapping DeserializeControlMapping(ref int index, byte[] cfgMapping)
        {
            try
            {
                CControlMapping CfgMap = new CControlMapping();
                ASCIIEncoding encoding = new ASCIIEncoding();

                // A mapping starts with five 32-bit values, 20 bytes: the A and B mode quantities,
                // the current A and B modes, and the mapping mode.
                CfgMap.ModeAQuantity = BitConverter.ToInt32(cfgMapping, index);
                index += 4;
                CfgMap.ModeBQuantity = BitConverter.ToInt32(cfgMapping, index);
                index += 4;
                CfgMap.ActualModeA = BitConverter.ToInt32(cfgMapping, index);
                index += 4;
                CfgMap.ActualModeB = BitConverter.ToInt32(cfgMapping, index);
                index += 4;
                // Mode is cast from the stored int without checking it against the
                // ControlMappingMode members.
                CfgMap.Mode = (ControlMappingMode)BitConverter.ToInt32(cfgMapping, index);
                index += 4;

                List<CControlsModeMap> controlsModeListA = new List<CControlsModeMap>();
                List<CControlsModeMap> controlsModeListB = new List<CControlsModeMap>();

                // MODE_MAP_QUANTITY mode maps for list A are read, then the same number for list
                // B. Each mode map is 8 + 2 * NB_STICKEVENT + 7 * NB_BUTTONEVENT + 2 bytes: two
                // ints, one byte per stick direction, seven bytes per button and two expansion
                // bytes.
                for (int i = 0; i < CControlMapping.MODE_MAP_QUANTITY; i++)
                {
                    CControlsModeMap controlsMode = new CControlsModeMap();

                    // DiagonalsLocked and Expansion are the only four-byte fields of a mode map;
                    // everything after them is read one byte at a time.
                    controlsMode.DiagonalsLocked = BitConverter.ToInt32(cfgMapping, index);
                    index += 4;
                    controlsMode.Expansion = BitConverter.ToInt32(cfgMapping, index);
                    index += 4;

                    List<CStickEvents> controlSticks = new List<CStickEvents>();
                    for (int j = 0; j < CControlsModeMap.NB_STICKEVENT; j++)
                    {
                        CStickEvents stickEvents = new CStickEvents();
                        // Each stick value is one byte in the layout. BitConverter.ToInt32 reads
                        // four bytes starting at index and the cast to byte keeps only the lowest,
                        // which on a little-endian machine is the byte at index; the cursor then
                        // moves by one. List B decodes the same bytes with ToChar instead.
                        stickEvents.Minus = (ControlFunctionnalityValues)(byte)BitConverter.ToInt32(cfgMapping, index);
                        index += 1;
                        stickEvents.Plus = (ControlFunctionnalityValues)(byte)BitConverter.ToInt32(cfgMapping, index);
                        index += 1;
                        controlSticks.Add(stickEvents);
                    }
                    controlsMode.ControlSticks = controlSticks;

                    List<CButtonsEvents> controlButtons = new List<CButtonsEvents>();
                    for (int j = 0; j < CControlsModeMap.NB_BUTTONEVENT; j++)
                    {
                        CButtonsEvents buttonsEvents = new CButtonsEvents();
                        // ToChar reads two bytes and the byte cast keeps the low one, so each of
                        // the seven button events consumes one byte; the order OneClick, TwoClick,
                        // the four hold durations and HoldDown must match
                        // SerializeControlMappingCharts.
                        buttonsEvents.OneClick = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.TwoClick = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.HoldOneSec = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.HoldTwoSec = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.HoldThreeSec = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.HoldFourSec = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.HoldDown = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;

                        controlButtons.Add(buttonsEvents);
                    }
                    controlsMode.ControlButtons = controlButtons;
                    // Two expansion bytes end each mode map, so the next map's DiagonalsLocked
                    // starts right after them.
                    controlsMode.Expansion2[0] = (byte)BitConverter.ToChar(cfgMapping, index);
                    index += 1;
                    controlsMode.Expansion2[1] = (byte)BitConverter.ToChar(cfgMapping, index);
                    index += 1;

                    controlsModeListA.Add(controlsMode);
                }

                //-------------------------------- Cartesian Control -------------------------------------//

                for (int i = 0; i < CControlMapping.MODE_MAP_QUANTITY; i++)
                {
                    // List B has the same record shape as list A and is read with the same widths.
                    CControlsModeMap controlsMode = new CControlsModeMap();

                    controlsMode.DiagonalsLocked = BitConverter.ToInt32(cfgMapping, index);
                    index += 4;
                    controlsMode.Expansion = BitConverter.ToInt32(cfgMapping, index);
                    index += 4;

                    List<CStickEvents> controlSticks = new List<CStickEvents>();
                    for (int j = 0; j < CControlsModeMap.NB_STICKEVENT; j++)
                    {
                        CStickEvents stickEvents = new CStickEvents();
                        stickEvents.Minus = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        stickEvents.Plus = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        controlSticks.Add(stickEvents);
                    }
                    controlsMode.ControlSticks = controlSticks;


                    List<CButtonsEvents> controlButtons = new List<CButtonsEvents>();
                    for (int j = 0; j < CControlsModeMap.NB_BUTTONEVENT; j++)
                    {
                        CButtonsEvents buttonsEvents = new CButtonsEvents();
                        buttonsEvents.OneClick = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.TwoClick = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.HoldOneSec = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.HoldTwoSec = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.HoldThreeSec = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.HoldFourSec = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;
                        buttonsEvents.HoldDown = (ControlFunctionnalityValues)(byte)BitConverter.ToChar(cfgMapping, index);
                        index += 1;

                        controlButtons.Add(buttonsEvents);
                    }
                    controlsMode.ControlButtons = controlButtons;
                    controlsMode.Expansion2[0] = (byte)BitConverter.ToChar(cfgMapping, index);
                    index += 1;
                    controlsMode.Expansion2[1] = (byte)BitConverter.ToChar(cfgMapping, index);
                    index += 1;

                    controlsModeListB.Add(controlsMode);
                }

                CfgMap.ModeControlsA = controlsModeListA;
                CfgMap.ModeControlsB = controlsModeListB;
                return CfgMap;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Serializer the Control Charts.</B>
        /// </summary>
        /// <param name="MappingCharts">MappingCharts</param>
        /// <returns>Byte array contening value of the Control Charts.</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 03/06/2010 - Initial version</para>
        /// </remarks>
        public static byte[] SerializeControlMappingCharts(CControlMappingCharts MappingCharts)
        {
            try
            {
                // ActualControlMapping is written twice at the front;
                // DeserializeControlMappingCharts skips the first copy by starting at offset 4.
                // Then CONTROLMAPPING_QUANTITY mappings follow, each with its five header ints,
                // all A mode maps and all B mode maps.
                byte[] data = CDataManipulator.RawSerialize(MappingCharts.ActualControlMapping);
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ActualControlMapping));

                for (int i = 0; i < CControlMappingCharts.CONTROLMAPPING_QUANTITY; i++)
                {
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ModeAQuantity));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ModeBQuantity));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ActualModeA));
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ActualModeB));
                    // The mapping mode is written as its int value, the fifth 32-bit field of the
                    // mapping header.
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)MappingCharts.ControlMapping[i].Mode));

                    //---------------  A Mode Control ---------------------//
                    for (int j = 0; j < CControlMapping.MODE_MAP_QUANTITY; j++)
                    {

                        // Each A mode map begins with its two int fields, matching the two
                        // four-byte reads that open a mode map in DeserializeControlMapping.
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ModeControlsA[j].DiagonalsLocked));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ModeControlsA[j].Expansion));

                        for (int k = 0; k < CControlsModeMap.NB_STICKEVENT; k++)
                        {
                            // Stick and button events are cast to byte so each is written as a
                            // single byte value, matching the one-byte steps in
                            // DeserializeControlMapping.
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsA[j].ControlSticks[k].Minus));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsA[j].ControlSticks[k].Plus));
                        }

                        for (int k = 0; k < CControlsModeMap.NB_BUTTONEVENT; k++)
                        {
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].OneClick));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].TwoClick));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldOneSec));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldTwoSec));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldThreeSec));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldFourSec));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsA[j].ControlButtons[k].HoldDown));
                        }

                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ModeControlsA[j].Expansion2[0]));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ModeControlsA[j].Expansion2[1]));
                    }

                    //---------------  B Mode Control ---------------------//
                    for (int j = 0; j < CControlMapping.MODE_MAP_QUANTITY; j++)
                    {
                        // The B mode maps repeat the A layout exactly, so both loops here and both
                        // loops in the reader must change together.
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ModeControlsB[j].DiagonalsLocked));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ModeControlsB[j].Expansion));

                        for (int k = 0; k < CControlsModeMap.NB_STICKEVENT; k++)
                        {
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsB[j].ControlSticks[k].Minus));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsB[j].ControlSticks[k].Plus));
                        }

                        for (int k = 0; k < CControlsModeMap.NB_BUTTONEVENT; k++)
                        {
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].OneClick));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].TwoClick));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldOneSec));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldTwoSec));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldThreeSec));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldFourSec));
                            data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((byte)MappingCharts.ControlMapping[i].ModeControlsB[j].ControlButtons[k].HoldDown));
                        }

                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ModeControlsB[j].Expansion2[0]));
                        data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(MappingCharts.ControlMapping[i].ModeControlsB[j].Expansion2[1]));
                    }
                }
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// <B><Deserializer the Test Jaco Result.</B>
        /// </summary>
        /// <param name="cfgResult">cfgResult.</param>
        /// <returns>CTestResultJaco</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 03/06/2010 - Initial version.</para>
        /// </remarks>
        public static CTestResultJaco DeserializeTestResultJaco(byte[] cfgResult)
        {
            try
            {
                // Reads a fixed 56-byte test result: fourteen four-byte slots holding test type
                // and ID, the completed and result flags, error code and address, two test
                // parameters, three specific integers and three specific floats.
                CTestResultJaco TestResultJaco = new CTestResultJaco();

                int index = 0;

                TestResultJaco.TestType = BitConverter.ToUInt32(cfgResult, index);
                index += 4;
                TestResultJaco.TestID = BitConverter.ToUInt32(cfgResult, index);
                index += 4;
                // The flags sit in four-byte slots; BitConverter.ToBoolean looks only at the first
                // byte and returns true when it is non-zero, then the cursor skips the whole slot.
                // SerializeTestResultJaco writes these flags as Convert.ToInt32 values, 0 or 1.
                TestResultJaco.Completed = BitConverter.ToBoolean(cfgResult, index);
                index += 4;
                TestResultJaco.Result = BitConverter.ToBoolean(cfgResult, index);
                index += 4;
                TestResultJaco.ErrorCode = BitConverter.ToUInt32(cfgResult, index);
                index += 4;
                TestResultJaco.ErrorAdress = BitConverter.ToUInt32(cfgResult, index);
                index += 4;
                TestResultJaco.ParameterOfTest1 = BitConverter.ToUInt32(cfgResult, index);
                index += 4;
                TestResultJaco.ParameterOfTest2 = BitConverter.ToUInt32(cfgResult, index);
                index += 4;
                TestResultJaco.SpecificIntData1 = BitConverter.ToUInt32(cfgResult, index);
                index += 4;
                TestResultJaco.SpecificIntData2 = BitConverter.ToUInt32(cfgResult, index);
                index += 4;
                TestResultJaco.SpecificIntData3 = BitConverter.ToUInt32(cfgResult, index);
                index += 4;
                TestResultJaco.SpecificFloatData1 = BitConverter.ToSingle(cfgResult, index);
                index += 4;
                TestResultJaco.SpecificFloatData2 = BitConverter.ToSingle(cfgResult, index);
                index += 4;
                TestResultJaco.SpecificFloatData3 = BitConverter.ToSingle(cfgResult, index);
                index += 4;

                return TestResultJaco;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Serializer the Test Jaco Result.</B>
        /// </summary>
        /// <param name="testResultJaco">CTestResultJaco</param>
        /// <returns>Byte array contening value of the Test Jaco Result.</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 03/06/2010 - Initial version</para>
        /// </remarks>
        public static byte[] SerializeTestResultJaco(CTestResultJaco testResultJaco)
        {
            try
            {
                // Writes the fields in the order DeserializeTestResultJaco reads them; the two
                // booleans are widened to ints so they fill the four-byte slots the reader
                // expects.
                byte[] data = CDataManipulator.RawSerialize(testResultJaco.TestType);
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(testResultJaco.TestID));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Convert.ToInt32(testResultJaco.Completed)));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Convert.ToInt32(testResultJaco.Result)));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(testResultJaco.ErrorCode));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(testResultJaco.ErrorAdress));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(testResultJaco.ParameterOfTest1));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(testResultJaco.ParameterOfTest2));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(testResultJaco.SpecificIntData1));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(testResultJaco.SpecificIntData2));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(testResultJaco.SpecificIntData3));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(testResultJaco.SpecificFloatData1));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(testResultJaco.SpecificFloatData2));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(testResultJaco.SpecificFloatData3));

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Deserializer the log error .</B>
        /// </summary>
        /// <param name="LogErrors">LogErrors.</param>
        /// <returns>CError</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 11/27/2008 - Initial version</para>
        /// </remarks>
        public static CError DeserializeLogErrorFromJaco(byte[] LogErrors, ref int index)
        {
            // An error log entry is CodeVersion, ErrorCode, 16 bytes this method does not decode,
            // and then 49 consecutive CPosition records. The shared index lets a caller read
            // several entries in a row, since each DeserializePosition call advances it past one
            // record.
            CError error = new CError();
            try
            {
                error.CodeVersion = BitConverter.ToUInt32(LogErrors, index);
                index += 4;
                error.ErrorCode = BitConverter.ToUInt32(LogErrors, index);
                index += 4;
                // The 16 bytes between ErrorCode and the first position are stepped over; without
                // this every position would start 16 bytes early.
                index += 16;
                // The count 49 is fixed in the loop, so error.Positions must hold at least 49
                // elements on a new CError.
                for (int i = 0; i < 49; i++)
                {
                    error.Positions[i] = DeserializePosition(LogErrors, ref index);
                }
                return error;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// <B><Deserializer the Peripheal Information.</B>
        /// </summary>
        /// <param name="PeriphealInformations">PeriphealInformations.</param>
        /// <returns>CPeripheralInformation</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 16/11/2008 - Initial version</para>
        /// </remarks>
        public static CPeripheralInformation DeserializePeriphealInformationFromJaco(byte[] PeriphealInformations, ref int index)
        {
            try
            {
                // A peripheral record is 64 bytes: six 32-bit integers (device ID, version code,
                // connected and in-use flags, address, expansion) and two 20-byte ASCII strings
                // for serial and part number. The ref index lets callers read several records in
                // sequence.
                CPeripheralInformation info = new CPeripheralInformation();
                ASCIIEncoding encoding = new ASCIIEncoding();

                info.DeviceID = BitConverter.ToInt32(PeriphealInformations, index);
                index += 4;
                info.VersionCode = BitConverter.ToInt32(PeriphealInformations, index);
                index += 4;
                info.DeviceConnected = BitConverter.ToInt32(PeriphealInformations, index);
                index += 4;
                info.DeviceInUsed = BitConverter.ToInt32(PeriphealInformations, index);
                index += 4;
                info.Address = BitConverter.ToInt32(PeriphealInformations, index);
                index += 4;
                info.Expansion1 = BitConverter.ToInt32(PeriphealInformations, index);
                index += 4;
                // The 20-byte windows are decoded as they are, so NUL padding stays in
                // SerialNumber and PartNumber.
                info.SerialNumber = encoding.GetString(PeriphealInformations, index, 20);
                index += 20;
                info.PartNumber = encoding.GetString(PeriphealInformations, index, 20);
                index += 20;
                return info;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Deserializer the QuickStatus.</B>
        /// </summary>
        /// <param name="data">data.</param>
        /// <returns>CQuickStatus</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 16/11/2008 - Initial version</para>
        /// </remarks>
        public static CQuickStatus DeserializeQuickStatus(byte[] data)
        {
            try
            {
                // Each status occupies one byte. BitConverter.ToUInt16 reads two bytes and the
                // cast to byte keeps the low one, which on a little-endian machine is the byte at
                // index. The fields sit at offsets 0 to 2 and 4 to 14, and the last read at offset
                // 14 also touches byte 15, so the array must hold at least 16 bytes.
                int index = 0;
                CQuickStatus status = new CQuickStatus();
                status.Finger1Status = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.Finger2Status = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.Finger3Status = (byte)BitConverter.ToUInt16(data, index);
                index++;
                // Offset 3, between Finger3Status and RetractType, is skipped without being
                // decoded.
                index++;
                status.RetractType = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.RetractComplexity = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.ControlEnableStatus = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.ControlActiveModule = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.ControlFrameType = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.CartesianFaultState = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.ForceControlStatus = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.CurrentLimitationStatus = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.RobotType = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.InstallationConfiguration = (byte)BitConverter.ToUInt16(data, index);
                index++;
                status.TorqueSensorsSupported = (byte)BitConverter.ToUInt16(data, index);
                index++;
                return status;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><SErializer the Peripheal Information.</B>
        /// </summary>
        /// <param name="Info">CPeripheralInformation.</param>
        /// <returns>Byte array contening value of  Peripheal Information</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 16/11/2008 - Initial version</para>
        /// </remarks>
        public static byte[] SerializePeriphealInformation(CPeripheralInformation Info)
        {
            try
            {
                // Writes the six integers in the order DeserializePeriphealInformationFromJaco
                // reads them, then the serial and part number strings. The strings are not passed
                // through StringFormat first, so their byte lengths depend on the strings as
                // given, while the reader takes 20 bytes for each.
                byte[] data = CDataManipulator.RawSerialize(Info.DeviceID);
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Info.VersionCode));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Info.DeviceConnected));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Info.DeviceInUsed));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Info.Address));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Info.Expansion1));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.StrToByteArray(Info.SerialNumber));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.StrToByteArray(Info.PartNumber));

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads fourteen consecutive floats, 56 bytes, from offset 0 into the named sensor fields;
        /// the order is the one the SENSORSINFO_ index constants describe, and SerializeCaptorsInfo
        /// writes the same order.
        /// </summary>
        public static CCaptorsInfo DeserializeCaptorsInfo(byte[] bytesArray)
        {
            CCaptorsInfo info = new CCaptorsInfo();
            int index = 0;
            try
            {
                info.SupplyVoltage = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.CurrentConsumed = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.AccelerationX = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.AccelerationY = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.AccelerationZ = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.ActuatorTemperature1 = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.ActuatorTemperature2 = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.ActuatorTemperature3 = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.ActuatorTemperature4 = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.ActuatorTemperature5 = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.ActuatorTemperature6 = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.FingerTemperature1 = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.FingerTemperature2 = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                info.FingerTemperature3 = BitConverter.ToSingle(bytesArray, index);
                index += 4;
                return info;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes the fourteen sensor values in the order DeserializeCaptorsInfo reads them,
        /// starting the array with SupplyVoltage and appending the rest.
        /// </summary>
        public static byte[] SerializeCaptorsInfo(CCaptorsInfo data)
        {
            try
            {
                byte[] MyBytes = CDataManipulator.RawSerialize(data.SupplyVoltage);
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.CurrentConsumed));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.AccelerationX));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.AccelerationY));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.AccelerationZ));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.ActuatorTemperature1));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.ActuatorTemperature2));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.ActuatorTemperature3));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.ActuatorTemperature4));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.ActuatorTemperature5));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.ActuatorTemperature6));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.FingerTemperature1));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.FingerTemperature2));
                MyBytes = CDataManipulator.AppendArrays(MyBytes, CDataManipulator.RawSerialize(data.FingerTemperature3));

                return MyBytes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Deserializer the position.</B>
        /// </summary>
        /// <param name="Positions">Positions.</param>
        /// <returns>CPosition</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 11/27/2008 - Initial version</para>
        /// </remarks>
        public static CPosition DeserializePosition(byte[] Positions, ref int index)
        {
            // Decodes one log position record at the caller's cursor. It begins with two doubles
            // and a run of 32-bit and 16-bit counters, then nests DeserializeSystemStatus, four
            // DeserializeUserPosition calls, DeserializeZoneLimitation and
            // DeserializeJoystickValue, interleaved with fixed-length arrays; every nested call
            // advances the same index. The record ends with two control timestamps and a 192-byte
            // expansion block.
            CPosition position = new CPosition();
            try
            {
                // The two time values are 8-byte doubles, unlike most fields in this class, so the
                // cursor moves by 8 after each.
                position.TimeAbsolute = BitConverter.ToDouble(Positions, index);
                index += 8;
                position.TimeFromStartup = BitConverter.ToDouble(Positions, index);
                index += 8;
                position.IndexStartup = BitConverter.ToUInt32(Positions, index);
                index += 4;
                position.ExpansionLong1 = BitConverter.ToUInt32(Positions, index);
                index += 4;
                position.TimeStampSavings = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.ExpansionFloat = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.SupplyVoltage = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.CurrentConsumed = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.PowerConsumed = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.AveragePower = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.AccelerationCaptorX = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.AccelerationCaptorY = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.AccelerationCaptorZ = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.ExpansionCaptor1 = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.ExpansionCaptor2 = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.ExpansionCaptor3 = BitConverter.ToSingle(Positions, index);
                index += 4;
                position.CodeVersion = BitConverter.ToUInt32(Positions, index);
                index += 4;
                position.CodeRevision = BitConverter.ToUInt32(Positions, index);
                index += 4;
                // Twelve 16-bit fields follow, from Status to NbErrorsCanExternal, each advancing
                // the cursor by two; together they take 24 bytes.
                position.Status = BitConverter.ToUInt16(Positions, index);
                index += 2;
                position.ControlOperator = BitConverter.ToUInt16(Positions, index);
                index += 2;
                position.ControlMode = BitConverter.ToUInt16(Positions, index);
                index += 2;
                position.HandMode = BitConverter.ToUInt16(Positions, index);
                index += 2;
                position.ConnectedJointQuantity = BitConverter.ToUInt16(Positions, index);
                index += 2;
                position.PositionType = BitConverter.ToUInt16(Positions, index);
                index += 2;
                position.NbErrorsSpiExpansion1 = BitConverter.ToUInt16(Positions, index);
                index += 2;
                position.NbErrorsSpiExpansion2 = BitConverter.ToUInt16(Positions, index);
                index += 2;
                position.NbErrorsSpiPrincipal = BitConverter.ToUInt16(Positions, index);
                index += 2;
                position.NbErrorsSpiExternal = BitConverter.ToUInt16(Positions, index);
                index += 2;
                position.NbErrorsCanPrincipal = BitConverter.ToUInt16(Positions, index);
                index += 2;
                position.NbErrorsCanExternal = BitConverter.ToUInt16(Positions, index);
                index += 2;
                // The system status block is 44 bytes; four more bytes after it are skipped so the
                // first user position starts at the right offset.
                position.SystemStatus = DeserializeSystemStatus(Positions, ref index);
                index += 4;
                // UserPosition, UserCommand, UserCurrent and UserForce share the CUserPosition
                // layout and are read back to back.
                position.UserPosition = DeserializeUserPosition(Positions, ref index);
                position.UserCommand = DeserializeUserPosition(Positions, ref index);
                position.UserCurrent = DeserializeUserPosition(Positions, ref index);
                position.UserForce = DeserializeUserPosition(Positions, ref index);
                position.ActualLimitation = DeserializeZoneLimitation(Positions, ref index);
                // The loop counts here and below (6 increments, 3 finger increments, 4 and 4
                // peripheral entries, 6, 3 and 3 temperatures, 6 and 3 error counters) are fixed,
                // so the arrays on a new CPosition must be at least that long.
                for (int i = 0; i < 6; i++)
                {
                    position.IncrementControl[i] = BitConverter.ToSingle(Positions, index);
                    index += 4;
                }
                for (int i = 0; i < 3; i++)
                {
                    position.IncrementFingersControl[i] = BitConverter.ToSingle(Positions, index);
                    index += 4;
                }
                position.JoystickValue = DeserializeJoystickValue(Positions, ref index);
                for (int i = 0; i < 4; i++)
                {
                    // Peripheral entries are read as signed ints and cast to uint, which keeps the
                    // same 32 bits.
                    position.PeripheralsConnected[i] = (uint)BitConverter.ToInt32(Positions, index);
                    index += 4;
                }
                for (int i = 0; i < 4; i++)
                {
                    position.PeripheralsDeviceID[i] = (uint)BitConverter.ToInt32(Positions, index);
                    index += 4;
                }
                for (int i = 0; i < 6; i++)
                {
                    position.ActuatorsTemperatures[i] = BitConverter.ToSingle(Positions, index);
                    index += 4;
                }
                for (int i = 0; i < 3; i++)
                {
                    position.FingersTemperatures[i] = BitConverter.ToSingle(Positions, index);
                    index += 4;
                }
                for (int i = 0; i < 3; i++)
                {
                    position.FutureTemperatures[i] = BitConverter.ToSingle(Positions, index);
                    index += 4;
                }
                for (int i = 0; i < 6; i++)
                {
                    position.ActuatorsErrorsCommunication[i] = BitConverter.ToInt32(Positions, index);
                    index += 4;
                }
                for (int i = 0; i < 3; i++)
                {
                    position.FingersErrorsCommunication[i] = BitConverter.ToInt32(Positions, index);
                    index += 4;
                }
                // ExpansionLong2 is a four-byte int, followed by two doubles for the control
                // timestamps, 8 bytes each.
                position.ExpansionLong2 = BitConverter.ToInt32(Positions, index);
                index += 4;
                position.ControlTimeAbsolute = BitConverter.ToDouble(Positions, index);
                index += 8;
                position.ControlTimeFromStartup = BitConverter.ToDouble(Positions, index);
                index += 8;
                // The loop advances the cursor by 192 bytes in total, one per step, which brings
                // it to the end of this record and so to the start of the next one when
                // DeserializeLogErrorFromJaco reads positions in a row.
                for (int i = 0; i < 192; i++)
                {
                    position.ExpansionsBytes[i] = Positions[i];
                    index += 1;
                }
                return position;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// <B><Serializer the Joystick Value.</B>
        /// </summary>
        /// <param name="Functionnality">CJoystickValue</param>
        /// <returns>Byte array contening value of the Functionnality.</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 11/27/2008 - Initial version</para>
        /// </remarks>
        public static byte[] SerializeJoystickValue(CJoystickValue Functionnality)
        {
            try
            {
                // Starts the array with button 0 and appends the remaining BUTTON_VALUE_SIZE - 1
                // buttons, then the six axis values in the order DeserializeJoystickValue reads
                // them: InclineLR, InclineFB, Rotate, MoveLR, MoveFB, PushPull. ButtonValue must
                // therefore hold at least one element.
                byte[] data = CDataManipulator.RawSerialize(Functionnality.ButtonValue[0]);
                for (int i = 1; i < CJoystickValue.BUTTON_VALUE_SIZE; i++)
                {
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Functionnality.ButtonValue[i]));
                }
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Functionnality.InclineLR));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Functionnality.InclineFB));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Functionnality.Rotate));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Functionnality.MoveLR));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Functionnality.MoveFB));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Functionnality.PushPull));
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Serializer Spasm Filter.</B>
        /// </summary>
        /// <param name="Functionnality">CSpasmFilter</param>
        /// <returns>Byte array contening value of the spasm filter.</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 03/22/2011 - Initial version</para>
        /// </remarks>
        public static byte[] SerializeSpasmFilter(CSpasmFilter Functionnality)
        {
            try
            {
                // ActivationStatus then Level, the order DeserializeSpasmFilter reads them.
                byte[] data = CDataManipulator.RawSerialize(Functionnality.ActivationStatus);
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(Functionnality.Level));
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// <B><Deserializer the Joystick value.</B>
        /// </summary>
        /// <param name="tabJoystickValue">tabJoystickValue</param>
        /// <returns>CJoystickValue</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 11/27/2008 - Initial version</para>
        /// </remarks>
        public static CJoystickValue DeserializeJoystickValue(byte[] tabJoystickValue, ref int index)
        {
            // Reads BUTTON_VALUE_SIZE 16-bit button values followed by six floats, advancing the
            // caller's cursor by 2 * BUTTON_VALUE_SIZE + 24 bytes.
            CJoystickValue joystick = new CJoystickValue();
            try
            {
                for (int i = 0; i < CJoystickValue.BUTTON_VALUE_SIZE; i++)
                {
                    // Each button is decoded as unsigned and cast to short, so a stored 0xFFFF
                    // becomes -1 and any value above 32767 turns negative.
                    joystick.ButtonValue[i] = (short)BitConverter.ToUInt16(tabJoystickValue, index);
                    index += 2;
                }
                joystick.InclineLR = BitConverter.ToSingle(tabJoystickValue, index);
                index += 4;
                joystick.InclineFB = BitConverter.ToSingle(tabJoystickValue, index);
                index += 4;
                joystick.Rotate = BitConverter.ToSingle(tabJoystickValue, index);
                index += 4;
                joystick.MoveLR = BitConverter.ToSingle(tabJoystickValue, index);
                index += 4;
                joystick.MoveFB = BitConverter.ToSingle(tabJoystickValue, index);
                index += 4;
                joystick.PushPull = BitConverter.ToSingle(tabJoystickValue, index);
                index += 4;
                return joystick;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// <B><Deserializer the Zone limitation.</B>
        /// </summary>
        /// <param name="tabZoneLimitation">tabZoneLimitation</param>
        /// <returns>CZoneLimitation</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 12/18/2008 - Initial version</para>
        /// </remarks>
        public static CZoneLimitation DeserializeZoneLimitation(byte[] tabZoneLimitation, ref int index)
        {
            // Nine floats, 36 bytes: speed, force and acceleration limits, each for linear,
            // angular and fingers. The cursor ends just past the block, which
            // DeserializeTrajectoryInfo, DeserializeConfigurationZones and DeserializePosition
            // rely on to continue reading.
            CZoneLimitation limit = new CZoneLimitation();
            try
            {
                limit.LinearSpeed = BitConverter.ToSingle(tabZoneLimitation, index);
                index += 4;
                limit.AngularSpeed = BitConverter.ToSingle(tabZoneLimitation, index);
                index += 4;
                limit.FingersSpeed = BitConverter.ToSingle(tabZoneLimitation, index);
                index += 4;
                limit.LinearForce = BitConverter.ToSingle(tabZoneLimitation, index);
                index += 4;
                limit.AngularForce = BitConverter.ToSingle(tabZoneLimitation, index);
                index += 4;
                limit.FingersForce = BitConverter.ToSingle(tabZoneLimitation, index);
                index += 4;
                limit.LinearAcceleration = BitConverter.ToSingle(tabZoneLimitation, index);
                index += 4;
                limit.AngularAcceleration = BitConverter.ToSingle(tabZoneLimitation, index);
                index += 4;
                limit.FingersAcceleration = BitConverter.ToSingle(tabZoneLimitation, index);
                index += 4;
                return limit;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// <B><Deserializer the System Status.</B>
        /// </summary>
        /// <param name="tabSystemStatus">tabSystemStatus</param>
        /// <returns>CSystemStatus</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 11/27/2008 - Initial version</para>
        /// </remarks>
        public static CSystemStatus DeserializeSystemStatus(byte[] tabSystemStatus, ref int index)
        {
            // Eleven four-byte fields, 44 bytes. Flags and warnings are read as signed ints and
            // cast to uint, so a stored -1 becomes 4294967295.
            CSystemStatus status = new CSystemStatus();
            try
            {
                status.JoystickActive = (uint)BitConverter.ToInt32(tabSystemStatus, index);
                index += 4;
                status.RetractStatus = (uint)BitConverter.ToInt32(tabSystemStatus, index);
                index += 4;
                status.DrinkingMode = (uint)BitConverter.ToInt32(tabSystemStatus, index);
                index += 4;
                // ArmLaterality is cast directly from the stored int; unlike the switch in
                // DeserializeClientConfigurations, an unrecognised number is kept as an unnamed
                // enum value.
                status.ArmLaterality = (ArmLaterality)BitConverter.ToInt32(tabSystemStatus, index);
                index += 4;
                status.TranslationActive = (uint)BitConverter.ToInt32(tabSystemStatus, index);
                index += 4;
                status.RotationActive = (uint)BitConverter.ToInt32(tabSystemStatus, index);
                index += 4;
                status.FingersActive = (uint)BitConverter.ToInt32(tabSystemStatus, index);
                index += 4;
                status.WarningOverchargeForce = (uint)BitConverter.ToInt32(tabSystemStatus, index);
                index += 4;
                status.WarningOverchargeFingers = (uint)BitConverter.ToInt32(tabSystemStatus, index);
                index += 4;
                status.WarningLowVoltage = (uint)BitConverter.ToInt32(tabSystemStatus, index);
                index += 4;
                status.MajorErrorOccured = (uint)BitConverter.ToInt32(tabSystemStatus, index);
                index += 4;
                return status;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Deserializer the User Position.</B>
        /// </summary>
        /// <param name="tabUserPosition">tabUserPosition</param>
        /// <returns>CUserPosition</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 11/27/2008 - Initial version</para>
        /// </remarks>
        public static CUserPosition DeserializeUserPosition(byte[] tabUserPosition, ref int index)
        {
            // A user position is PositionType and Delay (4 bytes each), an Euler vector, a joint
            // angle vector with its count, the HandMode int and three finger floats, in the order
            // SerializeUserPosition writes them. With NB_POSITION, NB_ROTATION and NB_ANGLE
            // totalling 12 floats the record is 104 bytes, the same figure
            // DeserializeClientConfigurations skips for an empty retract slot.
            CUserPosition user_position = new CUserPosition();
            try
            {
                user_position.PositionType = (PositionType)BitConverter.ToInt32(tabUserPosition, index);
                index += 4;
                user_position.Delay = BitConverter.ToSingle(tabUserPosition, index);
                index += 4;
                // Both vector readers take the same index by reference, so after each one returns
                // the cursor already points at the next field.
                user_position.Position = DeserializeVectorEuler(tabUserPosition, ref index);
                user_position.AnglesJoints = DeserializeVectorAngle(tabUserPosition, ref index);
                // HandMode, like PositionType above, is cast from its stored int without a range
                // check.
                user_position.HandMode = (HandMode)BitConverter.ToInt32(tabUserPosition, index);
                index += 4;
                for (int i = 0; i < 3; i++)
                {
                    user_position.FingerPosition[i] = BitConverter.ToSingle(tabUserPosition, index);
                    index += 4;
                }
                return user_position;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Serializer the User Position.</B>
        /// </summary>
        /// <param name="UserPosition">CUserPosition</param>
        /// <returns>Byte array contening value of the User Position.</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 11/27/2008 - Initial version</para>
        /// </remarks>
        public static byte[] SerializeUserPosition(CUserPosition UserPosition)
        {
            try
            {
                // Writes the layout DeserializeUserPosition reads: position type as int, delay,
                // the Euler vector with its counts and spacer values, the angle vector with its
                // count, hand mode as int and three finger positions. The vector loops use the
                // class constants, not the stored counts, so the number of floats written is
                // fixed.
                byte[] data = CDataManipulator.RawSerialize((int)UserPosition.PositionType);
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(UserPosition.Delay));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(UserPosition.Position.NbPosition));
                for (ulong i = 0; i < CVectorEuler.NB_POSITION; i++)
                {
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(UserPosition.Position.Position[i]));
                }
                // This spacer fills the gap that DeserializeVectorEuler steps over after the
                // position floats.
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(UserPosition.Position.Spacer1));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(UserPosition.Position.NbRotation));
                for (ulong i = 0; i < CVectorEuler.NB_ROTATION; i++)
                {
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(UserPosition.Position.Rotation[i]));
                }
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(UserPosition.Position.Spacer1));
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(UserPosition.AnglesJoints.NbAngle));
                for (ulong i = 0; i < CVectorAngle.NB_ANGLE; i++)
                {
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(UserPosition.AnglesJoints.Angle[i]));
                }
                data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize((int)UserPosition.HandMode));
                for (int i = 0; i < 3; i++)
                {
                    data = CDataManipulator.AppendArrays(data, CDataManipulator.RawSerialize(UserPosition.FingerPosition[i]));
                }
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Deserializer the remove Header.</B>
        /// </summary>
        /// <param name="PacketData">PacketData</param>
        /// <param name="headerSize">headerSize</param>
        /// <returns>System.byte[]</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 11/24/2008 - Initial version</para>
        /// </remarks>
        public static byte[] RemoveHeader(byte[] PacketData, Int16 headerSize)
        {
            try
            {
                // Returns a new array holding everything after the first headerSize bytes; for a
                // 64-byte packet and a header size of 8, the 56 bytes from offset 8 onward are
                // copied. A headerSize larger than the packet makes the length negative and the
                // allocation throws; only ArgumentNullException is caught here, and it is thrown
                // again.
                byte[] MyBytes = new byte[PacketData.Length - headerSize];
                Buffer.BlockCopy(PacketData, headerSize, MyBytes, 0, PacketData.Length - headerSize);
                return MyBytes;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// <B><Split the data in packets following the cmd of the packet.</B>
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="cmd">cmd</param>
        /// <returns>byte[][]</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 05/06/2009 - Initial version</para>
        /// </remarks>
        public static byte[][] SplitData(byte[] data, ushort cmd)
        {
            try
            {
                // Cuts data into packets of an 8-byte header plus 56 payload bytes. The header
                // holds four ushorts: the 1-based packet number, the packet count, cmd and the
                // total data length.
                ushort max_len_packet = 56;
                ushort header_size = 8; //--- Header size without IDPacket
                ushort data_len = (ushort)data.GetLength(0);
                ushort nb_packet;

                // The packet count rounds up: for 130 bytes, 130 / 56 = 2 with remainder 18, so 3
                // packets are made and the third carries bytes 112 to 129. Empty data gives zero
                // packets and an empty result.
                nb_packet = (ushort)(data_len / max_len_packet);
                if (data_len % max_len_packet > 0)
                {
                    nb_packet++; //--- Add a packet to send the rest of the data
                }

                byte[][] dataSplit = new byte[nb_packet][];
                byte[] dataTemp = new byte[max_len_packet];
                byte[] header = new byte[header_size];

                for (ushort i = 0; i < nb_packet; i++)
                {
                    // A new header is built from scratch for every packet, so only the packet
                    // number changes from one packet to the next.
                    header = CDataManipulator.AppendArrays(CDataManipulator.RawSerialize((ushort)(i + 1)), CDataManipulator.RawSerialize(nb_packet));
                    header = CDataManipulator.AppendArrays(header, CDataManipulator.RawSerialize(cmd));
                    header = CDataManipulator.AppendArrays(header, CDataManipulator.RawSerialize(data_len));

                    int index = i * max_len_packet;
                    // The copy runs while the source index stays below both the data length and
                    // the end of this packet's 56-byte window, so the last packet copies only the
                    // remaining bytes into the start of dataTemp.
                    for (int j = 0; (index < data_len && index < (i * max_len_packet + max_len_packet)); j++)
                    {
                        dataTemp[j] = data[index];
                        index++;
                    }

                    // Each entry is the header followed by the whole 56-byte dataTemp buffer.
                    dataSplit[i] = CDataManipulator.AppendArrays(header, dataTemp);
                }

                return dataSplit;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// <B><Split the data in packets following the cmd of the packet.</B>
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="cmd">cmd</param>
        /// <returns>List of packet lists, one per page</returns>
        /// <remarks>
        /// <para></para>
        /// <para>Revision History :</para>
        /// <para></para>
        /// <para>@date 12/01/2011 - Version 5.05.00 </para>
        /// </remarks>
        public static List<CPacketList> SplitDataByPage(byte[] data, ushort cmd)
        {
            try
            {
                // Splits data into 2048-byte pages, each sent as a list of exactly 40 USB packets.
                // Every packet has an 8-byte header (packet number 1 to 40, the constant 40, cmd,
                // the page size 2048) and a 56-byte body: the page's start offset as a 4-byte
                // uint, then 52 data bytes.
                int dataLen = data.GetLength(0);
                int nbPacket = (dataLen) / 52;
                if (dataLen % 52 > 0)
                {
                    nbPacket++; //--- Add a packet to send the rest of the data
                }

                List<CPacketList> ListOfListPacket = new List<CPacketList>();

                uint id = 0;
                // One page is made per 2048-byte step while the page start is below the data
                // length: 5000 bytes give pages at 0, 2048 and 4096, three lists in all. Empty
                // data produces an empty list.
                for (int pageCount = 0; pageCount < dataLen; pageCount = pageCount + 2048)
                {
                    CPacketList packetList = new CPacketList();
                    // The 40 packets carry 40 * 52 = 2080 bytes starting at the page offset, so
                    // the last packet of a page also carries the first 32 bytes of the following
                    // 2048-byte range.
                    for (int i = 1; i <= 40; i++)
                    {
                        CUSBPacket usbPacket = new CUSBPacket();
                        usbPacket.UsbHeader = new byte[8];
                        usbPacket.Data = new byte[56];
                        byte[] tempData = new byte[52];

                        // usb header section data packet size - never change (not the header size of usb that always 8 bytes)
                        Buffer.BlockCopy(CDataManipulator.RawSerialize((ushort)i), 0, usbPacket.UsbHeader, 0, 2);
                        // number of packets in a page - never change
                        Buffer.BlockCopy(CDataManipulator.RawSerialize((ushort)40), 0, usbPacket.UsbHeader, 2, 2);
                        // command
                        Buffer.BlockCopy(CDataManipulator.RawSerialize(cmd), 0, usbPacket.UsbHeader, 4, 2);
                        // page size - never change
                        Buffer.BlockCopy(CDataManipulator.RawSerialize((ushort)2048), 0, usbPacket.UsbHeader, 6, 2);

                        // Data pages - index 0 of the real Data data (index 4 of usbpacket.Data with the header (uint : 4 bytes))
                        Buffer.BlockCopy(CDataManipulator.RawSerialize((uint)pageCount), 0, usbPacket.Data, 0, 4); //Adresse (at first position !)

                        //---Extract 52 bytes for the dataa-- index 0 (index 4 of usbpacket.Data with the header (uint : 4 bytes))
                        for (int j = 0; j < 52; j++)
                        {
                            // Bytes past the end of data are filled with 0xFF. For the third page
                            // of a 5000-byte input, packet 18 starts at 4096 + 17 * 52 = 4980,
                            // takes the 20 real bytes up to 4999 and then 32 bytes of 0xFF, and
                            // packets 19 to 40 hold only 0xFF.
                            if ((j + (i - 1) * 52 + pageCount) < dataLen)
                                tempData[j] = data[j + (i - 1) * 52 + pageCount];
                            else
                                tempData[j] = CDataManipulator.RawSerialize((byte)0xFF)[0];
                        }
                        // The 52 bytes go right after the 4-byte page offset, filling the body to
                        // 56 bytes.
                        Buffer.BlockCopy(tempData, 0, usbPacket.Data, 4, 52);

                        // Save packet in the list
                        packetList.List.Add(usbPacket);
                    }

                    // Pages are appended in order, so list k describes the page starting at k *
                    // 2048.
                    ListOfListPacket.Add(packetList);

                    id++;
                }

                return ListOfListPacket;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
