/*
 * Keeps the GameObject holding this component alive across scene loads by passing it to
 * DontDestroyOnLoad in Awake.
 */
using UnityEngine;

namespace UnityUtility
{
    public class DontDestroyOnLoadObject : MonoBehaviour
    {
        void Awake()
        {
            DontDestroyOnLoad(this);
        }
    }
}
