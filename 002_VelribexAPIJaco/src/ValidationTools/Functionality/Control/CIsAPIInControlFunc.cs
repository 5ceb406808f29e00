/*
 * Asks whether the API currently holds control of the arm and returns the answer as a Boolean. The
 * delegate chooses its path from the remote flag at run time. Remotely it builds a command from
 * the product's handles, sends it over TCP and reads IsInControl from the reply. Locally it takes
 * no parameters and asks the communication manager.
 */
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using System;
using System.Collections.Generic;
namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    /// <summary>
    /// Functionality used to verify if the Jaco is in communication with the API
    /// </summary>
    internal class CIsAPIInControlFunc : CAbstractFunc
    {
        #region Constants

        #region Copyright

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #endregion //Copyright

        public const int LOCAL_PARAM_QUANTITY = 0;

        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;
		#endregion //Constants

		#region Constructors

		public CIsAPIInControlFunc()
		{
			this.m_Type = Velribex.DLL.Data.Jaco.CJacoStructures.FunctionalityType.IsAPIInControl;
			ExecuteFunctionality functionality = null;
			if(functionality == null)
			{
				functionality = (List<Object> parameters) =>
				{
					// Both branches either overwrite this false or throw, so false never comes
					// back by default.
					Boolean isInControl = false;

                    //  REMOTE
					if(this.m_IsControlRemote)
					{
						// The text is added before the count is checked, so it is logged even when
						// the call fails.
						this.Description += "No param\n";

						if (parameters.Count == REMOTE_PARAM_QUANTITY)
						{
							CProductJaco product = (CProductJaco)parameters[PARAM_PRODUCT_JACO];

							CIsApiInControlSwCmd cmd = new CIsApiInControlSwCmd();
							cmd.Product.HandleRead = product.HandleRead;
							cmd.Product.HandleWrite = product.HandleWrite;

							// The cast of the reply throws InvalidCastException if the connector
							// returns a different command type.
							CIsApiInControlSwCmd answer = (CIsApiInControlSwCmd)this.m_TcpConnector.SendCommand(cmd);
							isInControl = answer.IsInControl;
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality IsApiInControl require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + parameters.Count);

					}
					else //  LOCAL
					{
						if (parameters.Count == LOCAL_PARAM_QUANTITY)
						{
							this.Description += "No param\n";

							isInControl = this.m_CommManager.IsApiInControl();
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality IsApiInControl require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + parameters.Count);
					}
					return isInControl;
				};
			}
			this.Functionality = functionality;
		}
        #endregion //Constructors
    }
}
