/*
 * Writes SDK messages to Unity's console behind a fixed [DRAVETIA] prefix, so log listeners can
 * pick out SDK lines; errors go through LogError.
 */
namespace DRAVETIA
{
    using UnityEngine;

    /// <summary>
    /// The SDK's log, written through Unity's.
    /// </summary>
    internal static class Logger
    {
        private const string PREFIX = "[DRAVETIA] ";

        internal static void LogDebug(string message)
        {
            Debug.Log(PREFIX + message);
        }

        internal static void LogError(string message)
        {
            Debug.LogError(PREFIX + message);
        }
    }
}
