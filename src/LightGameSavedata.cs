/*
 * Declares a MonoBehaviour component type with no members.
 */
using UnityEngine;

public class LightGameSavedata : MonoBehaviour {
}
