/*
 * An empty BaseBehaviour subclass that declares no members of its own.
 */
using UnityEngine;

public class CardSlot : BaseBehaviour {

}
