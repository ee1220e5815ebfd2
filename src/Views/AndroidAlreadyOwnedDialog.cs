/*
 * A one-button dialog that plays the tagged return sound on OK instead of the default click sound.
 */
namespace Views
{
    using UnityEngine;
    using UnityEngine.UI;
    using LSLibrary.AttributeLoader;
    using GoogleFu;

    public class AndroidAlreadyOwnedDialog : DialogOneButtonBase
    {
        [TagComponent ("Se", "Return")]
        PlaySe returnSe;

        protected override void PlayOkSe ()
        {
            returnSe.Play ();
        }
    }
}
