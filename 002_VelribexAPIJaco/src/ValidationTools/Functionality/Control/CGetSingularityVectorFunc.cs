/*
 * Reads the arm's singularity vector and returns it. The path depends on the remote flag, which is
 * read when the delegate runs. Remotely, the single parameter is the product: its read and write
 * handles are copied into a command, the command is sent over TCP, and the reply carries the
 * vector. Locally, no parameter is allowed and the communication manager is queried directly. A
 * wrong parameter count throws before anything is sent.
 */
using System;
using System.Collections.Generic;
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Control;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    internal class CGetSingularityVectorFunc : CAbstractFunc
    {
		#region Constants

		#region Copyright

		internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

		internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
		#endregion //Copyright

        public const int LOCAL_PARAM_QUANTITY = 0;

        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

		#endregion

		#region Constructors

		public CGetSingularityVectorFunc()
		{
            this.m_Type = CJacoStructures.FunctionalityType.GetSingularityVector;
			ExecuteFunctionality functionality = null;
			if(functionality == null)
			{
				functionality = (List<Object> parameters) =>
				{
					// Every branch either replaces this default or throws, so the default itself
					// is never returned.
					CSingularityVector singularityVector = new CSingularityVector();
                    //  REMOTE
                    if (m_IsControlRemote)
                    {
                        // This text is appended before the count check, so it is added even when
                        // the call then throws.
                        this.Description += "No param\n";

                        if (parameters.Count == REMOTE_PARAM_QUANTITY)
                        {
                            CProductJaco product = (CProductJaco)parameters[PARAM_PRODUCT_JACO];

                            CGetSingularityVectorSwCmd cmd = new CGetSingularityVectorSwCmd();
                            // Only the product's read and write handles are copied into the
                            // command.
                            cmd.Product.HandleRead = product.HandleRead;
                            cmd.Product.HandleWrite = product.HandleWrite;

                            // The reply is cast to the same command type; a reply of any other
                            // type throws InvalidCastException.
                            CGetSingularityVectorSwCmd answer = (CGetSingularityVectorSwCmd)m_TcpConnector.SendCommand(cmd);
                            singularityVector = answer.SingularityVector;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetSingularityVector require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + parameters.Count);

                    }
                    else //  LOCAL
                    {
                        if (parameters.Count == LOCAL_PARAM_QUANTITY)
                        {
                            this.Description += "No param\n";

                            // Locally there is no product parameter, so the manager works with
                            // whatever connection it already holds.
                            singularityVector = m_CommManager.GetSingularityVector();
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetSingularityVector require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + parameters.Count);
                    }
					return singularityVector;
				};
			}
			this.Functionality = functionality;
		}
		#endregion
    }
}
