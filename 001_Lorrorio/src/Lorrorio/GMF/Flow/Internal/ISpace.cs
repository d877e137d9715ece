namespace Lorrorio.GMF.Flow.Internal
{
    /// <summary>
    /// Space here resolves to Lorrorio.GMF.Flow.Space, not UnityEngine.Space.
    /// </summary>
    public interface ISpace
    {
        Space Space { get; set; }
    }
}
