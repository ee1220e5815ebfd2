/*
 * Runs the fever tutorial once per save. It checks once per second until the player can fever,
 * then shows a single line. It waits for the view's Close event, which also plays the click sound,
 * and then records the flag, saves and destroys itself.
 */
namespace Controllers
{
	public class TutorialFever : StoryBase
	{
		[LSLibrary.AttributeLoader.ChildComponent(false)]
		private Views.TutorialFever view;

		[LSLibrary.AttributeLoader.TagComponent("Se", "Click")]
		private PlaySe clickSe;

		private Models.Player Player
		{
			get
			{
				return UnityUtility.SingletonMonoBehaviour<Models.GameData>.SharedInstance.player;
			}
		}

		private System.Collections.IEnumerator Start()
		{
			if (Player.tutorialFever)
			{
				UnityEngine.Object.Destroy(this.gameObject);
				yield break;
			}
			while (Player.CanFever == false)
			{
				// Checked once per second rather than every frame.
				yield return new UnityEngine.WaitForSeconds(1f);
			}

			view.Play();
			view.Click += this.HandleBackgroundClick;
			ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialFever), false);
			var close = false;
			// The lambda sets the local captured by the wait loop below, which ends the
			// coroutine's wait.
			view.Close += (sender, e) => {
				close = true;
				clickSe.PlayOneShot();
			};
			while (close == false)
			{
				yield return null;
			}
			Player.tutorialFever = true;
			Player.Save();
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Resources.UnloadUnusedAssets();
		}

		private string GetText(GoogleFu.Localize.rowIds id)
		{
			UnityEngine.Debug.Log(id);
			return UnityUtility.SingletonMonoBehaviour<Localize>.SharedInstance.GetText(id);
		}

		private void HandleBackgroundClick(object sender, System.EventArgs e)
		{
			OnClick();
		}
	}
}
