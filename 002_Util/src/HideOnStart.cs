/*
 * Deactivates its own object at Start, after Awake has already run.
 */
using UnityEngine;

public class HideOnStart : MonoBehaviour 
{
	void Start()
	{
		gameObject.SetActive( false );
	}
}
