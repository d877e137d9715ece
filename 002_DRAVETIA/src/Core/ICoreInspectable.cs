/*
 * Single-method contract exposing an OnInspectorGUI hook that returns a boolean.
 */
using UnityEngine;

namespace DRAVETIA.Core
{
	public interface ICoreInspectable
	{

		bool OnInspectorGUI();

	}
}
