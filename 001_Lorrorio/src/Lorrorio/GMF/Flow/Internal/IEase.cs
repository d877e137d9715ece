/*
 * Groups a DOTween Ease choice with its tuning values: overshoot, amplitude, period, power and
 * flash count.
 */
using DG.Tweening;
using DG.Tweening.Core;

namespace Lorrorio.GMF.Flow.Internal
{
    public interface IEase
    {
        Ease EaseFunc { get; set; }

        float Overshoot { get; set; }

        float Amplitude { get; set; }

        float Period { get; set; }

        float Power { get; set; }

        float NumberOfFlashes { get; set; }
    }

}
