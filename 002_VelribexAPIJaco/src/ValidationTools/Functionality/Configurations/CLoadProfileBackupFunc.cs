/*
 * Restores a saved profile by running three deserialization functionalities in a fixed order:
 * client configuration, control mapping charts, then protection zones. Each receives the same
 * argument list. In remote mode it expects the product object and the profile name, marks each
 * sub-functionality as remote and forwards both. In local mode it expects only the name. A wrong
 * argument count or an empty name throws CInvalidFunctionalityArgumentException before any
 * deserialization starts. The delegate built in the constructor becomes Functionality and returns
 * a new, empty object.
 */
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Path;
using Velribex.DLL.Data.Util;
using Velribex.DLL.TcpConnector;
using Velribex.DLL.Tools.Serialization;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    internal class CLoadProfileBackupFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Param

        /// <summary>
        /// Remote mode needs one more argument than local mode: the product comes first, ahead of
        /// the profile name.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 1;
        public const int REMOTE_PARAM_QUANTITY = 2;

        public const int PARAM_LOCAL_PROFILE_NAME = 0;

        /// <summary>
        /// In remote mode index 0 holds the product and index 1 holds the name. In local mode the
        /// name is at index 0.
        /// </summary>
        public const int PARAM_REMOTE_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_PROFILE_NAME = 1;

        #endregion

        #region Constructor

        public CLoadProfileBackupFunc()
        {
            ExecuteFunctionality prog = null;
            this.m_Type = CJacoStructures.FunctionalityType.LoadProfileBackup;

            if (prog == null)
            {
                // The delegate captures this, so it reads the current remote flag and appends to
                // the shared Description each time it runs, not once at construction.
                prog = delegate(List<object> param)
                {
                    List<object> temp = new List<Object>();
                    // Each run creates fresh sub-functionality instances, so the remote flags set
                    // below last only for that run.
                    CDeserializeClientConfigFunc deserializaClientConfiguration = new CDeserializeClientConfigFunc();
                    CDeserializeMappingFunc deserializationControlMappgins = new CDeserializeMappingFunc();
                    CDeserializeProtectionZonesFunc deserializationProtectionZone = new CDeserializeProtectionZonesFunc();

                    if (this.m_IsControlRemote)
                    {

                        deserializaClientConfiguration.IsControlRemote = true;
                        deserializationControlMappgins.IsControlRemote = true;
                        deserializationProtectionZone.IsControlRemote = true;

                        // The count must match exactly: a remote call with one argument throws at
                        // the else branch below.
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // The product and the name are copied into a new list in their
                            // original order, so the sub-functionalities see the same layout this
                            // delegate was given.
                            temp.Add(param[PARAM_REMOTE_PRODUCT_JACO]);
                            temp.Add(param[PARAM_REMOTE_PROFILE_NAME]);
                            // The name is cast directly. A non-string argument throws
                            // InvalidCastException, and a null one throws NullReferenceException
                            // on Equals. An empty name first appends "No Param" to Description,
                            // then throws.
                            if (((String)param[1]).Equals(""))
                            {
                                this.Description += "No Param\n";
                                throw new CInvalidFunctionalityArgumentException("The profile name must not be empty.");
                            }

                            // Description grows with each run because it is appended to, never
                            // reset here.
                            this.Description += "Params : " + "[string]( " + (String)param[1] + " )\n";

                            // The pauses of 100, 500 and 100 milliseconds add at least 700
                            // milliseconds to every successful load. An exception from any step
                            // stops the later steps.
                            deserializaClientConfiguration.ExecuteFunctionality(temp);
                            Thread.Sleep(100);
                            deserializationControlMappgins.ExecuteFunctionality(temp);
                            Thread.Sleep(500);
                            deserializationProtectionZone.ExecuteFunctionality(temp);
                            Thread.Sleep(100);
                        }
                        else
                        {
                            // For example, a remote call with three arguments produces "...require
                            // 2 parameter but you provided 3".
                            throw new CInvalidFunctionalityArgumentException("The functionality LoadProfileBackup require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // In local mode the sub-functionalities receive a one-element list
                            // holding only the name.
                            temp.Add(param[PARAM_LOCAL_PROFILE_NAME]);
                            if (((String)param[0]).Equals(""))
                            {
                                this.Description += "No Param\n";
                                throw new CInvalidFunctionalityArgumentException("The profile name must not be empty.");
                            }
                            // The name is appended to Description only after the empty check
                            // passes.
                            this.Description += "Params : " + "[string]( " + (String)param[0] + " )\n";

                            deserializaClientConfiguration.ExecuteFunctionality(temp);
                            Thread.Sleep(100);
                            deserializationControlMappgins.ExecuteFunctionality(temp);
                            Thread.Sleep(500);
                            deserializationProtectionZone.ExecuteFunctionality(temp);
                            Thread.Sleep(100);
                        }
                        else
                        {
                            // For example, a local call with no arguments reports that 1 parameter
                            // was required and 0 were provided.
                            throw new CInvalidFunctionalityArgumentException("The functionality LoadProfileBackup require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }

                    // The return value carries no data: success means no exception was thrown here
                    // or in the three sub-functionalities.
                    return new Object();
                };
            }

            // Setting Functionality is the only effect the constructor has beyond the type, so the
            // load runs only when that delegate is invoked.
            this.Functionality = prog;
        }

        #endregion
    }
}
