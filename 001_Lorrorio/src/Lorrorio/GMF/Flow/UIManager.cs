/*
 * Process-wide registry that creates a UIStateReference asset the first time a reserved state is
 * asked for and returns that same asset afterwards, plus helpers that switch a loading screen.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// Keeps one state reference for each reserved state and shows or hides the loading screen.
    /// </summary>
    public static class UIManager
    {
        #region Fields

        private static readonly Dictionary<UIReservedState, UIStateReference> _reservedStates = new Dictionary<UIReservedState, UIStateReference>();

        #endregion

        #region Methods

        public static UIStateReference GetReservedState(UIReservedState state)
        {
            UIStateReference reference;
            // Looking up before creating keeps one asset per state, so every caller asking for a
            // state gets the identical reference.
            if (!_reservedStates.TryGetValue(state, out reference))
            {
                reference = ScriptableObject.CreateInstance<UIStateReference>();
                reference.name = state.ToString();
                _reservedStates.Add(state, reference);
            }

            return reference;
        }

        public static void ShowLoadingScreen(LoadingScreen loadingScreen)
        {
            // The state changes before the event fires, so OnShow and OnHide listeners find the
            // screen already shown or hidden.
            loadingScreen.State.Show();
            loadingScreen.OnShow.Invoke();
        }

        public static void HideLoadingScreen(LoadingScreen loadingScreen)
        {
            loadingScreen.State.Hide();
            loadingScreen.OnHide.Invoke();
        }

        #endregion
    }
}
