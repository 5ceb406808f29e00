using Velribex.DLL.Data.Jaco.Control;
using Velribex.API.Jaco.ValidationTools.Functionality.Control;
using System.Collections.Generic;

namespace Velribex.API.Jaco.Control.Trajectory
{
    /// <summary>
    /// Class used to change trajectory of the robot manually, this class can also recup the 
    /// actual trajectory point in the header
    /// </summary>
    class CTrajectoryManager
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";


        public CTrajectoryManager()
        {

        }

        /// <summary>
        /// this function execute a CPointsTrajectory, each Trajectory point in the CPointsTrajectory is executed
        /// this is a Sync call by the way
        /// </summary>
        /// <param name="pointTrajectory">the pointTrajectory you want to execute</param>
        public void ExecuteTrajectory(CPointsTrajectory pointTrajectory)
        {
            List<object> param = new List<object>();

            foreach (CTrajectoryInfo point in pointTrajectory.Trajectory)
            {
                param = new List<object>();
                param.Add(point);

                CSendPointTrajectory sendTrajectory = new CSendPointTrajectory();
                sendTrajectory.ExecuteFunctionality(param);                
            }

        }

        /// <summary>
        /// this function execute a CPointsTrajectory, each Trajectory point in the CPointsTrajectory is executed
        /// this is a Sync call by the way
        /// </summary>
        /// <param name="pointTrajectory">the pointTrajectory you want to execute</param>
        public void ExecuteBasicTrajectory(CPointsTrajectory pointTrajectory)
        {
            List<object> param = new List<object>();

            foreach (CTrajectoryInfo point in pointTrajectory.Trajectory)
            {
                param = new List<object>();
                param.Add(point);
                CSendBasicTrajectory sendTrajectory = new CSendBasicTrajectory();
                sendTrajectory.ExecuteFunctionality(param);
            }

        }

        /// <summary>
        /// this function get the actual trajectory point info, this funciton is not sync, so you should poll this infomartion to see the trajectory 
        /// point in live
        /// </summary>
        /// <returns>a CTrajectoryInfo corresponding to the actual point in the trajectory</returns>
        public CTrajectoryInfo GetActualTrajectoryInfo()
        {
            List<object> param = new List<object>();
            CGetActualTrajectoryInfoFunc trajectoryPoint = new CGetActualTrajectoryInfoFunc();

            return (CTrajectoryInfo)trajectoryPoint.ExecuteFunctionality(param);
        }

        /// <summary>
        /// this function give you some information on the FIFO trajectory actually in place on the robot
        /// </summary>
        /// <returns>a CInfoFIFOTrajectory that should contain some infomation about the trajectory FIFO</returns>
        public CInfoFIFOTrajectory GetInfoFIFOTrajectory()
        {
            List<object> param = new List<object>();
            CGetInfoFIFOTrajectory trajectoryFifoInfo = new CGetInfoFIFOTrajectory();

            return (CInfoFIFOTrajectory)trajectoryFifoInfo.ExecuteFunctionality(param);
        }

        /// <summary>
        /// this function erase the FIFO trajectory
        /// </summary>
        public void EraseTrajectories()
        {
            List<object> param = new List<object>();
            CEraseTrajectoriesFunc eraseTrajectory = new CEraseTrajectoriesFunc();
            eraseTrajectory.ExecuteFunctionality(param);
        }
    }
}
