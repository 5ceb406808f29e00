/*
 * Three configuration functionalities built on CAbstractFunc. One sends a set of control mapping
 * charts to the arm, either as a TCP command carrying the caller's product handles or through the
 * local communication manager. Another loads a saved mapping from a binary file, taken from a
 * named profile folder or the default mapping folder, and pushes it through a fresh instance of
 * the first, passing on its remote flag. The third writes a profile backup by running the
 * client-config, mapping and protection-zone serializers in sequence with pauses between them.
 * Each one checks the parameter count for its mode and throws
 * CInvalidFunctionalityArgumentException on a mismatch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velribex.DLL.Data.Util;
using Velribex.DLL.CommData.Product;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Tools.Serialization;
using Velribex.DLL.Data;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using System.Threading;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.DLL.Data.Path;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    /// <summary>
    /// Class with all correct protected members.
    /// </summary>
    internal class CSetControlMappingChartsFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Parameter layouts: locally the list holds just the CControlMappingCharts; remotely it
        /// holds the CProductJaco at index 0 and the mapping at index 1.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 1;

        public const int REMOTE_PARAM_QUANTITY = 2;
        public const int PARAM_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_MAPPING = 1;

        public const int PARAM_LOCAL_MAPPING = 0;

        public CSetControlMappingChartsFunc() { 
            ExecuteFunctionality functionalityContainer = null;
            m_Type = CJacoStructures.FunctionalityType.SetControlMappingCharts;
            if (functionalityContainer == null)
            {
                functionalityContainer = (List<Object> param) =>
                {
                    int errorCode = -1;
                    // The flag is read when the delegate runs, not when it is built, so
                    // IsControlRemote may be set at any time before ExecuteFunctionality.
                    if (m_IsControlRemote)
                    {
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            var productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                            // The command is addressed with the read and write handles copied from
                            // the product passed in by the caller.
                            CSetControlMappingChartsSwCmd cmd = new CSetControlMappingChartsSwCmd { Product = { HandleRead = productJaco.HandleRead, HandleWrite = productJaco.HandleWrite } };
                            cmd.ControlMappingCharts = (CControlMappingCharts)param[PARAM_REMOTE_MAPPING];
                            // ReadingDelay is fixed at 500 for every remote call of this command.
                            cmd.ReadingDelay = (int) 500;
			                // The reply is cast back to the same command type, and its ErrorCode
			                // becomes the return value.
			                CSetControlMappingChartsSwCmd cmdRecv = (CSetControlMappingChartsSwCmd)m_TcpConnector.SendCommand(cmd);
                            errorCode = cmdRecv.ErrorCode;
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SetControlMappingCharts require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            m_Description = m_Description + "Params : [CControlMappingCharts]( ActualControlMapping = " + ((CControlMappingCharts)param[PARAM_LOCAL_MAPPING]).ActualControlMapping + " )\n";
                            // The local path returns the communication manager's result directly
                            // instead of going through errorCode.
                            return m_CommManager.SetControlMappingCharts((CControlMappingCharts)param[PARAM_LOCAL_MAPPING]);
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SetClientConfig require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    return errorCode;
                };
            }
            this.Functionality = functionalityContainer;
        }
    }

    /// <summary>
    /// Class with all correct protected members.
    /// </summary>
    internal class CDeserializeMappingFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Accepted counts are zero (default mapping) or one (profile name) locally, and one
        /// (product only) or two (product, then profile name) remotely.
        /// </summary>
        public const int LOCAL_PARAM_NONAME_QUANTITY = 0;
        public const int LOCAL_PARAM_WITHNAME_QUANTITY = 1;

        public const int REMOTE_PARAM_NONAME_QUANTITY   = 1;
        public const int REMOTE_PARAM_WITHNAME_QUANTITY = 2;
        public const int PARAM_LOCAL_PROFILE_NAME = 0;
        public const int PARAM_REMOTE_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_PROFILE_NAME = 1;

        public CDeserializeMappingFunc() { 
            ExecuteFunctionality functionalityContainer = null;
            m_Type = CJacoStructures.FunctionalityType.DeserializeControlMappingCharts;
            if (functionalityContainer == null)
            {
                functionalityContainer = (List<Object> param) =>
                {
                    // A new setter is built on each run; its remote flag is set below to match
                    // this instance's flag.
                    CSetControlMappingChartsFunc SetControlMappingChartsFunc = new CSetControlMappingChartsFunc();
                    List<Object> param2 = new List<Object>();
                    CControlMappingCharts mapping;
                    if(m_IsControlRemote)
                    {
                        SetControlMappingChartsFunc.IsControlRemote = true;
                        // The product is copied first so that param2 ends up as [product, mapping]
                        // in remote mode, the layout the setter expects. With an empty list
                        // nothing is copied here, and the count checks below then throw.
                        if (param.Count > PARAM_REMOTE_PRODUCT_JACO)
                        {
                            param2.Add(param[PARAM_REMOTE_PRODUCT_JACO]);
                        }
                        if (param.Count == REMOTE_PARAM_WITHNAME_QUANTITY)
                        {
                            this.m_Description = m_Description + "Params : [string]( " + ((string)param[PARAM_REMOTE_PROFILE_NAME])  + " )\n";
                            // An empty profile name is rejected before any file is read; the name
                            // is recorded in the description just before this check.
                            if(((string)param[PARAM_REMOTE_PROFILE_NAME]).Equals(""))
                            {
                                throw new CInvalidFunctionalityArgumentException();
                            }
                            // Reads MappingCharts.bin from the profile folder, after
                            // GetProfilePath has confirmed that the name stays inside the profiles
                            // folder.
                            mapping = (CControlMappingCharts)CSerializationToolkit.DeserializeBinaryToObject(GetProfilePath((string)param[PARAM_REMOTE_PROFILE_NAME]), "MappingCharts.bin");
                        }
                        else if (param.Count == REMOTE_PARAM_NONAME_QUANTITY)
                        {
                            m_Description += "No param\n";
                            // Without a profile name, the mapping comes from the default API
                            // mapping folder under the same file name.
                            mapping = (CControlMappingCharts)CSerializationToolkit.DeserializeBinaryToObject(PathCatalog.BASE_JACOAPI_MAPPING_PATH, "MappingCharts.bin");
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality DeserializeControlMappingCharts require " + REMOTE_PARAM_NONAME_QUANTITY + " or " + REMOTE_PARAM_WITHNAME_QUANTITY + " parameters but you provided "+ param.Count);
                        }
                    }
                    else
                    {
                        SetControlMappingChartsFunc.IsControlRemote = false;
                        if (param.Count == LOCAL_PARAM_WITHNAME_QUANTITY)
                        {
                            this.m_Description = m_Description + "Params : [string]( " + ((string)param[PARAM_LOCAL_PROFILE_NAME])  + " )\n";
                            if(((string)param[PARAM_LOCAL_PROFILE_NAME]).Equals(""))
                            {
                                throw new CInvalidFunctionalityArgumentException();
                            }
                            mapping = (CControlMappingCharts)CSerializationToolkit.DeserializeBinaryToObject(GetProfilePath((string)param[PARAM_LOCAL_PROFILE_NAME]), "MappingCharts.bin");
                        }
                        else if (param.Count == LOCAL_PARAM_NONAME_QUANTITY)
                        {
                            m_Description += "No param\n";
                            mapping = (CControlMappingCharts)CSerializationToolkit.DeserializeBinaryToObject(PathCatalog.BASE_JACOAPI_MAPPING_PATH, "MappingCharts.bin");
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality DeserializeControlMappingCharts require " + LOCAL_PARAM_NONAME_QUANTITY + " or " + LOCAL_PARAM_WITHNAME_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    // Any exception from the setter propagates out of this delegate; on success
                    // its return value is discarded and a plain object is returned.
                    param2.Add(mapping);
                    SetControlMappingChartsFunc.ExecuteFunctionality(param2);
                    return new object();
                };
            }
            this.Functionality = functionalityContainer;
        }

        /// <summary>
        /// Confirms that combining the profiles folder with a caller-given name lands strictly
        /// inside that folder. Both paths are made absolute, the base gets a trailing separator,
        /// and the candidate must be longer than the base and start with it, ignoring case. With a
        /// base of C:\Jaco\Profiles, "Home" gives C:\Jaco\Profiles\Home and passes. "..\Other"
        /// resolves to C:\Jaco\Other, and a rooted name such as D:\x replaces the base in
        /// Path.Combine, so both fail the prefix test and throw.
        /// </summary>
        private static string GetProfilePath(string profileName)
        {
            string basePath = PathCatalog.BASE_JACOAPI_PROFILES_PATH;
            // A null or empty base falls back to the current directory for this comparison.
            string baseFullPath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            if (!baseFullPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                // Without the trailing separator, a sibling folder such as Profiles2 would pass
                // the prefix test against Profiles.
                baseFullPath += System.IO.Path.DirectorySeparatorChar;
            }
            string profileFullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, profileName));
            // A name such as ".\" resolves to exactly the base including its separator: StartsWith
            // alone would accept it, but the length test rejects it.
            if (profileFullPath.Length <= baseFullPath.Length || !profileFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new CInvalidFunctionalityArgumentException("The profile name must designate a folder inside the profiles folder.");
            }
            // Returns the combined path as given, not the normalized full path used for the check.
            return System.IO.Path.Combine(basePath, profileName);
        }
    }
    /// <summary>
    /// Class with all correct protected members.
    /// </summary>
    internal class CCreateProfileBackupFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Locally the list holds only the profile name; remotely the product comes first and the
        /// name second.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY	= 1;

        public const int REMOTE_PARAM_QUANTITY	= 2;
        public const int PARAM_LOCAL_PROFILE_NAME	= 0;
        public const int PARAM_REMOTE_PRODUCT_JACO	= 0;
        public const int PARAM_REMOTE_PROFILE_NAME	= 1;

        public CCreateProfileBackupFunc() { 
            ExecuteFunctionality functionalityContainer = null;
            m_Type = CJacoStructures.FunctionalityType.CreateProfileBackup;
            if (functionalityContainer == null)
            {
                functionalityContainer = (List<Object> param) =>
                {
                    // Fresh serializer instances are built on each run, and all of them receive
                    // the same param2, so they see the same product and profile name.
                    CSerializeClientConfigFunc SerializeClientConfigFunc = new CSerializeClientConfigFunc();
                    CSerializeMappingFunc SerializeMappingFunc = new CSerializeMappingFunc();
                    CSerializeProtectionZonesFunc SerializeProtectionZonesFunc = new CSerializeProtectionZonesFunc();
                    List<Object> param2 = new List<Object>();
                    if (m_IsControlRemote)
                    {
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            param2.Add(param[PARAM_REMOTE_PRODUCT_JACO]);
                            param2.Add(param[PARAM_REMOTE_PROFILE_NAME]);
                            this.m_Description = m_Description + "Params : [string]( " + ((string)param[PARAM_REMOTE_PROFILE_NAME]) + " )\n";
                            // The name is checked after param2 is filled but before any serializer
                            // runs, so an empty name leaves nothing serialized.
                            if (((string)param[PARAM_REMOTE_PROFILE_NAME]).Equals(""))
                            {
                                throw new CInvalidFunctionalityArgumentException("The profile name must not be empty.");
                            }
                            SerializeClientConfigFunc.IsControlRemote = true;
                            SerializeMappingFunc.IsControlRemote = true;
                            SerializeProtectionZonesFunc.IsControlRemote = true;
                            // Runs client config, mapping, then protection zones, with pauses of
                            // 100, 500 and 100 ms. ExecuteFunctionality rethrows failures, so an
                            // error in one step skips the later steps and does not undo the
                            // earlier ones.
                            SerializeClientConfigFunc.ExecuteFunctionality(param2);
                            Thread.Sleep(100);
                            SerializeMappingFunc.ExecuteFunctionality(param2);
                            Thread.Sleep(500);
                            SerializeProtectionZonesFunc.ExecuteFunctionality(param2);
                            Thread.Sleep(100);
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality CreateProfileBackup require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        // Here the remote flags are cleared before the count check, while the
                        // remote branch sets them only after validation; either way they take
                        // effect only in the calls below.
                        SerializeClientConfigFunc.IsControlRemote = false;
                        SerializeMappingFunc.IsControlRemote = false;
                        SerializeProtectionZonesFunc.IsControlRemote = false;
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            param2.Add(param[PARAM_LOCAL_PROFILE_NAME]);
                            this.m_Description = m_Description + "Params : [string]( " + ((string)param[PARAM_LOCAL_PROFILE_NAME]) + " )\n";
                            if (((string)param[PARAM_LOCAL_PROFILE_NAME]).Equals(""))
                            {
                                throw new CInvalidFunctionalityArgumentException("The profile name must not be empty.");
                            }
                            SerializeClientConfigFunc.ExecuteFunctionality(param2);
                            Thread.Sleep(100);
                            SerializeMappingFunc.ExecuteFunctionality(param2);
                            Thread.Sleep(500);
                            SerializeProtectionZonesFunc.ExecuteFunctionality(param2);
                            Thread.Sleep(100);
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality CreateProfileBackup require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                        }

                    }
                    // Returns a plain object, so callers get no per-step result.
                    return new object();
                };
            }
            this.Functionality = functionalityContainer;
        }
    }
}
