#region NAMESPACES
using System;
using System.Collections.Generic;
using Velribex.DLL.SafeGate;
using Velribex.API.Jaco.ValidationTools.Functionality.Configurations;
using Velribex.DLL.Data.Util;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.Data.Jaco.Control;
using Velribex.API.Jaco.IO.Comm;
#endregion

namespace Velribex.API.Jaco.Configurations
{
    /// <summary>
    /// This class contain all function to handle configuration for Jaco
    /// </summary>
    public class CJacoConfigurationManager
    {
           #region CONSTANTS
           internal const string Copyright_en = "Velribex inc -- Copyright 2006-2014 Velribex Incorporated. All rights reserved.";
           internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2014 Velribex Incorpore. Tous droits reserves.";
           #endregion

          #region GLOBAL VARIABLES
           /// <summary>
           /// variable used to communicate with Comm API, used to set value direclty to Comm API
           /// </summary>
           internal CCommManager m_CommManager;
           /// <summary>
           /// variable used to handle error on validationTool level
           /// </summary>
           internal CErrorManager m_ErrorManager;
           /// <summary>
           /// variable need to comm with product
           /// </summary>
           private IntPtr m_HandleRead;
           /// <summary>
           /// variable need to comm with product
           /// </summary>
           private IntPtr m_HandleWrite;
           /// <summary>
           /// variable used to communicate with the product
           /// </summary>
           private DLL.TcpConnector.CTcpConnector m_Connector;
           /// <summary>
           /// variable used to know if config is unlock or not
           /// </summary>
           internal bool m_IsPasswordCorrect;
          #endregion

        #region CONSTRCUTOR
        /// <summary>
        /// build the jaco configuration manager
        /// it need to have the correct password to start
        /// </summary>
        /// <param name="encryptedPass"></param>
        /// <param name="read"></param>
        /// <param name="write"></param>
        /// <param name="connector"></param>
           public CJacoConfigurationManager(CCypherMessage encryptedPass, IntPtr read, IntPtr write, DLL.TcpConnector.CTcpConnector connector)
        {
            PasswordManager pwdMgr = PasswordManager.GetInstance();

            m_IsPasswordCorrect = false;

            if (pwdMgr.ValidatePassword(encryptedPass))
            {
                this.m_IsPasswordCorrect = true;
                this.m_ErrorManager = CErrorManager.GetInstance();
                this.m_CommManager = CCommManager.GetInstance();
                this.m_HandleRead = read;
                this.m_HandleWrite = write;
                this.m_Connector = connector;
            }
            else
            {
                throw new CAccessDeniedException();
            }
        }
        #endregion

        #region Client settings
        /// <summary>
        /// Get all gripper information installed on Jaco
        /// </summary>
        /// <returns>all gripper info in a Jaco Gripper object</returns>
        public CJacoGripper GetJacoGripperInfo()
        {
            CGetGripperInfoFunc getGripperInfoFunc = new CGetGripperInfoFunc();
            return (CJacoGripper)getGripperInfoFunc.ExecuteFunctionality(new List<object>());
        }

        /// <summary>
        /// get Jaco hand position
        /// </summary>
        /// <returns>hand position in vector euler</returns>
        public CVectorEuler GetHandPosition()
        {
            List<object> param = new List<object>();
            CGetHandPositionFunc pos = new CGetHandPositionFunc();
            return (CVectorEuler)pos.ExecuteFunctionality(param);
        }

        /// <summary>
        /// get firmware code version used
        /// </summary>
        /// <returns></returns>
        public int[] GetCodeVersion()
        {
            List<object> param = new List<object>();
            CGetCodeVersionFunc version = new CGetCodeVersionFunc();
            return (int[])version.ExecuteFunctionality(param);
        }

        /// <summary>
        /// get jaco joint position
        /// </summary>
        /// <returns>joint position in a vector angle type</returns>
        public CVectorAngle GetJointPositions()
        {
            List<object> param = new List<object>();
            CGetJointPositionsFunc jp = new CGetJointPositionsFunc();
            return (CVectorAngle)jp.ExecuteFunctionality(param);
        }

        /// <summary>
        /// create a profile backup. This will store the current profile.
        /// A folder will be create containing the profile
        /// </summary>
        /// <param name="Name">backup name</param>
        public void CreateProfileBackup(string Name)
        {
            List<object> param = new List<object>();
            param.Add(Name);
            CCreateProfileBackupFunc cpb = new CCreateProfileBackupFunc();
            cpb.ExecuteFunctionality(param);
        }

        /// <summary>
        /// Load the profile store in backup
        /// </summary>
        /// <param name="Name">name of profile</param>
        public void LoadProfileBackup(string Name)
        {
            List<object> param = new List<object>();
            param.Add(Name);
            CLoadProfileBackupFunc lpb = new CLoadProfileBackupFunc();
            lpb.ExecuteFunctionality(param);
        }
        #endregion

        #region PROTECTION

        /// <summary>
        /// Add (set) a new protection zone to Jaco
        /// ** Be carfull, this will erase ALL zones actually in Jaco and replace it
        /// by whta is in parameters
        /// </summary>
        /// <param name="list">the list of zones you want to add to jaco</param>
        public void SetProtectionZones(CZoneList list)
        {
            List<object> param = new List<object>();
            param.Add(list);
            CSetProtectionZonesFunc spz = new CSetProtectionZonesFunc();
            spz.ExecuteFunctionality(param);
        }

        /// <summary>
        /// Get all the protection zones into jaco
        /// </summary>
        /// <returns>zone list containing all zones</returns>
        public CZoneList GetProtectionZones()
        {
            List<object> param = new List<object>();
            CGetProtectionZonesFunc gpz = new CGetProtectionZonesFunc();
            return (CZoneList)gpz.ExecuteFunctionality(param);
        }

        /// <summary>
        /// Serialize the protection zone with a profile name. This will produce 2 files
        /// 1 ProtectZone_ProfileName.xml and one ProtectZone_ProfileName.png
        /// </summary>
        /// <param name="ProfileName">Profile name you want to attribute</param>
        public void SerializeZoneConfiguration(string ProfileName)
        {
            List<object> param = new List<object>();
            param.Add(ProfileName);
            CSerializeProtectionZonesFunc spz = new CSerializeProtectionZonesFunc();
            spz.ExecuteFunctionality(param);
        }

        /// <summary>
        /// This will export the xml file containing the zone configuration with the
        /// default file name
        /// </summary>
        public void SerializeZoneConfiguration()
        {
            List<object> param = new List<object>();
            CSerializeProtectionZonesFunc spz = new CSerializeProtectionZonesFunc();
            spz.ExecuteFunctionality(param);
        }

        /// <summary>
        /// This will import an xml file containing the zone configuration with 
        /// profile name mention
        /// </summary>
        ///<param name="ProfileName">Profile name you want to attribute</param>
        public void DeserializeZoneConfiguration(string ProfileName)
        {
            List<object> param = new List<object>();
            param.Add(ProfileName);
            CDeserializeProtectionZonesFunc dpz = new CDeserializeProtectionZonesFunc();
            dpz.ExecuteFunctionality(param);
        }

        /// <summary>
        /// This will import an xml file containing the zone configuration
        /// with default file name
        /// </summary>
        public void DeserializeZoneConfiguration()
        {
            List<object> param = new List<object>();
            CDeserializeProtectionZonesFunc dpz = new CDeserializeProtectionZonesFunc();
            dpz.ExecuteFunctionality(param);
        }


        /// <summary>
        /// Delete all protection zones information in Jaco
        /// </summary>
        public void DeleteAllProtectionsZones()
        {
            List<object> param = new List<object>();
            CDeleteAllProtectionZonesFunc adpz = new CDeleteAllProtectionZonesFunc();
            adpz.ExecuteFunctionality(param);
        }
        #endregion

        #region Client configurations
        /// <summary>
        /// Set all client preference (this do not include control mapping)
        /// </summary>
        /// <param name="cfgClient">client config containing all client preference</param>
        public void SetClientConfigurations(CClientConfigurations cfgClient)
        {
            List<object> param = new List<object>();
            param.Add(cfgClient);
            CSetClientConfigFunc scc = new CSetClientConfigFunc();
            scc.ExecuteFunctionality(param);
        }

        /// <summary>
        /// Get all client preferences
        /// </summary>
        /// <returns>a client config object containing client preference</returns>
        public CClientConfigurations GetClientConfigurations()
        {
            CGetClientConfigFunc gcc = new CGetClientConfigFunc();
            return (CClientConfigurations)gcc.ExecuteFunctionality(new List<object>());
        }

        /// <summary>
        /// Serialize the client config with a profile name. This will produce 1 files
        /// ClientConfig_ProfileName.xml
        /// </summary>
        /// <param name="ProfileName">Profile name you want to attribute</param>
        public void SerializeClientConfiguration(string ProfileName)
        {
            List<object> param = new List<object>();
            param.Add(ProfileName);
            CSerializeClientConfigFunc scc = new CSerializeClientConfigFunc();
            scc.ExecuteFunctionality(param);
        }

        /// <summary>
        /// This will export the xml file containing the client config
        /// with the default file name
        /// </summary>
        public void SerializeClientConfiguration()
        {
            CSerializeClientConfigFunc scc = new CSerializeClientConfigFunc();
            scc.ExecuteFunctionality(new List<object>());
        }

        /// <summary>
        /// This will import an xml file containing the client config with 
        /// profile name mention
        /// </summary>
        ///<param name="ProfileName">Profile name you want to attribute</param>
        public void DeserializeClientConfiguration(string ProfileName)
        {
            List<object> param = new List<object>();
            param.Add(ProfileName);
            CDeserializeClientConfigFunc dcc = new CDeserializeClientConfigFunc();
            dcc.ExecuteFunctionality(param);
        }

        /// <summary>
        /// This will import an xml file containing the client config with default file name
        /// </summary>
        public void DeserializeClientConfiguration()
        {
            List<object> param = new List<object>();
            CDeserializeClientConfigFunc dcc = new CDeserializeClientConfigFunc();
            dcc.ExecuteFunctionality(param);
        }
        #endregion

        #region Mapping
        /// <summary>
        /// Set mapping chart in Jaco
        /// </summary>
        /// <param name="mapping">client config containing all mapping</param>
        public void SetControlMappingCharts(CControlMappingCharts mapping)
        {
            List<object> param = new List<object>();
            param.Add(mapping);
            CSetControlMappingChartsFunc cmc = new CSetControlMappingChartsFunc();
            cmc.ExecuteFunctionality(param);
        }

        /// <summary>
        /// get mapping chart in jaco
        /// </summary>
        /// <returns>all control mapping in a CControlMappingCharts object</returns>
        public CControlMappingCharts GetControlMappingCharts()
        {
            List<object> param = new List<object>();
            CGetControlMappingChartsFunc cmc = new CGetControlMappingChartsFunc();
            return (CControlMappingCharts)cmc.ExecuteFunctionality(param);
        }

        /// <summary>
        /// Serialize the mapping with a profile name. This will produce 1 files
        /// Mapping_ProfileName.xml
        /// </summary>
        /// <param name="ProfileName">Profile name you want to attribute</param>
        public void SerializeControlMappingCharts(string ProfileName)
        {
            List<object> param = new List<object>();
            param.Add(ProfileName);
            CSerializeMappingFunc sm = new CSerializeMappingFunc();
            sm.ExecuteFunctionality(param);
        }

        /// <summary>
        /// This will export the xml file containing the mapping
        /// with the default file name
        /// </summary>
        public void SerializeControlMappingCharts()
        {
            List<object> param = new List<object>();
            CSerializeMappingFunc sm = new CSerializeMappingFunc();
            sm.ExecuteFunctionality(param);
        }

        /// <summary>
        /// This will import an xml file containing the mapping with 
        /// profile name mention
        /// </summary>
        ///<param name="ProfileName">Profile name you want to attribute</param>
        public void DeserializeControlMappingCharts(string ProfileName)
        {
            List<object> param = new List<object>();
            param.Add(ProfileName);
            CDeserializeMappingFunc dm = new CDeserializeMappingFunc();
            dm.ExecuteFunctionality(param);
        }

        /// <summary>
        /// This will import an xml file containing the mapping with default file name
        /// </summary>
        public void DeserializeControlMappingCharts()
        {
            List<object> param = new List<object>();
            CDeserializeMappingFunc dm = new CDeserializeMappingFunc();
            dm.ExecuteFunctionality(param);
        }
        #endregion
    }
}
