namespace DRAVETIA.Core
{
	using UnityEngine;

	/// <summary>
	/// A singleton that survives scene loads.
	/// </summary>
	public abstract class IndestructibleSingletonBehaviour<T> : SingletonBehaviour<T> where T : MonoBehaviour
	{
	}
}
