using System;
using UnityEngine;
using UnityUtility;

/// <summary>
/// Posts message through its service when its button calls OnClick, with texture when the service
/// takes images and one is set, then raises OnPostSucceded or OnPostFailed with the result. A
/// service that is not implemented counts as a failed post.
/// </summary>
public abstract class SNSButton : MonoBehaviour
{
    public string message;
    public Texture2D texture;

    public event Action OnPostSucceded;
    public event Action OnPostFailed;

    protected abstract ISocialService Service { get; }

    public void OnClick()
    {
        var service = Service;
        var imageService = service as ISocialServiceWithImageSupport;
        if (!service.IsImplemented())
        {
            OnPostFinished(false);
        }
        else if (imageService != null && texture != null)
        {
            imageService.PostTextWithImage(message, texture, OnPostFinished);
        }
        else
        {
            service.PostText(message, OnPostFinished);
        }
    }

    private void OnPostFinished(bool succeeded)
    {
        if (succeeded)
        {
            OnPostSucceded.SafeInvoke();
        }
        else
        {
            OnPostFailed.SafeInvoke();
        }
    }
}
