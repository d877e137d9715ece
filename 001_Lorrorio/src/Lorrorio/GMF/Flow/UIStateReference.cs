using UnityEngine;

namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// Asset naming one UI state; UIStates point at it to say which state they are.
    /// </summary>
    public sealed class UIStateReference : ScriptableObject
    {
    }
}
