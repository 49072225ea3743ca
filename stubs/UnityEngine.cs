// Stand-in for the Unity engine (UnityEngine): objects, components, the messages Unity sends,
// frames on a scaled clock, scenes and prefabs that the host registers. Not the engine: no
// rendering, physics simulation or sound output. The host (example/) drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !(o is null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object o)
		{
			// Destruction happens at once here, with OnDisable and OnDestroy; Unity delays the
			// actual destruction until after the current Update loop.
			if (o is GameObject go) go.DestroyNow();
			else if (o is Component c && Alive(c)) { c.Sleep(); c.Call("OnDestroy"); c.destroyed = true; c.gameObject.components.Remove(c); }
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.keep = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be copied here: a component given as original fails the cast
			// with InvalidCastException, whereas Unity clones its GameObject and returns the
			// copied component.
			return Instantiate(original, ((GameObject)(Object)original).transform.position, ((GameObject)(Object)original).transform.rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = GameObject.Copy((GameObject)(Object)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return (T)(Object)copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "GameObject", params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			Engine.objects.Add(this);
			foreach (Type t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (!Engine.loading && activeInHierarchy) c.Wake();
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Wake();
			else if (was && !activeInHierarchy) Sleep();
		}

		internal void Wake()
		{
			if (Engine.loading || !activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				c.Wake();
				if (!activeInHierarchy) return;
			}
			foreach (Transform child in transform.Children()) child.gameObject.Wake();
		}

		internal void Sleep()
		{
			foreach (Component c in components.ToArray()) c.Sleep();
			foreach (Transform child in transform.Children()) child.gameObject.Sleep();
		}

		internal void DestroyNow()
		{
			if (destroyed) return;
			Sleep();
			foreach (Transform child in transform.Children()) child.gameObject.DestroyNow();
			foreach (Component c in components.ToArray()) if (c.awoken) c.Call("OnDestroy");
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			transform.SetParent(null);
			Engine.objects.Remove(this);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that no object carries gives null in this stub; Unity throws a UnityException
			// for a tag that is not defined.
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public void SendMessage(string method, object value = null)
		{
			// A method that no component has is skipped silently; Unity's SendMessage requires a
			// receiver by default and logs an error then.
			foreach (Component c in components.ToArray()) c.Call(method, value);
		}

		public void BroadcastMessage(string method, object value = null)
		{
			if (!activeInHierarchy) return;
			SendMessage(method, value);
			foreach (Transform child in transform.Children()) child.gameObject.BroadcastMessage(method, value);
		}

		/// <summary>Copies the object with its children and components; references inside point into the copy.</summary>
		internal static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
		{
			bool root = map == null;
			map = map ?? new Dictionary<Object, Object>();
			bool loading = Engine.loading;
			Engine.loading = true;
			GameObject go = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
			map[original] = go;
			go.components.Clear();
			foreach (Component c in original.components)
			{
				Component copy = c.Copy();
				copy.awoken = copy.live = copy.started = false;
				go.Attach(copy);
				map[c] = copy;
			}
			go.transform = (Transform)map[original.transform];
			go.transform.children = new List<Transform>();
			go.transform.parentTransform = null;
			foreach (Transform child in original.transform.Children()) Copy(child.gameObject, map).transform.SetParent(go.transform, false);
			Engine.loading = loading;
			if (root)
				foreach (Component c in map.Values.OfType<Component>())
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object v = f.GetValue(c);
							if (v is Object o && map.ContainsKey(o)) f.SetValue(c, map[o]);
							else if (v is Object[] a && f.FieldType.GetElementType().IsSubclassOf(typeof(Object)))
							{
								Array b = Array.CreateInstance(f.FieldType.GetElementType(), a.Length);
								for (int i = 0; i < a.Length; i++) b.SetValue(a[i] != null && map.ContainsKey(a[i]) ? map[a[i]] : a[i], i);
								f.SetValue(c, b);
							}
						}
			return go;
		}
	}

	public class Component : Object
	{
		internal bool awoken, live, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void BroadcastMessage(string method, object value = null) { gameObject.BroadcastMessage(method, value); }

		internal virtual bool IsEnabled { get { return true; } }
		internal Component Copy() { return (Component)MemberwiseClone(); }

		internal void Wake()
		{
			if (!awoken) { awoken = true; Call("Awake"); }
			if (gameObject.activeInHierarchy && IsEnabled && !live && !destroyed) { live = true; Call("OnEnable"); }
		}

		internal void Sleep()
		{
			if (live) { live = false; Call("OnDisable"); }
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal void Call(string method, object value = null)
		{
			string key = GetType().FullName + "." + method + (value == null);
			if (!methods.TryGetValue(key, out MethodInfo m))
				for (Type t = GetType(); m == null && t != typeof(Component); t = t.BaseType)
					m = methods[key] = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == method && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
			if (m == null) return;
			object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			if (result is IEnumerator routine) ((MonoBehaviour)this).StartCoroutine(routine);
		}
	}

	public class Behaviour : Component
	{
		bool enabledSelf = true;
		internal override bool IsEnabled { get { return enabledSelf; } }

		public bool enabled
		{
			get { return enabledSelf; }
			set
			{
				if (value == enabledSelf) return;
				enabledSelf = value;
				if (!awoken || !gameObject.activeInHierarchy) return;
				if (value) Wake(); else Sleep();
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) { InvokeRepeating(method, time, -1); }

		public void InvokeRepeating(string method, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == method); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			// When the owner's object is inactive, the routine is dropped without a message; Unity
			// logs an error that the coroutine couldn't be started.
			if (Engine.Step(c)) Engine.coroutines.Add(c);
			return c;
		}
	}

	/// <summary>What the host (example/ and the tests) drives: frames, scenes, prefabs, touches.</summary>
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Action> nextFrame = new List<Action>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static Dictionary<string, List<GameObject>> resources = new Dictionary<string, List<GameObject>>();
		internal static bool loading;
		static int pendingScene = -1, frame;

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>Registers a prefab under a Resources path; it is kept out of the scene.</summary>
		public static void RegisterResource(string path, GameObject prefab)
		{
			Prefab(prefab);
			if (!resources.ContainsKey(path)) resources[path] = new List<GameObject>();
			resources[path].Add(prefab);
		}

		/// <summary>Takes the object and its children out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.Children()) Prefab(child.gameObject);
			return prefab;
		}

		internal static T[] LoadAll<T>(string path)
		{
			return resources.ContainsKey(path) ? resources[path].Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray() : new T[0];
		}

		/// <summary>Builds the object without messages, as a scene holds it before it loads.</summary>
		public static void Build(Action build)
		{
			bool was = loading;
			loading = true;
			build();
			loading = was;
		}

		public static void NextFrame(Action action) { nextFrame.Add(action); }

		internal static void LoadScene(int index) { pendingScene = index; }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		public static void LoadNow(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) go.DestroyNow();
			Application.loadedLevel = index;
			Build(scenes[index].Value);
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) go.Wake();
		}

		/// <summary>Runs one frame of dt seconds: Start, Update, Invoke, coroutines, then a pending scene load.</summary>
		public static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Component[] all = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray();
			foreach (Component c in all)
				if (c.live && !c.started && !c.destroyed) { c.started = true; c.Call("Start"); }
			foreach (Component c in all)
				if (c.live && c.started && !c.destroyed) c.Call("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.at > Time.time || !invokes.Contains(i)) continue;
				if (i.repeat < 0) invokes.Remove(i); else i.at += i.repeat;
				if (!i.owner.destroyed) i.owner.Call(i.method);
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (c.frame < frame && c.resumeAt <= Time.time && coroutines.Remove(c) && Step(c)) coroutines.Add(c);
			foreach (Action a in nextFrame.ToArray()) { nextFrame.Remove(a); a(); }
			if (pendingScene >= 0) { int s = pendingScene; pendingScene = -1; LoadNow(s); }
			frame++;
		}

		internal static bool Step(Coroutine c)
		{
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext()) return false;
			c.frame = frame;
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
			return true;
		}

		/// <summary>Back to a fresh start: no objects, no saved data, the clock at zero.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.DestroyNow();
			invokes.Clear();
			coroutines.Clear();
			nextFrame.Clear();
			pendingScene = -1;
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>
		/// A folder named freekick under the system temp path, created on each read; Unity gives a
		/// fixed per-application folder chosen by the platform.
		/// </summary>
		public static string persistentDataPath { get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "freekick")).FullName; } }
		public static void LoadLevel(int index) { Engine.LoadScene(index); }
		/// <summary>
		/// An unknown name gives index -1, which leaves no load pending, so nothing happens and
		/// nothing is logged; Unity reports an error for a scene that is not in the build.
		/// </summary>
		public static void LoadLevel(string name) { Engine.LoadScene(Engine.SceneIndex(name)); }

		/// <summary>Writes a blank placeholder file at the end of the frame: nothing is rendered.</summary>
		public static void CaptureScreenshot(string path) { Engine.NextFrame(() => File.WriteAllBytes(path, new byte[0])); }
	}

	public static class Resources
	{
		public static T[] LoadAll<T>(string path) { return Engine.LoadAll<T>(path); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int value = 0) { return values.ContainsKey(key) ? (int)values[key] : value; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string value = "") { return values.ContainsKey(key) ? (string)values[key] : value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Save does nothing, and all values live in memory only, so they are lost with the
		/// process; Unity writes PlayerPrefs to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
		/// <summary>
		/// Warnings and errors print exactly like Log, with the same prefix; Unity keeps their
		/// severity apart.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		/// <summary>The touches of this frame, set by the host.</summary>
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080 unless the host assigns other values; in Unity these are read-only
		/// and report the real screen.
		/// </summary>
		public static int width = 1920, height = 1080;
	}

	public static class LayerMask
	{
		static List<string> layers = new List<string> { "Default" };

		public static int NameToLayer(string name)
		{
			// An unknown name is added as a new layer and gets the next index, so the result is
			// never -1; Unity returns -1 for a layer that is not defined, and its GetMask then
			// leaves that name out.
			if (!layers.Contains(name)) layers.Add(name);
			return layers.IndexOf(name);
		}

		public static int GetMask(params string[] names) { return names.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n)); }
	}

	public static class Physics
	{
		/// <summary>True when an active object on a layer of the mask has its position in the box. Nothing is simulated.</summary>
		public static bool CheckBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask)
		{
			return Engine.objects.Any(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0 && Inside(Quaternion.Inverse(orientation) * (o.transform.position - center), halfExtents));
		}

		static bool Inside(Vector3 d, Vector3 half) { return Math.Abs(d.x) <= half.x && Math.Abs(d.y) <= half.y && Math.Abs(d.z) <= half.z; }
	}
}
