/*
 * When enabled, destroys every other script on this object and its children, then destroys the
 * object itself immediately.
 */
using UnityEngine;


public class EditorPanel : BaseBehaviour
{
	void OnEnable()
	{
		MonoBehaviour[] arrScript = GetComponentsInChildren<MonoBehaviour>();
		for( int i = arrScript.Length - 1; i >= 0; --i )
		{
			MonoBehaviour script = arrScript[i];
			if( script == this || script == null )
				continue;

			script.enabled = false;
			DestroyImmediate( script );
		}
		DestroyImmediate( gameObject );
	}
}
