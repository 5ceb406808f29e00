/*
 * Saves the arm's protection zones to a binary file named ProtectionZones.bin, either in a profile
 * folder or in the default protection-zone path. The delegate first runs a
 * CGetProtectionZonesFunc, set to remote when this instance is remote, to fetch the CZoneList. It
 * then picks the target folder from the parameter count and hands the list to
 * CSerializationToolkit. Remote calls carry the product first and an optional profile name second;
 * local calls carry only the optional name, and success shows only as the absence of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Tools.Serialization;
using Velribex.DLL.Data.Path;
using System.IO;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    #region CSerializeProtectionZonesFunc class
    /// <summary>Serialize the protection zones</summary>
    /// <remarks>OPTIONAL PARAM :   The last param is the name of the profile.</remarks>
    /// <remarks>
    ///             Local Param:    require 0 or 1 parameter.<br/>
    ///             Remote Param:   require 1 or 2 parameters.<br/>
    /// </remarks>
    internal class CSerializeProtectionZonesFunc : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>Number of parameter required to execute this functionality</summary>
        public const int LOCAL_PARAM_NONAME_QUANTITY     = 0;
        /// <summary>
        /// Remote counts are one above local counts because the remote list carries the product
        /// first; a remote call with a profile name holds 2 items, the local equivalent holds 1.
        /// </summary>
        public const int LOCAL_PARAM_WITHNAME_QUANTITY   = 1;
        public const int REMOTE_PARAM_NONAME_QUANTITY    = 1;
        public const int REMOTE_PARAM_WITHNAME_QUANTITY  = 2;

        /// <summary>Parameter ID use to create the list</summary>
        public const int PARAM_LOCAL_PROFILE_NAME        = 0;
        /// <summary>
        /// The profile name sits at index 0 locally and at index 1 remotely, after the product.
        /// </summary>
        public const int PARAM_REMOTE_PRODUCT_JACO       = 0;
        public const int PARAM_REMOTE_PROFILE_NAME       = 1;

        public CSerializeProtectionZonesFunc()
        {
            
            m_Type = CJacoStructures.FunctionalityType.SerializeProtectionZones;
            ExecuteFunctionality func = delegate(List<object> param)
            {
                CGetProtectionZonesFunc getProtectionZonesFunc = new CGetProtectionZonesFunc();
                CZoneList ZoneList = new CZoneList();

                // ** CASE: operation is done remotely on Jaco arm **
                if( IsControlRemote )
                {
                    // Puts the nested call on its remote path so it works from the product passed
                    // to it below rather than a direct call.
                    getProtectionZonesFunc.IsControlRemote = true;

                    List<object> getProtectionZonesFuncParam = new List<object>();
                    // Guards the param[0] read on the next lines so an empty list fails with a
                    // clear message; counts above 2 pass this check and are rejected further down,
                    // after the zones have been fetched.
                    if(param.Count < REMOTE_PARAM_NONAME_QUANTITY)
                    {
                        throw new CInvalidFunctionalityArgumentException("The functionality SerializeProtectionZones require " + REMOTE_PARAM_NONAME_QUANTITY + " or " + REMOTE_PARAM_WITHNAME_QUANTITY + " parameters but you provided " + param.Count);
                    }
                    // Only the product is forwarded; the profile name, if present, is used only to
                    // choose the output folder.
                    getProtectionZonesFuncParam.Add(param[PARAM_REMOTE_PRODUCT_JACO]);
                    ZoneList = (CZoneList)getProtectionZonesFunc.ExecuteFunctionality(getProtectionZonesFuncParam);

                    // ** CASE: the Jaco instance has a profile name **
                    if(param.Count == REMOTE_PARAM_WITHNAME_QUANTITY)
                    {

                        Description += "Params : [string]( " + param[PARAM_REMOTE_PROFILE_NAME] + " )\n";

                        // The item is cast to string, so a non-string item throws an invalid cast,
                        // and an empty name is rejected before any file is written.
                        if( ((string)param[PARAM_REMOTE_PROFILE_NAME]).Equals("") )
                        {
                            throw new CInvalidFunctionalityArgumentException("Profile name is empty.");
                        }

                        // The output folder is whatever CSerializeMappingFunc.GetProfileFolder
                        // returns for the given name.
                        CSerializationToolkit.SerializeObjectToBinary(ZoneList, CSerializeMappingFunc.GetProfileFolder((string)param[PARAM_REMOTE_PROFILE_NAME]), "ProtectionZones.bin");

                    // ** CASE: the Jaco instance does not have a profile name **
                    }else if(param.Count == REMOTE_PARAM_NONAME_QUANTITY){

                        Description += "No param\n";
                        CSerializationToolkit.SerializeObjectToBinary(ZoneList, PathCatalog.BASE_JACOAPI_PROTECTIONZONE_PATH, "ProtectionZones.bin");

                    }else{

                        throw new CInvalidFunctionalityArgumentException("The functionality SerializeProtectionZones require " + REMOTE_PARAM_NONAME_QUANTITY + " or " + REMOTE_PARAM_WITHNAME_QUANTITY + " parameters but you provided " + param.Count);

                    }

                // ** CASE: operation is done locally on the server using direct call to the dll. **
                }else{

                    // Locally the zones are fetched with an empty list before the count is
                    // checked, so a call with two or more parameters still reads the zones and
                    // then throws below.
                    ZoneList = (CZoneList)getProtectionZonesFunc.ExecuteFunctionality(new List<object>());

                    // ** CASE: the Jaco instance has a profile name **
                    if(param.Count == LOCAL_PARAM_WITHNAME_QUANTITY)
                    {

                        Description += "Params : [string]( " + param[PARAM_LOCAL_PROFILE_NAME] + " )\n";

                        if( ((string)param[PARAM_LOCAL_PROFILE_NAME]).Equals("") )
                        {
                            throw new CInvalidFunctionalityArgumentException("Profile name is empty.");
                        }

                        string path = CSerializeMappingFunc.GetProfileFolder((string)param[PARAM_LOCAL_PROFILE_NAME]);


                        CSerializationToolkit.SerializeObjectToBinary(ZoneList, path, "ProtectionZones.bin");

                    // ** CASE: the Jaco instance does not have a profile name **
                    }else if(param.Count == LOCAL_PARAM_NONAME_QUANTITY){

                        Description += "No param\n";
                        CSerializationToolkit.SerializeObjectToBinary(ZoneList, PathCatalog.BASE_JACOAPI_PROTECTIONZONE_PATH, "ProtectionZones.bin");
                        
                    }else{

                        throw new CInvalidFunctionalityArgumentException("The functionality SerializeProtectionZones require " + LOCAL_PARAM_NONAME_QUANTITY + " or " + LOCAL_PARAM_WITHNAME_QUANTITY + " parameters but you provided " + param.Count);

                    }
                }

                // A new empty object is returned because the delegate must return a value; callers
                // learn of failure only through exceptions.
                return new object();
            };
            
            this.Functionality = func;
        }
    }

    #endregion CSerializeProtectionZonesFunc class
}
