/*
 * Sends one joystick state to the arm and returns the error code that comes back. Remotely it
 * expects the product followed by a CJoystickValue, copies the product's handles into a command
 * and sends it over TCP. Locally it expects only the CJoystickValue: it logs the axes and buttons
 * into Description, then passes the value to the communication manager.
 */
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.Data.Jaco;
using System;
using System.Collections.Generic;
namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    internal class CSendJoystickFunc : CAbstractFunc
    {
		#region Constants

		#region Copyright

		internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

		internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
		
		#endregion

		/// <summary>
		/// The joystick is at index 1 remotely and 0 locally, because the remote list starts with
		/// the product.
		/// </summary>
		public const int LOCAL_PARAM_QUANTITY = 1;

		public const int REMOTE_PARAM_QUANTITY = 2;

		public const int PARAM_PRODUCT_JACO = 0;

		public const int PARAM_REMOTE_JOYSTICK = 1;

		public const int PARAM_LOCAL_JOYSTICK = 0;

		#endregion

		#region Constructors

		public CSendJoystickFunc()
		{
			this.m_Type = Velribex.DLL.Data.Jaco.CJacoStructures.FunctionalityType.SendJoystickFunctionality;
			ExecuteFunctionality functionality = null;
			if(functionality == null)
			{
				functionality = (List<Object> parameters) =>
				{
					Int32 errorCode = -1;

					if(m_IsControlRemote)
					{
						// The remote path writes nothing to Description.
						if (parameters.Count == REMOTE_PARAM_QUANTITY)
						{
							CProductJaco product = (CProductJaco)parameters[PARAM_PRODUCT_JACO];
							CSendJoystickFuncSwCmd cmd = new CSendJoystickFuncSwCmd();
							cmd.Product.HandleRead = product.HandleRead;
							cmd.Product.HandleWrite = product.HandleWrite;
							cmd.JoystickValue = (CJoystickValue)parameters[PARAM_REMOTE_JOYSTICK];

							CSendJoystickFuncSwCmd answer = (CSendJoystickFuncSwCmd)this.m_TcpConnector.SendCommand(cmd);
							errorCode = answer.ErrorCode;
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality SendJoystickFunctionality require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + parameters.Count);
					}
					else	//	LOCAL
					{
						if (parameters.Count == LOCAL_PARAM_QUANTITY)
						{
							// parameters[0] is the same slot as PARAM_LOCAL_JOYSTICK. The axes are
							// logged in a fixed order.
							this.Description += "Params : [CJoystickValue](InclineFB:" + ((CJoystickValue)parameters[0]).InclineFB + " - InclineLR:" + ((CJoystickValue)parameters[0]).InclineLR + " - MoveFB:" + ((CJoystickValue)parameters[0]).MoveFB + "MoveLR:" + ((CJoystickValue)parameters[0]).MoveLR + " - Rotate:" + ((CJoystickValue)parameters[0]).Rotate + " - PushPull:" + ((CJoystickValue)parameters[0]).PushPull + " - Button:{";
							// Logs buttons 0 to 14, each followed by a comma, then button 15
							// followed by a newline. ButtonValue therefore needs at least 16
							// entries; with fewer, indexing throws before anything is sent.
							for (int index = 0; index < 15; index++)
								this.Description += ((CJoystickValue)parameters[0]).ButtonValue[index] + ",";
							this.Description += ((CJoystickValue)parameters[0]).ButtonValue[15] + "\n";

							errorCode = this.m_CommManager.SendJoystickFunctionality((CJoystickValue)parameters[0]);
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality SendJoystickFunctionality require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + parameters.Count);
					}
					// The result is boxed as Int32, so callers must unbox it as int.
					return errorCode;
				};
			}
			this.Functionality = functionality;
		}
		#endregion
    }
}
