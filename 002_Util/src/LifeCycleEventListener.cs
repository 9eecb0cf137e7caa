using System;
using UnityEngine;

/// <summary>
/// Turns an object's enable and destroy into delegate calls, so others can follow its life cycle
/// without a script of their own on it.
/// </summary>
public class LifeCycleEventListener : MonoBehaviour
{
	public Action<GameObject> onEnable;
	public Action<GameObject> onDestroy;

	void OnEnable()
	{
		if (onEnable != null) onEnable(gameObject);
	}

	void OnDestroy()
	{
		if (onDestroy != null) onDestroy(gameObject);
	}

	/// <summary>
	/// Returns the object's listener, adding one when it has none.
	/// </summary>
	static public LifeCycleEventListener Get(GameObject go)
	{
		return BaseBehaviourBase.GetOrAddComponent<LifeCycleEventListener>(go);
	}
}
