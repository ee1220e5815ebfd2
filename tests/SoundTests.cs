/*
 * Tests the sound components PlaySe, PlayButtonSe and PlayBgm, which play through an AudioSource
 * made from a sound prefab. Prefab builds such a prefab with a mono 44.1 kHz clip of the given
 * length. Sound adds a component and sets its fields while the object is inactive, so Awake and
 * Start see them. The tests cover shared versus own sources, where a made source lives and when it
 * goes, fades, delayed and already-playing music, and the static mute-all switches. Those switches
 * are reset in finally because they outlive a test.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class SoundTests
{
	// A sound prefab as the project's scenes hold it: an AudioSource with its clip.
	static GameObject Prefab(string clip, float seconds, bool loop = false)
	{
		var prefab = Engine.CreatePrefab(clip);
		var source = prefab.AddComponent<AudioSource>();
		// Samples are seconds times 44100, so a 1 s clip holds 44100 samples and 0 s gives a clip
		// with no samples.
		source.clip = AudioClip.Create(clip, (int)(seconds * 44100), 1, 44100, false);
		source.loop = loop;
		return prefab;
	}

	// A scene object holding a sound component, its serialized fields set before Awake.
	static T Sound<T>(GameObject prefab, string field = null, object value = null) where T : PlaySound
	{
		var go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		var sound = go.AddComponent<T>();
		Host.Set(sound, "soundPrefab", prefab);
		if (field != null) Host.Set(sound, field, value);
		go.SetActive(true);
		return sound;
	}

	static void Click(PlayButtonSe button)
	{
		// OnClick is non-public, so it is called through reflection.
		typeof(PlayButtonSe).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, null);
	}

	[Fact]
	public void SeSharesTheSourceOfItsClipPlaysAndStops()
	{
		Host.Begin();
		var prefab = Prefab("click", 1f);
		var first = Sound<PlaySe>(prefab);
		var second = Sound<PlaySe>(prefab);
		// With referencable false, this sound gets a source of its own instead of the shared one.
		var own = Sound<PlaySe>(prefab, "referencable", false);

		first.Play();
		second.PlayOneShot();
		Assert.Same(first.Source, second.Source);
		Assert.NotSame(first.Source, own.Source);
		Assert.Equal("Sound", first.Source.tag);
		Assert.True(second.IsPlaying);
		// Enough frames for the 1 s clip to finish.
		Host.Frames(36);
		Assert.False(first.IsPlaying);

		own.Play();
		own.Stop();
		Assert.False(own.IsPlaying);

		// Only the sound that made the source takes it along.
		var shared = first.Source;
		Object.Destroy(second.gameObject);
		Host.Frames(1);
		Assert.True(shared);
		Object.Destroy(first.gameObject);
		Host.Frames(2);
		Assert.False(shared);
		Assert.Empty(Engine.Exceptions);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void CreatedSourceIsAChildOrKeptOnLoadAndGoesWithItsSound(bool createToChild)
	{
		Host.Begin();
		var sound = Sound<PlaySe>(Prefab("jingle", 1f), "createToChild", createToChild);
		Object.DontDestroyOnLoad(sound.gameObject);
		var source = sound.Source;
		// With createToChild the source sits under the sound; otherwise it is a root object.
		// Either way it outlives the level load.
		Assert.Equal(createToChild ? sound.transform : null, source.transform.parent);

		Application.LoadLevel("Next");
		Host.Frames(2);
		Assert.True(source);
		// In both cases, destroying the sound takes its source with it.
		Object.Destroy(sound.gameObject);
		Host.Frames(2);
		Assert.False(source);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FadeReachesItsVolumeAndCallsBack()
	{
		Host.Begin();
		var bgm = Sound<PlayBgm>(Prefab("theme", 0f, true), "playOnStart", false);
		// The source is made on first use, whichever member asks first.
		bgm.Volume = 1f;
		bgm.Play();
		bool done = false;
		// The fade runs from volume 1 to 0.2. After 15 frames the volume sits near 0.6, midway,
		// and the callback runs only once the fade has ended.
		bgm.Fade(1f, 0.2f, () => done = true);

		Host.Frames(15);
		Assert.True(bgm.IsFading);
		Assert.InRange(bgm.Volume, 0.55f, 0.65f);
		Assert.False(done);

		Host.Frames(16);
		Assert.False(bgm.IsFading);
		Assert.True(done);
		Assert.Equal(0.2f, bgm.Volume);
		Assert.True(bgm.IsPlaying);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BgmPlaysOnStartAfterItsDelay()
	{
		Host.Begin();
		// With a 0.5 s delay, the music is not playing after 12 frames but is after 18.
		var bgm = Sound<PlayBgm>(Prefab("theme", 0f, true), "delayTime", 0.5f);
		Host.Frames(12);
		Assert.False(bgm.IsPlaying);
		Host.Frames(6);
		Assert.True(bgm.IsPlaying);
		Assert.False(bgm.Source.mute);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BgmOfAClipAlreadyPlayingDoesNotRestartIt()
	{
		Host.Begin();
		var prefab = Prefab("stage", 10f);
		var first = Sound<PlayBgm>(prefab);
		Engine.StepSeconds(6f, 0.1f);
		var second = Sound<PlayBgm>(prefab);
		Engine.StepSeconds(3f, 0.1f);
		// The second PlayBgm finds its clip already playing and uses that source without
		// restarting, so the 10 s clip started at 0 ends before 11 s.
		Assert.Same(first.Source, second.Source);
		Assert.True(second.IsPlaying);
		// Restarted at 6 s it would play until 16 s.
		Engine.StepSeconds(2f, 0.1f);
		Assert.False(second.IsPlaying);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void MuteAllMutesItsKindNowAndWhenTheyPlayLater()
	{
		Host.Begin();
		try
		{
			var se = Sound<PlaySe>(Prefab("se", 1f));
			var button = Sound<PlayButtonSe>(Prefab("button", 1f));
			var bgm = Sound<PlayBgm>(Prefab("theme", 0f, true));
			Host.Frames(2);

			PlaySe.SetMuteAll(true);
			// The PlaySe switch also mutes PlayButtonSe but not PlayBgm.
			Assert.True(se.Source.mute);
			Assert.True(button.Source.mute);
			Assert.False(bgm.Source.mute);

			// Sounds made after the switch come up muted when they play.
			var later = Sound<PlaySe>(Prefab("later", 1f));
			later.PlayOneShot();
			Assert.True(later.Source.mute);
			Click(button);
			Assert.True(button.IsPlaying);
			Assert.True(button.Source.mute);

			PlayBgm.SetMuteAll(true);
			Assert.True(bgm.Source.mute);
			var next = Sound<PlayBgm>(Prefab("next", 0f, true));
			Host.Frames(2);
			Assert.True(next.IsPlaying);
			Assert.True(next.Source.mute);

			PlaySe.SetMuteAll(false);
			Assert.False(se.Source.mute);
			// Unmuting sound effects leaves the music switch on.
			Assert.True(bgm.Source.mute);
			Assert.Empty(Engine.Exceptions);
		}
		finally
		{
			PlaySe.SetMuteAll(false);
			PlayBgm.SetMuteAll(false);
		}
	}
}
