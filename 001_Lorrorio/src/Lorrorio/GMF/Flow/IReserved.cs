namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// Marks a component that stands for one of the reserved UI states.
    /// </summary>
    public interface IReserved
    {
    }
}
