using UnityEngine;

public static class TransformExtensions
{
	/// <summary>
	/// Puts the transform at its parent's origin with no rotation and unit scale, as a newly
	/// parented instance needs.
	/// </summary>
	public static void Reset(this Transform transform)
	{
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
	}
}
