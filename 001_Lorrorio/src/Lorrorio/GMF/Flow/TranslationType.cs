/*
 * Four translation modes; Direction is zero, the default for unset fields.
 */
namespace Lorrorio.GMF.Flow
{
    public enum TranslationType
    {
        Direction,
        LocalPosition,
        WorldPosition,
        Target
    }
}
