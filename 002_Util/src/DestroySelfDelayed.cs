using UnityEngine;

public class DestroySelfDelayed : MonoBehaviour 
{
	public float delay = 0;

	// Use this for initialization
	void Awake()
	{
		// A delay of zero destroys the object at the end of the current frame.
		Destroy(gameObject, delay);
	}
}
