/*
 * Single-method contract for objects that produce a TaskEnumerator on request.
 */
namespace DRAVETIA.Core
{
	public interface ITaskEnumeratorFactory
	{
		TaskEnumerator GetTaskEnumerator();
	}
}
