/*
 * Sends a randomly skinned staff figure across the menu from one side to the other and destroys it
 * when the tween completes.
 */
using UnityEngine;
using Models;
using LSLibrary.AttributeLoader;

namespace Views
{
	public class MenuStaff : MonoBehaviour
	{
		[ChildComponent(false)]
		private StaffAnimationSkinning animationSkinning;

		void Start()
		{
			// Random.Range over ints excludes 100, so only values 51 to 99 start at -500, which is
			// 49 of 100 cases. The end point is always the opposite side.
			var posX = Random.Range(0, 100) > 50 ? -500f : 500f;
			var startPos = new Vector3(posX, 0f, 0f);
			var endPos = new Vector3(startPos.x == -500f ? 500f : -500f, 0f, 0f);
			transform.localPosition = startPos;
			var tween = Go.to(transform, Random.Range(3f, 5f), new GoTweenConfig().localPosition(endPos));
			tween.setOnCompleteHandler ((t) =>
			{
				Destroy(gameObject);
			});

			Player player = GameData.SharedInstance.player;
			animationSkinning.Load(player.GetRandomStaff().Row);
		}
	}
}
