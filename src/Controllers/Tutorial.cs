/*
 * Runs the first-play tutorial as a coroutine that destroys itself at once if the player has
 * already finished it. Otherwise it shows localized lines in order and pauses between blocks until
 * game state changes: a first sale, some experience, an Affaire screen opening, the new-staff view
 * appearing and a second staff member being hired. view.Next and view.Block are switched around
 * those waits. At the end it sets and saves the tutorial flag, destroys itself and unloads unused
 * assets.
 */
namespace Controllers
{
	public class Tutorial : StoryBase
	{
		[LSLibrary.AttributeLoader.ChildComponent(false)]
		private Views.Tutorial view;

		[LSLibrary.AttributeLoader.ChildComponent("Boss", false)]
		private UnityEngine.RectTransform boss;

		private Models.Player Player
		{
			get
			{
				return UnityUtility.SingletonMonoBehaviour<Models.GameData>.SharedInstance.player;
			}
		}

		/// <summary>
		/// Each yielded ShowText waits for that line to finish. A ShowText call without yield
		/// leaves its line on screen while the coroutine moves on to poll a condition.
		/// </summary>
		private System.Collections.IEnumerator Start()
		{
			if (Player.tutorial)
			{
				UnityEngine.Object.Destroy(gameObject);
				yield break;
			}
			Player.Save();
			// The sale wait below compares against this zero, so any sale made after this point
			// ends that wait.
			Player.SalesAmount = 0;
			view.Play();
			// Background clicks are forwarded to StoryBase.OnClick through HandleBackgroundClick.
			view.Click += this.HandleBackgroundClick;
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine01), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine02), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine03), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine04), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine05), false);
			// This line is not yielded, so it stays shown while the loop below checks every frame
			// for the first sale.
			ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine06), false);
			view.Next();
			while (Player.SalesAmount == 0)
			{
				yield return null;
			}
			view.Next();
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine07), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine08), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine09), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine10), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine11), false);
			view.Block();
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine12), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine13), false);
			ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine14), false);
			view.Next();
			// Polled every frame until the player has gained any experience.
			while (Player.Experience == 0)
			{
				yield return null;
			}
			view.Block();
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine15), false);
			view.Next();
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine16), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine17), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine18), false);
			ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine19), false);
			view.Next();
			Affaire affaire = null;
			// Polls every frame until an Affaire component exists in the scene.
			while (affaire == null)
			{
				affaire = UnityEngine.Object.FindObjectOfType<Affaire>();
				yield return null;
			}
			// The boss is raised 130 units while the Affaire screen is in use and lowered by the
			// same amount once two staff are hired.
			boss.anchoredPosition = new UnityEngine.Vector2(boss.anchoredPosition.x, boss.anchoredPosition.y + 130f);
			view.Next();
			ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine20), false);
			// Waits until the first NewStaff view under the Affaire, inactive ones included, is
			// active. This assumes at least one such view exists.
			while (!affaire.GetComponentsInChildren<Views.NewStaff>(true)[0].gameObject.activeSelf)
			{
				yield return null;
			}
			view.Next();
			ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine21), false);
			// The loop ends only at exactly two staff.
			while (Player.StaffCount != 2)
			{
				yield return null;
			}
			boss.anchoredPosition = new UnityEngine.Vector2(boss.anchoredPosition.x, boss.anchoredPosition.y - 130f);
			// Closes the Affaire screen through its own back and close handlers before the final
			// block of lines.
			affaire.OnBack();
			affaire.OnCloseClick();
			view.Block();
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine22), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine23), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine24), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine25), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine26), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine27), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine28), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine29), false);
			// Once this flag is set and saved, later runs of Start destroy the object immediately.
			Player.tutorial = true;
			Player.Save();
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Resources.UnloadUnusedAssets();
		}

		private System.Collections.IEnumerator BlackCard()
		{
			view.Next();
			Collection collection = null;
			while (collection == null)
			{
				collection = UnityEngine.Object.FindObjectOfType<Collection>();
				yield return null;
			}
			view.Block();
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine30), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine31), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine32), false);
			ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine33), false);
			view.Next();
			while (!Player.IsUnlockCollection(GoogleFu.Collection.Instance.GetRow(GoogleFu.Collection.rowIds.Collection05)))
			{
				yield return null;
			}
			ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine34), false);
			view.Next();
			// Unity objects convert to false once destroyed or missing, so this loops while any
			// Collection still exists.
			while (UnityEngine.Object.FindObjectOfType<Collection>())
			{
				yield return null;
			}
			view.Block();
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine35), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine36), false);
			yield return ShowText(view.text, this.GetText(GoogleFu.Localize.rowIds.TutorialLine37), false);
		}

		/// <summary>
		/// Logs the row id, then resolves it through the Localize singleton, which falls back to
		/// Japanese.
		/// </summary>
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
