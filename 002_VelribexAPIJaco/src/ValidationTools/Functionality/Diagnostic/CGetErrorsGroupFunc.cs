/*
 * Reads an inclusive range of error log entries. The delegate fetches each index with its own call
 * and returns them as a list, or returns an empty list when the range is not accepted.
 */
using System;
using System.Collections.Generic;
using Velribex.API.Jaco.IO.Comm;
using Velribex.DLL.Data.Jaco.Diagnostic;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic
{
    internal class CGetErrorsGroupFunc : CAbstractFunc
    {
        internal const String Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const String Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public CGetErrorsGroupFunc()
            : base()
        {
            ExecuteFunctionality execFunc = null;

            m_Type = DLL.Data.Jaco.CJacoStructures.FunctionalityType.GetErrorsGroup;


            if (execFunc == null)
            {
                execFunc = delegate(List<Object> param)
                {
                    // Both indexes must be boxed Int32 values at positions 0 and 1; any other type
                    // makes the unboxing throw.
                    Int32 startPoint = (Int32)param[0];
                    Int32 endPoint = (Int32)param[1];
                    // The log size is queried on every call, even when the range is later
                    // rejected.
                    Int32 errorLogQuantity = (Int32)m_CommManager.GetErrorLogQuantityFromJaco();
                    List<CError> errorList = new List<CError>();

                    Description += "No param\n";

                    // The range must start at 0 or above, end inside the log and span at most 1000
                    // entries. With 20 entries logged, start 0 and end 9 fetch 10 errors, while
                    // end 20, or start 5 with end 4, returns an empty list.
                    if (startPoint >= 0 && endPoint < errorLogQuantity && (endPoint - startPoint) >= 0 && (endPoint - startPoint) < 1000)
                    {
                        for (Int32 i = startPoint; i <= endPoint; i++)
                        {
                            errorList.Add(m_CommManager.GetErrorLogFromJaco(i));
                        }
                    }

                    return errorList;
                };
            }

            this.Functionality = execFunc;
        }
        #endregion

    }
}
