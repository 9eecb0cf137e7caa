/*
 * An empty BaseBehaviour subclass with no fields or methods.
 */
using UnityEngine;

public class Guild_MemberUI : BaseBehaviour 
{

}
