/*
 * Contract for types exposing a parameterless, void OnSceneGUI callback.
 */
namespace Lorrorio.Core
{
    public interface ICoreSceneDrawable
    {
        void OnSceneGUI();
    }
}
