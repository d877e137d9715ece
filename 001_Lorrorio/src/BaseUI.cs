/*
 * Gives UI components a hook-up to their UIState: Awake subscribes the four virtual show and hide
 * hooks to its events, then calls OnAwake, so subclasses override hooks rather than Awake.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Lorrorio.GMF.Flow;

[RequireComponent(typeof(UIState))]
public abstract class BaseUI : MonoBehaviour
{
    public UIState UIState { get; private set; }
    
    private void Awake()
    {
        UIState = GetComponent<UIState>();
        UIState.OnWillShow.AddListener(OnWillShow);
        UIState.OnShown.AddListener(OnShown);
        UIState.OnWillHide.AddListener(OnWillHide);
        UIState.OnHidden.AddListener(OnHidden);

        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }
    
    protected virtual void OnWillShow()
    {
    }

    protected virtual void OnShown()
    {
    }

    protected virtual void OnWillHide()
    {
    }

    protected virtual void OnHidden()
    {
    }

    /// <summary>
    /// Reruns the OnWillShow hook directly, so no UIState event fires.
    /// </summary>
    public void Refresh()
    {
        OnWillShow();
    }
}
