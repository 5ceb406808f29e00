/*
 * Exception type for an offline condition, built on CAPIException. Its constructors pass the
 * message, and optionally an inner exception, to the base and also keep a private copy of the
 * message.
 */
using System;

namespace Velribex.API.Jaco.ValidationTools.Exceptions {

    public class CJACOOfflineException :  CAPIException {

        #region [ Declaration ]
        private const string Copyright_en = CTerm.Copyright_en;
        private const string Copyright_fr = CTerm.Copyright_fr;
        /// <summary>
        /// Holds "No message specified" when the parameterless constructor is used; the other two
        /// constructors replace it with the message they pass to the base.
        /// </summary>
        private string m_Message = "No message specified";
        #endregion

        #region [ Constructor ]
        public CJACOOfflineException() {
        }

        public CJACOOfflineException(string message)
            : base(message) {
            m_Message = message;
        }

        public CJACOOfflineException(string message, Exception ex)
            : base(message, ex) {
            m_Message = message;
        }
        #endregion


    }
}
