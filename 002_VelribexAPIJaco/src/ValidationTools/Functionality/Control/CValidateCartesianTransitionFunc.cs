/*
 * Queries the arm through the local communication manager to validate a Cartesian transition, and
 * returns the resulting code. The delegate needs an empty parameter list and acts only when the
 * remote flag is clear.
 */
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Control;
using Velribex.DLL.Data.Jaco;
using System;
using System.Collections.Generic;
namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    internal class CValidateCartesianTransitionFunc : CAbstractFunc
    {
        #region Constants
		
		#region Copyright

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2014 Velribex Incorporated. All rights reserved.";

		internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2014 Velribex Incorpore. Tous droits reserves.";
		#endregion //Copyright

		public const int LOCAL_PARAM_QUANTITY = 0;

        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;

        #endregion //Constants
		
		#region Constructors

		public CValidateCartesianTransitionFunc()
		{
            this.m_Type = CJacoStructures.FunctionalityType.ValidateCartesianTransition;
			ExecuteFunctionality functionality = null;
			if(functionality == null)
			{
                functionality = (List<Object> parameters) =>
				{
					// The result is a UInt32 starting at 0, unlike the Int32 -1 used by the other
					// functionalities. In remote mode this 0 is returned without any query, and
					// callers must unbox the result as uint.
					UInt32 errorCode = 0;
                    //  LOCAL
					if(!m_IsControlRemote)
					{
						if (parameters.Count == LOCAL_PARAM_QUANTITY)
						{
							this.Description += "No param\n";

							// The manager's value replaces the initial 0, so a real result of 0
							// cannot be told apart from a skipped remote call.
							errorCode = this.m_CommManager.GetValidateCartesianTransition();
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality ValidateCartesianTransition require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + parameters.Count);
					}
					return errorCode;
				};
			}
			this.Functionality = functionality;
		}
		#endregion
    }
}
