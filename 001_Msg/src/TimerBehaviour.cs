/*
 * Empty MonoBehaviour; as a component it adds no fields or behavior.
 */
using UnityEngine;

public class TimerBehaviour : MonoBehaviour {

}
