/*
 * Gives each manager type T one shared instance. The instance getter first looks for an existing T
 * in the scene and otherwise creates one with MakeManagerSingleton, parented under a GameObject
 * named "Manager". OnEnable registers the first enabled instance and destroys any duplicate.
 */
using UnityEngine;

public abstract class ManagerBase<T> : BaseBehaviour	where T : ManagerBase<T>
{
	protected static T s_instance;
	public static T instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = FindObjectOfType(typeof(T)) as T;
			}
			if (s_instance == null)
			{
                s_instance = MakeManagerSingleton<T>();
			}
			return s_instance;
		}
		private set
		{
			s_instance = value;
		}
	}

	public static bool hasInstance
	{
		get { return s_instance != null; }
	}


	protected void OnEnable()
	{
		if (s_instance == null)
		{
			s_instance = this as T;
		}
		else if (s_instance != this)
		{
			// Destroys the duplicate's whole GameObject, not only this component.
			Destroy(gameObject);
		}
	}

    public new static TT MakeManagerSingleton<TT>() where TT : Component
    {
        var instance = MakeSingleton<TT>();
        if (instance == null)
            return null;

        // 상위 오브젝트 지정.
        var manager = GameObject.Find("Manager");
        // The "Manager" object is created only when none is found, so every manager made this way
        // ends up under the same parent.
        if (manager == null)
            manager = new GameObject("Manager");

        instance.transform.parent = manager.transform;

        return instance;
    }

    protected virtual void OnApplicationQuit()
    {
        StopAllCoroutines();
        enabled = false;
    }
}
