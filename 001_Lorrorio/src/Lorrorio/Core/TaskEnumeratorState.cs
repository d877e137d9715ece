/*
 * Lists four states: Active, plus Success, Error and Canceled outcomes.
 */
namespace Lorrorio.Core
{
    public enum TaskEnumeratorState
    {
        Active,
        Success,
        Error,
        Canceled
    }
}
