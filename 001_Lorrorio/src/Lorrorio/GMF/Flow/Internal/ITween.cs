/*
 * Basic tween settings: an enabled flag, a time and a delay.
 */
namespace Lorrorio.GMF.Flow.Internal
{
    public interface ITween
    {
        bool Enabled { get; set; }

        float Time { get; set; }

        float Delay { get; set; }
    }
}
