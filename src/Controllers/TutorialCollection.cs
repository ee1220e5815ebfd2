namespace Controllers
{
	public class TutorialCollection : StoryBase
	{
		[LSLibrary.AttributeLoader.ChildComponent(false)]
		private Views.TutorialCollection view;

		private Models.Player Player
		{
			get
			{
				return UnityUtility.SingletonMonoBehaviour<Models.GameData>.SharedInstance.player;
			}
		}

		/// <summary>
		/// Searches the scene on every access, so it returns null whenever no detail dialog is
		/// open. LockDialog works the same way.
		/// </summary>
		private Views.CollectionDetailDialog DetailDialog
		{
			get
			{
				return UnityEngine.Object.FindObjectOfType<Views.CollectionDetailDialog>();
			}
		}

		private Views.CollectionLockDialog LockDialog
		{
			get
			{
				return UnityEngine.Object.FindObjectOfType<Views.CollectionLockDialog>();
			}
		}

		private System.Collections.IEnumerator Start()
		{
			if (Player.tutorialCollection)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
			// Checked every frame so this sequence cannot begin before the first tutorial has set
			// its flag.
			for (; ; )
			{
				if (Player.tutorial)
				{
					break;
				}
				yield return null;
			}

			Collection collection = null;
			while (collection == null)
			{
				collection = UnityEngine.Object.FindObjectOfType<Collection>();
				yield return null;
			}
			view.Play();
			view.Click += this.HandleBackgroundClick;
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine30), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine31), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine32), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine33), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine34), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine35), false);
			ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine36), false);
			view.Next();
			// The first wait is for the dialog to appear and the second for it to close. The view
			// is blocked in between.
			while (DetailDialog == null)
			{
				yield return null;
			}
			view.Block();
			while (DetailDialog != null)
			{
				yield return null;
			}
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine37), false);
			ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine38), false);
			view.Next();
			// Either dialog counts, and the next loop waits until both are gone.
			while (LockDialog == null && DetailDialog == null)
			{
				yield return null;
			}
			view.Block();
			while (LockDialog != null || DetailDialog != null)
			{
				yield return null;
			}
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine39), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine40), false);
			Player.tutorialCollection = true;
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
