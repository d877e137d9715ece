/*
 * Contract for objects that hand out a TaskEnumerator from one parameterless method.
 */
namespace Lorrorio.Core
{
	public interface ITaskEnumeratorFactory
	{
		TaskEnumerator GetTaskEnumerator();
	}
}
