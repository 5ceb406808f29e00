/*
 * Writes a serial number as a functionality whose lambda, stored in Functionality by the
 * constructor, returns an int. When control is local, the lambda expects one string argument. It
 * notes that string in Description when it is exactly eight characters long and returns
 * m_CommManager.SetSerialNumber of the string. A wrong argument count throws
 * CInvalidFunctionalityArgumentException.
 */
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.Data.Jaco;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic.Tool
{
#region class CSetSerialNumberFunc
    /// <summary>
    /// Set the JACO Serial Number
    /// </summary>
    internal class CSetSerialNumberFunc : CAbstractFunc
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
        public const int PARAM_REMOTE_DATA = 1;
        /// <summary>
        /// The serial string sits at index 0 of the local argument list.
        /// </summary>
        public const int PARAM_LOCAL_DATA = 0;

#endregion

#region Constructors

        public CSetSerialNumberFunc()
        {
            // Allocate the method to the Functionality member
            ExecuteFunctionality method = null;

            // Set the required information
            m_Type = CJacoStructures.FunctionalityType.SetSerialNumber;

            // Default parameter <==> LOCAL MODE
            if (method == null)
                method = new ExecuteFunctionality(param => 
                {
                    int output = -1;

                    if (!m_IsControlRemote)
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // A non-string argument throws InvalidCastException here. A null
                            // string passes the cast but throws NullReferenceException on Length
                            // below.
                            string serialNumber = (string)param[PARAM_LOCAL_DATA];

                            // Only the log depends on the length. For example, a 10-character
                            // string is not written to Description but is still sent.
                            if (serialNumber.Length == 8)
                                Description += "Param : [" + serialNumber + "]\n";

                            // The argument is read again from the list rather than from
                            // serialNumber, and both refer to the same string.
                            output = this.m_CommManager.SetSerialNumber((string)param[PARAM_LOCAL_DATA]);
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality SetSerialNumber require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                    }

                    return output;
                });
            this.Functionality = method;
        }

#endregion

    } // class SetSerialNumberFunc
#endregion
}
