/*
 * Wraps the trajectory functionality objects so a caller can drive an arm in remote-control mode.
 * Each public method builds a fresh parameter list with the CProductJaco first, creates a new
 * functionality object, sets its IsControlRemote flag and runs ExecuteFunctionality on it. The two
 * trajectory methods make one call per item of the points trajectory, in list order. The query
 * methods cast the returned object to the type they expect. No state is kept between calls.
 */
using Velribex.API.Jaco.ValidationTools.Functionality.Control;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Jaco.Control;
using System;
using System.Collections.Generic;

namespace Velribex.API.Jaco.Control.Trajectory
{
    class CTrajectoryManagerRemote
    {
		#region Copyright

		internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

		internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
		
		#endregion

		#region Constructors

		public CTrajectoryManagerRemote()
		{

		}
		#endregion

		#region Methods


		#region ExecuteTrajectory
		public void ExecuteTrajectory(CMathTrajectory trajectory)
		{
		}

		//Execute a Point Trajectory containing many PointTrajectory linked together
		public void ExecuteTrajectory(CProductJaco jaco, CPointsTrajectory pointTrajectory)
		{
			List<object> infos = new List<object>();
            foreach (CTrajectoryInfo trajectoryInfo in pointTrajectory.Trajectory)
			{
				// A new list is built for every item, so each call gets exactly two entries: the
				// product, then that item. An empty Trajectory sends nothing.
				infos = new List<object>();
				infos.Add(jaco);
				infos.Add(trajectoryInfo);

                // A new sender is created for each item. If one call throws, the loop stops and
                // the later items are never sent.
                CSendPointTrajectory sendPointTrajectory = new CSendPointTrajectory();
                sendPointTrajectory.IsControlRemote = true;

				sendPointTrajectory.ExecuteFunctionality(infos);
			}
		}

		//Execute a Basic point Trajectory ( 2 point only ) containing from and to
		public void ExecuteBasicTrajectory(CProductJaco jaco, CPointsTrajectory pointTrajectory)
		{
			List<object> infos = new List<object>();
            foreach (CTrajectoryInfo trajectoryInfo in pointTrajectory.Trajectory)
			{
				infos = new List<object>();
				infos.Add(jaco);
				infos.Add(trajectoryInfo);

                // Same loop as ExecuteTrajectory, except that each item goes through
                // CSendBasicTrajectory instead of CSendPointTrajectory.
                CSendBasicTrajectory sendPointTrajectory = new CSendBasicTrajectory();
                sendPointTrajectory.IsControlRemote = true;

				sendPointTrajectory.ExecuteFunctionality(infos);

			}
		}
        #endregion


        public CTrajectoryInfo GetActualTrajectoryInfo(CProductJaco jaco)
        {
            List<Object> infos = new List<object>();
            infos.Add(jaco);

            CGetActualTrajectoryInfoFunc getTrajInfo = new CGetActualTrajectoryInfoFunc();
            getTrajInfo.IsControlRemote = true;
            // The cast throws InvalidCastException if the functionality returns anything other
            // than a CTrajectoryInfo; the same holds for the FIFO query below.
            return (CTrajectoryInfo)getTrajInfo.ExecuteFunctionality(infos);
        }

        public CInfoFIFOTrajectory GetInfoFIFOTrajectory(CProductJaco jaco)
        {
            List<object> infos = new List<object>();
            infos.Add(jaco);

            CGetInfoFIFOTrajectory getInfoFIFOTraj = new CGetInfoFIFOTrajectory();
            getInfoFIFOTraj.IsControlRemote = true;
            return (CInfoFIFOTrajectory)getInfoFIFOTraj.ExecuteFunctionality(infos);

        }

        public void EraseTrajectories(CProductJaco jaco)
		{
			List<object> infos = new List<object>();
			infos.Add(jaco);
			
            // The erase call's return value is ignored, so the caller sees no result from it.
            CEraseTrajectoriesFunc eraseTrajFunc = new CEraseTrajectoriesFunc();
            eraseTrajFunc.IsControlRemote = true;
			eraseTrajFunc.ExecuteFunctionality(infos);
		}
		#endregion
	}
}
