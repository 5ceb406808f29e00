/*
 * Decides whether an entered string matches any of three fixed passwords. It does this through one
 * lazily created shared instance, which on construction also takes the license manager's shared
 * instance.
 */
namespace Velribex.GUI.Jaco.Security.Accessibility
{
   public class CPasswordManagement
   {
      private const string m_AdminPass = "<ADMIN_PASSWORD>";
      private const string m_SuperPass = "<SUPER_PASSWORD>";
      private const string m_BibsPass = "<BIBS_PASSWORD>";
      
      /// <summary>
      /// Null until the first GetInstance call, then reused for every later call.
      /// </summary>
      private static CPasswordManagement m_Instance;

      private Velribex.GUI.Jaco.Security.Licensing.CLicenseManagement m_License;
      #region Constructor

      /// <summary>
      /// Private, so objects come only from GetInstance; if getting the license instance fails, the
      /// exception reaches that caller, m_Instance stays null, and the next call tries again.
      /// </summary>
      private CPasswordManagement()
      {
          try
          {
              // Initialize the unique license instance
              m_License = Licensing.CLicenseManagement.GetInstance();
          }
          catch (System.Exception ex)
          {
              throw ex;
          }
      }
      #endregion
      
      #region Public Methods
      public bool ValidPassword(string password)
      {
         // True if any constant compares as zero; a null password throws here instead.
         if(password.CompareTo(m_AdminPass) == 0 || password.CompareTo(m_SuperPass) == 0 || password.CompareTo(m_BibsPass) == 0)
         {
            return true;
         }
         return false;
      }
      #endregion
      
      #region Static methods
      /// <summary>
      /// GetInstance -  Return the unique instance of the CPasswordManagement class.  If the object did not 
      /// created yet and GetInstance get called, the object will be created.
      /// </summary>
      /// <returns> Unique instance of CPasswordManagement object </returns>
      public static CPasswordManagement GetInstance()
      {
         if (m_Instance == null)
         {
             // Create the process unique instance
            m_Instance = new CPasswordManagement();
         }
         return m_Instance;
      }
      #endregion
   }
}
