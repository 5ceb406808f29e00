/*
 * Fetches the current control mapping charts through CGetControlMappingChartsFunc and saves them
 * in binary form as "MappingCharts.bin". With a profile name, the file goes in that profile's
 * folder. Without one, it goes in the base mapping path. Remote mode takes the product first and
 * an optional name second, and forwards only the product to the getter. Local mode takes only the
 * optional name. The mapping is always read before the name is checked or the exact count is
 * confirmed. GetProfileFolder keeps profile folders inside the profiles base path.
 */
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Path;
using Velribex.DLL.Data.Util;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Tools.Serialization;
using System;
using System.Collections.Generic;
using System.IO;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    internal class CSerializeMappingFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Param

        /// <summary>
        /// Local mode accepts zero or one argument. Remote mode accepts one or two, with the
        /// product at index 0.
        /// </summary>
        public const int LOCAL_PARAM_NONAME_QUANTITY = 0;
        public const int LOCAL_PARAM_WITHNAME_QUANTITY = 1;

        public const int REMOTE_PARAM_NONAME_QUANTITY = 1;
        public const int REMOTE_PARAM_WITHNAME_QUANTITY = 2;

        public const int PARAM_LOCAL_PROFILE_NAME = 0;

        public const int PARAM_REMOTE_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_PROFILE_NAME = 1;

        #endregion

        #region Constructor

        public CSerializeMappingFunc()
        {
            ExecuteFunctionality prog = null;
            this.m_Type = CJacoStructures.FunctionalityType.SerializeControlMappingCharts;

            if (prog == null)
            {
                prog = delegate(List<object> param)
                {
                    // This placeholder is overwritten by the getter's result before any file is
                    // written.
                    CControlMappingCharts cm = new CControlMappingCharts();
                    CGetControlMappingChartsFunc getCm = new CGetControlMappingChartsFunc();
                    if (this.m_IsControlRemote)
                    {
                        getCm.IsControlRemote = true;
                        List<object> paramTemp = new List<object>();
                        // This check only guarantees an argument exists at index 0. More than two
                        // arguments reach the final else, after the getter has already run.
                        if (param.Count < REMOTE_PARAM_NONAME_QUANTITY)
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SerializeControlMappingCharts require " + REMOTE_PARAM_NONAME_QUANTITY + " or " + REMOTE_PARAM_WITHNAME_QUANTITY + " parameters but you provided " + param.Count);
                        }
                        // The getter receives a new list holding only the product.
                        paramTemp.Add(param[PARAM_REMOTE_PRODUCT_JACO]);
                        // A getter result that is not a CControlMappingCharts throws
                        // InvalidCastException on this cast.
                        cm = (CControlMappingCharts)getCm.ExecuteFunctionality(paramTemp);

                        if (param.Count == REMOTE_PARAM_WITHNAME_QUANTITY)
                        {
                            // The name is recorded in Description before it is validated, so an
                            // empty name is logged as "Params : [string](  )" and then rejected.
                            this.Description += "Params : " + "[string]( " + (String)param[1] + " )\n";

                            if (((String)param[1]).Equals(""))
                            {
                                throw new CInvalidFunctionalityArgumentException("Profile name is empty.");
                            }
                            // GetProfileFolder throws before serialization if the name resolves
                            // outside the profiles base.
                            CSerializationToolkit.SerializeObjectToBinary(cm, GetProfileFolder((String)param[1]), "MappingCharts.bin");
                        }
                        else if (param.Count == REMOTE_PARAM_NONAME_QUANTITY)
                        {
                            this.Description += "No param\n";

                            // With no name, the file is written to the fixed mapping path,
                            // replacing any earlier default save.
                            CSerializationToolkit.SerializeObjectToBinary(cm, PathCatalog.BASE_JACOAPI_MAPPING_PATH, "MappingCharts.bin");
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SerializeControlMappingCharts require " + REMOTE_PARAM_NONAME_QUANTITY + " or " +REMOTE_PARAM_WITHNAME_QUANTITY+ " parameters but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        // Local mode calls the getter with an empty list before checking how many
                        // arguments were given.
                        cm = (CControlMappingCharts)getCm.ExecuteFunctionality(new List<object>());
                        if (param.Count == LOCAL_PARAM_WITHNAME_QUANTITY)
                        {
                            this.Description += "Params : " + "[string]( " + (String)param[0] + " )\n";

                            if (((String)param[0]).Equals(""))
                            {
                                throw new CInvalidFunctionalityArgumentException("Profile name is empty.");
                            }
                            CSerializationToolkit.SerializeObjectToBinary(cm, GetProfileFolder((String)param[0]), "MappingCharts.bin");
                        }
                        else if (param.Count == LOCAL_PARAM_NONAME_QUANTITY)
                        {
                            this.Description += "No param\n";
                            CSerializationToolkit.SerializeObjectToBinary(cm, PathCatalog.BASE_JACOAPI_MAPPING_PATH, "MappingCharts.bin");
                        }
                        else
                        {
                            // For example, three local arguments produce "...require 0 or 1
                            // parameters but you provided 3".
                            throw new CInvalidFunctionalityArgumentException("The functionality SerializeControlMappingCharts require " + LOCAL_PARAM_NONAME_QUANTITY + " or " + LOCAL_PARAM_WITHNAME_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    
                    return new Object();
                };
            }

            this.Functionality = prog;
        }

        #endregion

        /// <summary>
        /// Accepts a name only if its fully resolved folder lies under the profiles base. For
        /// example, with a base of Profiles, "Arm" passes and "..\Arm" fails, because the latter
        /// resolves beside the base. The check ignores case and requires a separator after the
        /// base, so a sibling such as ProfilesB is refused.
        /// </summary>
        internal static string GetProfileFolder(string profileName)
        {
            string folder = Path.Combine(PathCatalog.BASE_JACOAPI_PROFILES_PATH, profileName);
            // Appending "." and resolving, then trimming and re-adding a single separator, gives
            // the same prefix whether or not the configured base ends with a separator.
            string baseFull = Path.GetFullPath(Path.Combine(PathCatalog.BASE_JACOAPI_PROFILES_PATH, ".")).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string folderFull = Path.GetFullPath(folder);
            if (!folderFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new CInvalidFunctionalityArgumentException("Profile name is not valid.");
            }
            // The caller gets the combined path as built, not the resolved form used for the
            // check.
            return folder;
        }
    }
}
