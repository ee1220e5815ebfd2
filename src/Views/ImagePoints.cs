/*
 * Reports where the four corner markers of the image would sit in world space if the image were
 * placed at a given point. GetPoints copies the image size onto the Center child and moves this
 * transform to the point. It then reads the corners and puts the transform back, so the object
 * ends where it started.
 */
using UnityEngine;
using UnityEngine.UI;
using LSLibrary.AttributeLoader;

namespace Views
{
	[RequireComponent(typeof(Image))]
	public class ImagePoints : MonoBehaviour 
	{
		[CurrentComponent]
		private Image image;
		[ChildComponent("Center", false)]
		private RectTransform center;
		[ChildComponent("TopLeft", false)]
		private RectTransform topLeft;
		[ChildComponent("TopRight", false)]
		private RectTransform topRight;
		[ChildComponent("BottomLeft", false)]
		private RectTransform bottomLeft;
		[ChildComponent("BottomRight", false)]
		private RectTransform bottomRight;

		public Vector3[] GetPoints(Vector3 movePoint)
		{
			center.sizeDelta = image.rectTransform.sizeDelta;

			var oldPosition = transform.position;
			transform.position = movePoint;

			var result = new Vector3[]
			{
				topLeft.GetWorldAnchoredPosition3D(),
				topRight.GetWorldAnchoredPosition3D(),
				bottomLeft.GetWorldAnchoredPosition3D(),
				bottomRight.GetWorldAnchoredPosition3D()
			};

			transform.position = oldPosition;
			return result;
		}
	}
}
