/*
 * Five scheduling modes; Frame is zero and so the default value.
 */
namespace Lorrorio.GMF.Flow
{
    public enum SchedulerType
    {
        Frame,
        XFrames,
        XSeconds,
        XSecondsRealTime,
        Manual
    }
}
