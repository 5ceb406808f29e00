/*
 * Wraps stopping current limitation as a functionality delegate that returns an integer error
 * code. The delegate checks that the parameter list is empty, notes "No param" in the description
 * and returns the communication manager's StopCurrentLimitation result. Any item in the list makes
 * it throw CInvalidFunctionalityArgumentException.
 */
using Velribex.API.Jaco.ValidationTools.Exceptions;
using System;
using System.Collections.Generic;
namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    internal class CStopCurrentLimitationFunc : CAbstractFunc
    {
		#region Constants

		#region Copyright

		internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

		internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
		#endregion
        
        public const int LOCAL_PARAM_QUANTITY = 0;

        public const int REMOTE_PARAM_QUANTITY = 1;

        public const int PARAM_PRODUCT_JACO = 0;
		#endregion

		#region Constructors

		public CStopCurrentLimitationFunc()
		{
			// The lambda reads m_IsControlRemote and m_CommManager when it runs, not when it is
			// built, so their values at call time decide the path.
			this.m_Type = Velribex.DLL.Data.Jaco.CJacoStructures.FunctionalityType.StopCurrentLimitation;
			ExecuteFunctionality functionality = null;
			if(functionality == null)
			{
				functionality = (List<Object> parameters) =>
				{
					Int32 errorCode = -1;
                    //  LOCAL
					if(!m_IsControlRemote)
					{
						if (parameters.Count == LOCAL_PARAM_QUANTITY)
						{
							this.Description += "No param\n";

							errorCode = this.m_CommManager.StopCurrentLimitation();
						}
						else
							throw new CInvalidFunctionalityArgumentException("The functionality StopCurrentLimitation require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + parameters.Count);
					}
					return errorCode;
				};
			}
			this.Functionality = functionality;
		}
		#endregion
    }
}
