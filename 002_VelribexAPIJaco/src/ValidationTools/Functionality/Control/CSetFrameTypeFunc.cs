/*
 * Sets the frame type as a functionality whose lambda, stored in Functionality by the constructor,
 * returns an int. When control is local, the lambda expects one int argument, writes it into
 * Description and returns m_CommManager.SetFrameType of that value. A different argument count
 * throws CInvalidFunctionalityArgumentException.
 */
using Velribex.DLL.Data.Jaco.Control;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
#region class CSetFrameTypeFunc
    /// <summary>
    /// Set the frame type
    /// </summary>
    internal class CSetFrameTypeFunc : CAbstractFunc
    {
#region Constants

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        public const int LOCAL_PARAM_QUANTITY = 1;
        public const int REMOTE_PARAM_QUANTITY = 2;

        /// <summary>
        /// Param[0] is : CProductJaco ProductJaco
        /// </summary>
        public const int PARAM_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_TYPE = 1;
        /// <summary>
        /// The type value sits at index 0 of the local argument list.
        /// </summary>
        public const int PARAM_LOCAL_TYPE = 0;

#endregion

#region Constructors

        public CSetFrameTypeFunc()
        {
            // Allocate the method to the Functionality member
            ExecuteFunctionality method = null;

            // Set the required information
            m_Type = Velribex.DLL.Data.Jaco.CJacoStructures.FunctionalityType.SetFrameType;

            // Default parameter <==> LOCAL MODE
            if (method == null)
                method = new ExecuteFunctionality(param => 
                {
                    int output = -1;

                    if (!m_IsControlRemote)
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // The (int) cast unboxes, so the argument must be a boxed int. A boxed
                            // long or short throws InvalidCastException here, before SetFrameType
                            // is called.
                            Description += "Params: [Address:  " + (int)param[PARAM_LOCAL_TYPE] + "\n";
                            // The same value is passed on, and its result is returned as the int
                            // output.
                            output = m_CommManager.SetFrameType((int)param[PARAM_LOCAL_TYPE]);
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality SetFrameType require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                    }

                    return output;
                }
        );
            this.Functionality = method;
        }
#endregion

    } // class CSetFrameTypeFunc
#endregion
}
