/*
 * Loads challenge sprites by file name from a fixed texture prefab folder under Resources.
 */
namespace Views
{
	using UnityEngine;

	public static class ChallengeUtility
	{
		private const string RESOURCES_FOLDER = "TexturePrefabs/Challenge";

		public static Sprite GetSpriteFromResourcesPrefab(string fileName)
		{
			return ResourcesSpriteUtility.GetSpriteFromResourcesPrefab(RESOURCES_FOLDER, fileName);
		}
	}
}
