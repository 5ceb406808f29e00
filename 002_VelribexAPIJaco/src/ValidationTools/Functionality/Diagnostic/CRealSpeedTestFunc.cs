/*
 * Runs the communication manager's RealSpeedTest and returns its result. It ignores both the
 * argument list and the remote flag and never checks the argument count.
 */
using System.Collections.Generic;
using Velribex.DLL.Data.Jaco;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic
{
    /// <summary>
    /// Class containing the delegate implementing the 
    /// functionality RealSpeedTest
    /// </summary>
    internal class CRealSpeedTestFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Default constructor responsible of the initialization.
        /// </summary>
        public CRealSpeedTestFunc()
        {
            ExecuteFunctionality prog = null;
            this.m_Type = CJacoStructures.FunctionalityType.GetRealSpeedTest;

            if (prog == null)
            {
                prog = delegate(List<object> param)
                {
                    // "No param" is appended on every run, whatever arguments were passed.
                    this.Description += "No param\n";
                    return this.m_CommManager.RealSpeedTest();
                };
            }

            this.Functionality = prog;
        }
    }
}
