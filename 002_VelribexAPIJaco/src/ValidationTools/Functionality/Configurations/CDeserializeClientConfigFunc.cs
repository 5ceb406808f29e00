/*
 * Loads a saved client configuration from a binary file and applies it by handing it to
 * CSetClientConfigFunc. The constructor installs a delegate that picks the file by mode and
 * parameter count: with a profile name it reads ClientConfig.bin from that profile's folder, and
 * without one from the default client-config path. In remote mode the first parameter is the
 * target CProductJaco, which is passed on ahead of the loaded configuration, and the nested
 * functionality is switched to remote as well. Bad counts and empty names throw
 * CInvalidFunctionalityArgumentException before any file is read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Path;
using Velribex.DLL.Tools.Serialization;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    internal class CDeserializeClientConfigFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Param

        /// <summary>
        /// Local mode accepts zero parameters (default file) or one (profile name); remote mode
        /// adds the product in front, giving one or two.
        /// </summary>
        public const int LOCAL_PARAM_NONAME_QUANTITY = 0;
        public const int LOCAL_PARAM_WITHNAME_QUANTITY = 1;

        public const int REMOTE_PARAM_NONAME_QUANTITY = 1;
        public const int REMOTE_PARAM_WITHNAME_QUANTITY = 2;

        /// <summary>
        /// Indexes into the caller's list: locally the name is at 0, while remotely the product
        /// takes 0 and the name moves to 1.
        /// </summary>
        public const int PARAM_LOCAL_PROFILE_NAME = 0;

        public const int PARAM_REMOTE_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_PROFILE_NAME = 1;

        #endregion

        #region Constructor

        public CDeserializeClientConfigFunc()
        {
            ExecuteFunctionality prog = null;
            this.m_Type = CJacoStructures.FunctionalityType.DeserializeClientConfiguration;

            if (prog == null)
            {
                prog = delegate(List<object> param)
                {
                    CClientConfigurations cli;
                    CSetClientConfigFunc setCli = new CSetClientConfigFunc();
                    List<object> paramTemp = new List<object>();
                    if (this.m_IsControlRemote)
                    {
                        setCli.IsControlRemote = true;
                        // Guards the index so that an empty remote list reaches the count check
                        // below and throws there, instead of failing on param[0].
                        if (param.Count > PARAM_REMOTE_PRODUCT_JACO)
                        {
                            paramTemp.Add(param[PARAM_REMOTE_PRODUCT_JACO]);
                        }

                        if (param.Count == REMOTE_PARAM_WITHNAME_QUANTITY)
                        {
                            // The name is logged before the empty check. A null name fails on
                            // Equals and a non-string fails on the cast, each with a runtime
                            // exception rather than the argument exception.
                            this.Description += "Params : " + "[string]( " + (String)param[PARAM_REMOTE_PROFILE_NAME] + " )\n";

                            if (((String)param[PARAM_REMOTE_PROFILE_NAME]).Equals(""))
                            {
                                throw new CInvalidFunctionalityArgumentException("Profile name is empty.");
                            }
                            cli = (CClientConfigurations)CSerializationToolkit.DeserializeBinaryToObject(CSerializeMappingFunc.GetProfileFolder((String)param[PARAM_REMOTE_PROFILE_NAME]), "ClientConfig.bin");
                        }
                        else if (param.Count == REMOTE_PARAM_NONAME_QUANTITY)
                        {
                            this.Description += "No param\n";

                            // Uses the same file name as the profile case; only the folder
                            // differs.
                            cli = (CClientConfigurations)CSerializationToolkit.DeserializeBinaryToObject(PathCatalog.BASE_JACOAPI_CLIENTCONFIG_PATH, "ClientConfig.bin");
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality DeserializeClientConfig require " + REMOTE_PARAM_NONAME_QUANTITY + " or " + REMOTE_PARAM_WITHNAME_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        setCli.IsControlRemote = false;

                        if (param.Count == LOCAL_PARAM_WITHNAME_QUANTITY)
                        {
                            this.Description += "Params : " + "[string]( " + (String)param[PARAM_LOCAL_PROFILE_NAME] + " )\n";

                            if (((String)param[PARAM_LOCAL_PROFILE_NAME]).Equals(""))
                            {
                                throw new CInvalidFunctionalityArgumentException("Profile name is empty.");
                            }
                            cli = (CClientConfigurations)CSerializationToolkit.DeserializeBinaryToObject(CSerializeMappingFunc.GetProfileFolder((String)param[PARAM_LOCAL_PROFILE_NAME]), "ClientConfig.bin");
                        }
                        else if (param.Count == LOCAL_PARAM_NONAME_QUANTITY)
                        {
                            this.Description += "No param\n";

                            cli = (CClientConfigurations)CSerializationToolkit.DeserializeBinaryToObject(PathCatalog.BASE_JACOAPI_CLIENTCONFIG_PATH, "ClientConfig.bin");
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality DeserializeClientConfig require " + LOCAL_PARAM_NONAME_QUANTITY + " or " + LOCAL_PARAM_WITHNAME_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }

                    // Example: remote [jaco, "Home"] builds [jaco, config] for a remote
                    // CSetClientConfigFunc, while local ["Home"] builds just [config].
                    paramTemp.Add(cli);
                    setCli.ExecuteFunctionality(paramTemp);
                    // The loaded configuration is not returned. It takes effect only through
                    // CSetClientConfigFunc, and callers get an empty placeholder object.
                    return new Object();
                };
            }

            this.Functionality = prog;
        }

        #endregion
    }
}
