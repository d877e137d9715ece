/*
 * Callbacks around a UIStateReference changing visibility: before and after showing, before and
 * after hiding, or no change.
 */
namespace Lorrorio.GMF.Flow
{
    public interface IStateReferenceEventHandler
    {
        void OnWillShow(UIStateReference stateReference);
        void OnShown(UIStateReference stateReference);
        void OnWillHide(UIStateReference stateReference);
        void OnHidden(UIStateReference stateReference);
        void OnNoChange(UIStateReference stateReference);
    }
}
