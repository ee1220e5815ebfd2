/*
 * Jumps the first playing clip of a SmoothMoves bone animation to its end by setting its time to
 * its length, and does nothing when no clip is playing.
 */
using UnityEngine;

public static class BoneAnimationExtensions
{
	public static void SeekEnd(this SmoothMoves.BoneAnimation bone)
	{
		var animationName = string.Empty;
		for (int i = 0; i < bone.GetClipCount(); i++) {
			if(bone.mAnimation.IsPlaying(bone.mAnimationClips[i].animationName))
			{
				animationName = bone.mAnimationClips[i].animationName;
				break;
			}
		}
		if(string.IsNullOrEmpty(animationName) == false)
		{
			bone.mAnimation[animationName].time = bone.mAnimation[animationName].length;
		}
	}
}
