using UnityEngine;
using LSLibrary.AttributeLoader;
using UnityUtility;
using Models;

namespace Controllers {
	public class StageBgm : MonoBehaviour {
		[TagComponent("Bgm", "Stage1_2")]
		PlayBgm bgm1_2;
		[TagComponent("Bgm", "Stage3_4")]
		PlayBgm bgm3_4;
		[TagComponent("Bgm", "Stage5_6")]
		PlayBgm bgm5_6;
		
		[TagComponent("Bgm", "Fever")]
		PlayBgm fever;

		[TagComponent("GameData", "")]
		GameData gameData;

		[TagComponent("StageManager", "")]
		StageManager stageManager;

		PlayBgm currentBgm;

		void Start()
		{
			gameData.player.UpdateStage += HandleUpdateStage;
			gameData.player.UpdateFever += HandleUpdateFever;

			stageManager.BeforeFadeIn += HandleBeforeFadeIn;
		}

		void OnDestroy()
		{
			if(gameData != null)
			{
				gameData.player.UpdateStage -= HandleUpdateStage;
				gameData.player.UpdateFever -= HandleUpdateFever;
			}
		}

		void HandleUpdateFever (object sender, System.EventArgs e)
		{
			if(gameData.player.Fever)
			{
				currentBgm.Stop();

				fever.Play();

				fever.Volume = 1f;
			}
			else
			{
				// When the stage music is fading out or already gone, it is not restarted; only the
				// fever music is faded out.
				if(currentBgm != null && currentBgm.IsFading == false)
				{
					currentBgm.Play();

					currentBgm.Volume = 0f;


					currentBgm.Fade(1f, 1f);
				}

				fever.Fade(1f, 0f, () => {
					fever.Stop();
				});
			}
		}

		void HandleUpdateStage (object sender, System.EventArgs e)
		{
			if(currentBgm != null)
			{
				FadeOut();
			}

			if(fever.IsPlaying)
			{
				fever.Fade(1f, 0f, () => {
					fever.Stop();
				});
			}
		}

		void HandleBeforeFadeIn (object sender, System.EventArgs e)
		{
			Play();
		}

		void Play()
		{
			var stage = gameData.player.Stage;

			// Any stage outside 1 to 4, including 0 and negative values, uses the stage 5-6 music.
			if(stage == 1 || stage == 2)
			{
				currentBgm = bgm1_2;
			}
			else if(stage == 3 || stage == 4)
			{
				currentBgm = bgm3_4;
			}
			else
			{
				currentBgm = bgm5_6;
			}

			currentBgm.Play();
		}

		public	void FadeOut()
		{
			if(currentBgm == null)
			{
				return;
			}

			// The fading music is let go at once, so a stage faded in before the fade ends keeps
			// the music it starts, even when that is this same music.
			var bgm = currentBgm;
			currentBgm = null;
			bgm.Fade(1f, 0f, () => {
				if(bgm != currentBgm)
				{
					bgm.Stop();
				}

				// Volume is set back to 1 after the fade, because the fade left it at 0 and the
				// next Play does not reset it.
				bgm.Source.volume = 1f;
			});
		}
	}
}
