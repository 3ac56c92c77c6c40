// Plain stand-in for the Unity engine, not Unity's code: objects, components and the scripts' life
// cycle, with only the members that src/ calls, and the host's side that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal virtual bool gone => false;

		// As in Unity, an object whose scene has ended compares equal to null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a is null || a.gone ? null : a, b is null || b.gone ? null : b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Copies the object, its children and their components with their field values; references
		/// into the copied hierarchy point at the copies.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, map);
			foreach (var pair in map.Where(p => p.Key is Component)) {
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType) {
					// MonoBehaviour's awoken and started flags stay false on the copy, so the
					// clone gets Awake and Start on a later RunFrame. Unity runs Awake inside
					// Instantiate.
					if (t == typeof(MonoBehaviour)) {
						continue;
					}
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(pair.Key);
						if (value is Array array) {
							value = array.Clone();
						}
						if (value is Object o && map.TryGetValue(o, out Object mapped)) {
							value = mapped;
						}
						f.SetValue(pair.Value, value);
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.parent = null;
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			copy.SetActive(original.activeSelf);
			map[original] = copy;
			foreach (Component c in original.components) {
				map[c] = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
			}
			foreach (GameObject child in GameObject.scene.Where(g => g.transform.parent == original.transform).ToList()) {
				Copy(child, map);
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool destroyed;
		public string name;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		internal override bool gone => destroyed;
		public Transform transform => (Transform)components[0];
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Unlike Unity, no OnEnable or OnDisable is called here.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public bool CompareTag(string tag) => this.tag == tag;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Any(required.type.IsInstanceOfType)) {
					AddComponent(required.type);
				}
			}
			// Unity runs Awake inside AddComponent on an active object, but this stub waits for
			// the next Host.RunFrame. So fields set right after AddComponent, as Scenes does, are
			// already in place when Awake reads them.
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>Calls the named method, private ones too, on each of the object's components.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToList()) {
				// A component without the method is skipped silently, while Unity's SendMessage by
				// default logs an error when no component has it.
				Host.Call(c, methodName, value);
			}
		}

		/// <summary>
		/// Only plain names match here, while Unity's Find also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

		internal static void EndScene()
		{
			scene.ForEach(g => g.destroyed = true);
			scene.Clear();
			MonoBehaviour.routines.Clear();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool gone => gameObject.gone;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal static List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Resume(this, routine);

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) {
				routines.Add((owner, routine, routine.Current is WaitForSeconds w ? w.seconds : 0f));
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent;

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}
		public Vector3 forward => rotation.forward;

		// Adds to the Euler angles: Unity's local turn for the z turns that src makes.
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Vector3 e = rotation.eulerAngles;
			rotation = Quaternion.Euler(e.x + xAngle, e.y + yAngle, e.z + zAngle);
		}

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) => type = requiredComponent;
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>The host's side, which Unity's player does; not Unity's API.</summary>
	public static class Host
	{
		/// <summary>The scene that Application.LoadLevel asked for last, for the host to build.</summary>
		public static string LevelAsked;

		/// <summary>
		/// One frame: Awake for scripts not yet awoken on active objects, Start once for enabled ones,
		/// Update for enabled ones, then the coroutines due.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			var due = MonoBehaviour.routines;
			MonoBehaviour.routines = new List<(MonoBehaviour, IEnumerator, float)>();
			var scripts = GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in scripts.Where(b => !b.awoken && Live(b))) {
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in scripts.Where(b => !b.started && b.enabled && Live(b))) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in scripts.Where(b => b.started && b.enabled && Live(b))) {
				Call(b, "Update");
			}
			foreach (var r in due.Where(r => Live(r.owner))) {
				if (r.wait - deltaTime > 0) {
					MonoBehaviour.routines.Add((r.owner, r.routine, r.wait - deltaTime));
				} else {
					MonoBehaviour.Resume(r.owner, r.routine);
				}
			}
		}

		/// <summary>Ends the scene and forgets PlayerPrefs, as between two tests.</summary>
		public static void Reset()
		{
			GameObject.EndScene();
			PlayerPrefs.values.Clear();
			LevelAsked = null;
		}

		static bool Live(MonoBehaviour b) => b != null && b.gameObject.activeInHierarchy;

		internal static void Call(Component c, string method, object argument = null)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { argument }, null);
		}
	}
}
