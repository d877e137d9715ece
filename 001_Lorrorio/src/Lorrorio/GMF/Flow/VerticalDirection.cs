/*
 * Down precedes Up, so Down, value zero, is the default.
 */
namespace Lorrorio.GMF.Flow
{
    public enum VerticalDirection
    {
        Down,
        Up
    }
}
