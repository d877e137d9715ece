namespace DRAVETIA.Core
{
	using UnityEngine;

	/// <summary>
	/// The SDK's singletons: Instance finds or creates the one instance of T.
	/// </summary>
	public abstract class SingletonBehaviour<T> : Lorrorio.Core.IndestructibleSingletonBehaviour<T> where T : MonoBehaviour
	{
	}
}
