/*
 * Plays the white ending cutscene. Awake records an app view, and Start plays background music and
 * shows lines from the MainStoryStageWhite sheet. topBlack is faded to opaque and back to cover
 * each scene change, while bottomBlack dims the backdrop behind the text. Midway the screen turns
 * white with black text, then the white bone animation is swapped for the black one with a
 * building sound. It ends by fading to black and yielding EndingBase.Finished.
 */
namespace Controllers
{
	public class WhiteEnd : EndingBase
	{
		[LSLibrary.AttributeLoader.TagComponent("Bgm", "WhiteEnd")]
		private PlayBgm bgm;

		[LSLibrary.AttributeLoader.TagComponent("Se", "BrokenBuilding")]
		private PlaySe brokenBuilding;

		[UnityEngine.SerializeField]
		private SmoothMoves.BoneAnimation whiteBone;

		[UnityEngine.SerializeField]
		private SmoothMoves.BoneAnimation blackBone;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Image bottomBlack;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text label;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text topLabel;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Image topBlack;

		private void Awake()
		{
			UnityUtility.SingletonMonoBehaviour<GoogleAnalytics>.SharedInstance.Analytics.TrackAppview("WhiteEnd");
		}

		private System.Collections.IEnumerator Start()
		{
			bgm.Play();
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line01), false);
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line02), false);
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line03), false);
			// The fade to opaque black hides the label being cleared and clip 1 starting, and the
			// next fade reveals the scene.
			yield return Fade(topBlack, 1f, new UnityEngine.Color(0, 0, 0, 1f));
			label.text = string.Empty;
			whiteBone.Play(1);
			yield return Fade(topBlack, 1f, new UnityEngine.Color(0, 0, 0, 0));
			// A 25% black backdrop behind the text.
			yield return Fade(bottomBlack, 1f, new UnityEngine.Color(0, 0, 0, 0.25f));
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line04), false);
			// Jumps the running clip to its end before starting clip 2.
			whiteBone.SeekEnd();
			whiteBone.Play(2);
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line05), false);
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line06), false);
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line07), false);
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line08), false);
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line09), false);
			// Fades the music to 0 over 1 second, then stops it and restores volume to 1 so a
			// later Play is audible.
			bgm.Fade(1f, 0, () => {
				bgm.Stop();
				bgm.Volume = 1f;
			});
			whiteBone.SeekEnd();
			// After fading to white, the layers are swapped: bottomBlack turns white and topBlack
			// clear, so the screen stays white and the label turns black to stay readable.
			yield return Fade(topBlack, 1f, new UnityEngine.Color(1f, 1f, 1f, 1f));
			bottomBlack.color = UnityEngine.Color.white;
			topBlack.color = new UnityEngine.Color(0, 0, 0, 0);
			label.color = UnityEngine.Color.black;
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line10), false);
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line11), false);
			// Under full black the label and backdrop are reset, and the white bone is hidden
			// while the black one is shown.
			yield return Fade(topBlack, 1f, new UnityEngine.Color(0, 0, 0, 1f));
			label.text = string.Empty;
			label.color = UnityEngine.Color.white;
			bottomBlack.color = new UnityEngine.Color(0, 0, 0, 0);
			whiteBone.gameObject.SetActive(false);
			blackBone.gameObject.SetActive(true);
			brokenBuilding.Play();
			yield return Fade(topBlack, 1f, new UnityEngine.Color(0, 0, 0, 0));
			yield return Fade(bottomBlack, 1f, new UnityEngine.Color(0, 0, 0, 0.25f));
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line12), false);
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line13), false);
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line14), false);
			yield return ShowText(label, this.GetText(GoogleFu.MainStoryStageWhite.rowIds.Line15), false);
			// Uses the same fade, stop and restore-volume pattern as the music.
			brokenBuilding.Fade(1f, 0, () => {
				brokenBuilding.Stop();
				brokenBuilding.Volume = 1f;
			});
			yield return Fade(topBlack, 1f, new UnityEngine.Color(0, 0, 0, 1));
			yield return Finished();
		}

		/// <summary>
		/// Reads the sheet's _text field directly instead of going through Localize.
		/// </summary>
		private string GetText(GoogleFu.MainStoryStageWhite.rowIds id)
		{
			return GoogleFu.MainStoryStageWhite.Instance.GetRow(id)._text;
		}
	}
}
