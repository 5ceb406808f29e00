/*
 * Wraps the sending of a trajectory as a functionality whose lambda, stored in Functionality by
 * the constructor, returns an int error code. In remote mode the lambda expects the product
 * followed by a CTrajectoryInfo. It puts the product's handles and the trajectory on a
 * CSendTrajectorySwCmd, sends the command over m_TcpConnector and returns the response's
 * ErrorCode. In local mode it expects only the CTrajectoryInfo and returns the result of
 * m_CommManager.SendTrajectory. In both modes the target position and the limitation values are
 * written into Description before the trajectory goes out. A wrong argument count throws
 * CInvalidFunctionalityArgumentException.
 */
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
#region class CSendPointTrajectory
    /// <summary>
    /// Send a complex user Trajectory
    /// </summary>
    internal class CSendPointTrajectory : CAbstractFunc
    {
#region Constants

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// The local mode takes one argument, the trajectory. The remote mode takes two, because
        /// the product comes first.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 1;
        public const int REMOTE_PARAM_QUANTITY = 2;

        /// <summary>
        /// Param[0] is : CProductJaco ProductJaco
        /// </summary>
        public const int PARAM_PRODUCT_JACO = 0;
        /// <summary>
        /// The trajectory's index depends on the mode: it is 1 after the product when remote, and 0
        /// when local, since the local list holds no product.
        /// </summary>
        public const int PARAM_REMOTE_TRAJECTORY = 1;
        public const int PARAM_LOCAL_TRAJECTORY = 0;

#endregion

#region Constructors

        /// <summary>
        /// The lambda captures this, so the inherited mode flag, connectors and Description are
        /// read when the stored delegate runs, not when the object is built.
        /// </summary>
        public CSendPointTrajectory()
        {
            // Allocate the method to the Functionality member
            ExecuteFunctionality method = null;

            // Set the required information
            m_Type = Velribex.DLL.Data.Jaco.CJacoStructures.FunctionalityType.SendTrajectoryFunctionality;

            // Default parameter <==> LOCAL MODE
            if (method == null)
                method = new ExecuteFunctionality(param => 
                {
                    // Each path below either overwrites this value or throws, so a call that
                    // returns gives the result of the send.
                    int output = -1;

                    // This inherited flag picks between the TCP command path and the direct
                    // m_CommManager call.
                    if (m_IsControlRemote)
                    {
                        // The product is read from index 0, the same slot as PARAM_PRODUCT_JACO.
                        // For example, a list holding only the product has Count 1, not 2, and
                        // throws below without sending anything.
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // Instantiate the command
                            Velribex.DLL.CommData.Product.Jaco.CProductJaco productJaco = (Velribex.DLL.CommData.Product.Jaco.CProductJaco)param[0];
                            // After the handles are copied, the trajectory from param[1] is set on
                            // the command. Description is then built from the command's
                            // TrajectoryInfo: six joint angles, X/Y/Z, three rotations, three
                            // fingers, the limitation flag and nine zone limits. Arrays shorter
                            // than the indexes used (Angle[5], Position[2], Rotation[2],
                            // FingerPosition[2]) throw IndexOutOfRangeException before anything is
                            // sent.
                            CSendTrajectorySwCmd cmd = new CSendTrajectorySwCmd();
                            
                            // The order seems imporatn
                            cmd.Product.HandleRead = productJaco.HandleRead;
                            cmd.Product.HandleWrite = productJaco.HandleWrite;

                            // Set the trajectory to send
                            cmd.TrajectoryInfo = (CTrajectoryInfo)param[PARAM_REMOTE_TRAJECTORY];
                            // For functionality
                            Description += "Params: [CUserPosition](Type: " + cmd.TrajectoryInfo.UserPosition.PositionType + " - Hand mode:  " + cmd.TrajectoryInfo.UserPosition.HandMode
                            + " - J1:  " + cmd.TrajectoryInfo.UserPosition.AnglesJoints.Angle[0]
                            + " - J2:  " + cmd.TrajectoryInfo.UserPosition.AnglesJoints.Angle[1]
                            + " - J3:  " + cmd.TrajectoryInfo.UserPosition.AnglesJoints.Angle[2]
                            + " - J4:  " + cmd.TrajectoryInfo.UserPosition.AnglesJoints.Angle[3]
                            + " - J5:  " + cmd.TrajectoryInfo.UserPosition.AnglesJoints.Angle[4]
                            + " - J6:  " + cmd.TrajectoryInfo.UserPosition.AnglesJoints.Angle[5]
                            + " - X:  " + cmd.TrajectoryInfo.UserPosition.Position.Position[0]
                            + " - Y:  " + cmd.TrajectoryInfo.UserPosition.Position.Position[1]
                            + " - Z:  " + cmd.TrajectoryInfo.UserPosition.Position.Position[2]
                            + " - tX:  " + cmd.TrajectoryInfo.UserPosition.Position.Rotation[0]
                            + " - tY:  " + cmd.TrajectoryInfo.UserPosition.Position.Rotation[1]
                            + " - tZ:  " + cmd.TrajectoryInfo.UserPosition.Position.Rotation[2]
                            + " - F1:  " + cmd.TrajectoryInfo.UserPosition.FingerPosition[0]
                            + " - F2:  " + cmd.TrajectoryInfo.UserPosition.FingerPosition[1]
                            + " - F3:  " + cmd.TrajectoryInfo.UserPosition.FingerPosition[2]
                            + " - Limitations Active: " + cmd.TrajectoryInfo.LimitationActive
                            + " - Limitations AngularAcceleration: " + cmd.TrajectoryInfo.ZoneLimitation.AngularAcceleration
                            + " - Limitations AngularForce: " + cmd.TrajectoryInfo.ZoneLimitation.AngularForce
                            + " - Limitations AngularSpeed: " + cmd.TrajectoryInfo.ZoneLimitation.AngularSpeed
                            + " - Limitations FingersAcceleration: " + cmd.TrajectoryInfo.ZoneLimitation.FingersAcceleration
                            + " - Limitations FingersForce: " + cmd.TrajectoryInfo.ZoneLimitation.FingersForce
                            + " - Limitations FingersSpeed: " + cmd.TrajectoryInfo.ZoneLimitation.FingersSpeed
                            + " - Limitations LinearAcceleration: " + cmd.TrajectoryInfo.ZoneLimitation.LinearAcceleration
                            + " - Limitations LinearForce: " + cmd.TrajectoryInfo.ZoneLimitation.LinearForce
                            + " - Limitations LinearSpeed: " + cmd.TrajectoryInfo.ZoneLimitation.LinearSpeed
                            + "\n";

                            // Send and wait the response
                            CSendTrajectorySwCmd response = (CSendTrajectorySwCmd)m_TcpConnector.SendCommand(cmd);
                            // The reply is cast back to CSendTrajectorySwCmd, so a reply of
                            // another type throws InvalidCastException. Description already holds
                            // the trajectory at this point, even if SendCommand failed.
                            output = response.ErrorCode;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality SendTrajectory require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                    }
                    else
                    {
                        // The local argument at index 0 is cast to CTrajectoryInfo once per field
                        // in the description below. A wrong type therefore throws
                        // InvalidCastException on the first cast, before m_CommManager is called.
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // For functionality
                            Description += "Params: [CUserPosition](Type: " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.PositionType + " - Hand mode:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.HandMode
                            + " - J1:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.AnglesJoints.Angle[0]
                            + " - J2:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.AnglesJoints.Angle[1]
                            + " - J3:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.AnglesJoints.Angle[2]
                            + " - J4:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.AnglesJoints.Angle[3]
                            + " - J5:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.AnglesJoints.Angle[4]
                            + " - J6:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.AnglesJoints.Angle[5]
                            + " - X:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Position[0]
                            + " - Y:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Position[1]
                            + " - Z:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Position[2]
                            + " - tX:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Rotation[0]
                            + " - tY:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Rotation[1]
                            + " - tZ:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Rotation[2]
                            + " - F1:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.FingerPosition[0]
                            + " - F2:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.FingerPosition[1]
                            + " - F3:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.FingerPosition[2]
                            + " - Limitations Active: " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).LimitationActive
                            + " - Limitations AngularAcceleration: " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).ZoneLimitation.AngularAcceleration
                            + " - Limitations AngularForce: " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).ZoneLimitation.AngularForce
                            + " - Limitations AngularSpeed: " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).ZoneLimitation.AngularSpeed
                            + " - Limitations FingersAcceleration: " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).ZoneLimitation.FingersAcceleration
                            + " - Limitations FingersForce: " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).ZoneLimitation.FingersForce
                            + " - Limitations FingersSpeed: " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).ZoneLimitation.FingersSpeed
                            + " - Limitations LinearAcceleration: " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).ZoneLimitation.LinearAcceleration
                            + " - Limitations LinearForce: " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).ZoneLimitation.LinearForce
                            + " - Limitations LinearSpeed: " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).ZoneLimitation.LinearSpeed
                            + "\n";

                            // The same object logged above is passed on, and its int result
                            // becomes the returned error code.
                            output = 
                                this.m_CommManager.SendTrajectory((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]);
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality SendTrajectory require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                    }

                    // This holds ErrorCode in remote mode, or the m_CommManager result in local
                    // mode.
                    return output;
                }
        );
            // Only the delegate is stored here, and nothing is sent until that stored delegate is
            // called with its argument list.
            this.Functionality = method;
        }
#endregion

	} // class SendTrajectory
#endregion
}
