/*
 * Loads a saved protection-zone list from a binary file and applies it by passing it to the
 * set-protection-zones functionality. The constructor only stores a delegate; the work happens
 * when that delegate runs, and it reads the remote flag at that moment. In remote mode the first
 * parameter is the product, and it is forwarded to the setter ahead of the zone list. An optional
 * profile name picks that profile's folder; otherwise the default protection-zone path is read.
 * The returned object carries no data.
 */
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Path;
using Velribex.DLL.Tools.Serialization;
using System;
using System.Collections.Generic;
namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    internal class CDeserializeProtectionZonesFunc : CAbstractFunc
    {
        #region Constants

        #region Copyright

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #endregion //Copyright

        /// <summary>
        /// Accepted parameter counts: locally zero or one (the profile name), remotely one or two
        /// (the product, then the profile name).
        /// </summary>
        public const int LOCAL_PARAM_NONAME_QUANTITY = 0;

        public const int LOCAL_PARAM_WITHNAME_QUANTITY = 1;

        public const int REMOTE_PARAM_NONAME_QUANTITY = 1;

        public const int REMOTE_PARAM_WITHNAME_QUANTITY = 2;

        public const int PARAM_LOCAL_PROFILE_NAME = 0;

        public const int PARAM_REMOTE_PRODUCT_JACO = 0;

        public const int PARAM_REMOTE_PROFILE_NAME = 1;

        #endregion //Constants

        #region Constructors

        public CDeserializeProtectionZonesFunc()
        {
            this.m_Type = CJacoStructures.FunctionalityType.DeserializeProtectionZones;
            ExecuteFunctionality functionality = null;
            if (functionality == null)
            {
				functionality = (List<Object> parameters) =>
				{
					CZoneList zone;
					CSetProtectionZonesFunc setProtectionZone = new CSetProtectionZonesFunc();
					List<Object> informations = new List<object>();
					// The setter inherits remote mode from this object, so both run on the same
					// path.
					if(m_IsControlRemote)
					{
						setProtectionZone.IsControlRemote = true;
						// The guard forwards the product whenever one is present. With zero
						// parameters, the count checks below then throw.
						if (parameters.Count > PARAM_REMOTE_PRODUCT_JACO)
							informations.Add(parameters[PARAM_REMOTE_PRODUCT_JACO]);

						if (parameters.Count == REMOTE_PARAM_WITHNAME_QUANTITY)
						{
							// Description is appended to, not replaced, so its text grows with
							// every run.
							this.Description += "Params : [string]( " + (string)parameters[PARAM_REMOTE_PROFILE_NAME] + " )\n";

							// An empty profile name throws before any file is read.
							if (((string)parameters[PARAM_REMOTE_PROFILE_NAME]).Equals(""))
								throw new CInvalidFunctionalityArgumentException();

							// Reads ProtectionZones.bin from the named profile's folder. The cast
							// throws if the file holds an object of another type.
							zone = (CZoneList)CSerializationToolkit.DeserializeBinaryToObject(CSerializeMappingFunc.GetProfileFolder((string)parameters[PARAM_REMOTE_PROFILE_NAME]), "ProtectionZones.bin");
						}
						else if (parameters.Count == REMOTE_PARAM_NONAME_QUANTITY)
						{
							this.Description += "No param\n";

							// With no profile name, the file is read from the default
							// protection-zone location.
							zone = (CZoneList)CSerializationToolkit.DeserializeBinaryToObject(PathCatalog.BASE_JACOAPI_PROTECTIONZONE_PATH, "ProtectionZones.bin");
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality DeserializeProtectionZones require " + REMOTE_PARAM_NONAME_QUANTITY + " or " + REMOTE_PARAM_WITHNAME_QUANTITY + " parameters but you provided " + parameters.Count);
					}
					else
					{
						if (parameters.Count == LOCAL_PARAM_WITHNAME_QUANTITY)
						{
							this.Description += "Params : [string]( " + (string)parameters[PARAM_LOCAL_PROFILE_NAME] + " )\n";

							if (((string)parameters[PARAM_LOCAL_PROFILE_NAME]).Equals(""))
								throw new CInvalidFunctionalityArgumentException();

							zone = (CZoneList)CSerializationToolkit.DeserializeBinaryToObject(CSerializeMappingFunc.GetProfileFolder((string)parameters[PARAM_LOCAL_PROFILE_NAME]), "ProtectionZones.bin");
						}
						else if (parameters.Count == LOCAL_PARAM_NONAME_QUANTITY)
						{
							this.Description += "No param\n";

							zone = (CZoneList)CSerializationToolkit.DeserializeBinaryToObject(PathCatalog.BASE_JACOAPI_PROTECTIONZONE_PATH, "ProtectionZones.bin");
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality DeserializeProtectionZones require " + LOCAL_PARAM_NONAME_QUANTITY + " or " + LOCAL_PARAM_WITHNAME_QUANTITY + " parameters but you provided " + parameters.Count);
					}

					// The zone list goes last, so the setter receives [product, zones] remotely
					// and [zones] locally.
					informations.Add(zone);

					// The setter's return value is discarded.
					setProtectionZone.ExecuteFunctionality(informations);
					return new Object();
				};
			}
            this.Functionality = functionality;
        }
		#endregion
    }
}
