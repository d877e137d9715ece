/*
 * Pairs a DOTween LoopType with an infinite flag and iteration count.
 */
using DG.Tweening;

namespace Lorrorio.GMF.Flow.Internal
{
    public interface ILoop
    {
        LoopType Loop { get; set; }

        bool Infinite { get; set; }

        int LoopIterations { get; set; }
    }
}
