/*
 * Left is value zero, so a default field of this type means Left.
 */
namespace Lorrorio.GMF.Flow
{
    public enum HorizontalDirection
    {
        Left,
        Right
    }
}
