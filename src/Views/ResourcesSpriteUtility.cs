/*
 * Loads a prefab from Resources at the folder plus file name and returns its SpriteRenderer's
 * sprite, or null when the prefab or the renderer is missing.
 */
using System.IO;
using UnityEngine;

namespace Views
{
	public static class ResourcesSpriteUtility
	{
		public static Sprite GetSpriteFromResourcesPrefab(string resourcesFolder, string fileName)
		{
			var path = Path.Combine(resourcesFolder, fileName);
			var gameObject = Resources.Load<GameObject>(path);
			if (gameObject)
			{
				var renderer = gameObject.GetComponent<SpriteRenderer>();
				if (renderer)
				{
					return renderer.sprite;
				}
			}

			return null;
		}
	}
}
