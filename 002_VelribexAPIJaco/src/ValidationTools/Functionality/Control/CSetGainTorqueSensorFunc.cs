/*
 * Wraps setting the gain of one torque sensor as a functionality delegate returning an integer.
 * The delegate takes a sensor address and a gain from a two-item parameter list, records them in
 * the description and passes them to the communication manager, whose result it returns. A list of
 * any other size throws CInvalidFunctionalityArgumentException.
 */
using System;
using System.Collections.Generic;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    internal class CSetGainTorqueSensorFunc : CAbstractFunc
    {
        internal const String Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const String Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const Int32 LOCAL_PARAM_QUANTITY = 2;
        public const Int32 REMOTE_PARAM_QUANTITY = 3;
        // message param
        public const Int32 PARAM_PRODUCT_JACO = 0;
        /// <summary>
        /// PARAM_LOCAL_ADDRESS and PARAM_PRODUCT_JACO share index 0; in the local list, the address
        /// is the item held at that index.
        /// </summary>
        public const Int32 PARAM_LOCAL_ADDRESS = 0;
        public const Int32 PARAM_LOCAL_GAIN = 1;

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public CSetGainTorqueSensorFunc()
            : base()
        {
            ExecuteFunctionality execFunc = null;

            m_Type = DLL.Data.Jaco.CJacoStructures.FunctionalityType.SetGainTorqueSensors;

            if (execFunc == null)
            {
                execFunc = delegate(List<Object> param)
                {
                    // Returns -1 unless the local branch replaces it with the manager's result.
                    Int32 Result = -1;
                    if (!m_IsControlRemote)
                    {
                        #region Local <param count
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // Both items are unboxed with exact types: the address must be a boxed
                            // UInt32 and the gain a boxed Single. Passing (5u, 1.5f) works, but an
                            // int 5 or a double 1.5 throws InvalidCastException before the manager
                            // is called.
                            Description += "Param : [Address: " + (UInt32)param[PARAM_LOCAL_ADDRESS] + " , Gain: " + (Single)param[PARAM_LOCAL_GAIN] + "]\n";
                            Result = m_CommManager.SetGainTorqueSensor((UInt32)param[PARAM_LOCAL_ADDRESS], (Single)param[PARAM_LOCAL_GAIN]);
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SetGainTorqueSensors require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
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
