/*
 * Compares a serialized year, month and day against DateTime.Today once, in Awake, and sets the
 * GameObject's active state from the result. Nothing here checks again later.
 */
using System;
using UnityEngine;

namespace UnityUtility
{
    /// <summary>
    /// Deactivates this object until the set date, unless the flag of the running platform
    /// (ignoreOnAndroid or ignoreOnIOS) is set.
    /// </summary>
    public class DisableBeforeDate : MonoBehaviour
    {
        [SerializeField]
        private bool ignoreOnAndroid = false;

        [SerializeField]
        private bool ignoreOnIOS = false;

        [SerializeField]
        private int enableYear = 0;
        [SerializeField]
        private int enableMonth = 0;
        [SerializeField]
        private int enableDay = 0;

        private DateTime EnableDate
        {
            get
            {
                // Month and day default to 0, which the DateTime constructor rejects by throwing,
                // so all three fields must be set unless the platform's ignore flag is on.
                return new DateTime(enableYear, enableMonth, enableDay);
            }
        }

        private void Awake()
        {
            // On any platform other than Android and iOS, ignore is false, so the date check
            // always runs.
            var ignore = Application.platform == RuntimePlatform.Android ? ignoreOnAndroid
                : Application.platform == RuntimePlatform.IPhonePlayer && ignoreOnIOS;
            if (ignore == false)
            {
                Execute();
            }
        }

        private void Execute()
        {
            // Both sides are midnight dates, so the object is already active on the enable date
            // itself.
            var isActive = EnableDate <= DateTime.Today;
            gameObject.SetActive(isActive);
        }
    }
}
