/*
 * Selects whether image fill follows a value or stays fixed at one.
 */
namespace Lorrorio.GMF.Flow
{
    public enum CooldownImageFillMode
    {
        FromValue,
        AlwaysAtOne
    }
}
