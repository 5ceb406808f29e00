/*
 * Wraps the request that sets torque sensor zero values in a functionality object whose
 * constructor builds the delegate that does the work. Run locally, the delegate expects exactly
 * one byte-array argument, optionally records its bytes in Description, sends it through the
 * communication manager and returns that call's Int32 result. Result starts at -1 and is returned
 * unchanged when the local branch does not run.
 */
using System;
using System.Collections.Generic;
using Velribex.API.Jaco.IO.Comm;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Functionality;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    internal class CSetZeroTorqueSensorFunc : CAbstractFunc
    {
        internal const String Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const String Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const Int32 LOCAL_PARAM_QUANTITY = 1;
        public const Int32 REMOTE_PARAM_QUANTITY = 2;
        // message param
        public const Int32 PARAM_PRODUCT_JACO = 0;
        public const Int32 PARAM_REMOTE_DATA = 1;
        public const Int32 PARAM_LOCAL_DATA = 0; 

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public CSetZeroTorqueSensorFunc()
            : base()
        {
            ExecuteFunctionality execFunc = null;

            // Tags the object with its functionality type before the delegate is built.
            m_Type = DLL.Data.Jaco.CJacoStructures.FunctionalityType.SetZeroTorqueSensors;

            if (execFunc == null)
            {
                execFunc = delegate(List<Object> param)
                {
                    Int32 Result = -1;
                    // The flag is read when the delegate runs, not when it is built, so a value
                    // set after construction still selects the branch.
                    if (!m_IsControlRemote)
                    {
                        #region Local <param count
                        // Any other count, including zero, throws
                        // CInvalidFunctionalityArgumentException, whose message gives the expected
                        // and the provided counts.
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // The length check only controls the description. With {1,2,3,4} it
                            // appends "Param : [1 , 2 , 3 , 4]\n", while arrays of other lengths
                            // skip the text but are still sent below. A non-byte[] argument throws
                            // InvalidCastException here.
                            if (((byte[])param[PARAM_LOCAL_DATA]).Length == 4)
                            {
                                Description += "Param : [" + ((byte[])param[0])[0] + " , " + ((byte[])param[0])[1] + " , " + ((byte[])param[0])[2] + " , " + ((byte[])param[0])[3] + "]\n";
                            }
                            // Result takes the communication call's return value unchanged.
                            Result =  m_CommManager.SetZeroTorqueSensor((byte[])param[PARAM_LOCAL_DATA]);
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SetZeroTorqueSensors require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                        #endregion
                    }


                    return Result;
                       
                };
            }

            this.Functionality = execFunc;

        }
        #endregion
    }
}
