/*
 * Sets the zero reference of the arm's joints from a byte array and returns the resulting error
 * code. Remotely the list is the product followed by the array, which is placed in a command and
 * sent over TCP. Locally the list holds only the array: its four bytes are logged, then it goes to
 * the communication manager.
 */
using System;
using System.Collections.Generic;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic.Tool;
using Velribex.DLL.Data.Jaco;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic.Tool
{	
    internal class CSetJointZeroFunc : CAbstractFunc
    {
		#region Constants
		#region Copyright

		internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

		internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        #endregion

        public const int LOCAL_PARAM_QUANTITY = 1;

        /// <summary>
        /// Remotely the data is at index 1 and locally at index 0, because the product comes first
        /// in the remote list.
        /// </summary>
        public const int REMOTE_PARAM_QUANTITY = 2;

        public const int PARAM_PRODUCT_JACO = 0;

        public const int PARAM_REMOTE_DATA = 1;

        public const int PARAM_LOCAL_DATA = 0;
		#endregion

		#region Constructors

		public CSetJointZeroFunc()
		{
			this.m_Type = CJacoStructures.FunctionalityType.SetJointZero;
			ExecuteFunctionality functionality = null;
			if(functionality == null)
			{
				functionality = (List<Object> parameters) =>
				{
					Int32 errorCode = -1;

					//	REMOTE
					if(m_IsControlRemote)
					{
						if (parameters.Count == REMOTE_PARAM_QUANTITY)
						{
							CProductJaco product = (CProductJaco)parameters[PARAM_PRODUCT_JACO];
							CSetJointZeroSwCmd cmd = new CSetJointZeroSwCmd();
							cmd.Product.HandleRead = product.HandleRead;
							cmd.Product.HandleWrite = product.HandleWrite;
							// The array is attached to the command as given; its length is not
							// checked on this path.
							cmd.ParamData = (Byte[])parameters[PARAM_REMOTE_DATA];

							CSetJointZeroSwCmd answer = (CSetJointZeroSwCmd)this.m_TcpConnector.SendCommand(cmd);
							errorCode = answer.ErrorCode;
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality SetJointZero require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + parameters.Count);
					}
					//	LOCAL
					else
					{
						if (parameters.Count == LOCAL_PARAM_QUANTITY)
						{	// SetJointZero expects a byte[] with exactly 4 entries

							// A four-byte array is logged byte by byte. Any other length only adds
							// a warning to Description without a newline, and the array is still
							// sent below.
							if (((Byte[])parameters[PARAM_LOCAL_DATA]).Length == 4)
								this.Description += "Param : [" + ((Byte[])parameters[PARAM_LOCAL_DATA])[0] + " , " + ((Byte[])parameters[PARAM_LOCAL_DATA])[1] + " , " + ((Byte[])parameters[PARAM_LOCAL_DATA])[2] + " , " + ((Byte[])parameters[PARAM_LOCAL_DATA])[3] + "]\n";
							else
								this.Description += "Param : PROBLEM HERE - The byte array must have a size of " + 4;
							// Sent whatever the array's length, so a wrong size is reported only
							// through the manager's error code.
							errorCode = this.m_CommManager.SetZeroJoint((Byte[])parameters[PARAM_LOCAL_DATA]);
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality SetJointZero require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + parameters.Count);
					}
					return errorCode;
				};
			}

			this.Functionality = functionality;
		}
		#endregion
    }
}
