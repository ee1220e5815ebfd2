/*
 * While enabled, adds a MenuStaff under this object and waits a random 1 to 2 seconds, without
 * end. The running coroutine is kept so that OnDisable stops that same one.
 */
using UnityEngine;

using System.Collections;

using Views;

namespace Controllers {
	public class MenuStaffs : MonoBehaviour {
		[SerializeField]
		MenuStaff prefab;

		IEnumerator generator;

		void OnEnable()
		{
			generator = Generate();

			StartCoroutine(generator);
		}

		void OnDisable()
		{
			StopCoroutine(generator);
		}

		private IEnumerator Generate()
		{
			while(true)
			{
				var instance = UnityUtility.InstantiateUtilities.Instantiate<MenuStaff>(prefab);

				instance.transform.SetParent(transform);
				instance.transform.Reset();

				yield return new WaitForSeconds(Random.Range(1f, 2f));
			}
		}
	}
}
