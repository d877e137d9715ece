namespace DRAVETIA.Core
{
	/// <summary>
	/// Handed out by ITaskEnumeratorFactory.
	/// </summary>
	public class TaskEnumerator
	{
	}
}
