// SmoothMoves BoneAnimation: working replacement; plays its clips over time through the legacy
// Animation beside it (one clip state per clip, length = frames / fps, disabled at its end) and
// calls the registered user-trigger delegates when a trigger's frame is passed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves {
	public delegate void UserTriggerDelegate(UserTriggerEvent triggerEvent);

	// A user trigger of a clip: the host sets its frame and tag; the same object is passed to the delegates.
	[Serializable]
	public class UserTriggerEvent {
		public int frame;
		public string tag;
	}

	// Filled by the host.
	[Serializable]
	public class AnimationClipSM_Lite {
		public string animationName;
		public int frameCount;
		public float fps = 30f;
		public List<UserTriggerEvent> userTriggers = new List<UserTriggerEvent>();
	}

	public class AnimationStateSM {
		readonly BoneAnimation bone;
		readonly int clipIndex;

		internal AnimationStateSM(BoneAnimation bone, int clipIndex) {
			this.bone = bone;
			this.clipIndex = clipIndex;
		}

		AnimationState State { get { return bone.mAnimation[bone.mAnimationClips[clipIndex].animationName]; } }

		public int frameInt { get { return BoneAnimation.Frame(State.time, bone.mAnimationClips[clipIndex]); } }

		public bool enabled {
			get { return State.enabled; }
			set { State.enabled = value; }
		}
	}

	public class BoneAnimation : MonoBehaviour {
		public AnimationClipSM_Lite[] mAnimationClips = new AnimationClipSM_Lite[0];
		public Animation mAnimation;

		readonly List<UserTriggerDelegate> triggerDelegates = new List<UserTriggerDelegate>();
		int playing = -1;
		int lastFrame = -1;

		public AnimationStateSM this[int clipIndex] {
			get {
				Prepare();
				return new AnimationStateSM(this, clipIndex);
			}
		}

		public int GetClipCount() {
			return mAnimationClips == null ? 0 : mAnimationClips.Length;
		}

		public void Play(int clipIndex) {
			Prepare();
			mAnimation.Play(mAnimationClips[clipIndex].animationName);
			playing = clipIndex;
			lastFrame = -1;
		}

		public void Stop() {
			Prepare();
			mAnimation.Stop();
			playing = -1;
		}

		public void RegisterUserTriggerDelegate(UserTriggerDelegate d) {
			triggerDelegates.Add(d);
		}

		public void UnregisterUserTriggerDelegate(UserTriggerDelegate d) {
			triggerDelegates.Remove(d);
		}

		internal static int Frame(float time, AnimationClipSM_Lite clip) {
			return (int)Math.Floor(time * clip.fps + 1e-4f);
		}

		void Awake() {
			Prepare();
		}

		// The Animation beside this and one clip state per clip (clips may be filled after Awake).
		void Prepare() {
			if (mAnimation == null) {
				mAnimation = GetComponent<Animation>();
				if (mAnimation == null) mAnimation = gameObject.AddComponent<Animation>();
			}
			foreach (var clip in mAnimationClips ?? new AnimationClipSM_Lite[0]) {
				if (mAnimation[clip.animationName] == null) {
					mAnimation.AddClip(new AnimationClip { length = clip.frameCount / clip.fps, wrapMode = WrapMode.Once }, clip.animationName);
				}
			}
		}

		void Update() {
			if (playing < 0) return;
			var clip = mAnimationClips[playing];
			var state = mAnimation[clip.animationName];
			int frame = Frame(state.time, clip);
			foreach (var trigger in clip.userTriggers) {
				if (trigger.frame > lastFrame && trigger.frame <= frame) {
					foreach (var d in triggerDelegates.ToArray()) d(trigger);
				}
			}
			lastFrame = frame;
			if (!state.enabled) playing = -1;
		}
	}
}
