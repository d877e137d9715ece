/*
 * Localized text component that writes into whichever UI component on the same GameObject can both
 * read and write a string through UIConnectors. That component is found by scanning and then
 * cached. Init and the Text property both work through it.
 */
namespace Lorrorio.GMF.Flow
{
    public class FlowLocalizedText : Lorrorio.Localization.LocalizedTextBase
    {
        #region Fields
        
        private UnityEngine.EventSystems.UIBehaviour _cachedTextComponent;
        
        #endregion
        
        #region Methods
        
        /// <summary>
        /// Checks for a usable component before calling base.Init, so the base never initialises
        /// without a target; otherwise it only logs.
        /// </summary>
        protected override void Init(bool autoSetTextKey)
        {
            // Cancel if we still couldn't find at this point
            if (TextComponent == null)
            {
                UnityEngine.Debug.Log("[Lorrorio.Flow.FlowLocalizedText] Cannot init the textable component, since no suitable UIBehaviour was found on this GameObject. It is either missing or its component type has not been registered in the UIDelegates.");
                return;
            }
            
            base.Init(autoSetTextKey);
        }
        #endregion
        
        
        #region Private + protected methods
        
        /// <summary>
        /// With no matching component, reads return an empty string and writes are ignored.
        /// </summary>
        protected override string Text
        {
            get {
                if (TextComponent == null)
                    return string.Empty;
                
                return UIConnectors.GetValue<string>(TextComponent);
            }
            set
            {
                if (TextComponent == null)
                    return;

                UIConnectors.SetValue<string>(TextComponent, value);
            }
        }
        
        private UnityEngine.EventSystems.UIBehaviour TextComponent
        {
            #region Painful, but necessary in order to support multiple various UI components
            get
            {
                // Unity's bool conversion is false for a destroyed component, so a destroyed cache
                // triggers a rescan.
                if (_cachedTextComponent)
                    return _cachedTextComponent;
                
                // The first component in GetComponents order that supports both directions wins. A
                // failed scan is not cached and repeats on each access.
                foreach (var behaviour in GetComponents<UnityEngine.EventSystems.UIBehaviour>())
                {
                    if (UIConnectors.CanValueBeSetFrom<string>(behaviour) && UIConnectors.CanGetValueOf<string>(behaviour))
                    {
                        _cachedTextComponent = behaviour;
                        return _cachedTextComponent;
                    }
                }
                
                return null;
            }
            #endregion
        }
        
        #endregion
    }
}
