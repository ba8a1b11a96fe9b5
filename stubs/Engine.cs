// Stand-in for the Unity engine (UnityEngine), which cannot run here: objects, components,
// transforms, cloning and the frame loop that a host (the example, the tests) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string own;
		public virtual string name { get { return own; } set { own = value; } }
		/// <summary>
		/// Only a null reference is false here; Unity also makes a destroyed object false, so here
		/// an object removed by Destroy still tests true.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

		/// <summary>
		/// Casts to GameObject here, so passing a component throws InvalidCastException, whereas
		/// Unity's Destroy removes just that component.
		/// </summary>
		public static void Destroy(Object obj) { Host.doomed.Add((GameObject)obj); }

		// Copies the object with its children and components; references inside the copy point into the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values)
			{
				for (Type t = o.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object found;
						object v = f.GetValue(o);
						if (v is Object && map.TryGetValue((Object)v, out found)) f.SetValue(o, found);
						if (!(v is Object[])) continue;
						Object[] array = (Object[])((Object[])v).Clone();
						for (int i = 0; i < array.Length; ++i)
						{
							if (array[i] != null && map.TryGetValue(array[i], out found)) array[i] = found;
						}
						f.SetValue(o, array);
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.self = source.self;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				k.awake = k.started = false;
				if (k is Renderer) ((Renderer)k).material = (Material)((Renderer)k).material.MemberwiseClone();
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform t in source.transform.children) Copy(t.gameObject, map).transform.Attach(copy.transform);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool self = true, gone;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.scene.Add(this);
		}

		/// <summary>
		/// Setting this only runs Awake for components not yet awake; this stub sends no OnEnable
		/// or OnDisable, which Unity does.
		/// </summary>
		public bool active { get { return self; } set { self = value; Wake(); } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform t in transform.children.ToArray()) t.gameObject.SetActiveRecursively(state);
		}

		internal void Wake()
		{
			if (Host.loading || !activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				if (c.awake) continue;
				c.awake = true;
				if (c is MonoBehaviour) Host.Call(c, "Awake", null);
			}
			foreach (Transform t in transform.children.ToArray()) t.gameObject.Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.Find(c => c is T) as T; }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool found = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour && Host.Call(c, methodName, value)) found = true;
			}
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, null, options); }
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		internal void Attach(Transform parent)
		{
			if (up != null) up.children.Remove(this);
			up = parent;
			if (parent != null) parent.children.Add(this);
		}

		// Keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return up; }
			set { Vector3 p = position; Quaternion r = rotation; Attach(value); position = p; rotation = r; }
		}

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Host.Start(this, routine, null); }
		public void Invoke(string methodName, float time) { Host.Start(this, Call(methodName, time, 0), methodName); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Start(this, Call(methodName, time, repeatRate), methodName); }
		public bool IsInvoking(string methodName) { return Host.routines.Exists(r => r.owner == this && r.method == methodName); }

		IEnumerator Call(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			Host.Call(this, methodName, null);
			while (repeatRate > 0)
			{
				yield return new WaitForSeconds(repeatRate);
				Host.Call(this, methodName, null);
			}
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Not Unity: the host's side, driven by the example and the tests.
	public static class Host
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public string method; public float at; public int frame; }

		public static List<GameObject> scene = new List<GameObject>();
		public static Action<int> build;
		public static string[] levels;
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static bool loading;
		internal static int next = -1;

		public static void Load(int level)
		{
			scene.Clear();
			routines.Clear();
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0.0f;
			loading = true;
			build(level);
			loading = false;
			foreach (GameObject g in scene.ToArray()) g.Wake();
		}

		// Update, due coroutines and invokes, LateUpdate, then destroys and a requested level load.
		public static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour b in live)
			{
				// There is no enabled flag here, so every behaviour on an active object gets Start
				// and Update, while Unity skips disabled ones.
				if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start", null); }
			}
			foreach (MonoBehaviour b in live)
			{
				if (b.gameObject.activeInHierarchy) Call(b, "Update", null);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.gameObject.gone) routines.Remove(r);
				else if (r.frame < Time.frameCount && r.at <= Time.time + Time.deltaTime / 2) Step(r);
			}
			foreach (MonoBehaviour b in Live())
			{
				if (b.gameObject.activeInHierarchy) Call(b, "LateUpdate", null);
			}
			foreach (GameObject g in doomed) Remove(g);
			doomed.Clear();
			Input.down.Clear();
			Input.touches = new Touch[0];
			if (next >= 0) { int level = next; next = -1; Load(level); }
		}

		static List<MonoBehaviour> Live() { return scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }

		/// <summary>
		/// No OnDestroy is sent to removed objects here, unlike Unity.
		/// </summary>
		static void Remove(GameObject g)
		{
			g.gone = true;
			scene.Remove(g);
			g.transform.Attach(null);
			foreach (Transform t in g.transform.children.ToArray()) Remove(t.gameObject);
		}

		internal static void Start(MonoBehaviour owner, IEnumerator it, string method)
		{
			Routine r = new Routine { owner = owner, it = it, method = method };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			r.frame = Time.frameCount;
			if (!r.it.MoveNext()) { routines.Remove(r); return; }
			WaitForSeconds wait = r.it.Current as WaitForSeconds;
			r.at = Time.time + (wait == null ? 0.0f : wait.seconds);
		}

		internal static bool Call(object target, string method, object value)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			// An exception thrown by a script passes out of Frame and up to the caller here; Unity
			// logs it and carries on with the other scripts.
			m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
			return true;
		}
	}
}
