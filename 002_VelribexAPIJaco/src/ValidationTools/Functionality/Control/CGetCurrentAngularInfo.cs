using System;
using Velribex.DLL.Data.Jaco;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Control
{
    /// <summary>
    /// this functionaly get the actual angular position, velocity, torque
    /// with no param if local control
    /// with 1 param the product could be any
    /// 
    /// </summary>
    class CGetCurrentAngularInfo : CAbstractFunc
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        //-------------------------------------------------
        //local command quantity of parameters to pass
        public const int LOCAL_PARAM_QUANTITY = 0;
        //-------------------------------------------------
        //remote command quantity of parameters to pass
        public const int REMOTE_PARAM_QUANTITY = 1;

        //-------------------------------------------------
        //remote command product variable index
        public const int PARAM_PRODUCT_JACO = 0;
        /// <summary>
        /// this functionaly get the actual angular position, velocity, torque
        /// with no param if local control
        /// with 1 param the product could be any
        /// </summary>
        public CGetCurrentAngularInfo()
            : base()
        {
            m_Type = CJacoStructures.FunctionalityType.GetCurrentAngularInfo;

            ExecuteFunctionality executeDelegateInstance = delegate(System.Collections.Generic.List<object> param)
            {
                DLL.Data.Util.CAngularInfo angularInfo = new DLL.Data.Util.CAngularInfo();

                //if internal (local) control
                if (m_IsControlRemote == false)
                {
                    if (param.Count == LOCAL_PARAM_QUANTITY)
                    {
                        //change this part of the description
                        this.Description += "No param\n";

                        angularInfo = m_CommManager.GetCurrentAngularInfo();
                    }
                    else
                    {
                        throw new Exceptions.CInvalidFunctionalityArgumentException("The functionality GetCurrentAngularInfo require "
                                                            + LOCAL_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }

                }
                //else if external mode
                else
                {
                    //change this part of the description
                    this.Description += "No param\n";

                    if (param.Count == REMOTE_PARAM_QUANTITY)
                    {
                        DLL.CommData.Product.Jaco.CProductJaco product = (DLL.CommData.Product.Jaco.CProductJaco)param[PARAM_PRODUCT_JACO];

                        DLL.CommData.SwApplication.Command.Control.CGetCurrentAngularInfoSwCmd currentAngularInfo =
                            new DLL.CommData.SwApplication.Command.Control.CGetCurrentAngularInfoSwCmd();

                        currentAngularInfo.Product.HandleRead = product.HandleRead;
                        currentAngularInfo.Product.HandleWrite = product.HandleWrite;

                        DLL.CommData.SwApplication.Command.Control.CGetCurrentAngularInfoSwCmd answer = (DLL.CommData.SwApplication.Command.Control.CGetCurrentAngularInfoSwCmd)this.m_TcpConnector.SendCommand(currentAngularInfo);
                        angularInfo = answer.CurrentAngular;
                    }
                    else
                    {
                        throw new Exceptions.CInvalidFunctionalityArgumentException("The functionality GetCurrentAngularInfo require "
                                                            + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                    }


                }

                return angularInfo;
            };

            //affect the delegate to the abstract where the delegate is use
            this.Functionality = executeDelegateInstance;
        }
    }

}
