/*
 * Runs remote configuration operations on a Jaco product, and only after the constructor has
 * accepted a password. Every public method follows the same pattern. It packs the CProductJaco,
 * plus a second argument where needed, into a List<Object>. It then creates a new functionality
 * object, sets IsControlRemote to true and calls ExecuteFunctionality, casting the returned object
 * to the method's result type. The order of items in the list is the contract with each
 * functionality: the product is always at index 0, and any extra argument is at index 1.
 */
using System;
using System.Collections.Generic;

// DLL Specific
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.DLL.Data.Jaco.Config;

// API Specific
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Functionality.Configurations;

namespace Velribex.API.Jaco.Configurations
{
    /// <summary>
    /// Jaco Configuration Manager class for a remotely controlled Jaco
    /// </summary>
    public class CJacoConfigurationManagerRemote
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// Error manager obtained only on the success path of the constructor. On a rejected
        /// password the constructor throws, so no instance is ever returned holding a null here.
        /// </summary>
        internal CErrorManager m_ErrorManager = null;

        /// <summary>
        /// Only the success path sets this to true. Because a rejected password throws, every
        /// instance a caller receives holds true, and none of the methods below re-checks it.
        /// </summary>
        internal bool m_IsPasswordCorrect = false;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <exception cref="Velribex.API.Jaco.ValidationTools.Exceptions.CAccessDeniedException" />
        public CJacoConfigurationManagerRemote(Velribex.DLL.SafeGate.CCypherMessage encryptedPass)
        {
            // Validation goes through the object returned by PasswordManager.GetInstance. The
            // encrypted message is passed on as is, without being read or decoded here.
            PasswordManager pwManager = PasswordManager.GetInstance();

            // Reset before the check so the flag reads false unless ValidatePassword succeeds.
            m_IsPasswordCorrect = false;

            if (pwManager.ValidatePassword(encryptedPass))
            {
                m_IsPasswordCorrect = true;

                // Fetched only after validation succeeds, so a rejected password never touches the
                // error manager.
                m_ErrorManager = CErrorManager.GetInstance();
            }
            else
            {
                // Throwing from the constructor means no instance exists for a rejected password.
                // That is why the operations below run with no access check of their own.
                throw new CAccessDeniedException();
            }
        }

        /// <summary>
        /// Gets the gripper information of the Jaco
        /// </summary>
        public CJacoGripper GetJacoGripperInfo(CProductJaco jaco)
        {
            // A new functionality object is built on every call, so text appended to its
            // Description never carries over from an earlier call.
            CGetGripperInfoFunc getGripperInfo = new CGetGripperInfoFunc();
            // IsControlRemote must be set before ExecuteFunctionality runs. The remote form of
            // each functionality expects the product at index 0, which the list below provides.
            getGripperInfo.IsControlRemote = true;

            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            // The result is cast to CJacoGripper. If the functionality returns another type, the
            // cast throws InvalidCastException.
            return (CJacoGripper)getGripperInfo.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Gets the code version of the Jaco
        /// </summary>
        public int[] GetCodeVersion(CProductJaco jaco)
        {
            // A one-item list holding just the product. CGetCodeVersionFunc picks its remote path
            // from this count of 1.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            CGetCodeVersionFunc getCodeVersion = new CGetCodeVersionFunc();
            getCodeVersion.IsControlRemote = true;
            // In remote form the functionality returns the CodeVersion array taken from the reply
            // of a CGetCodeVersionSwCmd sent over TCP.
            return (int[])getCodeVersion.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Sets the protection zones of the Jaco
        /// </summary>
        public void SetProtectionZones(CProductJaco jaco, CZoneList list)
        {
            // Index 0 is the product and index 1 the zone list. In remote mode
            // CSetProtectionZonesFunc requires exactly two items and reads the list from slot 1,
            // so adding a third item makes it throw CInvalidFunctionalityArgumentException.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);
            paramList.Add(list);

            CSetProtectionZonesFunc setProtectionZones = new CSetProtectionZonesFunc();
            setProtectionZones.IsControlRemote = true;
            // The functionality's return value is discarded, so a failure surfaces only as an
            // exception.
            setProtectionZones.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Gets the protection zones of the Jaco
        /// </summary>
        public CZoneList GetProtectionZones(CProductJaco jaco)
        {
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            CGetProtectionZonesFunc getProtectionZones = new CGetProtectionZonesFunc();
            getProtectionZones.IsControlRemote = true;
            // The object returned by the functionality is cast to CZoneList before it is handed
            // back.
            return (CZoneList)getProtectionZones.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Serializes the zone configuration under a profile name
        /// </summary>
        public void SerializeZoneConfiguration(CProductJaco jaco, string ProfileName)
        {
            // This overload adds ProfileName at index 1, giving a two-item list. The overload
            // below sends only the product to the same CSerializeProtectionZonesFunc.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);
            paramList.Add(ProfileName);

            CSerializeProtectionZonesFunc serializeZones = new CSerializeProtectionZonesFunc();
            serializeZones.IsControlRemote = true;
            serializeZones.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Serializes the zone configuration
        /// </summary>
        public void SerializeZoneConfiguration(CProductJaco jaco)
        {
            // Same call as the overload above without a profile name: the list holds only the
            // product.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            CSerializeProtectionZonesFunc serializeZones = new CSerializeProtectionZonesFunc();
            serializeZones.IsControlRemote = true;
            serializeZones.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Deserializes the zone configuration of a profile name
        /// </summary>
        public void DeserializeZoneConfiguration(CProductJaco jaco, string ProfileName)
        {
            // Product first, profile name second. This is the same layout as the serialize
            // overload that takes a name.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);
            paramList.Add(ProfileName);

            CDeserializeProtectionZonesFunc deserializeZones = new CDeserializeProtectionZonesFunc();
            deserializeZones.IsControlRemote = true;
            deserializeZones.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Deserializes the zone configuration
        /// </summary>
        public void DeserializeZoneConfiguration(CProductJaco jaco)
        {
            // Only the product is sent, so the count of 1 is what separates this call from the
            // named overload above.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            CDeserializeProtectionZonesFunc deserializeZones = new CDeserializeProtectionZonesFunc();
            deserializeZones.IsControlRemote = true;
            deserializeZones.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Deletes all the protection zones
        /// </summary>
        public int DeleteAllProtectionsZones(CProductJaco jaco)
        {
            // The result is unboxed directly to int, so the functionality must return a boxed int.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            CDeleteAllProtectionZonesFunc deleteAllZones = new CDeleteAllProtectionZonesFunc();
            deleteAllZones.IsControlRemote = true;
            return (int)deleteAllZones.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Sets the client configurations
        /// </summary>
        public int SetClientConfigurations(CProductJaco jaco, CClientConfigurations cfgClient)
        {
            // Index 1 holds the configurations. In remote mode CSetClientConfigFunc passes them to
            // its CClientConfigurator to fill the outgoing command, then returns the reply's
            // ErrorCode, which is unboxed to int here.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);
            paramList.Add(cfgClient);

            CSetClientConfigFunc setClientConfig = new CSetClientConfigFunc();
            setClientConfig.IsControlRemote = true;
            return (int)setClientConfig.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Gets the client configurations
        /// </summary>
        public CClientConfigurations GetClientConfigurations(CProductJaco jaco)
        {
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            CGetClientConfigFunc getClientConfig = new CGetClientConfigFunc();
            getClientConfig.IsControlRemote = true;
            // The object returned by the functionality is cast to CClientConfigurations before it
            // is returned.
            return (CClientConfigurations)getClientConfig.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Serializes the client configuration under a profile name
        /// </summary>
        public void SerializeClientConfiguration(CProductJaco jaco, string ProfileName)
        {
            // Two-item list, product then profile name, for CSerializeClientConfigFunc.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);
            paramList.Add(ProfileName);

            CSerializeClientConfigFunc serializeClientConfig = new CSerializeClientConfigFunc();
            serializeClientConfig.IsControlRemote = true;
            serializeClientConfig.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Serializes the client configuration
        /// </summary>
        public void SerializeClientConfiguration(CProductJaco jaco)
        {
            // One-item list holding only the product, for the same CSerializeClientConfigFunc as
            // the named overload.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            CSerializeClientConfigFunc serializeClientConfig = new CSerializeClientConfigFunc();
            serializeClientConfig.IsControlRemote = true;
            serializeClientConfig.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Deserializes the client configuration of a profile name
        /// </summary>
        public void DeserializeClientConfiguration(CProductJaco jaco, string ProfileName)
        {
            // Product then profile name, mirroring SerializeClientConfiguration with a name.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);
            paramList.Add(ProfileName);

            CDeserializeClientConfigFunc deserializeClientConfig = new CDeserializeClientConfigFunc();
            deserializeClientConfig.IsControlRemote = true;
            deserializeClientConfig.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Deserializes the client configuration
        /// </summary>
        public void DeserializeClientConfiguration(CProductJaco jaco)
        {
            // Only the product is sent. This is the count that distinguishes it from the named
            // overload.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            CDeserializeClientConfigFunc deserializeClientConfig = new CDeserializeClientConfigFunc();
            deserializeClientConfig.IsControlRemote = true;
            deserializeClientConfig.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Sets the control mapping charts
        /// </summary>
        public int SetControlMappingCharts(CProductJaco jaco, CControlMappingCharts mapping)
        {
            // Index 1 holds the charts. CSetControlMappingChartsFunc reads them from that slot and
            // passes them to its mapping configurator before sending the command.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);
            paramList.Add(mapping);

            CSetControlMappingChartsFunc setMapping = new CSetControlMappingChartsFunc();
            setMapping.IsControlRemote = true;
            return (int)setMapping.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Gets the control mapping charts
        /// </summary>
        public CControlMappingCharts GetControlMappingCharts(CProductJaco jaco)
        {
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            CGetControlMappingChartsFunc getMapping = new CGetControlMappingChartsFunc();
            getMapping.IsControlRemote = true;
            // The object returned by the functionality is cast to CControlMappingCharts before it
            // is returned.
            return (CControlMappingCharts)getMapping.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Serializes the control mapping charts under a profile name
        /// </summary>
        public void SerializeControlMappingCharts(CProductJaco jaco, string ProfileName)
        {
            // Product then profile name, for CSerializeMappingFunc.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);
            paramList.Add(ProfileName);

            CSerializeMappingFunc serializeMapping = new CSerializeMappingFunc();
            serializeMapping.IsControlRemote = true;
            serializeMapping.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Serializes the control mapping charts
        /// </summary>
        public void SerializeControlMappingCharts(CProductJaco jaco)
        {
            // One-item list for CSerializeMappingFunc, without a profile name.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            CSerializeMappingFunc serializeMapping = new CSerializeMappingFunc();
            serializeMapping.IsControlRemote = true;
            serializeMapping.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Deserializes the control mapping charts of a profile name
        /// </summary>
        public void DeserializeControlMappingCharts(CProductJaco jaco, string ProfileName)
        {
            // Product then profile name, for CDeserializeMappingFunc.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);
            paramList.Add(ProfileName);

            CDeserializeMappingFunc deserializeMapping = new CDeserializeMappingFunc();
            deserializeMapping.IsControlRemote = true;
            deserializeMapping.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Deserializes the control mapping charts
        /// </summary>
        public void DeserializeControlMappingCharts(CProductJaco jaco)
        {
            // Only the product is sent to CDeserializeMappingFunc.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);

            CDeserializeMappingFunc deserializeMapping = new CDeserializeMappingFunc();
            deserializeMapping.IsControlRemote = true;
            deserializeMapping.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Creates a profile backup
        /// </summary>
        public void CreateProfileBackup(CProductJaco jaco, string Name)
        {
            // Creating and loading a backup use the same two-item layout: the product, then the
            // backup Name.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);
            paramList.Add(Name);

            CCreateProfileBackupFunc createBackup = new CCreateProfileBackupFunc();
            createBackup.IsControlRemote = true;
            createBackup.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Loads a profile backup
        /// </summary>
        public void LoadProfileBackup(CProductJaco jaco, string Name)
        {
            // Name at index 1 selects the backup to load, in the same layout used by
            // CreateProfileBackup.
            List<Object> paramList = new List<Object>();
            paramList.Add(jaco);
            paramList.Add(Name);

            CLoadProfileBackupFunc loadBackup = new CLoadProfileBackupFunc();
            loadBackup.IsControlRemote = true;
            loadBackup.ExecuteFunctionality(paramList);
        }
    }
}
