// Stand-in for Unity's UnityEngine.ScriptableObject: a script data object outside the scene.
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}
}
