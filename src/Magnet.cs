/*
 * Defines the Magnet component type, which adds no members to MonoBehaviour.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {
}
