namespace Lorrorio.GMF.Flow.Internal
{
    /// <summary>
    /// Marks a tween setting that fades.
    /// </summary>
    public interface IFadeTag
    {
    }

    /// <summary>
    /// Marks a tween setting that moves from or to a state.
    /// </summary>
    public interface ITransitionTag
    {
    }

    /// <summary>
    /// Marks a tween setting that loops.
    /// </summary>
    public interface ILoopTag
    {
    }
}
