/*
 * Gives callers password-gated access to local device control. The constructor checks an encrypted
 * password, and only if it passes does it keep the communication manager and create a trajectory
 * manager. Most public methods then follow one pattern: build a fresh functionality object, pack
 * any arguments into a List<Object> in a fixed order, call ExecuteFunctionality, and cast the
 * object result to the expected type. Trajectory calls go straight to the trajectory manager
 * instead, and IsApiInControl reads its answer from the communication manager after running its
 * functionality. Exceptions from the functionality layer reach the caller as thrown, and only
 * StopControlAPI logs one kind first.
 */
using System;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Util;
using Velribex.API.Jaco.ValidationTools.Functionality.Control;
using System.Collections.Generic;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.IO.Comm;
using Velribex.API.Jaco.Control.Trajectory;
using Velribex.API.Jaco.ValidationTools;
using Velribex.DLL.SafeGate;
using Velribex.API.Jaco.Utils;
namespace Velribex.API.Jaco.Control
{
    /// <summary>
    /// Each instance creates its own trajectory manager. The communication and error managers are
    /// obtained through GetInstance rather than created here.
    /// </summary>
    public class CJacoControlManager
    {
        internal const String Copyright_en = "Velribex inc -- Copyright 2006-2014 Velribex Incorporated. All rights reserved.";
        internal const String Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2014 Velribex Incorpore. Tous droits reserves.";
        #region private members
        /// <summary>
        /// Only ever set to true, just before the managers are assigned. A failed check throws
        /// instead, so any instance a caller holds carries true.
        /// </summary>
        internal Boolean m_IsPasswordCorrect;
        /// <summary>
        /// Assigned only on a successful password check. IsApiInControl reads from it, so it must
        /// be set before that method is used, which construction guarantees.
        /// </summary>
        internal CCommManager m_CommManager;
        internal CTrajectoryManager m_TrajectoryManager;
        /// <summary>
        /// The field initializer runs before the constructor body, so this manager is obtained even
        /// when the password check then throws.
        /// </summary>
        internal CErrorManager m_ErrorManager = CErrorManager.GetInstance();
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public CJacoControlManager(CCypherMessage encryptedPass)
        {
            PasswordManager passwordManager = PasswordManager.GetInstance();

            // The check comes before any manager is touched. Throwing from the constructor means a
            // caller with a wrong password never receives an object whose methods could send
            // commands.
            if (passwordManager.ValidatePassword(encryptedPass))
            {
                m_IsPasswordCorrect = true;
                m_CommManager = CCommManager.GetInstance();
                m_TrajectoryManager = new CTrajectoryManager();
            }
            else
            {
                throw new CAccessDeniedException();
            }
        }

        #region Singularity and spasm avoidance

        public CSingularityVector GetSingularityVector()
        {
            // Catching Exception and using a bare throw rethrows the same exception with its stack
            // trace intact, so callers see exactly what the functionality raised. The same wrapper
            // recurs in the other getters and start/stop methods.
            try
            {
                CGetSingularityVectorFunc func = new CGetSingularityVectorFunc();
                // An empty list means the functionality takes no arguments. The cast throws
                // InvalidCastException if the functionality returns some other type, and a null
                // result comes back as null.
                CSingularityVector vectorSingularity = (CSingularityVector)func.ExecuteFunctionality(new List<Object>());
                return vectorSingularity;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CSpasmFilter GetSpasmParameters()
        {
            try
            {
                CGetSpasmFilterFunc func = new CGetSpasmFilterFunc();
                CSpasmFilter filterParam = (CSpasmFilter)func.ExecuteFunctionality(new List<Object>());
                return filterParam;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The filter object is the only entry, at index 0, and is not checked here. There is no
        /// try wrapper, but exceptions propagate the same way as in the wrapped methods.
        /// </summary>
        public void SetSpasmParameters(CSpasmFilter filterParam)
        {
            List<Object> args;
            args = new List<Object>();
            args.Add(filterParam);
            CSetSpasmFilterFunc func = new CSetSpasmFilterFunc();

            func.ExecuteFunctionality(args);
        }
        #endregion
        #region Control managment

        public Int32 GetControlType()
        {
            try
            {
                CGetControlTypeFunc func = new CGetControlTypeFunc();
                // Unboxing to Int32 needs a boxed Int32 exactly. A null result or a different
                // numeric type such as a boxed Int64 throws instead of converting.
                return (Int32)func.ExecuteFunctionality(new List<Object>());
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CQuickStatus GetQuickStatus()
        {
            try
            {
                CGetQuickStatusFunc func = new CGetQuickStatusFunc();
                return (CQuickStatus)func.ExecuteFunctionality(new List<Object>());
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SetActuatorPID(UInt32 address, Single P, Single I, Single D)
        {
            List<Object> args;
            args = new List<Object>();
            // The list is positional, so the order address, P, I, D is all that ties each value to
            // its meaning. Swapping two Add calls still compiles but sends different gains.
            args.Add(address);
            args.Add(P);
            args.Add(I);
            args.Add(D);
            CSetActuatorPIDFunc func = new CSetActuatorPIDFunc();

            func.ExecuteFunctionality(args);
        }

        public void SetFrameType(Int32 type)
        {
            List<Object> args;
            args = new List<Object>();
            args.Add(type);
            CSetFrameTypeFunc func = new CSetFrameTypeFunc();

            func.ExecuteFunctionality(args);
        }

        public void SetPIDFilter(System.UInt32 address, Single command, Single derivative, Single error)
        {
            List<Object> args;
            args = new List<Object>();
            // Same positional rule as SetActuatorPID: address first, then command, derivative and
            // error. All three Single values share a type, so a mix-up is not caught by the
            // compiler.
            args.Add(address);
            args.Add(command);
            args.Add(derivative);
            args.Add(error);
            CSetPIDFilterFunc func = new CSetPIDFilterFunc();

            func.ExecuteFunctionality(args);
        }

        public void SetGainTorqueSensor(System.UInt32 address, Single gain)
        {
            List<Object> args;
            args = new List<Object>();
            // Two entries, address then gain.
            args.Add(address);
            args.Add(gain);
            CSetGainTorqueSensorFunc func = new CSetGainTorqueSensorFunc();

            func.ExecuteFunctionality(args);
        }

        public void SetAngularControl()
        {
            // Takes no arguments, so an empty list is passed; SetCartesianControl below does the
            // same with its own functionality.
            List<Object> args = new List<object>();
            CSetAngularControlFunc func = new CSetAngularControlFunc();

            func.ExecuteFunctionality(args);
        }

        public void SetCartesianControl()
        {
            List<Object> args = new List<object>();
            CSetCartesianControlFunc func = new CSetCartesianControlFunc();

            func.ExecuteFunctionality(args);
        }

        public void StartControlAPI()
        {
            try
            {
                // The start and stop pairs that follow each use their own functionality class,
                // pass no arguments and return nothing. Any failure comes back only as an
                // exception.
                CStartControlAPIFunc func = new CStartControlAPIFunc();

                func.ExecuteFunctionality(new List<Object>());
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void StopControlAPI()
        {
            try
            {
                CStopControlAPIFunc func = new CStopControlAPIFunc();

                func.ExecuteFunctionality(new List<Object>());
            }
            catch (CJACOOfflineException jex)
            {
                // Only CJACOOfflineException is caught here. It is logged with an internal error
                // naming the method and then thrown again, while any other exception passes up
                // without being logged.
                m_ErrorManager.LogError(new CInternalError("ERROR (CJACOOfflineException) ~ CJacoArm.StopControlAPI()", jex));

                throw jex;
            }
        }

        public void StartForceControl()
        {
            try
            {
                CStartForceControlFunc func = new CStartForceControlFunc();

                func.ExecuteFunctionality(new List<Object>());
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void StopForceControl()
        {
            try
            {
                CStopForceControlFunc func = new CStopForceControlFunc();

                func.ExecuteFunctionality(new List<Object>());
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void StartCurrentLimitation()
        {
            try
            {
                CStartCurrentLimitationFunc func = new CStartCurrentLimitationFunc();

                func.ExecuteFunctionality(new List<Object>());
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void StopCurrentLimitation()
        {
            try
            {
                CStopCurrentLimitationFunc func = new CStopCurrentLimitationFunc();

                func.ExecuteFunctionality(new List<Object>());
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Boolean IsApiInControl()
        {
            try
            {
                CIsAPIInControlFunc func = new CIsAPIInControlFunc();
                // The functionality runs first and its return value is ignored. The answer comes
                // from the communication manager afterwards, and if the functionality throws, that
                // read never happens.
                func.ExecuteFunctionality(new List<Object>());
                return m_CommManager.IsApiInControl();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region Joystick
        public void SendJoystickFunctionality(CJoystickValue joystickValue)
        {
            List<Object> args = new List<object>();
            args.Add(joystickValue);
            CSendJoystickFunc func = new CSendJoystickFunc();

            func.ExecuteFunctionality(args);
        }
        #endregion
        #region Trajectory
        public void SendTrajectoryFunctionnality(CPointsTrajectory PointsTrajectory)
        {
            // Trajectory calls skip the functionality layer and the try wrapper. The points object
            // is handed to the trajectory manager as is, so any validation happens there.
            m_TrajectoryManager.ExecuteTrajectory(PointsTrajectory);
        }

        public void SendBasicTrajectory(CPointsTrajectory PointsTrajectory)
        {
            m_TrajectoryManager.ExecuteBasicTrajectory(PointsTrajectory);
        }

        public CTrajectoryInfo GetActualTrajectoryInfo()
        {
            // Both trajectory queries return the trajectory manager's objects directly, without
            // casting or copying here.
            return m_TrajectoryManager.GetActualTrajectoryInfo();
        }

        public CInfoFIFOTrajectory GetInfoFIFOTrajectory()
        {
            return m_TrajectoryManager.GetInfoFIFOTrajectory();
        }

        public void EraseTrajectories()
        {
            // Goes to the same trajectory manager instance that the send methods use.
            m_TrajectoryManager.EraseTrajectories();
        }

        #endregion
        #region Information
        /// <summary>
        /// Get Cartesian information of the Tool position.
        /// </summary>
        public CCartesianInfo GetPositioningCartesianInfo()
        {
            try
            {
                CGetPositioningCartesianInfo func = new CGetPositioningCartesianInfo();
                // Same pattern as the other getters: an empty argument list, with the result cast
                // to CCartesianInfo.
                CCartesianInfo Info = (CCartesianInfo)func.ExecuteFunctionality(new List<Object>());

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
        public CAngularInfo GetPositioningAngularInfo()
        {
            try
            {
                CGetPositioningAngularInfo func = new CGetPositioningAngularInfo();
                CAngularInfo Info = (CAngularInfo)func.ExecuteFunctionality(new List<Object>());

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
        public CCartesianInfo GetForceCartesianInfo()
        {
            try
            {
                CGetForceCartesianInfo func = new CGetForceCartesianInfo();
                CCartesianInfo Info = (CCartesianInfo)func.ExecuteFunctionality(new List<Object>());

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
        public CAngularInfo GetForceAngularInfo()
        {
            try
            {
                CGetForceAngularInfo func = new CGetForceAngularInfo();
                CAngularInfo Info = (CAngularInfo)func.ExecuteFunctionality(new List<Object>());

                return Info;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CCartesianInfo GetCommandCartesianInfo()
        {
            try
            {
                // The command, force, positioning and current getters differ only in functionality
                // class and cast type. Pairing a functionality with the wrong info type fails at
                // the cast at run time, not at compile time.
                CGetCommandCartesianInfo func = new CGetCommandCartesianInfo();
                CCartesianInfo Info = (CCartesianInfo)func.ExecuteFunctionality(new List<Object>());

                return Info;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CAngularInfo GetCommandAngularInfo()
        {
            try
            {
                CGetCommandAngularInfo func = new CGetCommandAngularInfo();
                CAngularInfo Info = (CAngularInfo)func.ExecuteFunctionality(new List<Object>());

                return Info;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CAngularInfo GetCurrentAngularInfo()
        {
            try
            {
                // Casts to CAngularInfo like the other angular getters; a functionality returning
                // another type makes this line throw.
                CGetCurrentAngularInfo func = new CGetCurrentAngularInfo();
                CAngularInfo Info = (CAngularInfo)func.ExecuteFunctionality(new List<Object>());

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
