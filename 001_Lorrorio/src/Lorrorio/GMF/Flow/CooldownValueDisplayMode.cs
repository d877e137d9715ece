/*
 * None is pinned to zero, so a default-initialized field means no display.
 */
namespace Lorrorio.GMF.Flow
{
    public enum CooldownValueDisplayMode
    {
        None = 0,
        Percentage,
        RemainingTime,
        ElapsedTime,
        CustomValues
    }
}
