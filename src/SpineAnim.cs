/*
 * Declares an empty MonoBehaviour subclass, the base of PlayerMoveController.
 */
using UnityEngine;

public class SpineAnim : MonoBehaviour {
}
