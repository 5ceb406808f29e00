using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using System;
using System.Collections.Generic;
namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    internal class CSetActuatorPIDFunc : CAbstractFunc
    {
        #region Constants

        #region Copyright

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #endregion //Copyright

        public const int LOCAL_PARAM_QUANTITY = 4;

        public const int REMOTE_PARAM_QUANTITY = 5;

        /// <summary>
        /// The remote indices are the local ones shifted up by one, because the product takes slot
        /// 0 in remote mode.
        /// </summary>
        public const int PARAM_PRODUCT_JACO = 0;

        public const int PARAM_REMOTE_ADDRESS = 1;

        public const int PARAM_REMOTE_P = 2;

        public const int PARAM_REMOTE_I = 3;

        public const int PARAM_REMOTE_D = 4;

        public const int PARAM_LOCAL_ADDRESS = 0;

        public const int PARAM_LOCAL_P = 1;

        public const int PARAM_LOCAL_I = 2;

        public const int PARAM_LOCAL_D = 3;

		#endregion

		#region Constructors

		public CSetActuatorPIDFunc()
		{
			this.m_Type = Velribex.DLL.Data.Jaco.CJacoStructures.FunctionalityType.SetActuatorPID;
			ExecuteFunctionality functionality = null;
			if(functionality == null)
			{
				functionality = (List<Object> parameters) =>
				{
					Int32 errorCode = -1;
                    //  REMOTE
					if(this.m_IsControlRemote)
					{
						// Exactly five entries are required remotely; passing the four-entry local
						// layout throws here.
						if (parameters.Count == REMOTE_PARAM_QUANTITY)
						{
							CProductJaco product = (CProductJaco)parameters[PARAM_PRODUCT_JACO];

                            CSetActuatorPIDSwCmd cmd = new CSetActuatorPIDSwCmd();
							cmd.Product.HandleRead = product.HandleRead;
							cmd.Product.HandleWrite = product.HandleWrite;
							// The boxed values must be exactly UInt32 and Single. For example,
							// passing 5 instead of 5u, or 0.5 (a double) instead of 0.5f, throws
							// InvalidCastException when unboxed.
							cmd.ActuatorAddress = (UInt32)parameters[PARAM_REMOTE_ADDRESS];
							cmd.P = (Single)parameters[PARAM_REMOTE_P];
							cmd.I = (Single)parameters[PARAM_REMOTE_I];
							cmd.D = (Single)parameters[PARAM_REMOTE_D];

                            CSetActuatorPIDSwCmd answer = (CSetActuatorPIDSwCmd)m_TcpConnector.SendCommand(cmd);
							errorCode = answer.ErrorCode;
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality SetActuatorPID require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + parameters.Count);
					}
                    else //  LOCAL
					{
						if (parameters.Count == LOCAL_PARAM_QUANTITY)
						{
							// Only the local path logs the address and gains; the remote path
							// leaves Description unchanged.
							this.Description += "Params: [Address:  " + (UInt32)parameters[PARAM_LOCAL_ADDRESS] + " - P:  " + (Single)parameters[PARAM_LOCAL_P] + " - I:  " + (Single)parameters[PARAM_LOCAL_I] + " - D:  " + (Single)parameters[PARAM_LOCAL_D] + "\n";
							errorCode = this.m_CommManager.SetActuatorPID((UInt32)parameters[PARAM_LOCAL_ADDRESS], (Single)parameters[PARAM_LOCAL_P], (Single)parameters[PARAM_LOCAL_I], (Single)parameters[PARAM_LOCAL_D]);
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality SetActuatorPID require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + parameters.Count);
					}
					return errorCode;
				};
			}
			this.Functionality = functionality;
		}
		#endregion
    }
}
