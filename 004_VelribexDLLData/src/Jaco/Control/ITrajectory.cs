/*
 * Lets any implementer expose its trajectory entries as one read/write list for saving and
 * loading.
 */
using System.Collections.Generic;

namespace Velribex.DLL.Data.Jaco.Control
{
    /// <summary>
    /// interface pour sauvegarder/charger des fichiers de trajectoire
    /// </summary>
    public interface ITrajectory
    {
        List<CTrajectoryInfo> Trajectory { get; set; }
    }
}
