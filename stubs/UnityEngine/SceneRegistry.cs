// Stand-in for Unity's native scene bookkeeping: the one registry of live GameObjects and scripts, the script
// life cycle (Awake/OnEnable/Start/OnDisable/OnDestroy by name), Destroy, Instantiate (deep copy) and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class SceneRegistry
	{
		static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly HashSet<Object> s_Destroying = new HashSet<Object>(ReferenceEqualityComparer.Instance);

		struct PendingDestroy { public Object obj; public float time; }
		static readonly List<PendingDestroy> s_PendingDestroy = new List<PendingDestroy>();
		static readonly List<GameObject> s_BlankCopies = new List<GameObject>();

		const BindingFlags kInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// ---------------------------------------------------------------- registry

		internal static void Register(GameObject go) { s_GameObjects.Add(go); }

		internal static void RemoveChild(Transform parent, Transform child) { RemoveRef(parent.m_Children, child); }

		internal static List<Transform> Subtree(Transform root)
		{
			List<Transform> list = new List<Transform>();
			AddSubtree(root, list);
			return list;
		}
		static void AddSubtree(Transform t, List<Transform> list)
		{
			list.Add(t);
			foreach (Transform c in t.m_Children) AddSubtree(c, list);
		}

		internal static void Reset()
		{
			foreach (GameObject go in s_GameObjects.ToArray())
				if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null) DestroyNow(go);
			// Objects that the teardown's own messages made go with the scene too, without messages.
			foreach (GameObject go in s_GameObjects.ToArray())
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
			}
			s_GameObjects.Clear();
			s_Behaviours.Clear();
			s_Destroying.Clear();
			s_PendingDestroy.Clear();
			s_BlankCopies.Clear();
			CoroutineScheduler.Reset();
		}

		// ---------------------------------------------------------------- types by name

		static readonly Dictionary<string, Type> s_TypeCache = new Dictionary<string, Type>();

		// A concrete component type of that name from any loaded assembly.
		internal static Type FindComponentType(string name)
		{
			Type found;
			if (s_TypeCache.TryGetValue(name, out found)) return found;
			foreach (Type t in ConcreteTypes())
			{
				if (t.Name != name || !typeof(Component).IsAssignableFrom(t)) continue;
				found = t;
				break;
			}
			s_TypeCache[name] = found;
			return found;
		}

		// The concrete (not abstract, not generic) types of the loaded assemblies.
		static IEnumerable<Type> ConcreteTypes()
		{
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = asm.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && !t.IsAbstract && !t.IsGenericTypeDefinition) yield return t;
			}
		}

		// The component type a prefab's name names: the type of that name, or else the longest one whose name the
		// prefab's name ends with, after a capital (a variant: "XmasEventShopPopup" carries an EventShopPopup), or
		// else the one whose name has the same words in another order ("ContinueGuildBattlePopup" carries a
		// GuildBattleContinuePopup).
		internal static Type PrefabComponentType(string name)
		{
			Type found = FindComponentType(name);
			for (int i = 1; found == null && i < name.Length; i++)
				if (char.IsUpper(name[i])) found = FindComponentType(name.Substring(i));
			if (found == null) ComponentTypesByWords().TryGetValue(Words(name), out found);
			return found;
		}

		// The words of a name, split before its capitals, in the alphabet's order.
		static string Words(string name)
		{
			List<string> words = new List<string>();
			for (int start = 0, i = 1; i <= name.Length; i++)
				if (i == name.Length || char.IsUpper(name[i])) { words.Add(name.Substring(start, i - start)); start = i; }
			words.Sort(string.CompareOrdinal);
			return string.Join(" ", words);
		}

		// The component types by the words of their names (none for words two types share).
		static Dictionary<string, Type> ComponentTypesByWords()
		{
			if (s_ByWords != null) return s_ByWords;
			s_ByWords = new Dictionary<string, Type>();
			foreach (Type t in ConcreteTypes())
			{
				if (!typeof(Component).IsAssignableFrom(t)) continue;
				string words = Words(t.Name);
				s_ByWords[words] = s_ByWords.ContainsKey(words) ? null : t;
			}
			return s_ByWords;
		}
		static Dictionary<string, Type> s_ByWords;

		// ---------------------------------------------------------------- messages

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		// Methods of that name, most derived first (private ones of base classes included).
		internal static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_Methods.TryGetValue(type, out byName)) s_Methods[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(kInstance))
					if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
			byName[name] = found = list.ToArray();
			return found;
		}

		static MethodInfo Method(Type type, string name, int paramCount)
		{
			foreach (MethodInfo m in Methods(type, name)) if (m.GetParameters().Length == paramCount) return m;
			return null;
		}

		internal static object Invoke(MethodInfo m, object target, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		// Calls a parameterless method by name; false if there is none.
		internal static bool CallMessage(object target, string name)
		{
			MethodInfo m = Method(target.GetType(), name, 0);
			if (m == null) return false;
			Invoke(m, target, null);
			return true;
		}

		static bool CallWithValue(object target, string name, object value)
		{
			MethodInfo one = null;
			foreach (MethodInfo m in Methods(target.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length != 1) continue;
				Type pt = ps[0].ParameterType;
				if (value == null ? !pt.IsValueType : pt.IsInstanceOfType(value)) { one = m; break; }
			}
			MethodInfo zero = Method(target.GetType(), name, 0);
			if (value == null && zero != null) { Invoke(zero, target, null); return true; }
			if (one != null) { Invoke(one, target, new object[] { value }); return true; }
			if (zero != null) { Invoke(zero, target, null); return true; }
			return false;
		}

		internal static bool SendMessageTo(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
				received |= CallWithValue(c, name, value);
			}
			return received;
		}

		internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string name)
		{
			foreach (MethodInfo m in Methods(mb.GetType(), name))
				if (typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && m.GetParameters().Length == 0)
					return Invoke(m, mb, null) as IEnumerator;
			return null;
		}

		// ---------------------------------------------------------------- life cycle

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = CreateComponent(go, type);
			if ((object)c != null) Wake(c);
			return c;
		}

		// Attaches a new component (and the ones it requires) without waking it yet.
		static Component CreateComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
			{
				Debug.LogError("AddComponent: cannot add " + (type != null ? type.Name : "null") + " to " + go.name);
				return null;
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				Type rt = req.m_Type;
				if (rt == null || rt == type || rt.IsAbstract || go.FindComponent(rt) != null) continue;
				AddComponent(go, rt);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			return c;
		}

		// Awake / OnEnable as the object's state asks (nothing for a template).
		static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null || c.m_GameObject.m_IsAsset) return;
			s_Behaviours.Add(mb);
			RefreshBehaviour(mb);
		}

		// Sends Awake / OnEnable / OnDisable to every script under go whose state changed.
		internal static void RefreshActivation(GameObject go)
		{
			if ((object)go == null || go.m_IsAsset || go.m_Destroyed) return;
			foreach (Transform t in Subtree(go.m_Transform))
				foreach (Component c in t.m_GameObject.m_Components.ToArray())
					if (c is MonoBehaviour) RefreshBehaviour((MonoBehaviour)c);
		}

		internal static void RefreshBehaviour(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if ((object)mb == null || mb.m_Destroyed || s_Destroying.Contains(mb)) return;
			GameObject go = mb.m_GameObject;
			if ((object)go == null || go.m_IsAsset || go.m_Destroyed) return;
			bool live = go.activeInHierarchy;
			if (live && !mb.m_Awoken)
			{
				mb.m_Awoken = true;
				CallMessage(mb, "Awake");
				if (mb.m_Destroyed) return;
				live = go.activeInHierarchy;
			}
			bool shouldEnable = live && mb.m_Enabled;
			if (shouldEnable && !mb.m_OnEnableSent)
			{
				mb.m_OnEnableSent = true;
				CallMessage(mb, "OnEnable");
			}
			else if (!shouldEnable && mb.m_OnEnableSent)
			{
				mb.m_OnEnableSent = false;
				CallMessage(mb, "OnDisable");
			}
			if (!live) CoroutineScheduler.StopAll(mb);
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken && mb.m_GameObject.activeInHierarchy;
		}

		internal static void RunStarts()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Started || !Runs(mb)) continue;
				mb.m_Started = true;
				MethodInfo m = Method(mb.GetType(), "Start", 0);
				if (m == null) continue;
				IEnumerator routine = Invoke(m, mb, null) as IEnumerator;
				if (routine != null && Runs(mb)) CoroutineScheduler.Start(mb, routine, "Start");
			}
		}

		// Update, LateUpdate, FixedUpdate: to every started, enabled script on an active object.
		internal static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Started || !Runs(mb)) continue;
				MethodInfo m = Method(mb.GetType(), message, 0);
				if (m != null) Invoke(m, mb, null);
			}
		}

		// A message to every script on an active object (e.g. OnApplicationQuit).
		internal static void SendToAll(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) CallMessage(mb, message);
		}

		// ---------------------------------------------------------------- destroy

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			s_PendingDestroy.Add(new PendingDestroy { obj = obj, time = Time.time + Mathf.Max(0f, delay) });
		}

		internal static void ProcessDestroys()
		{
			List<Object> due = new List<Object>();
			for (int i = 0; i < s_PendingDestroy.Count; )
			{
				if (s_PendingDestroy[i].time <= Time.time) { due.Add(s_PendingDestroy[i].obj); s_PendingDestroy.RemoveAt(i); }
				else i++;
			}
			foreach (Object o in due) if (!o.m_Destroyed) DestroyNow(o);
			EndBlankOneShots();
		}

		// Missing art that stands alone: a copy of a blank prefab (one whose path names no component) left at the
		// scene's root at the end of the frame it was made, with no script of the game's own on it, is a one-shot
		// piece of art (a cut-scene, an effect) that ends itself when it has played; missing, it has nothing to
		// play, and it is gone then. A map carrying the game's BattleField, a model or effect placed under a
		// parent, stays.
		static void EndBlankOneShots()
		{
			GameObject[] copies = s_BlankCopies.ToArray();
			s_BlankCopies.Clear();
			foreach (GameObject go in copies)
				if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null && !go.m_Components.Exists(c => IsGameScript(c.GetType())))
					DestroyNow(go);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed || s_Destroying.Contains(obj)) return;
			GameObject go = obj as GameObject;
			if ((object)go != null) { DestroyGameObject(go); return; }
			if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
				return;
			}
			Component c = obj as Component;
			if ((object)c != null) { DestroyComponent(c); return; }
			obj.m_Destroyed = true;
		}

		// The object and its subtree: OnDisable, then OnDestroy, from the root down, and gone. A part that a message
		// moves out of the subtree before it is reached (a model the game takes back out of a cut-scene in the
		// cut-scene's OnDestroy) is not destroyed with it: it lives on where it was put, enabled again there.
		static void DestroyGameObject(GameObject go)
		{
			List<Transform> nodes = Subtree(go.m_Transform);
			foreach (Transform t in nodes) { s_Destroying.Add(t.m_GameObject); foreach (Component c in t.m_GameObject.m_Components) s_Destroying.Add(c); }
			try
			{
				foreach (Transform t in nodes)
					foreach (Component c in t.m_GameObject.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if ((object)mb != null && mb.m_OnEnableSent && Within(t, go.m_Transform)) { mb.m_OnEnableSent = false; CallMessage(mb, "OnDisable"); }
					}
				foreach (Transform t in nodes)
					foreach (Component c in t.m_GameObject.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if ((object)mb != null && mb.m_Awoken && Within(t, go.m_Transform)) CallMessage(mb, "OnDestroy");
					}
				Transform parent = go.m_Transform.m_Parent;
				if ((object)parent != null) RemoveRef(parent.m_Children, go.m_Transform);
				foreach (Transform t in nodes)
				{
					if (!Within(t, go.m_Transform)) continue;
					GameObject g = t.m_GameObject;
					foreach (Component c in g.m_Components)
					{
						c.m_Destroyed = true;
						MonoBehaviour mb = c as MonoBehaviour;
						if ((object)mb != null) ForgetBehaviour(mb);
					}
					g.m_Destroyed = true;
					RemoveRef(s_GameObjects, g);
				}
			}
			finally
			{
				foreach (Transform t in nodes) { s_Destroying.Remove(t.m_GameObject); foreach (Component c in t.m_GameObject.m_Components) s_Destroying.Remove(c); }
			}
			foreach (Transform t in nodes)
				if (!t.m_GameObject.m_Destroyed && !Within(t.m_Parent, go.m_Transform)) RefreshActivation(t.m_GameObject);
		}

		// Whether t is root or below it.
		static bool Within(Transform t, Transform root)
		{
			for (; (object)t != null; t = t.m_Parent) if ((object)t == (object)root) return true;
			return false;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			s_Destroying.Add(c);
			try
			{
				if ((object)mb != null)
				{
					if (mb.m_OnEnableSent) { mb.m_OnEnableSent = false; CallMessage(mb, "OnDisable"); }
					if (mb.m_Awoken) CallMessage(mb, "OnDestroy");
					ForgetBehaviour(mb);
				}
				if ((object)c.m_GameObject != null) RemoveRef(c.m_GameObject.m_Components, c);
				c.m_Destroyed = true;
			}
			finally
			{
				s_Destroying.Remove(c);
			}
		}

		// Internal lists compare by reference: destroyed objects all compare equal to null.
		static void RemoveRef<T>(List<T> list, T item) where T : class
		{
			int i = list.FindIndex(x => ReferenceEquals(x, item));
			if (i >= 0) list.RemoveAt(i);
		}

		static void ForgetBehaviour(MonoBehaviour mb)
		{
			RemoveRef(s_Behaviours, mb);
			CoroutineScheduler.StopAll(mb);
		}

		// Scene change: every object not kept by DontDestroyOnLoad goes.
		internal static void UnloadScene()
		{
			foreach (GameObject go in s_GameObjects.ToArray())
				if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad) DestroyNow(go);
		}

		// ---------------------------------------------------------------- find

		internal static Object[] FindObjectsOfType(Type type, bool firstOnly)
		{
			List<Object> result = new List<Object>();
			bool wantGo = type.IsAssignableFrom(typeof(GameObject));
			bool wantComponent = typeof(Component).IsAssignableFrom(type) || type.IsInterface || type == typeof(Object);
			foreach (GameObject go in s_GameObjects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				if (wantGo && type != typeof(Object)) { result.Add(go); if (firstOnly) break; continue; }
				if (!wantComponent) continue;
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) { result.Add(c); if (firstOnly) break; }
				if (firstOnly && result.Count > 0) break;
			}
			return result.ToArray();
		}

		internal static GameObject FindGameObject(string name)
		{
			if (name == null) return null;
			if (name.IndexOf('/') >= 0)
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string rootName = slash >= 0 ? path.Substring(0, slash) : path;
				string rest = slash >= 0 ? path.Substring(slash + 1) : "";
				foreach (GameObject go in s_GameObjects.ToArray())
				{
					if (go.m_Destroyed || (object)go.m_Transform.m_Parent != null || go.name != rootName) continue;
					Transform t = rest.Length > 0 ? go.m_Transform.Find(rest) : go.m_Transform;
					if ((object)t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
				}
				return null;
			}
			foreach (GameObject go in s_GameObjects.ToArray())
				if (!go.m_Destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		// ---------------------------------------------------------------- instantiate

		internal static Object Instantiate(Object original)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if ((object)srcComp != null) srcGo = srcComp.m_GameObject;
			if ((object)srcGo == null)
			{
				Object copy = original.CloneAsset();
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> created = new List<GameObject>();
			GameObject root = CopyTree(srcGo, map, created);
			foreach (KeyValuePair<object, object> kv in new List<KeyValuePair<object, object>>(map))
				if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, map);

			root.name = srcGo.name + "(Clone)";
			foreach (GameObject g in created)
			{
				g.m_IsAsset = false;
				Register(g);
				foreach (Component c in g.m_Components) if (c is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)c);
			}
			RefreshActivation(root);
			if (srcGo.m_IsAsset && srcGo.m_Blank == GameObject.BlankKind.Blank) s_BlankCopies.Add(root);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<GameObject> created)
		{
			GameObject dst = new GameObject(src.name, true);
			created.Add(dst);
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.m_Blank = src.m_Blank;
			dst.m_BlankDepth = src.m_BlankDepth;
			dst.m_Transform.CopyLocalFrom(src.m_Transform);
			map[src] = dst;
			map[src.m_Transform] = dst.m_Transform;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_GameObject = dst;
				Behaviour b = c as Behaviour;
				if ((object)b != null) ((Behaviour)copy).m_Enabled = b.m_Enabled;
				dst.m_Components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.m_Transform.m_Children)
			{
				GameObject childCopy = CopyTree(child.m_GameObject, map, created);
				childCopy.m_Transform.m_Parent = dst.m_Transform;
				dst.m_Transform.m_Children.Add(childCopy.m_Transform);
			}
			return dst;
		}

		static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

		// Engine base classes whose own fields are bookkeeping, not serialized data.
		static bool IsBookkeeping(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(object);
		}

		// Fields the engine would serialize: public or [SerializeField], not static/readonly/[NonSerialized],
		// of a serializable type. For the stand-in's own component types every field is engine state.
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && !IsBookkeeping(t); t = t.BaseType)
			{
				bool engine = IsEngineType(t);
				foreach (FieldInfo f in t.GetFields(kInstance))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (engine) { yield return f; continue; }
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					if (!IsSerializableType(f.FieldType)) continue;
					yield return f;
				}
			}
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableElement(t.GetGenericArguments()[0]);
			if (t.IsValueType) return IsEngineType(t) || t.IsDefined(typeof(SerializableAttribute), false);
			if (t.IsAbstract || t.IsInterface || t.IsGenericType || typeof(Delegate).IsAssignableFrom(t)) return false;
			return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly;
		}

		static bool IsSerializableElement(Type t)
		{
			if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))) return false;
			return IsSerializableType(t);
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType()))
				f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
		}

		static object CopyValue(object value, Dictionary<object, object> map, int depth)
		{
			if (value == null) return null;
			Object o = value as Object;
			if ((object)o != null)
			{
				object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return value;
			if (t.IsArray)
			{
				Array a = (Array)value;
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)value;
				IList copy = (IList)Activator.CreateInstance(t, list.Count);
				foreach (object item in list) copy.Add(CopyValue(item, map, depth + 1));
				return copy;
			}
			if (!IsSerializableType(t) || depth > 7) return IsEngineType(t) ? value : null;
			object obj;
			try { obj = Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { obj = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
			foreach (FieldInfo f in SerializedFields(t)) f.SetValue(obj, CopyValue(f.GetValue(value), map, depth + 1));
			return obj;
		}

		// ---------------------------------------------------------------- blank objects for missing art

		// Blank objects are filled down to this depth (a blank component's own fields get blanks, and theirs, ...).
		const int kMaxBlankDepth = 5;

		// Gives every component under go (not the stand-in's own) blank objects in its empty serialized
		// fields of engine object types (and in the empty elements of such arrays and lists), or the component
		// of a field's game type that the object's parents carry (a prefab's part linked to its root), and empty
		// arrays/lists/strings and default instances of [Serializable] classes where the engine would. Left
		// alone: fields hidden from the editor ([HideInInspector]; a prefab holds nothing there) unless a custom
		// inspector sets them ([SerializeField] too) to a component or material (a sprite's atlas, a label's
		// font, an atlas's material), but not to another of the field's own kind (an atlas's replacement); and
		// fields of the game's own [Serializable] components, the data a script makes for itself on its own object.
		internal static void FillBlanks(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray()) FillComponent(c, 0);
		}

		static bool LeftEmpty(FieldInfo f, Type type)
		{
			if (f.IsDefined(typeof(HideInInspector), true))
			{
				if (!f.IsDefined(typeof(SerializeField), true) || type == f.DeclaringType) return true;
				if (!(typeof(Component).IsAssignableFrom(type) && type != typeof(Transform)) && type != typeof(Material)) return true;
			}
			return typeof(Component).IsAssignableFrom(type) && !IsEngineType(type) && type.IsDefined(typeof(SerializableAttribute), false);
		}

		static void FillComponent(Component c, int depth)
		{
			if (c is Transform || IsEngineType(c.GetType())) return;
			GameObject go = c.m_GameObject;
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				Type ft = f.FieldType;
				object value = f.GetValue(c);
				if (typeof(Object).IsAssignableFrom(ft))
				{
					if ((Object)value || LeftEmpty(f, ft)) continue;
					Object blank = Ancestor(go, ft) ?? MakeBlank(ft, go, f.Name, depth);
					if ((object)blank != null) f.SetValue(c, blank);
				}
				else if (f.IsDefined(typeof(HideInInspector), true) && !f.IsDefined(typeof(SerializeField), true)) continue;
				else if (value is IList && (ft.IsArray || ft.IsGenericType))
				{
					IList list = (IList)value;
					Type et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
					if (!typeof(Object).IsAssignableFrom(et)) { FillSerializable(list, 0); continue; }
					if (LeftEmpty(f, et)) continue;
					for (int i = 0; i < list.Count; i++)
					{
						if ((Object)list[i]) continue;
						Object blank = MakeBlank(et, go, f.Name + "[" + i + "]", depth);
						if ((object)blank != null) list[i] = blank;
					}
				}
				else if (value != null) FillSerializable(value, 0);
				else if (ft == typeof(string)) f.SetValue(c, "");
				else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
				else if (IsSerializableClass(ft)) f.SetValue(c, FillSerializable(Activator.CreateInstance(ft, true), 0));
			}
		}

		// A part of a prefab linked back to the object it sits in: the component of that game type which the
		// object's parents carry.
		static Component Ancestor(GameObject go, Type type)
		{
			if (!typeof(Component).IsAssignableFrom(type) || IsEngineType(type)) return null;
			for (Transform t = go.m_Transform.m_Parent; (object)t != null; t = t.m_Parent)
			{
				Component c = t.m_GameObject.FindComponent(type);
				if ((object)c != null) return c;
			}
			return null;
		}

		// As the engine's serializer, which leaves no serialized field or array/list element of a [Serializable]
		// class null (7 levels deep): default instances where they are null, and the same inside them.
		static object FillSerializable(object value, int level)
		{
			if (value == null || level > 7) return value;
			Type t = value.GetType();
			IList list = value as IList;
			if (list != null)
			{
				Type et = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : null;
				if (et == null || !IsSerializableClass(et)) return value;
				for (int i = 0; i < list.Count; i++)
					list[i] = FillSerializable(list[i] ?? Activator.CreateInstance(et, true), level + 1);
				return value;
			}
			if (!IsSerializableClass(t)) return value;
			foreach (FieldInfo f in SerializedFields(t))
			{
				object v = f.GetValue(value);
				if (v == null && IsSerializableClass(f.FieldType)) f.SetValue(value, v = Activator.CreateInstance(f.FieldType, true));
				FillSerializable(v, level + 1);
			}
			return value;
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && !t.IsGenericType && t != typeof(string) && !typeof(Object).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly
				&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		static GameObject NewChild(GameObject parent, string name, int depth)
		{
			GameObject child = new GameObject(name, parent.m_IsAsset);
			child.m_Blank = GameObject.BlankKind.Blank;
			child.m_BlankDepth = depth;
			child.m_Transform.m_Parent = parent.m_Transform;
			parent.m_Transform.m_Children.Add(child.m_Transform);
			return child;
		}

		// The concrete kind a blank stands in for: for an abstract engine type a plain kind of it; for an art type
		// that has one concrete subclass only (the code made it to cast to), that subclass, as the art would carry.
		// A concrete script of the game's own is the script asked for (a popup's prefab carries its own script).
		static Type PlainKind(Type type)
		{
			if (type == typeof(Collider)) return typeof(BoxCollider);
			if (type == typeof(Renderer)) return typeof(MeshRenderer);
			if (!type.IsAbstract && IsGameScript(type)) return type;
			List<Type> kinds = Subclasses(type);
			return kinds.Count == 1 ? kinds[0] : type;
		}

		// The concrete subclasses of a type, by name.
		static List<Type> Subclasses(Type type)
		{
			List<Type> found;
			if (!s_Subclasses.TryGetValue(type, out found))
			{
				found = new List<Type>();
				foreach (Type t in ConcreteTypes())
					if (t.IsSubclassOf(type)) found.Add(t);
				found.Sort((a, b) => string.CompareOrdinal(a.FullName, b.FullName));
				s_Subclasses[type] = found;
			}
			return found;
		}
		static readonly Dictionary<Type, List<Type>> s_Subclasses = new Dictionary<Type, List<Type>>();

		static Object MakeBlank(Type type, GameObject owner, string fieldName, int depth)
		{
			if (type == typeof(GameObject)) return NewChild(owner, fieldName, depth + 1);
			if (type == typeof(Transform)) return NewChild(owner, fieldName, depth + 1).m_Transform;
			if (typeof(Component).IsAssignableFrom(type))
			{
				type = PlainKind(type);
				// A field of an abstract art type of several kinds (a tween) holds one of them, the first by name.
				if (type.IsAbstract && !IsGameScript(type) && Subclasses(type).Count > 0) type = Subclasses(type)[0];
				if (type.IsAbstract || type == typeof(Component)) return null;
				return AddBlankComponent(NewChild(owner, fieldName, depth + 1), type);
			}
			if (type.IsAbstract || type == typeof(Object)) return null;
			Object blank = (Object)Activator.CreateInstance(type, true);
			blank.name = fieldName;
			return blank;
		}

		// A blank component on a blank object: its own fields get blanks (down to the depth limit), a renderer
		// gets a blank material, a particle system no particles; then it wakes up.
		static Component AddBlankComponent(GameObject go, Type type)
		{
			Component c = CreateComponent(go, type);
			if ((object)c == null) return null;
			Renderer r = c as Renderer;
			if ((object)r != null) r.sharedMaterial = new Material { name = type.Name };
			// Missing art has no particles: a blank particle system emits nothing and is not alive.
			ParticleSystem p = c as ParticleSystem;
			if ((object)p != null) { p.duration = 0f; p.startLifetime = 0f; p.loop = false; }
			if (go.m_BlankDepth < kMaxBlankDepth) FillComponent(c, go.m_BlankDepth);
			Wake(c);
			return c;
		}

		// Missing art answers a lookup: a blank object gets a blank component of any asked type it lacks, a
		// placeholder carrying a game component one of an engine type. Otherwise null.
		internal static Component BlankComponent(GameObject go, Type type)
		{
			if (go.m_Blank == GameObject.BlankKind.None || go.m_Destroyed) return null;
			if (go.m_Blank == GameObject.BlankKind.Placeholder && !IsEngineType(type)) return null;
			type = PlainKind(type);
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform) ||
				type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)) return null;
			foreach (Component c in go.m_Components)
				if (SameFamily(c.GetType(), type)) return null;
			return AddBlankComponent(go, type);
		}

		// A script of the game's own: one deriving from the base class of the game's scripts (BaseBehaviour).
		static bool IsGameScript(Type type)
		{
			for (Type b = type; b != null; b = b.BaseType)
				if (b.Name == "BaseBehaviour") return true;
			return false;
		}

		// Two different scripts of the game's own (two tabs of one popup): an object carrying one of them is not
		// the other. (Art is not so: one object carries several tweens.)
		static bool SameFamily(Type have, Type asked)
		{
			if (have.IsAssignableFrom(asked) || asked.IsAssignableFrom(have)) return false;
			return IsGameScript(have) && IsGameScript(asked);
		}

		// Missing art answers a lookup by name: a blank object or a placeholder lacking a child of that name gets
		// a blank one.
		internal static Transform BlankChild(Transform parent, string name)
		{
			GameObject go = parent.m_GameObject;
			if (go.m_Blank == GameObject.BlankKind.None || go.m_Destroyed) return null;
			return NewChild(go, name, go.m_BlankDepth + 1).m_Transform;
		}

		// Missing art answers a lookup in its children: a blank object with a blank component of its own, a
		// placeholder (whose art would have them in its children) with a blank child carrying one; not for a
		// script of the game's own, which comes with a prefab of its own that the code loads when none is found.
		internal static Component BlankInChildren(GameObject go, Type type)
		{
			if (IsGameScript(type)) return null;
			if (go.m_Blank != GameObject.BlankKind.Placeholder) return BlankComponent(go, type);
			if (go.m_Destroyed || !typeof(Component).IsAssignableFrom(PlainKind(type))) return null;
			GameObject child = NewChild(go, type.Name, 1);
			return BlankComponent(child, type);
		}
	}
}
