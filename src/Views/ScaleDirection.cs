/*
 * Mirrors the object along X by its direction of travel, always relative to the scale it had at
 * Awake. With auto on, LateUpdate compares the current X with the X recorded the frame before.
 * With auto off, callers use SetNow, and oldX keeps its last recorded value, which is 0 if none
 * was ever recorded.
 */
using UnityEngine;

namespace Views
{
	public class ScaleDirection : MonoBehaviour 
	{
		public bool auto = true;

		Vector3 normal = Vector3.one;
		Vector3 flip = new Vector3(-1f, 1f, 1f);

		private float oldX;
		private Vector3 defaultScale;

		void Awake()
		{
			defaultScale = transform.localScale;
			oldX = 0f;
		}

		#region 方向を直接指定する

		/// <summary>
		/// 現在の座標と、与えられた座標から、
		/// 反転が必要か判定、反転する。
		/// </summary>
		/// <param name="target">Target.</param>
		public void SetNow(Vector3 target)
		{
			SetNow(target.x);
		}

		/// <summary>
		/// 現在のXと、与えられたXから、
		/// 反転が必要か判定、反転する。
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		void SetNow(float x)
		{
			// Equal X leaves the scale unchanged, so standing still keeps the last facing.
			if(oldX > x)
				Left();
			else if(oldX < x)
				Right();
		}

		void Left()
		{
			transform.localScale = Vector3.Scale(defaultScale, normal);
		}

		void Right()
		{
			transform.localScale = Vector3.Scale(defaultScale, flip);
		}

		#endregion

		void LateUpdate()
		{
			if(auto)
			{
				SetNow(transform.position);
				oldX = transform.position.x;
			}
		}
	}
}
