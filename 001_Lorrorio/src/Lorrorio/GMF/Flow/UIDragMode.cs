/*
 * Two drag behaviours; Velocity, being zero, is the default value.
 */
namespace Lorrorio.GMF.Flow
{
    public enum UIDragMode
    {
        Velocity,
        SnapToClosest
    }
}
