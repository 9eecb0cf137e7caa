/*
 * Declares an empty BaseBehaviour subclass with no own members.
 */
using UnityEngine;

public class TutorialTracker : BaseBehaviour
{
}
