using UnityEngine;

namespace LightGameFramework
{
    /// <summary>
    /// Common message dialogue.
    /// </summary>
    public static class CommonDialogue
    {
        /// <summary>
        /// Shows the texts the keys stand for in the log, as there is no native dialogue to open.
        /// </summary>
        public static void ShowMessageWithKey(string titleKey, string messageKey, string buttonKey)
        {
            Debug.Log(Localization.Get(titleKey) + "\n" + Localization.Get(messageKey) + "\n[" + Localization.Get(buttonKey) + "]");
        }
    }
}
