/*
 * Tests world points against a camera's view by projecting each one into viewport space, where 0
 * to 1 on both axes is on screen. The all-or-none checks are built on ContainsCount.
 */
using UnityEngine;

public static class CameraExtensions
{
	public static bool Contain(this UnityEngine.Camera camera, Vector3 point)
	{
		var position = camera.WorldToViewportPoint(point);
		// Only x and y are tested, and a point exactly on an edge (0 or 1) counts as inside.
		if(position.x < 0 || position.x > 1 || position.y < 0 || position.y > 1)
		{
			return false;
		}
		return true;
	}

	public static bool ContainsAll(this UnityEngine.Camera camera, Vector3[] points)
	{
		// For an empty array this and NotContainsAll both return true.
		return points.Length == camera.ContainsCount(points);
	}

	public static bool NotContainsAll(this UnityEngine.Camera camera, Vector3[] points)
	{
		return 0 == camera.ContainsCount(points);
	}

	public static int ContainsCount(this UnityEngine.Camera camera, Vector3[] points)
	{
		var count = 0;
		foreach (var point in points) {
			if(camera.Contain(point))
			{
				count++;
			}
		}
		return count;
	}
}
