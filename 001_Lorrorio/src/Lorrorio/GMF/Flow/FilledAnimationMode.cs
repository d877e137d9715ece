/*
 * Three animation modes; Simple is zero, the default for uninitialized fields.
 */
namespace Lorrorio.GMF.Flow
{
    public enum FilledAnimationMode
    {
        Simple,
        Revert,
        Follow
    }
}
