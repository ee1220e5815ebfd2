/*
 * An empty subclass of SingletonMonoBehaviour, so it has no behaviour beyond that base class.
 */
using UnityEngine;

namespace UnityUtility
{
    public class CoroutineRunner : SingletonMonoBehaviour<CoroutineRunner>
    { }
}
