using UnityEngine;
using System;

/// <summary>
/// Light game view controller base.
/// </summary>
public class LightGameViewControllerBase : MonoBehaviour
{
    /// <summary>
    /// On view finish method.
    /// </summary>
    public event Action<LightGameViewControllerBase> OnViewFinish;

    /// <summary>
    /// Closes the view.
    /// </summary>
    public void CloseView()
    {
        // With no subscriber, closing only logs a message and the view stays open.
        if (OnViewFinish != null)
        {
            OnViewFinish.Invoke(this);
        }
        else
        {
            Debug.Log("I want to close, but nobody is listening ;_;", this);
        }
    }

}
