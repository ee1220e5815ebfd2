/*
 * Sets Application.targetFrameRate from a serialized value, 30 by default, once when the component
 * wakes.
 */
using UnityEngine;

namespace UnityUtility
{
    public class FrameRateController : MonoBehaviour
    {
        [SerializeField]
        private int frameRate = 30;

        private void Awake()
        {
            Application.targetFrameRate = frameRate;
        }
    }
}
