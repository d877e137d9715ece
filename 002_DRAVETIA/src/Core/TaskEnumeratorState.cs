/*
 * Four states a TaskEnumerator can report: Active, Success, Error and Canceled.
 */
namespace DRAVETIA.Core
{
	public enum TaskEnumeratorState
	{
		Active,
		Success,
		Error,
		Canceled
	}
}
