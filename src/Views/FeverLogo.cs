/*
 * Plays a one-shot fever logo pass. Initialize places the first child 1000 units off to one side
 * and slides it to the center. After a hold it slides the child out the other side, then destroys
 * the whole object.
 */
using UnityEngine;

namespace Views
{
	public class FeverLogo : MonoBehaviour
	{
		public enum MoveType
		{
			RightToLeft,
			LeftToRight,
		}

		private MoveType moveType;

		public void Initialize(MoveType moveType)
		{
			this.moveType = moveType;
			Vector3 start = Vector3.zero;
			Vector3 middle = Vector3.zero;
			Vector3 end = Vector3.zero;

			var current = transform.localPosition;
			var childTransform = transform.GetChild(0);

			switch (moveType)
			{
				case MoveType.RightToLeft:
					start = new Vector3(1000, 0, 0);
					middle = Vector3.zero;
					end = new Vector3(-1000, 0, 0);
					break;
				case MoveType.LeftToRight:
					start = new Vector3(-1000, 0, 0);
					middle = Vector3.zero;
					end = new Vector3(1000, 0, 0);
					break;
			}

			childTransform.transform.localPosition = start;

			var inTween = new GoTween(childTransform, 0.3f, new GoTweenConfig().localPosition(middle));
			var outTween = new GoTween(childTransform, 0.3f, new GoTweenConfig().localPosition(end));

			// The timeline is 0.3 s in, a 0.7 s hold and 0.3 s out, so the object lives about 1.3
			// s after Initialize.
			var chain = new GoTweenChain();
			chain.append(inTween)
				.appendDelay(0.7f)
				.append(outTween)
				.setOnCompleteHandler(t => {
					Destroy(gameObject);
				});

			chain.play();
		}
	}
}
