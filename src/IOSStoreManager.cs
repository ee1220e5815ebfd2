/*
 * Declares an empty store component for iOS with no behaviour.
 */
using UnityEngine;
using Models;

public class IOSStoreManager : MonoBehaviour {

}
