using System;
using System.Collections.Generic;
using Velribex.DLL.SafeGate;
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Functionality.Control;
using Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic.Tool;

namespace Velribex.API.Jaco.Maintenance
{
    /// <summary>
    /// Jaco Tool Manager class: the maintenance tools of the arm
    /// </summary>
    public class CJacoToolManager
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        internal CErrorManager m_ErrorManager = null;

        internal bool m_IsPasswordCorrect = false;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <exception cref="Velribex.API.Jaco.ValidationTools.Exceptions.CAccessDeniedException" />
        public CJacoToolManager(CCypherMessage encryptedPass)
        {
            PasswordManager pwManager = PasswordManager.GetInstance();

            if (pwManager.ValidatePassword(encryptedPass))
            {
                m_IsPasswordCorrect = true;

                m_ErrorManager = CErrorManager.GetInstance();
            }
            else
            {
                throw new CAccessDeniedException();
            }
        }

        /// <summary>
        /// Sets the serial number of the arm.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        public void SetSerialNumber(string serialNumber)
        {
            List<Object> paramList = new List<Object>();
            paramList.Add(serialNumber);

            CSetSerialNumberFunc setSerialNumber = new CSetSerialNumberFunc();
            setSerialNumber.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Restores the factory settings of the arm.
        /// </summary>
        public void RestoreFactorySettings()
        {
            List<Object> paramList = new List<Object>();

            CRestoreFactoryDefaultFunc restoreFactoryDefault = new CRestoreFactoryDefaultFunc();
            restoreFactoryDefault.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Sets the zero of the torque sensors.
        /// </summary>
        /// <param name="data">The data sent to the arm.</param>
        public void SetZeroTorqueSensor(byte[] data)
        {
            List<Object> paramList = new List<Object>();
            paramList.Add(data);

            CSetZeroTorqueSensorFunc setZeroTorqueSensor = new CSetZeroTorqueSensorFunc();
            setZeroTorqueSensor.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Sets the zero of a joint.
        /// </summary>
        /// <param name="data">The data sent to the arm.</param>
        public void SetZeroJoint(byte[] data)
        {
            List<Object> paramList = new List<Object>();
            paramList.Add(data);

            CSetJointZeroFunc setJointZero = new CSetJointZeroFunc();
            setJointZero.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Sets the address of an actuator.
        /// </summary>
        /// <param name="data">The data sent to the arm.</param>
        public void SetActuatorAddress(byte[] data)
        {
            List<Object> paramList = new List<Object>();
            paramList.Add(data);

            CSetActuatorAddressFunc setActuatorAddress = new CSetActuatorAddressFunc();
            setActuatorAddress.ExecuteFunctionality(paramList);
        }

        /// <summary>
        /// Reprograms the arm with a firmware file.
        /// </summary>
        /// <param name="path">The path of the firmware file.</param>
        public void ReprogrammingJacoArm(string path)
        {
            List<Object> paramList = new List<Object>();
            paramList.Add(path);

            CReprogramJacoFunc reprogramJaco = new CReprogramJacoFunc();
            reprogramJaco.ExecuteFunctionality(paramList);
        }
    }
}
