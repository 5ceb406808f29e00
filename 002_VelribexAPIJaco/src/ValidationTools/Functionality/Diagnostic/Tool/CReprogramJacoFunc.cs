/*
 * Reprograms the arm from a file by one of two routes, chosen by m_IsControlRemote. The remote
 * route expects the CProductJaco and a file path. It reads the whole file into a
 * CReprogramJacoSwCmd along with the product's handles and a reading delay, and sends the command
 * through m_TcpConnector. It then maps the returned CommandResult to 0 for success or 1 for
 * failure. The local route clears a read-only attribute on the file and calls
 * m_CommManager.ReprogramJaco, retrying while the result is non-zero, for at most three attempts
 * in all.
 */
using Velribex.API.Jaco.ValidationTools.Exceptions;
using Velribex.DLL.CommData.Product.Jaco;
using Velribex.DLL.CommData.SwApplication.Command.Diagnostic.Tool;
using Velribex.DLL.Data.Jaco;
using Velribex.DLL.Tools.FileSystem;
using System;
using System.Collections.Generic;
using System.IO;

namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic.Tool
{
    internal class CReprogramJacoFunc : CAbstractFunc
    {
        #region Copyright
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
        #endregion

        public const int LOCAL_PARAM_QUANTITY = 1;
        public const int REMOTE_PARAM_QUANTITY = 2;

        /// <summary>
        /// Index 0 holds the product in the remote list but the file path in the local list.
        /// </summary>
        public const int PARAM_PRODUCT_JACO = 0;
        public const int PARAM_REMOTE_FILEPATH = 1;
        public const int PARAM_LOCAL_FILEPATH = 0;

        public CReprogramJacoFunc()
        {
            ExecuteFunctionality l_execFunc = null;

            m_Type = CJacoStructures.FunctionalityType.ReprogramJaco;

            if (l_execFunc == null)
            {
                l_execFunc = delegate(List<object> param)
                {
                    // 0 means success on both routes: the remote route sets 0 or 1, and the local
                    // route keeps the last code from ReprogramJaco.
                    int l_RetValue = 0;
                    if (m_IsControlRemote)
                    {
                        Description += "No param\n";
                        if (param.Count == REMOTE_PARAM_QUANTITY)
                        {
                            CProductJaco l_productJaco = ((CProductJaco)param[PARAM_PRODUCT_JACO]);

                            CReprogramJacoSwCmd l_cmd = new CReprogramJacoSwCmd();
                            l_cmd.Product.HandleRead = l_productJaco.HandleRead;
                            l_cmd.Product.HandleWrite = l_productJaco.HandleWrite;

                            // The whole file is loaded into memory and sent inside the command.
                            l_cmd.FlashData.RawData = CFileManager.getBytesFromFile((string)(param[PARAM_REMOTE_FILEPATH]));
                            // Set to the byte count of the data read just above; a 2048-byte file
                            // gives 2048.
                            l_cmd.FlashData.TailleData = l_cmd.FlashData.RawData.Length;

                            //give a delay for the execution of the command on the modem
                            l_cmd.ReadingDelay = 40000;

                            CReprogramJacoSwCmd returned_cmd = (CReprogramJacoSwCmd)m_TcpConnector.SendCommand(l_cmd);
                            // Success or failure comes only from CommandResult; this route does
                            // not read an error code.
                            if (returned_cmd.CommandResult)
                                l_RetValue = 0;
                            else
                                l_RetValue = 1;
                        }
                        else
                        {
                            throw new CInvalidFunctionalityArgumentException("The functionality GetClientConfig require " + REMOTE_PARAM_QUANTITY + " parameters but you provided " + param.Count);
                        }
                    }
                    else
                    {
                        int l_Try = 0;
                        //get file attributes
                        FileAttributes attributes = File.GetAttributes((string)(param[PARAM_LOCAL_FILEPATH]));

                        //check file attributes
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            //remove read only attribute
                            File.SetAttributes((string)(param[PARAM_LOCAL_FILEPATH]), FileAttributes.Normal);
                        }

                        // The do-while runs at least once. For example, results 5, 5, 0 stop on
                        // the third try and return 0, while results 5, 5, 5 stop after three tries
                        // and return 5.
                        do
                        {
                            l_RetValue = m_CommManager.ReprogramJaco((string)(param[PARAM_LOCAL_FILEPATH]));
                            l_Try++;
                        }//Try 3 times if error
                        while (l_RetValue != 0 && l_Try < 3);
                    }
                    return l_RetValue;
                };
            }
            this.Functionality = l_execFunc;
        }
    }
}
