/*
 * Wraps the reading of the control mapping charts as a functionality. The constructor sets the
 * functionality type and stores a lambda in Functionality, and that lambda picks its path by the
 * inherited m_IsControlRemote flag when it runs. In remote mode it takes the product as its single
 * argument, copies the product's read and write handles onto a CGetControlMappingChartsSwCmd,
 * sends the command through m_TcpConnector and returns the charts of the response. In local mode
 * it takes no argument and returns what m_CommManager.GetControlMappingCharts gives. Any other
 * argument count throws CInvalidFunctionalityArgumentException.
 */
using Velribex.DLL.Data.Jaco.Config;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.API.Jaco.ValidationTools.Exceptions;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
#region class CGetControlMappingChartsFunc
    /// <summary>
    /// Get the list of the Charts of the defined control type
    /// </summary>
    internal class CGetControlMappingChartsFunc : CAbstractFunc
    {
#region Constants

        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        /// <summary>
        /// These are the argument counts checked against param.Count: none in local mode, and one
        /// in remote mode, which is the product at index PARAM_PRODUCT_JACO.
        /// </summary>
        public const int LOCAL_PARAM_QUANTITY = 0;
        public const int REMOTE_PARAM_QUANTITY = 1;

        /// <summary>
        /// Param[0] is : CProductJaco ProductJaco
        /// </summary>
        public const int PARAM_PRODUCT_JACO = 0;

#endregion

#region Constructors

        public CGetControlMappingChartsFunc()
        {
            // Allocate the method to the Functionality member
            ExecuteFunctionality method = null;

            // Set the required information
            m_Type = Velribex.DLL.Data.Jaco.CJacoStructures.FunctionalityType.GetControlMappingCharts;

            // Default parameter <==> LOCAL MODE
            if (method == null)
                method = new ExecuteFunctionality(param =>
                {
                    CControlMappingCharts charts = new CControlMappingCharts();

                    if (m_IsControlRemote)
                    {
                        // This is appended before the count is checked, so "No param" lands in
                        // Description even when the check below then throws.
                        Description += "No param\n";

                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // A param[0] that is not a CProductJaco throws InvalidCastException
                            // here, before any command is built.
                            CProductJaco productJaco = (CProductJaco)param[PARAM_PRODUCT_JACO];

                            // Instantiate the command
                            CGetControlMappingChartsSwCmd cmd = new CGetControlMappingChartsSwCmd();

                            // The order seems important
                            cmd.Product.HandleRead = productJaco.HandleRead;
                            cmd.Product.HandleWrite = productJaco.HandleWrite;

                            // Send and wait the response
                            CGetControlMappingChartsSwCmd response = (CGetControlMappingChartsSwCmd)m_TcpConnector.SendCommand(cmd);
                            // The response is cast back to the command type, so a reply of another
                            // type throws InvalidCastException.
                            charts = response.ControlMappingCharts;
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetControlMappingCharts require " + REMOTE_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            Description += "No param\n";
                            // This returns directly, so the local path never goes through the
                            // charts variable.
                            return m_CommManager.GetControlMappingCharts();
                        }
                        else
                            throw new CInvalidFunctionalityArgumentException("The functionality GetControlMappingCharts require " + LOCAL_PARAM_QUANTITY + " parameter but you provided " + param.Count);
                    }
                    return charts;
                }
        );
            this.Functionality = method;
        }
#endregion

    } // class CGetControlMappingChartsFunc
#endregion
}
