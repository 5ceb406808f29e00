using System;
using System.Collections.Generic;
using Velribex.DLL.SafeGate;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.API.Jaco.Utils;
using Velribex.API.Jaco.ValidationTools.Errors;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic.Tool;

namespace Velribex.API.Jaco.Maintenance
{
    /// <summary>
    /// The maintenance tools of a remote arm.
    /// </summary>
    public class CJacoToolManagerRemote
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        internal CErrorManager m_ErrorManager;

        internal bool m_IsPasswordCorrect;

        /// <summary>The constructor verify if the password is correct.  If the password is not correct the 
        /// CJacoToolManagerRemote throw a CAccessDeniedException</summary>
        /// <param name="encryptedPass">Encrypted password</param>
        public CJacoToolManagerRemote(CCypherMessage encryptedPass)
        {
            PasswordManager passwordManager = PasswordManager.GetInstance();
            if (passwordManager.ValidatePassword(encryptedPass))
            {
                m_IsPasswordCorrect = true;
                m_ErrorManager = CErrorManager.GetInstance();
            }
            else
            {
                throw new CAccessDeniedException();
            }
        }

        #region Functionalities

        /// <summary>Restore the factory settings of the arm</summary>
        /// <param name="jaco">Target Jaco</param>
        public void RestoreFactorySettings(CProductJaco jaco)
        {
            List<object> param = new List<object>();
            param.Add(jaco);

            CRestoreFactoryDefaultFunc restoreFactoryDefault = new CRestoreFactoryDefaultFunc();
            restoreFactoryDefault.IsControlRemote = true;
            restoreFactoryDefault.ExecuteFunctionality(param);
        }

        /// <summary>Set the zero of a joint</summary>
        /// <param name="jaco">Target Jaco</param>
        /// <param name="data">The data sent to the arm</param>
        public void SetZeroJoint(CProductJaco jaco, byte[] data)
        {
            List<object> param = new List<object>();
            param.Add(jaco);
            param.Add(data);

            CSetJointZeroFunc setJointZero = new CSetJointZeroFunc();
            setJointZero.IsControlRemote = true;
            setJointZero.ExecuteFunctionality(param);
        }

        /// <summary>Reprogram the arm with a firmware file</summary>
        /// <param name="jaco">Target Jaco</param>
        /// <param name="path">The path of the firmware file</param>
        public void ReprogrammingJacoArm(CProductJaco jaco, string path)
        {
            List<object> param = new List<object>();
            param.Add(jaco);
            param.Add(path);

            CReprogramJacoFunc reprogramJaco = new CReprogramJacoFunc();
            reprogramJaco.IsControlRemote = true;
            reprogramJaco.ExecuteFunctionality(param);
        }

        #endregion Functionalities
    }
}
