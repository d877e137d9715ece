/*
 * Chooses between showing one element or all; DisplayOne is the default.
 */
namespace Lorrorio.GMF.Flow
{
    public enum UIContainerDisplayMode
    {
        DisplayOne,
        DisplayAll
    }
}
