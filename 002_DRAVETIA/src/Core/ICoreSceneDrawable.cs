/*
 * Single-method contract exposing a parameterless OnSceneGUI hook with no return value.
 */
namespace DRAVETIA.Core
{
	public interface ICoreSceneDrawable
	{

		void OnSceneGUI();

	}
}
