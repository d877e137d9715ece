/*
 * Two-value choice between Elastic and Clamped handling at a border.
 */
namespace Lorrorio.GMF.Flow
{
    public enum BorderClampStyle
    {
        Elastic,
        Clamped
    }
}
