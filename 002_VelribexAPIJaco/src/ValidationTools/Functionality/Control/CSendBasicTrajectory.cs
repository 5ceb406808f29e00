/*
 * Sends one trajectory point to the arm and returns the integer status of that send. On the remote
 * path the product's read and write handles and the CTrajectoryInfo are copied into a
 * CSendBasicTrajectorySwCmd and sent through the TCP connector, and the reply's ErrorCode becomes
 * the result. On the local path the communication manager is called directly. Each path accepts
 * exactly one parameter count and throws CInvalidFunctionalityArgumentException otherwise.
 */
using System;
using System.Collections.Generic;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;


namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{

    #region CSendBasicTrajectory class
    /// <summary>Send a basic trajectory</summary>
    /// <remarks>
    ///             Local Param:    require 1 parameter.<br/>
    ///             Remote Param:   require 2 parameters.<br/>
    /// </remarks>
    internal class CSendBasicTrajectory : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>Number of parameter required to execute this functionality</summary>
        public const int LOCAL_PARAM_QUANTITY  = 1;
        public const int REMOTE_PARAM_QUANTITY = 2;

        /// <summary>Parameter ID use to create the list</summary>
        public const int PARAM_PRODUCT_JACO       = 0;
        /// <summary>
        /// The remote list holds the product at index 0 and the trajectory at index 1, while the
        /// local list holds only the trajectory at index 0: a local call passes [traj], a remote
        /// call [jaco, traj].
        /// </summary>
        public const int PARAM_REMOTE_TRAJECTORY  = 1;
        public const int PARAM_LOCAL_TRAJECTORY   = 0;

        
        public CSendBasicTrajectory()
        {
            

            m_Type = CJacoStructures.FunctionalityType.WriteBasicTrajectory;
            ExecuteFunctionality func = delegate(List<object> param)
            {
                // Starts at -1 and is overwritten on both accepted paths; any other parameter
                // count throws before the return is reached.
                int result = -1;  

                // ** CASE: operation is done remotely on the Jaco's arm **
                if( IsControlRemote )
                {

                    // A remote call with one parameter, for example, lands in the else branch and
                    // is told that 2 were required but 1 was provided.
                    if( param.Count == REMOTE_PARAM_QUANTITY )
                    {

                        // ** Getting parameters **
                        CProductJaco jaco            = (CProductJaco)param[PARAM_PRODUCT_JACO];
                        CTrajectoryInfo trajInfo     = (CTrajectoryInfo)param[PARAM_REMOTE_TRAJECTORY];
                       
                        // ** Creating the software command **
                        CSendBasicTrajectorySwCmd cmd = new CSendBasicTrajectorySwCmd();
                        // Only the product's read and write handles are copied into the command,
                        // not the product object itself.
                        cmd.Product.HandleRead      = jaco.HandleRead;
                        cmd.Product.HandleWrite     = jaco.HandleWrite;
                        cmd.TrajectoryInfo          = trajInfo;
                       
                        // ** Sending the software command **
                        CSendBasicTrajectorySwCmd reply = (CSendBasicTrajectorySwCmd)m_TcpConnector.SendCommand(cmd);

                        // ** Recover the software command result **
                        result = reply.ErrorCode;


                    }else{

                        throw new CInvalidFunctionalityArgumentException("The functionality SendBasicTrajectory require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + param.Count);

                    }

                // ** CASE: operation is done locally on the server using direct call to the dll. ** 
                }else{

                    if( param.Count == LOCAL_PARAM_QUANTITY )
                    {

                        // ** Getting parameters **
                        CTrajectoryInfo trajInfo  = (CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY];

                        // Only the local path logs its input: hand mode, X, Y, Z, the three
                        // rotations and three finger positions are appended to Description,
                        // reading indices 0 to 2 of each array.
                        Description   += "Params: " + "[Hand mode:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.HandMode +
							" - X:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Position[0] + 
							" - Y:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Position[1] + 
							" - Z:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Position[2] + 
							" - tX:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Rotation[0] + 
							" - tY:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Rotation[1] + 
							" - tZ:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.Position.Rotation[2] + 
							" - F1:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.FingerPosition[0] + 
							" - F2:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.FingerPosition[1] + 
							" - F3:  " + ((CTrajectoryInfo)param[PARAM_LOCAL_TRAJECTORY]).UserPosition.FingerPosition[2] + "\n";
                        
                        // The manager's integer return is handed back unchanged as the
                        // functionality's result.
                        result = m_CommManager.SendBasicTrajectory(trajInfo);

                    }else{

                        throw new CInvalidFunctionalityArgumentException("The functionality SendBasicTrajectory require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);

                    }
                    
                }

                return result;
            };
            
            this.Functionality = func;
        }

    }
    #endregion CSendBasicTrajectory class

}
