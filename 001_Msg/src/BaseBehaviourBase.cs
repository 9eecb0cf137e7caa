/*
 * Static and instance helpers for Unity scene objects: creating singleton GameObjects,
 * instantiating prefabs under a parent, finding children by slash-separated path, toggling
 * activity, destroying children, and running delayed or repeating callbacks as coroutines. Every
 * child lookup goes through the static FindChild, which resolves one path segment per recursion;
 * the GetChild overloads wrap it and log a warning unless the caller marks the child as
 * dispensable. Delayed calls start through the hiding StartCoroutine, which starts nothing while
 * the object is inactive. Each repeating timer runs on its own added TimerBehaviour, filed in
 * m_timerMap under a random id so that StopTimer can destroy it. A static quit flag set in
 * OnApplicationQuit makes MakeSingleton return null and timer creation return -1 from then on.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

/// 基础都挂在这
[Obsolete("Hide in code assist")]
public class BaseBehaviourBase : MonoBehaviour
{
    /// <summary>
    /// Shared yield instructions, so that the frame-delay coroutines below can yield the same
    /// object on every wait instead of building a new one each frame.
    /// </summary>
    public static readonly YieldInstruction ConstWaitForEndOfFrame = new WaitForEndOfFrame();
    public static readonly YieldInstruction ConstWaitForFixedUpdate = new WaitForFixedUpdate();

    /// <summary>
    /// Maps each live repeating timer's id to the TimerBehaviour component its coroutine runs on.
    /// SetTimer adds entries and StopTimer removes them; nothing else in this class clears the map.
    /// </summary>
    private Dictionary<int, TimerBehaviour> m_timerMap = new Dictionary<int, TimerBehaviour>();

    /// <summary>
    /// Static, so it is shared by every instance: once any BaseBehaviourBase gets
    /// OnApplicationQuit, MakeSingleton and CreateTimer refuse work for all of them.
    /// </summary>
    private static bool s_applicationQuit = false;
    /// <summary>
    /// Sets the shared quit flag first, then halts this instance's own coroutines and disables it.
    /// Coroutines running on separate TimerBehaviour components are not stopped by this call.
    /// </summary>
    protected virtual void OnApplicationQuit()
    {
        s_applicationQuit = true;
        StopAllCoroutines();
        enabled = false;
    }

    #region Singleton
    /// <summary>
    /// 根据类创建单例
    /// </summary>
    /// <typeparam name="T">类名</typeparam>
    /// <returns>类实例</returns>
    public static T MakeSingleton<T>() where T : Component
    {
        // During shutdown this returns null instead of building a new GameObject, so callers must
        // handle a null singleton.
        if (s_applicationQuit)
        {
            return null;
        }
        var type = typeof(T);
        // The GameObject constructor that takes component types attaches T at creation. Each call
        // builds a new object named after the type, and GetComponent then hands back that new
        // component.
        var go = new GameObject(type.Name, type);
        return go.GetComponent<T>();
    }

    #endregion Singleton

    #region AddPrefab

    /// <summary>
    /// 添加实例
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="prefab">资源</param>
    /// <returns>创建的对象</returns>
    public static GameObject InstantiatePrefab(GameObject parent, GameObject prefab)
    {
        // Default form: the clone is reset to the parent's local origin, with no rotation and unit
        // scale.
        return InstantiatePrefab(parent, prefab, false, false, false);
    }

    /// <summary>
    /// 添加实例
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="prefab">资源</param>
    /// <param name="preservePosition">是否初始化位置</param>
    /// <param name="preserveRotation">是否初始化旋转</param>
    /// <param name="preserveScale">是否初始化缩放</param>
    /// <returns>创建的对象</returns>
    public static GameObject InstantiatePrefab(GameObject parent, GameObject prefab, bool preservePosition, bool preserveRotation, bool preserveScale)
    {
        // A null prefab is logged as an error and gives null, so callers must check the result as
        // well as the log.
        if (prefab == null)
        {
            Debug.LogError("InstantiatePrefab : Prefab is null!");
            return null;
        }
        // The clone is made without a parent, and everything below touches only its root object.
        var go = Instantiate(prefab) as GameObject;
        if (go)
        {
            var goTransform = go.transform;
            // With no parent, or a destroyed one, the clone stays at scene root, but the local
            // pose resets below still apply.
            if (parent)
            {
                // Assigning transform.parent keeps the world pose. The local resets that follow
                // therefore position the clone relative to the parent. The parent's layer is
                // copied to the clone's root only; its children keep the layers they had in the
                // prefab.
                goTransform.parent = parent.transform;
                go.layer = parent.layer;
            }
            // Each flag set to true keeps the value the clone has after reparenting. For example,
            // passing true, false, false keeps the local position but zeroes the rotation and sets
            // the scale to (1,1,1).
            if (!preservePosition)
                goTransform.localPosition = Vector3.zero;
            if (!preserveRotation)
                goTransform.localRotation = Quaternion.identity;
            if (!preserveScale)
                goTransform.localScale = Vector3.one;
            // Unity gives instantiated clones a "(Clone)" suffix; copying the prefab name back
            // makes later lookups by name work on the clone.
            go.name = prefab.name;
        }
        return go;
    }

    #endregion AddPrefab

    #region Get

    // 根支持全路径查找
    public static GameObject FindChild(GameObject go, string name)
    {
        // A null or destroyed root and a null or empty path both give null with no log. The
        // GetChild wrappers add the warning.
        if (go == null)
        {
            return null;
        }
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        // Path example "a/b/c": names is [a, b, c] and find is "a". The code looks up a direct
        // child "a", then cuts "a/" off with Substring(find.Length + 1) and recurses on "b/c" from
        // that child. One segment is resolved per call until a single segment remains.
        string[] names = name.Split('/');
        string find = names[0];
        Transform findObj = go.transform.FindChild(find);
        // Recursion goes on only while a segment matched and more segments follow. A miss at any
        // depth ends in null, not in a partial match.
        if (findObj != null && names.Length > 1)
        {
            name = name.Substring(find.Length + 1);
            return FindChild(findObj.gameObject, name);
        }
        if (findObj == null)
        {
            return null;
        }
        return findObj.gameObject;
    }

    // 根支持全路径查找，如 this.FindChild("Wt1/mesh/weapon/zdbhuang1")
    public GameObject FindChild(string name)
    {
        // Path lookup starting from this component's own GameObject, so the first segment must
        // name a direct child of it.
        return FindChild(gameObject, name);
    }

    /// <summary>
    /// Null-safe component fetch: a null or destroyed component gives null instead of an exception.
    /// Otherwise the lookup runs on the component's GameObject.
    /// </summary>
    public static T GetComponent<T>(Component component) where T : Component
    {
        if (component == null)
        {
            return null;
        }
        return GetComponent<T>(component.gameObject);
    }

    /// <summary>
    /// A null or destroyed GameObject gives null. Otherwise this is the plain GetComponent&lt;T&gt;
    /// on that object.
    /// </summary>
    public static T GetComponent<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return null;
        }
        return go.GetComponent<T>();
    }

    /// <summary>
    /// Non-dispensable form: a missing child or component is logged as a warning.
    /// </summary>
    public static bool GetChild<T>(GameObject gameObject, string name, out T t)
        where T : Component
    {
        return GetChild<T>(gameObject, name, out t, false);
    }

    // 根支持全路径查找，如GetChild(”mesh/weapon/zdbhuang1“)
    public static bool GetChild<T>(GameObject gameObject, string name, out T t, bool dispensable)
        where T : Component
    {
        // If the path does not resolve, FindChild returns null, and the null-safe GetComponent
        // turns that into a null t. A child found without a T component also ends in null. Both
        // cases count as failure.
        t = GetComponent<T>(FindChild(gameObject, name));
        // dispensable only silences the warning; the return value and the out parameter are the
        // same either way.
        if (t == null && !dispensable)
        {
            Debug.LogWarning(typeof(T).Name + " \"" + name + "\" is not Exist");
        }
        return (t != null);
    }

    /// <summary>
    /// Convenience form that drops the bool result; the caller tests the returned GameObject for
    /// null instead. A missing child is still logged.
    /// </summary>
    public static GameObject GetChild(GameObject gameObject, string name)
    {
        GameObject go;
        GetChild(gameObject, name, out go);
        return go;
    }

    public static bool GetChild(GameObject gameObject, string name, out GameObject go)
    {
        return GetChild(gameObject, name, out go, false);
    }

    /// <summary>
    /// Same shape as the component version, but it only checks that the path resolves; no component
    /// is needed.
    /// </summary>
    public static bool GetChild(GameObject gameObject, string name, out GameObject go, bool dispensable)
    {
        go = FindChild(gameObject, name);
        if (go == null && !dispensable)
        {
            Debug.LogWarning("GameObject \"" + name + "\" is not Exist");
        }
        return (go != null);
    }

    /// <summary>
    /// 移除所有孩子Transform
    /// </summary>
    /// <param name="gameObject"></param>
    public static void RemoveChildAll(GameObject gameObject)
    {
        // Counts down from the last child. Destroy is deferred, so the children are still there
        // during the loop and each index stays valid.
        for (int i = gameObject.transform.childCount - 1; i >= 0; i--)
        {
            // Unlike DestroyAllChildren, children are not detached first, so they stay under this
            // transform until the frame ends and still show up in childCount and in lookups until
            // then.
            Destroy(gameObject.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Searches the object itself and all of its descendants, inactive ones included. A null object
    /// gives null.
    /// </summary>
    public static T GetComponentInChildren<T>(GameObject gameObject) where T : Component
    {
        if (gameObject == null)
        {
            return null;
        }
        // The true argument includes inactive objects. FirstOrDefault returns null when no T
        // exists anywhere in the hierarchy.
        return gameObject.GetComponentsInChildren<T>(true).FirstOrDefault();
    }

    #region 普通版

    /// <summary>
    /// Instance wrappers rooted at this component's GameObject. Forms without a dispensable flag
    /// warn on a miss.
    /// </summary>
    public GameObject GetChild(string name)
    {
        GameObject go = null;
        GetChild(gameObject, name, out go);
        return go;
    }

    /// <summary>
    /// Returns null when the path or the component is missing, after the warning has been logged.
    /// </summary>
    public T GetChild<T>(string name)
        where T : Component
    {
        T t = null;
        GetChild(gameObject, name, out t);
        return t;
    }

    public bool GetChild<T>(string name, out T t)
        where T : Component
    {
        return GetChild(gameObject, name, out t);
    }

    public bool GetChild<T>(string name, out T t, bool dispensable)
        where T : Component
    {
        return GetChild(gameObject, name, out t, dispensable);
    }

    public bool GetChild(string name, out GameObject go)
    {
        return GetChild(gameObject, name, out go);
    }

    public bool GetChild(string name, out GameObject go, bool dispensable)
    {
        return GetChild(gameObject, name, out go, dispensable);
    }

    #endregion 普通版

    #region Get Children

    /// <summary>
    /// Direct children of this object only; for any depth use GetChildrenRecursively.
    /// </summary>
    public List<T> GetChildren<T>() where T : Component
    {
        return GetChildren<T>(gameObject);
    }

    /// <summary>
    /// Goes through the direct children only, one level deep, inactive ones included. It skips the
    /// root itself and any child without a T, so the list may be empty but is never null.
    /// </summary>
    public static List<T> GetChildren<T>(GameObject go) where T : Component
    {
        List<T> list = new List<T>();
        // Enumerating a Transform yields its direct child Transforms in sibling order, so the list
        // keeps the hierarchy order.
        foreach (Transform trans in go.transform)
        {
            var component = trans.GetComponent<T>();
            if (component == null)
            {
                continue;
            }
            list.Add(component);
        }
        return list;
    }
    //递归查找
    public static List<T> GetChildrenRecursively<T>(GameObject go) where T : Component
    {
        List<T> list = new List<T>();

        // A null or destroyed object gives an empty list, not null. Otherwise the list holds T
        // components on the object and all descendants, inactive ones included.
        if (go)
            list = go.GetComponentsInChildren<T>(true).ToList();

        return list;
    }

    // 非推荐使用通用，效率可能很低
    private static void GetChildrenRecursively<T>(GameObject go, ref List<T> buffer) where T : Component
    {
        // A null object or a null buffer ends this step without adding anything; the buffer is
        // filled in place.
        if (go == null)
        {
            return;
        }
        if (buffer == null)
        {
            return;
        }
        // Depth-first in sibling order: an object's own T components are added before those of
        // each child subtree.
        buffer.AddRange(go.GetComponents<T>());
        foreach (Transform trans in go.transform)
        {
            GetChildrenRecursively(trans.gameObject, ref buffer);
        }
    }

    #endregion Get Children

    #endregion Get

    #region SetActive
    /// <summary>
    /// Null-safe activity toggles. A null or destroyed target is ignored rather than throwing.
    /// </summary>
    public static void SetActive(Component component, bool active)
    {
        if (component == null)
        {
            return;
        }
        SetActive(component.gameObject, active);
    }

    public static void SetActive(GameObject gameObject, bool active)
    {
        if (gameObject == null)
        {
            return;
        }
        gameObject.SetActive(active);
    }

    /// <summary>
    /// Acts on this component's own GameObject, with no null check.
    /// </summary>
    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    #endregion SetActive

    #region Destroy

    /// <summary>
    /// Passes this component's transform to the Transform overload.
    /// </summary>
    public void DestroyAllChildren()
    {
        DestroyAllChildren(transform);
    }

    /// <summary>
    /// Returns early on a null GameObject before reaching the Transform overload.
    /// </summary>
    public static void DestroyAllChildren(GameObject gameObject)
    {
        if (gameObject == null)
        {
            return;
        }
        if (gameObject.transform == null)
        {
            return;
        }
        DestroyAllChildren(gameObject.transform);
    }

    /// <summary>
    /// Destroys every direct child; grandchildren go with their parents.
    /// </summary>
    public static void DestroyAllChildren(Transform transform)
    {
        if (transform == null)
        {
            return;
        }
        // Runs from the last index down. Each child is unparented inside the loop, so the count
        // shrinks as it goes, and working from the back keeps every remaining index valid. With
        // three children, i runs 2, 1, 0, and the indices of the children not yet visited never
        // move.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            var child = transform.GetChild(i);
            if (child == null)
            {
                continue;
            }
            if (child.gameObject == null)
            {
                continue;
            }
            // Destroy is deferred to the end of the frame, so the child is detached first.
            // childCount then drops at once and FindChild can no longer reach the child during the
            // rest of this frame.
            child.parent = null;
            Destroy(child.gameObject);
        }
    }
    #endregion Destroy

    #region Coroutine

    /// <summary>
    /// Hides MonoBehaviour.StartCoroutine with new, so the guards apply only to calls made through
    /// this type, including every SetTimeout and SetTimeoutFrame below. A null return means nothing
    /// was scheduled.
    /// </summary>
    public new Coroutine StartCoroutine(IEnumerator enumerator)
    {
        if (gameObject == null)
        {
            return null;
        }
        // unity要求：在未激活的脚本上不能启动协程。
        // 可能web build 中会有此错误。端中比较宽松是正常。暂硬控制一下，仅做为已知隐患。
        // 发生此情况时看Coroutine. enumerator里的具体类和方法是可行的解决方法。
        if (this == null)
        {

            return null;
        }
        // An inactive object gets null and the enumerator never runs, so a SetTimeout on an
        // inactive object quietly drops its callback.
        if (gameObject.activeInHierarchy == false)
        {

            return null;
        }
        return base.StartCoroutine(enumerator);
    }

    /// <summary>
    /// One-shot delay: the callback runs once after duration seconds. The coroutine lives on this
    /// component, so disabling it or deactivating its object stops the wait and the callback never
    /// runs.
    /// </summary>
    public void SetTimeout(float duration, Action onTimeout)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout));
    }

    /// <summary>
    /// A null callback ends the coroutine before it waits. WaitForSeconds follows Time.timeScale,
    /// so a timeScale of 0 holds the callback back indefinitely.
    /// </summary>
    IEnumerator SetTimeoutCoroutine(float duration, Action onTimeout)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout();
    }

    /// <summary>
    /// The overloads from here on repeat the same pattern for one to fifteen arguments. The
    /// arguments are captured when SetTimeout is called, and those captured values, not current
    /// ones, are passed when the delay ends.
    /// </summary>
    public void SetTimeout<T>(float duration, Action<T> onTimeout, T t)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t));
    }

    IEnumerator SetTimeoutCoroutine<T>(float duration, Action<T> onTimeout, T t)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t);
    }

    public void SetTimeout<T1, T2>(float duration, Action<T1, T2> onTimeout, T1 t1, T2 t2)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2>(float duration, Action<T1, T2> onTimeout, T1 t1, T2 t2)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2);
    }

    public void SetTimeout<T1, T2, T3>(float duration, Action<T1, T2, T3> onTimeout, T1 t1, T2 t2, T3 t3)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3>(float duration, Action<T1, T2, T3> onTimeout, T1 t1, T2 t2, T3 t3)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3);
    }

    public void SetTimeout<T1, T2, T3, T4>(float duration, Action<T1, T2, T3, T4> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4>(float duration, Action<T1, T2, T3, T4> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4);
    }

    public void SetTimeout<T1, T2, T3, T4, T5>(float duration, Action<T1, T2, T3, T4, T5> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5>(float duration, Action<T1, T2, T3, T4, T5> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6>(float duration, Action<T1, T2, T3, T4, T5, T6> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6>(float duration, Action<T1, T2, T3, T4, T5, T6> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, T7>(float duration, Action<T1, T2, T3, T4, T5, T6, T7> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6, t7));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, T7>(float duration, Action<T1, T2, T3, T4, T5, T6, T7> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6, t7);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, T7, T8>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6, t7, t8));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, T7, T8>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6, t7, t8);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, T7, T8, T9>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6, t7, t8, t9));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, T7, T8, T9>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6, t7, t8, t9);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6, t7, t8, t9, t10));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6, t7, t8, t9, t10);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11, T12 t12)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11, T12 t12)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11, T12 t12, T13 t13)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12, t13));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11, T12 t12, T13 t13)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12, t13);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11, T12 t12, T13 t13, T14 t14)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12, t13, t14));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11, T12 t12, T13 t13, T14 t14)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12, t13, t14);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11, T12 t12, T13 t13, T14 t14, T15 t15)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12, t13, t14, t15));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15>(float duration, Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11, T12 t12, T13 t13, T14 t14, T15 t15)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12, t13, t14, t15);
    }

    /// <summary>
    /// Func variants follow the same pattern. The callback's return value is computed and then
    /// thrown away.
    /// </summary>
    public void SetTimeout<TResult>(float duration, Func<TResult> onTimeout)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout));
    }

    IEnumerator SetTimeoutCoroutine<TResult>(float duration, Func<TResult> onTimeout)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        // The TResult result is ignored; only the side effects of the call matter.
        onTimeout();
    }

    public void SetTimeout<T, TResult>(float duration, Func<T, TResult> onTimeout, T t)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t));
    }

    IEnumerator SetTimeoutCoroutine<T, TResult>(float duration, Func<T, TResult> onTimeout, T t)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t);
    }

    public void SetTimeout<T1, T2, TResult>(float duration, Func<T1, T2, TResult> onTimeout, T1 t1, T2 t2)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, TResult>(float duration, Func<T1, T2, TResult> onTimeout, T1 t1, T2 t2)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2);
    }

    public void SetTimeout<T1, T2, T3, TResult>(float duration, Func<T1, T2, T3, TResult> onTimeout, T1 t1, T2 t2, T3 t3)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, TResult>(float duration, Func<T1, T2, T3, TResult> onTimeout, T1 t1, T2 t2, T3 t3)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3);
    }

    public void SetTimeout<T1, T2, T3, T4, TResult>(float duration, Func<T1, T2, T3, T4, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, TResult>(float duration, Func<T1, T2, T3, T4, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, TResult>(float duration, Func<T1, T2, T3, T4, T5, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, TResult>(float duration, Func<T1, T2, T3, T4, T5, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, TResult>(float duration, Func<T1, T2, T3, T4, T5, T6, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, TResult>(float duration, Func<T1, T2, T3, T4, T5, T6, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, T7, TResult>(float duration, Func<T1, T2, T3, T4, T5, T6, T7, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6, t7));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, T7, TResult>(float duration, Func<T1, T2, T3, T4, T5, T6, T7, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6, t7);
    }

    public void SetTimeout<T1, T2, T3, T4, T5, T6, T7, T8, TResult>(float duration, Func<T1, T2, T3, T4, T5, T6, T7, T8, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8)
    {
        StartCoroutine(SetTimeoutCoroutine(duration, onTimeout, t1, t2, t3, t4, t5, t6, t7, t8));
    }

    IEnumerator SetTimeoutCoroutine<T1, T2, T3, T4, T5, T6, T7, T8, TResult>(float duration, Func<T1, T2, T3, T4, T5, T6, T7, T8, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(duration);
        onTimeout(t1, t2, t3, t4, t5, t6, t7, t8);
    }

    /// <summary>
    /// Frame-based delay: the callback runs after the given number of end-of-frame points, not
    /// after a time span, so Time.timeScale has no effect on it.
    /// </summary>
    public void SetTimeoutFrame(int frameCount, Action onTimeout)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout));
    }

    /// <summary>
    /// A null callback gives up before any frame is waited.
    /// </summary>
    IEnumerator SetTimeoutFrameCoroutine(int frameCount, Action onTimeout)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        // Post-decrement test: with frameCount 2 the loop yields twice and the callback runs at
        // the end of the second frame. A count of 0 or less skips the loop, so the callback runs
        // in the coroutine's first step, during the StartCoroutine call itself.
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout();
    }

    /// <summary>
    /// Argument-carrying overloads of the frame delay follow; each works exactly like the plain one
    /// and passes the values captured at call time.
    /// </summary>
    public void SetTimeoutFrame<T>(int frameCount, Action<T> onTimeout, T t)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t));
    }

    IEnumerator SetTimeoutFrameCoroutine<T>(int frameCount, Action<T> onTimeout, T t)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t);
    }

    public void SetTimeoutFrame<T1, T2>(int frameCount, Action<T1, T2> onTimeout, T1 t1, T2 t2)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2>(int frameCount, Action<T1, T2> onTimeout, T1 t1, T2 t2)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2);
    }

    public void SetTimeoutFrame<T1, T2, T3>(int frameCount, Action<T1, T2, T3> onTimeout, T1 t1, T2 t2, T3 t3)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3>(int frameCount, Action<T1, T2, T3> onTimeout, T1 t1, T2 t2, T3 t3)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3);
    }

    public void SetTimeoutFrame<T1, T2, T3, T4>(int frameCount, Action<T1, T2, T3, T4> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3, t4));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3, T4>(int frameCount, Action<T1, T2, T3, T4> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3, t4);
    }

    public void SetTimeoutFrame<T1, T2, T3, T4, T5>(int frameCount, Action<T1, T2, T3, T4, T5> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3, t4, t5));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3, T4, T5>(int frameCount, Action<T1, T2, T3, T4, T5> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3, t4, t5);
    }

    public void SetTimeoutFrame<T1, T2, T3, T4, T5, T6>(int frameCount, Action<T1, T2, T3, T4, T5, T6> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3, t4, t5, t6));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3, T4, T5, T6>(int frameCount, Action<T1, T2, T3, T4, T5, T6> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3, t4, t5, t6);
    }

    public void SetTimeoutFrame<T1, T2, T3, T4, T5, T6, T7>(int frameCount, Action<T1, T2, T3, T4, T5, T6, T7> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3, t4, t5, t6, t7));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3, T4, T5, T6, T7>(int frameCount, Action<T1, T2, T3, T4, T5, T6, T7> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3, t4, t5, t6, t7);
    }

    public void SetTimeoutFrame<T1, T2, T3, T4, T5, T6, T7, T8>(int frameCount, Action<T1, T2, T3, T4, T5, T6, T7, T8> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3, t4, t5, t6, t7, t8));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3, T4, T5, T6, T7, T8>(int frameCount, Action<T1, T2, T3, T4, T5, T6, T7, T8> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3, t4, t5, t6, t7, t8);
    }

    /// <summary>
    /// Func versions of the frame delay; the callback's result is thrown away.
    /// </summary>
    public void SetTimeoutFrame<TResult>(int frameCount, Func<TResult> onTimeout)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout));
    }

    IEnumerator SetTimeoutFrameCoroutine<TResult>(int frameCount, Func<TResult> onTimeout)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout();
    }

    public void SetTimeoutFrame<T, TResult>(int frameCount, Func<T, TResult> onTimeout, T t)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t));
    }

    IEnumerator SetTimeoutFrameCoroutine<T, TResult>(int frameCount, Func<T, TResult> onTimeout, T t)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t);
    }

    public void SetTimeoutFrame<T1, T2, TResult>(int frameCount, Func<T1, T2, TResult> onTimeout, T1 t1, T2 t2)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, TResult>(int frameCount, Func<T1, T2, TResult> onTimeout, T1 t1, T2 t2)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2);
    }

    public void SetTimeoutFrame<T1, T2, T3, TResult>(int frameCount, Func<T1, T2, T3, TResult> onTimeout, T1 t1, T2 t2, T3 t3)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3, TResult>(int frameCount, Func<T1, T2, T3, TResult> onTimeout, T1 t1, T2 t2, T3 t3)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3);
    }

    public void SetTimeoutFrame<T1, T2, T3, T4, TResult>(int frameCount, Func<T1, T2, T3, T4, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3, t4));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3, T4, TResult>(int frameCount, Func<T1, T2, T3, T4, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3, t4);
    }

    public void SetTimeoutFrame<T1, T2, T3, T4, T5, TResult>(int frameCount, Func<T1, T2, T3, T4, T5, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3, t4, t5));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3, T4, T5, TResult>(int frameCount, Func<T1, T2, T3, T4, T5, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3, t4, t5);
    }

    public void SetTimeoutFrame<T1, T2, T3, T4, T5, T6, TResult>(int frameCount, Func<T1, T2, T3, T4, T5, T6, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3, t4, t5, t6));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3, T4, T5, T6, TResult>(int frameCount, Func<T1, T2, T3, T4, T5, T6, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3, t4, t5, t6);
    }

    public void SetTimeoutFrame<T1, T2, T3, T4, T5, T6, T7, TResult>(int frameCount, Func<T1, T2, T3, T4, T5, T6, T7, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3, t4, t5, t6, t7));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3, T4, T5, T6, T7, TResult>(int frameCount, Func<T1, T2, T3, T4, T5, T6, T7, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3, t4, t5, t6, t7);
    }

    public void SetTimeoutFrame<T1, T2, T3, T4, T5, T6, T7, T8, TResult>(int frameCount, Func<T1, T2, T3, T4, T5, T6, T7, T8, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8)
    {
        StartCoroutine(SetTimeoutFrameCoroutine(frameCount, onTimeout, t1, t2, t3, t4, t5, t6, t7, t8));
    }

    IEnumerator SetTimeoutFrameCoroutine<T1, T2, T3, T4, T5, T6, T7, T8, TResult>(int frameCount, Func<T1, T2, T3, T4, T5, T6, T7, T8, TResult> onTimeout, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8)
    {
        if (onTimeout == null)
        {
            yield break;
        }
        while (frameCount-- > 0)
        {
            yield return ConstWaitForEndOfFrame;
        }
        onTimeout(t1, t2, t3, t4, t5, t6, t7, t8);
    }

    /// <summary>
    /// Makes a timer host and a fresh id. When the timer cannot start, it returns null with id -1,
    /// the value every SetTimer overload passes back as its failure result.
    /// </summary>
    private TimerBehaviour CreateTimer(out int timerId)
    {
        // Timers are refused during shutdown and on inactive objects, because a coroutine could
        // not run on a component added there.
        if (s_applicationQuit || gameObject == null || !gameObject.activeInHierarchy)
        {
            timerId = -1;
            return null;
        }
        // Each timer gets its own component on this GameObject, so stopping one timer means
        // destroying only its component, and the other timers keep running.
        var timer = gameObject.AddComponent<TimerBehaviour>();
        // Random.Range with int bounds excludes the upper bound, so ids fall in 1 to
        // Int32.MaxValue - 1 and never equal -1. An id already in the map is drawn again, so live
        // ids stay unique.
        do
        {
            timerId = UnityEngine.Random.Range(1, Int32.MaxValue);
        } while (m_timerMap.ContainsKey(timerId));
        return timer;
    }

    /// <summary>
    /// Repeating timer: returns an id for StopTimer, or -1 if the callback is null or no timer
    /// could be created. The timer keeps firing until StopTimer is called with the id or its host
    /// component is destroyed.
    /// </summary>
    public int SetTimer(float interval, bool runImmediate, Action onTimer)
    {
        if (onTimer == null)
        {
            return -1;
        }
        int timerId;
        var timerBehaviour = CreateTimer(out timerId);
        if (timerBehaviour == null)
        {
            return -1;
        }
        // The id is recorded before the coroutine starts. A callback that runs immediately can
        // therefore already stop its own timer by id.
        m_timerMap.Add(timerId, timerBehaviour);
        // The coroutine runs on the TimerBehaviour rather than on this component. Destroying that
        // component in StopTimer therefore ends the loop, while this component's own coroutines
        // are unaffected.
        timerBehaviour.StartCoroutine(TimerCoroutine(interval, runImmediate, onTimer));
        return timerId;
    }

    /// <summary>
    /// The first step of a coroutine runs inside StartCoroutine, so with runImmediate the first
    /// call happens before SetTimer returns. With interval 1 and runImmediate true, calls come at
    /// about 0, 1, 2 seconds and so on; with runImmediate false the first call comes at about 1
    /// second.
    /// </summary>
    IEnumerator TimerCoroutine(float interval, bool runImmediate, Action onTimer)
    {
        if (runImmediate)
        {
            onTimer();
        }
        // The loop condition checks the owner's GameObject, not the timer component. In practice
        // the loop ends when the TimerBehaviour is destroyed or deactivated and its coroutine
        // stops with it.
        while (gameObject != null)
        {
            yield return new WaitForSeconds(interval);
            onTimer();
        }
    }

    /// <summary>
    /// Same contract as the plain SetTimer, with one argument captured at call time and passed on
    /// each tick.
    /// </summary>
    public int SetTimer<T>(float interval, bool runImmediate, Action<T> onTimer, T t)
    {
        if (onTimer == null)
        {
            return -1;
        }
        int timerId;
        var timerBehaviour = CreateTimer(out timerId);
        if (timerBehaviour == null)
        {
            return -1;
        }
        m_timerMap.Add(timerId, timerBehaviour);
        // This overload makes the immediate call itself, after the id is recorded and before the
        // coroutine starts. That is the same timing the other overloads get from the coroutine's
        // first step.
        if (runImmediate)
        {
            onTimer(t);
        }
        timerBehaviour.StartCoroutine(TimerCoroutine(interval, onTimer, t));
        return timerId;
    }

    /// <summary>
    /// Waits first, then calls, because this overload has already handled runImmediate in SetTimer.
    /// </summary>
    IEnumerator TimerCoroutine<T>(float interval, Action<T> onTimer, T t)
    {
        while (gameObject != null)
        {
            yield return new WaitForSeconds(interval);
            onTimer(t);
        }
    }

    /// <summary>
    /// Two-argument repeating timer; the immediate call, if requested, happens in the coroutine's
    /// first step.
    /// </summary>
    public int SetTimer<T1, T2>(float interval, bool runImmediate, Action<T1, T2> onTimer, T1 t1, T2 t2)
    {
        if (onTimer == null)
        {
            return -1;
        }
        int timerId;
        var timerBehaviour = CreateTimer(out timerId);
        if (timerBehaviour == null)
        {
            return -1;
        }
        m_timerMap.Add(timerId, timerBehaviour);
        timerBehaviour.StartCoroutine(TimerCoroutine(interval, runImmediate, onTimer, t1, t2));
        return timerId;
    }

    /// <summary>
    /// Same loop as the plain TimerCoroutine, passing the two captured values each time.
    /// </summary>
    IEnumerator TimerCoroutine<T1, T2>(float interval, bool runImmediate, Action<T1, T2> onTimer, T1 t1, T2 t2)
    {
        if (runImmediate)
        {
            onTimer(t1, t2);
        }
        while (gameObject != null)
        {
            yield return new WaitForSeconds(interval);
            onTimer(t1, t2);
        }
    }

    /// <summary>
    /// Three-argument repeating timer, built the same way as the two-argument one.
    /// </summary>
    public int SetTimer<T1, T2, T3>(float interval, bool runImmediate, Action<T1, T2, T3> onTimer, T1 t1, T2 t2, T3 t3)
    {
        if (onTimer == null)
        {
            return -1;
        }
        int timerId;
        var timerBehaviour = CreateTimer(out timerId);
        if (timerBehaviour == null)
        {
            return -1;
        }
        m_timerMap.Add(timerId, timerBehaviour);
        timerBehaviour.StartCoroutine(TimerCoroutine(interval, runImmediate, onTimer, t1, t2, t3));
        return timerId;
    }

    IEnumerator TimerCoroutine<T1, T2, T3>(float interval, bool runImmediate, Action<T1, T2, T3> onTimer, T1 t1, T2 t2, T3 t3)
    {
        if (runImmediate)
        {
            onTimer(t1, t2, t3);
        }
        while (gameObject != null)
        {
            yield return new WaitForSeconds(interval);
            onTimer(t1, t2, t3);
        }
    }

    /// <summary>
    /// Four-argument repeating timer, built the same way as the two-argument one.
    /// </summary>
    public int SetTimer<T1, T2, T3, T4>(float interval, bool runImmediate, Action<T1, T2, T3, T4> onTimer, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        if (onTimer == null)
        {
            return -1;
        }
        int timerId;
        var timerBehaviour = CreateTimer(out timerId);
        if (timerBehaviour == null)
        {
            return -1;
        }
        m_timerMap.Add(timerId, timerBehaviour);
        timerBehaviour.StartCoroutine(TimerCoroutine(interval, runImmediate, onTimer, t1, t2, t3, t4));
        return timerId;
    }

    IEnumerator TimerCoroutine<T1, T2, T3, T4>(float interval, bool runImmediate, Action<T1, T2, T3, T4> onTimer, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        if (runImmediate)
        {
            onTimer(t1, t2, t3, t4);
        }
        while (gameObject != null)
        {
            yield return new WaitForSeconds(interval);
            onTimer(t1, t2, t3, t4);
        }
    }

    /// <summary>
    /// An unknown or -1 id is ignored. A known id has its component destroyed and its entry
    /// removed, so the same id cannot be stopped twice.
    /// </summary>
    public int StopTimer(int timerId)
    {
        TimerBehaviour timerBehaviour;
        if (m_timerMap.TryGetValue(timerId, out timerBehaviour))
        {
            // Destroying the component stops the coroutines started on it, which ends that timer's
            // loop. The id is also dropped from the map.
            Destroy(timerBehaviour);
            m_timerMap.Remove(timerId);
        }
        // Returns -1 whether or not the id was found; -1 is the value SetTimer uses for no timer.
        return -1;
    }

    #endregion Coroutine

    #region Transform

    #region shortCut
    /// <summary>
    /// Null-safe local transform setters, each for a component or a GameObject. A null or destroyed
    /// target is skipped silently.
    /// </summary>
    public static void SetLocalPosition(Component component, Vector3 position)
    {
        if (component == null)
        {
            return;
        }
        component.transform.localPosition = position;
    }

    public static void SetLocalPosition(GameObject go, Vector3 position)
    {
        if (go == null)
        {
            return;
        }
        go.transform.localPosition = position;
    }

    public static void SetLocalRotation(Component component, Quaternion quaternion)
    {
        if (component == null)
        {
            return;
        }
        component.transform.localRotation = quaternion;
    }

    public static void SetLocalRotation(GameObject go, Quaternion quaternion)
    {
        if (go == null)
        {
            return;
        }
        go.transform.localRotation = quaternion;
    }

    public static void SetLocalEulerAngles(Component component, Vector3 eulerAngles)
    {
        if (component == null)
        {
            return;
        }
        component.transform.localEulerAngles = eulerAngles;
    }

    public static void SetLocalEulerAngles(GameObject go, Vector3 eulerAngles)
    {
        if (go == null)
        {
            return;
        }
        go.transform.localEulerAngles = eulerAngles;
    }

    public static void SetLocalScale(Component component, Vector3 scale)
    {
        if (component == null)
        {
            return;
        }
        component.transform.localScale = scale;
    }

    public static void SetLocalScale(GameObject go, Vector3 scale)
    {
        if (go == null)
        {
            return;
        }
        go.transform.localScale = scale;
    }
    #endregion //shortCut
    #endregion Transform

    #region  Extended

    /// <summary>
    /// Returns the first existing T on the object and adds one only when none exists, so repeated
    /// calls never stack copies.
    /// </summary>
    public static T GetOrAddComponent<T>(GameObject go) where T : Component
    {
        T com = go.GetComponent<T>();
        if (com == null)
        {
            com = go.AddComponent<T>();
        }
        return com;
    }

    /// <summary>
    /// Picks a uniformly random member of enum T. A non-enum struct gives default(T) instead of
    /// throwing.
    /// </summary>
    public static T SelectRandom<T>() where T : struct
    {
        var type = typeof(T);
        if (!type.IsEnum)
        {
            return default(T);
        }
        var values = (T[])System.Enum.GetValues(type);
        // The integer Random.Range excludes its upper bound, so with 4 values the index is 0 to 3.
        // An enum holding two names with the same value has that value listed twice and so drawn
        // more often.
        return values[UnityEngine.Random.Range(0, values.Length)];
    }

    /// <summary>
    /// Uniform choice among the given candidates. Duplicates in the list raise that value's odds.
    /// </summary>
    public static T SelectRandom<T>(params T[] candidates)
    {
        // An empty argument list gives default(T): null for reference types, zero for numbers.
        if (candidates.Length <= 0)
        {
            return default(T);
        }
        int index = UnityEngine.Random.Range(0, candidates.Length);
        return candidates[index];
    }
    #endregion

    #region Animation

    /// <summary>
    /// With no arguments this is true, since All over an empty sequence holds. The test is a
    /// reference null test on object, so destroyed Unity objects count as not null.
    /// </summary>
    public static bool AllNull(params object[] objs)
    {
        return objs.All(o => o == null);
    }

    /// <summary>
    /// With no arguments this is false. As in AllNull, a destroyed Unity object passed here is not
    /// counted as null.
    /// </summary>
    public static bool AnyNull(params object[] objs)
    {
        return objs.Any(o => o == null);
    }

    /// <summary>
    /// Legacy Animation helpers. A null GameObject or one without an Animation component is
    /// ignored.
    /// </summary>
    public static void PlayAnimation(GameObject gameObject, string clipName)
    {
        if (gameObject == null)
        {
            return;
        }
        // The legacy animation shortcut property gives the Animation component, or null when there
        // is none.
        Animation animation = gameObject.animation;
        if (animation == null)
        {
            return;
        }
        animation.Play(clipName);
    }

    /// <summary>
    /// Queues the clip to start after the animations already playing, rather than cutting them off
    /// as Play does.
    /// </summary>
    public static void PlayQueuedAnimation(GameObject gameObject, string clipName)
    {
        if (gameObject == null)
        {
            return;
        }
        Animation animation = gameObject.animation;
        if (animation == null)
        {
            return;
        }
        animation.PlayQueued(clipName);
    }

    /// <summary>
    /// Removes a clip by name from the object's legacy Animation component.
    /// </summary>
    public static void RemoveClip(GameObject gameObject, string clipName)
    {
        if (gameObject == null)
        {
            return;
        }
        Animation animation = gameObject.animation;
        if (animation == null)
        {
            return;
        }
        // A clip name that is not present makes this a no-op, so RemoveClip runs only for names
        // that exist.
        if (animation.GetClip(clipName) == null)
        {
            return;
        }
        animation.RemoveClip(clipName);
    }

    #endregion

    #region List

    /// <summary>
    /// Runs from the back so RemoveAt does not shift entries still to be checked. The null test on
    /// an unconstrained T is a plain reference test, so destroyed Unity objects stay in the list.
    /// </summary>
    public static void RemoveNull<T>(IList<T> list)
    {
        if (list == null)
        {
            return;
        }
        for (int i = list.Count - 1; i >= 0; i--)
        {
            var t = list[i];
            if (t != null)
            {
                continue;
            }
            list.RemoveAt(i);
        }
    }

    /// <summary>
    /// A null list is ignored; otherwise the list object stays the same and only its contents are
    /// removed.
    /// </summary>
    public static void ClearList<T>(List<T> list)
    {
        if (list != null)
        {
            list.Clear();
        }
    }

    #endregion List

    #region Enum
    /// <summary>
    /// Name of an enum value. A non-enum struct gives null.
    /// </summary>
    public static string GetEnumName<T>(T t) where T : struct
    {
        var type = typeof(T);
        if (!type.IsEnum)
        {
            return null;
        }
        // Enum.GetName returns null for a value with no named member, for example a combined flags
        // value or a cast number outside the enum.
        return System.Enum.GetName(type, t);
    }
    #endregion
}
