// Stand-in for the Unity engine (UnityEngine), which cannot run here: the built-in components,
// physics with sphere colliders, input, screen, application, time, PlayerPrefs and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1.0f; }
		public static readonly Color white = new Color(1, 1, 1), gray = new Color(0.5f, 0.5f, 0.5f);
		public override string ToString() { return string.Format("({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public class Material : Object
	{
		public Vector2 mainTextureScale, mainTextureOffset;
		public Color color = Color.white;
	}

	public class Renderer : Component { public Material material = new Material(); }
	public class AudioSource : Component
	{
		public float volume = 1.0f;
		/// <summary>
		/// Only logs through Debug.Log here instead of playing any clip.
		/// </summary>
		public void Play() { Debug.Log(name + " plays at volume " + volume); }
	}
	public class TextMesh : Component { public string text = ""; }
	/// <summary>
	/// Every collider here is a sphere of this radius around its object's position; Unity's
	/// Collider has no radius and takes its shape from its subclass.
	/// </summary>
	public class Collider : Component { public float radius = 0.5f; }

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing here moves a body by its velocity or applies gravity, as Unity's physics does.
		/// </summary>
		public Vector3 velocity;

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance(explosionPosition, transform.position);
			if (distance > explosionRadius) return;
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			velocity = velocity + (transform.position - from).normalized * (explosionForce * (1.0f - distance / explosionRadius));
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60.0f;
		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			return transform.position + transform.rotation * new Vector3((p.x * 2 - 1) * p.z * Tan * Aspect, (p.y * 2 - 1) * p.z * Tan, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(transform.position, transform.rotation * new Vector3((p.x / Screen.width * 2 - 1) * Tan * Aspect, (p.y / Screen.height * 2 - 1) * Tan, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / (l.z * Tan * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * Tan) + 1) / 2 * Screen.height, l.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		static IEnumerable<Collider> Colliders()
		{
			return Host.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
		}

		// The nearest sphere hit; one holding the ray's start is skipped.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity)
		{
			hitInfo = new RaycastHit();
			foreach (Collider c in Colliders())
			{
				Vector3 o = ray.origin - c.transform.position;
				float b = Vector3.Dot(o, ray.direction), d = b * b - Vector3.Dot(o, o) + c.radius * c.radius;
				if (o.magnitude < c.radius || d < 0) continue;
				float t = -b - (float)Math.Sqrt(d);
				if (t < 0 || t > distance || (hitInfo.collider != null && t > hitInfo.distance)) continue;
				hitInfo.collider = c;
				hitInfo.distance = t;
				hitInfo.point = ray.origin + ray.direction * t;
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
		}
	}

	public enum TouchPhase { Began }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static HashSet<string> down = new HashSet<string>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
	}

	public static class Screen
	{
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;
		public static bool quitted;
		public static void LoadLevel(int index) { Host.next = index; }
		/// <summary>
		/// A name not in Host.levels gives -1 here, which loads nothing and reports nothing; Unity
		/// logs an error.
		/// </summary>
		public static void LoadLevel(string name) { Host.next = Array.IndexOf(Host.levels, name); }
		/// <summary>
		/// Only logs and sets quitted, which the host loop checks; a frame already running goes on.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); quitted = true; }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly 1/30 s here, whereas in Unity deltaTime follows the real frame
		/// time.
		/// </summary>
		public static float deltaTime = 1.0f / 30.0f, time, timeSinceLevelLoad;
		public static int frameCount;
	}

	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs.txt";
		static string read;
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values()
		{
			if (read != file)
			{
				read = file;
				values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			}
			return values;
		}

		public static int GetInt(string key, int defaultValue) { int v; return Values().TryGetValue(key, out v) ? v : defaultValue; }

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static List<string> logged = new List<string>();
		public static void Log(object message) { logged.Add(message.ToString()); Console.WriteLine(message); }
		public static void LogError(object message) { Log("Error: " + message); }
	}
}
