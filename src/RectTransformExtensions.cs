using UnityEngine;

public static class RectTransformExtensions
{
	/// <summary>
	/// Transforms the negated anchoredPosition3D from this rect's local space into world space. For
	/// example, an anchored position of (10, 20, 0) maps the local point (-10, -20, 0).
	/// </summary>
	public static Vector3 GetWorldAnchoredPosition3D(this RectTransform rectTransform)
	{
		var anchored = rectTransform.anchoredPosition3D;
		return rectTransform.TransformPoint(new Vector3(anchored.x * -1, anchored.y * -1, anchored.z * -1));
	}
}
