/*
 * Selection allowed: none, single or multiple; NoSelection is zero and default.
 */
namespace Lorrorio.GMF.Flow
{
    public enum UISelectionMode
    {
        NoSelection,
        SingleSelection,
        MultiSelection
    }
}
