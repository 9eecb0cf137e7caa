/*
 * Declares an empty BaseBehaviour subclass that adds no members of its own.
 */
using UnityEngine;

public class AnimationCtrl : BaseBehaviour {
}
