/*
 * After a successful post through the SNSButton on this object, grants the player every collection
 * row whose condition is Sns.
 */
using UnityEngine;
using Models;
using LSLibrary.AttributeLoader;

namespace Views
{
	[RequireComponent(typeof(SNSButton))]
	public class SnsCollection : MonoBehaviour
	{
		void Start()
		{
			var button = GetComponent<SNSButton>();

			button.OnPostSucceded += () => {
				foreach (var row in GoogleFu.Collection.Instance.GetCollection(CollectionCondition.Sns))
				{
					Models.GameData.SharedInstance.player.AddCollection(row);
				}
			};
		}
	}
}
