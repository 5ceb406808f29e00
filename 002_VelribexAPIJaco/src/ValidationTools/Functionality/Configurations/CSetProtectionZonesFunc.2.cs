/*
 * Sets the arm's protection zones by one of two routes, chosen by m_IsControlRemote. The remote
 * route expects two parameters, the CProductJaco and a CZoneList. It copies the product's read and
 * write handles into a CSetProtectionZonesSwCmd, sends the command through m_TcpConnector and
 * returns the error code of the command it gets back. The local route expects only the CZoneList
 * and returns whatever m_CommManager.SetProtectionZones gives. On either route, a wrong parameter
 * count or a zone list whose IsValid returns false raises CInvalidFunctionalityArgumentException.
 */
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Data.Jaco.Config;
using System;
using System.Collections.Generic;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Configurations
{
    internal class CSetProtectionZonesFunc : CAbstractFunc
    {
        #region Copyright
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        #endregion

        public const int LOCAL_PARAM_QUANTITY = 1;
        public const int REMOTE_PARAM_QUANTITY = 2;

        /// <summary>
        /// Index 0 holds the product in the remote list but the zones in the local list, because
        /// the local list has no product entry.
        /// </summary>
        public const int PARAM_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_ZONES = 1;
        public const int PARAM_LOCAL_ZONES = 0;


        public CSetProtectionZonesFunc()
        {
            ExecuteFunctionality l_execFunc = null;

            m_Type = CJacoStructures.FunctionalityType.SetProtectionZones;

            if (l_execFunc == null)
            {
                l_execFunc = delegate(List<object> param)
                {
                    // The remote route overwrites this with the returned error code or throws. The
                    // local route returns directly, so the initial -1 never reaches the final
                    // return.
                    int l_ErrCode = -1;

                    if (m_IsControlRemote)
                    {
                        Description += "No param\n";
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            // The cast throws InvalidCastException if the first entry is not a
                            // CProductJaco.
                            CProductJaco l_productJaco = ((CProductJaco)param[PARAM_PRODUCT_JACO]);
                            if (((CZoneList)param[PARAM_REMOTE_ZONES]).IsValid())
                            {
                                Description += "Params : [CZoneList]( NbZoneActive = " + ((CZoneList)param[PARAM_REMOTE_ZONES]).NbZoneActive + " )\n";

                                CSetProtectionZonesSwCmd l_cmd = new CSetProtectionZonesSwCmd();
                                // The command carries the read and write handles taken from the
                                // caller's CProductJaco, not from any field of this class.
                                l_cmd.Product.HandleRead = l_productJaco.HandleRead;
                                l_cmd.Product.HandleWrite = l_productJaco.HandleWrite;
                                l_cmd.Zones = ((CZoneList)param[PARAM_REMOTE_ZONES]);

                                // The error code is read from the object SendCommand returns, cast
                                // back to the same command type, not from l_cmd.
                                CSetProtectionZonesSwCmd returned_cmd = (CSetProtectionZonesSwCmd)m_TcpConnector.SendCommand(l_cmd);
                                l_ErrCode = returned_cmd.ErrorCode;
                            }
                            else
                            {
                                // The active zone count is still recorded when the list is
                                // rejected, so Description shows what was refused.
                                Description += "Params : [CZoneList]( NbZoneActive = " + ((CZoneList)param[PARAM_REMOTE_ZONES]).NbZoneActive + " )\n";
                                throw new CInvalidFunctionalityArgumentException("The object CZoneList you want to set is invalid.");
                            }
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SetProtectionZones require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        if (param.Count == LOCAL_PARAM_QUANTITY)
                        {
                            // A list that fails IsValid falls through to the lines below, which
                            // record its zone count and then throw.
                            if (((CZoneList)param[PARAM_LOCAL_ZONES]).IsValid())
                            {
                                Description += "Params : [CZoneList]( NbZoneActive = " + ((CZoneList)param[PARAM_LOCAL_ZONES]).NbZoneActive + " )\n";
                                return m_CommManager.SetProtectionZones(((CZoneList)param[PARAM_LOCAL_ZONES]));
                            }
                            Description += "Params : [CZoneList]( NbZoneActive = " + ((CZoneList)param[PARAM_LOCAL_ZONES]).NbZoneActive + " )\n";
                            throw new CInvalidFunctionalityArgumentException("The object CZoneList you want to set is invalid.");

                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality SetProtectionZones require " + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }

                    }
                    return l_ErrCode;
                };
            }
            this.Functionality = l_execFunc;

        }
    }
}
