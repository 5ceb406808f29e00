/*
 * Offers the same kinds of control calls as the local manager, but for a device passed in on each
 * call. Each method puts its CProductJaco at index 0 of the argument list, ahead of any other
 * values. Every functionality object is created with IsControlRemote set to true in an object
 * initializer, which runs after the functionality's constructor, so the functionality has to
 * consult that flag when it executes. The constructor applies the same password check and creates
 * a remote trajectory manager, and trajectory calls pass the product object through to it.
 */
using System;
using System.Collections.Generic;
using Velribex.API.Jaco.ValidationTools.Functionality.Control;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Data.Util;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.SafeGate;
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.Control.Trajectory;

namespace Velribex.API.Jaco.Control
{
    /// <summary>
    /// Keeps no communication manager and no per-device state of its own. The target device travels
    /// with every call as an argument.
    /// </summary>
    public class CJacoControlManagerRemote
    {
        internal const String Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const String Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        #region private members
        /// <summary>
        /// Set only when the password passes; otherwise the constructor throws, so any existing
        /// instance carries true.
        /// </summary>
        internal Boolean m_IsPasswordCorrect;
        /// <summary>
        /// Created only after a successful password check. Every trajectory method forwards its
        /// product argument to it.
        /// </summary>
        internal CTrajectoryManagerRemote m_TrajectoryManager;
        internal CErrorManager m_ErrorManager = CErrorManager.GetInstance();
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public CJacoControlManagerRemote(CCypherMessage encryptedPass)
        {
            PasswordManager passwordManager = PasswordManager.GetInstance();

            // Same gate as the local manager: a wrong password throws CAccessDeniedException, and
            // no instance reaches the caller.
            if (passwordManager.ValidatePassword(encryptedPass))
            {
                m_IsPasswordCorrect = true;
                m_TrajectoryManager = new CTrajectoryManagerRemote();

            }
            else
            {
                throw new CAccessDeniedException();
            }
        }
        #region Singularity and spasm avoidance
        public CSingularityVector GetSingularityVector(CProductJaco jaco)
        {
            try
            {
                List<Object> ListArg = new List<object>();
                // The product object always sits first in the list, with any data after it. Here
                // it is the only entry.
                ListArg.Add(jaco);
                // The object initializer assigns IsControlRemote after the functionality's
                // constructor has run, and every functionality in this class is built this way.
                CGetSingularityVectorFunc func = new CGetSingularityVectorFunc() { IsControlRemote = true };

                CSingularityVector vectorSingularity = (CSingularityVector)func.ExecuteFunctionality(ListArg);
                return vectorSingularity;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public Single[] GetPositionCurrentActuators(CProductJaco jaco)
        {
            try
            {
                List<Object> ListArg = new List<object>();
                ListArg.Add(jaco);
                CGetPositionCurrentActuatorsFunc func = new CGetPositionCurrentActuatorsFunc() { IsControlRemote = true };

                // Returns the array produced by the functionality unchanged. Its length and
                // element order are whatever the functionality supplies, and a null result comes
                // back as null.
                Single[] PositionCurrentActuator = (Single[])func.ExecuteFunctionality(ListArg);
                return PositionCurrentActuator;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region Control managment

        public void SetActuatorPID(CProductJaco jaco,UInt32 address, Single P, Single I, Single D)
        {
            try
            {
                List<Object> args = new List<object>();
                // Remote layout: product, address, P, I, D. That is five positional entries, one
                // more than the local call, so each value sits one index later than in the local
                // version.
                args.Add(jaco);
                args.Add(address);
                args.Add(P);
                args.Add(I);
                args.Add(D);
                CSetActuatorPIDFunc func = new CSetActuatorPIDFunc() { IsControlRemote = true };

                func.ExecuteFunctionality(args);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SetAngularControl(CProductJaco jaco)
        {
            List<Object> args = new List<object>();
            // Unlike the local version, the list is not empty: it carries just the product object.
            args.Add(jaco);
            CSetAngularControlFunc func = new CSetAngularControlFunc() { IsControlRemote = true };

            func.ExecuteFunctionality(args);
        }

        public void SetCartesianControl(CProductJaco jaco)
        {
            List<Object> args = new List<object>();
            args.Add(jaco);
            CSetCartesianControlFunc func = new CSetCartesianControlFunc() { IsControlRemote = true };

            func.ExecuteFunctionality(args);
        }

        public void StartControlAPI(CProductJaco jaco)
        {
            try
            {
                List<Object> args = new List<object>();
                args.Add(jaco);
                // Start and stop send only the product object. Failures surface as exceptions,
                // since nothing is returned.
                CStartControlAPIFunc func = new CStartControlAPIFunc() { IsControlRemote = true };

                func.ExecuteFunctionality(args);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void StopControlAPI(CProductJaco jaco)
        {
            try
            {
                List<Object> args = new List<object>();
                args.Add(jaco);
                CStopControlAPIFunc func = new CStopControlAPIFunc() { IsControlRemote = true };

                func.ExecuteFunctionality(args);
            }
            catch (CJACOOfflineException jex)
            {
                // Only the offline exception is logged before being thrown again. Other exceptions
                // pass up without logging, as in the local manager.
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CJacoArm.StopControlAPI()", jex));

                throw jex;
            }
        }

        public Boolean IsApiInControl(CProductJaco jaco)
        {
            try
            {
                List<Object> args = new List<object>();
                args.Add(jaco);
                CIsAPIInControlFunc func = new CIsAPIInControlFunc() { IsControlRemote = true };

                // The Boolean comes directly from the functionality result, with no separate
                // query. A null or non-Boolean result makes the unboxing throw.
                return (Boolean)func.ExecuteFunctionality(args);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region Joystick
        public void SendJoystickFunctionality(CProductJaco jaco, CJoystickValue joystickValue)
        {
            List<Object> args = new List<object>();
            // Product first, joystick values second.
            args.Add(jaco);
            args.Add(joystickValue);
            CSendJoystickFunc func = new CSendJoystickFunc() { IsControlRemote = true };

            func.ExecuteFunctionality(args);
        }
        #endregion
        #region Trajectory
        public void SendTrajectoryFunctionnality(CProductJaco jaco, CPointsTrajectory PointsTrajectory)
        {
            // Trajectory calls skip the functionality layer and pass the product object and points
            // straight to the remote trajectory manager.
            m_TrajectoryManager.ExecuteTrajectory(jaco, PointsTrajectory);
        }

        public void SendBasicTrajectory(CProductJaco jaco, CPointsTrajectory PointsTrajectory)
        {
            m_TrajectoryManager.ExecuteBasicTrajectory(jaco, PointsTrajectory);
        }

        public CTrajectoryInfo GetActualTrajectoryInfo(CProductJaco jaco)
        {
            // The product argument selects which device the trajectory manager reports on.
            return m_TrajectoryManager.GetActualTrajectoryInfo(jaco);
        }

        public CInfoFIFOTrajectory GetInfoFIFOTrajectory(CProductJaco jaco)
        {
            return m_TrajectoryManager.GetInfoFIFOTrajectory(jaco);
        }

        public void EraseTrajectories(CProductJaco jaco)
        {
            m_TrajectoryManager.EraseTrajectories(jaco);
        }

        #endregion
        #region Information
        /// <summary>
        /// Get Cartesian information of the Tool position.
        /// </summary>
        public CCartesianInfo GetPositioningCartesianInfo(CProductJaco jaco)
        {
            try
            {
                // Same pattern for every information getter: a one-entry list holding the product,
                // a remote-flagged functionality, and a cast of the result.
                List<Object> args = new List<object>();
                args.Add(jaco);
                CGetPositioningCartesianInfo func = new CGetPositioningCartesianInfo() { IsControlRemote = true };

                CCartesianInfo Info = (CCartesianInfo)func.ExecuteFunctionality(args);
                return Info;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get Angular information of the Tool position.
        /// </summary>
        public CAngularInfo GetPositioningAngularInfo(CProductJaco jaco)
        {
            try
            {
                List<Object> args = new List<object>();
                args.Add(jaco);
                CGetPositioningAngularInfo func = new CGetPositioningAngularInfo() { IsControlRemote = true };

                CAngularInfo Info = (CAngularInfo)func.ExecuteFunctionality(args);
                return Info;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get Cartesian information of the forces applied on the Tool.
        /// </summary>
        public CCartesianInfo GetForceCartesianInfo(CProductJaco jaco)
        {
            try
            {
                List<Object> args = new List<object>();
                args.Add(jaco);
                CGetForceCartesianInfo func = new CGetForceCartesianInfo() { IsControlRemote = true };

                CCartesianInfo Info = (CCartesianInfo)func.ExecuteFunctionality(args);
                return Info;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get Angular information of the forces applied on the Tool.
        /// </summary>
        public CAngularInfo GetForceAngularInfo(CProductJaco jaco)
        {
            try
            {
                List<Object> args = new List<object>();
                args.Add(jaco);
                CGetForceAngularInfo func = new CGetForceAngularInfo() { IsControlRemote = true };

                CAngularInfo Info = (CAngularInfo)func.ExecuteFunctionality(args);
                return Info;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CCartesianInfo GetCommandCartesianInfo(CProductJaco jaco)
        {
            try
            {
                List<Object> args = new List<object>();
                args.Add(jaco);
                // As in the local manager, a functionality paired with the wrong info type fails
                // only at the cast, at run time.
                CGetCommandCartesianInfo func = new CGetCommandCartesianInfo() { IsControlRemote = true };

                CCartesianInfo Info = (CCartesianInfo)func.ExecuteFunctionality(args);
                return Info;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CAngularInfo GetCommandAngularInfo(CProductJaco jaco)
        {
            try
            {
                List<Object> args = new List<object>();
                args.Add(jaco);
                CGetCommandAngularInfo func = new CGetCommandAngularInfo() { IsControlRemote = true };

                CAngularInfo Info = (CAngularInfo)func.ExecuteFunctionality(args);
                return Info;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CAngularInfo GetCurrentAngularInfo(CProductJaco jaco)
        {
            try
            {
                List<Object> args = new List<object>();
                args.Add(jaco);
                CGetCurrentAngularInfo func = new CGetCurrentAngularInfo() { IsControlRemote = true };

                CAngularInfo Info = (CAngularInfo)func.ExecuteFunctionality(args);
                return Info;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

    }
}
