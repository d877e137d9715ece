/*
 * Holds a scheduler choice with second and frame wait counts, plus Reset.
 */
using Lorrorio.Core;

namespace Lorrorio.GMF.Flow
{
    public interface IGlobalEventDispatcher
    {
        SchedulerType Scheduler { get; set; }
        float SecondsToWait { get; set; }
        int FramesToWait { get; set; }

        void Reset();
    }
    
}
