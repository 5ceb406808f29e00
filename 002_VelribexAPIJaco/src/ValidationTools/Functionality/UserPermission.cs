#region NAMESPACES
#endregion

namespace Velribex.API.Jaco.ValidationTools.Functionality
{
    /// <summary>
    /// This enum define all level of permission available on Jaco
    /// </summary>
    public enum UserPermission
    {
        VelribexDev           = 0,
        EndUser             = 1,
        AcademicDev         = 2,
        Distributor         = 3,
        InvalidPermissionGroup = 4
    }
}
