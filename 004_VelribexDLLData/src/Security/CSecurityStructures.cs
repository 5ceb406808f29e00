/*
 * Declares the security user categories; implicit numbering makes EndUser 0 and AcademicDev 4.
 */
namespace Velribex.DLL.Data.Security
{
    public class CSecurityStructures
    {        
        /// <summary>
        /// Identify the user type
        /// </summary>
        public enum UserTypes
        {
            EndUser,
            Jaltatro,
            Distributor,
            InvalidUser,
            AcademicDev
        }        
    }
}
