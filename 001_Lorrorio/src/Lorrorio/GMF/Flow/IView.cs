/*
 * Contract with a single parameterless UpdateView method and no return value.
 */
namespace Lorrorio.GMF.Flow
{
    public interface IView
    {
        void UpdateView();
    }
}
