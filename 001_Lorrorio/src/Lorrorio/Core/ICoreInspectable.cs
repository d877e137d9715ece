/*
 * Lets implementers expose one OnInspectorGUI call that returns a bool result.
 */
namespace Lorrorio.Core
{
    public interface ICoreInspectable
    {
		bool OnInspectorGUI();
    }
}
