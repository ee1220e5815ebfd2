/*
 * Shows a localized dialog when an SNSButton on the same GameObject reports that a post succeeded
 * or failed. The text keys come from snsKey: for example, "Twitter" gives
 * "Twitter.PostSuccess.Title" and "Twitter.PostSuccess.Message", with "CommonDialogue.OK" for the
 * button. Handlers are attached in Start and detached in OnDestroy.
 */
using UnityEngine;

namespace LightGameFramework
{
    /// <summary>
    /// Social service reporter.
    /// </summary>
    public class SocialServiceReporter : MonoBehaviour
    {
        [SerializeField]
        private string snsKey;

        private SNSButton button;

        private void Start()
        {
            // Without an SNSButton on this GameObject, the component subscribes to nothing and
            // never shows a dialog.
            button = GetComponent<SNSButton>();
            if(button != null)
            {
                button.OnPostSucceded += OnPostSucceeded;
                button.OnPostFailed += OnPostFailed;
            }
        }

        private void OnDestroy()
        {
            if(button != null)
            {
                button.OnPostSucceded -= OnPostSucceeded;
                button.OnPostFailed -= OnPostFailed;
            }
        }

        private void OnPostSucceeded()
        {
            ShowMessageWithBaseKey(snsKey + ".PostSuccess");
        }

        private void OnPostFailed()
        {
            ShowMessageWithBaseKey(snsKey + ".PostFail");
        }

        /// <summary>
        /// Appends ".Title" and ".Message" to the base key to get the two localization keys.
        /// </summary>
        private void ShowMessageWithBaseKey(string baseKey)
        {
            CommonDialogue.ShowMessageWithKey(
                baseKey + ".Title",
                baseKey + ".Message",
                "CommonDialogue.OK"
            );
        }
    }
}
