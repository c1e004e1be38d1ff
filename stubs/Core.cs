// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform), which cannot run here. Only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal Object Clone() { return (Object)MemberwiseClone(); }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>
		/// Takes GameObjects only: any other Object fails the cast and throws, unlike Unity, which
		/// also copies a single component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject src = (GameObject)original;
			return Instantiate(original, src.transform.position, src.transform.rotation);
		}

		/// <summary>A parentless copy of the object and its children; references inside point at the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, map);
			foreach (Object o in map.Values) {
				for (Type t = o.GetType(); t != null; t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object mapped)) {
							f.SetValue(o, mapped);
						}
					}
				}
				if (o is Transform tr) {
					tr.children = tr.children.Select(c => (Transform)map[c]).ToList();
				}
			}
			copy.transform.parentTransform = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.name = original.name + "(Clone)";
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = (GameObject)src.Clone();
			map[src] = go;
			go.components = new List<Component>();
			foreach (Component c in src.components) {
				Component cc = (Component)c.Clone();
				if (cc is MonoBehaviour mb) {
					mb.awoken = mb.started = false;
				}
				map[c] = cc;
				go.components.Add(cc);
			}
			Engine.objects.Add(go);
			foreach (Transform child in src.transform.children) {
				Copy(child.gameObject, map);
			}
			return go;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>Takes effect at the end of the frame in which the delay has run out.</summary>
		public static void Destroy(Object obj, float t) { Engine.destroys.Add(((GameObject)obj, Time.time + t)); }

		/// <summary>
		/// Does nothing in this stub; Unity keeps the object through the next scene load.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			// Sends no OnEnable or OnDisable, unlike Unity; only Awake reaches scripts that become
			// live.
			active = value;
			Engine.Wake(this);
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				if (Engine.Live(b)) {
					Engine.Send(b, methodName, value);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity's property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Returns nothing, while Unity returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { owner = this, body = routine }); }

		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }

		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(call => call.owner == this && call.method == methodName); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		/// <summary>
		/// rotation and localEulerAngles are separate fields here, while in Unity setting either
		/// one changes the other.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}

		public Vector3 position
		{
			// Adds up parent positions only and ignores parent rotation and scale, unlike Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class ExecuteInEditMode : Attribute { }

	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent does not add the required component, unlike Unity.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	/// <summary>
	/// Not a Unity API: the frame loop that the engine runs, driven here by the example and the tests.
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(GameObject target, float time)> destroys = new List<(GameObject, float)>();
		internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading;
		static int frameCount;

		/// <summary>Builds a scene; its objects are awoken once all of them and their fields are set.</summary>
		public static void Load(Action build)
		{
			loading = true;
			build();
			loading = false;
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) {
				Wake(go);
			}
		}

		/// <summary>One frame of the given length: Start, Update, coroutines, Invokes, LateUpdate, physics, Destroys.</summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			foreach (MonoBehaviour b in Behaviours()) {
				if (Live(b) && !b.started) {
					b.started = true;
					Send(b, "Start", null);
				}
			}
			Broadcast("Update");
			foreach (Routine r in routines.ToList()) {
				if (r.frame < frameCount && r.wake <= Time.time) {
					Step(r);
				}
			}
			foreach (var call in invokes.ToList()) {
				if (call.time <= Time.time) {
					invokes.Remove(call);
					if (!call.owner.gameObject.destroyed) {
						Send(call.owner, call.method, null);
					}
				}
			}
			Broadcast("LateUpdate");
			Physics.Step(Time.deltaTime);
			foreach (var d in destroys.ToList()) {
				if (d.time <= Time.time) {
					destroys.Remove(d);
					DestroyNow(d.target);
				}
			}
		}

		/// <summary>Sends OnApplicationQuit, then destroys every object and resets the clock.</summary>
		public static void Quit()
		{
			Broadcast("OnApplicationQuit");
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) {
				DestroyNow(go);
			}
			objects.Clear();
			destroys.Clear();
			invokes.Clear();
			routines.Clear();
			Physics.touching.Clear();
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
			Random.generator = new System.Random(0);
			frameCount = 0;
		}

		internal static bool Live(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours() { return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).ToList(); }

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours()) {
				if (Live(b) && b.started) {
					Send(b, message, null);
				}
			}
		}

		/// <summary>Awake, once, for each component that has become live under go.</summary>
		internal static void Wake(GameObject go)
		{
			if (loading || !go.activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) {
				if (!b.awoken) {
					b.awoken = true;
					Send(b, "Awake", null);
				}
			}
			foreach (Transform child in go.transform.children.ToList()) {
				Wake(child.gameObject);
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) {
				return;
			}
			foreach (Transform child in go.transform.children.ToList()) {
				DestroyNow(child.gameObject);
			}
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) {
				if (b.awoken) {
					Send(b, "OnDestroy", null);
				}
			}
			go.transform.parent = null;
			go.destroyed = true;
			objects.Remove(go);
		}

		/// <summary>Calls the named method of the script's class or a base class, public or not.</summary>
		internal static void Send(MonoBehaviour b, string name, object arg)
		{
			if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m)) {
				for (Type t = b.GetType(); m == null && t != null; t = t.BaseType) {
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				}
				methods[(b.GetType(), name)] = m;
			}
			if (m != null) {
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			}
		}

		internal static void Step(Routine r)
		{
			routines.Remove(r);
			if (r.owner.gameObject.destroyed || !r.body.MoveNext()) {
				return;
			}
			r.frame = frameCount;
			r.wake = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
			routines.Add(r);
		}
	}
}
