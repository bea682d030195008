// Stand-in for the Unity engine's scripting API (namespace UnityEngine), written from what this
// project's scripts call and nothing more. It is not the engine: nothing is drawn, heard or
// simulated. The host's part, frames, input and physics' triggers, is the Engine class beside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Copies a GameObject with its tag, active state and components to the given place.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; any other Object, such as a component, throws
			// InvalidCastException, while Unity clones a component's whole object and returns the
			// copy of that component.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					// Components are copied field by field with MemberwiseClone, so reference
					// fields stay shared, unlike Unity, which clones through serialization.
					copy.Add(component.Copy());
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Removes the object at the end of the frame, with its invokes and coroutines.</summary>
		public static void Destroy(Object obj)
		{
			// Only a GameObject can be destroyed here; a component throws InvalidCastException,
			// where Unity removes just that component.
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes; Unity would also send OnEnable or OnDisable to the object's
			// scripts.
			active = value;
		}

		public Transform transform
		{
			get { return GetComponent<Transform>(); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public AudioSource audio
		{
			get { return gameObject.GetComponent<AudioSource>(); }
		}

		public Animation animation
		{
			get { return gameObject.GetComponent<Animation>(); }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.GetComponent<Rigidbody>(); }
		}

		public Camera camera
		{
			get { return gameObject.GetComponent<Camera>(); }
		}

		public GUIText guiText
		{
			get { return gameObject.GetComponent<GUIText>(); }
		}

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public void StartCoroutine_Auto(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			rotation = new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.v), angle * MathF.PI / 180f) * rotation.q);
		}
	}

	public enum Space
	{
		World
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Camera : Behaviour
	{
		public float aspect = 1f;

		/// <summary>The active camera on an object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject found = Engine.objects.Find(o => o.activeSelf && o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
				return found == null ? null : found.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			// The screen point is ignored and the ray always starts at the camera along its
			// forward axis, where Unity aims it through the given pixel.
			return new Ray { origin = transform.position, direction = transform.forward };
		}
	}

	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		private string playing;
		private float playedAt;

		public AnimationState this[string name]
		{
			get { return clips.ContainsKey(name) ? new AnimationState { length = clips[name].length } : null; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			clips[newName] = clip;
		}

		public void Play(string animation)
		{
			if (clips.ContainsKey(animation) && clips[animation] != null)
			{
				playing = animation;
				playedAt = Time.time;
			}
		}

		public bool IsPlaying(string name)
		{
			return playing == name && Time.time - playedAt < clips[name].length;
		}

		internal override Component Copy()
		{
			Animation copy = (Animation)MemberwiseClone();
			copy.clips = new Dictionary<string, AnimationClip>(clips);
			return copy;
		}
	}

	public class AnimationClip : Object
	{
		/// <summary>Seconds; the host sets it, as the clip's file would.</summary>
		public float length;
	}

	public class AnimationState
	{
		public float length;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Play is called with no clip, whereas Unity clears it when
			// the clip ends.
			isPlaying = clip != null;
		}

		/// <summary>
		/// Empty: nothing plays and isPlaying does not change, while Unity plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUISkin : Object
	{
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(float px, float py)
		{
			return px >= x && px < x + width && py >= y && py < y + height;
		}
	}

	/// <summary>Immediate-mode GUI: each call records what it draws in Engine.drawn and answers the frame's click.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		private static readonly Stack<Rect> groups = new Stack<Rect>();

		public static void BeginGroup(Rect position)
		{
			groups.Push(Place(position));
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		public static void Box(Rect position, string text)
		{
			Engine.drawn.Add(("Box", Place(position), text));
		}

		public static bool Button(Rect position, string text)
		{
			Engine.drawn.Add(("Button", Place(position), text));
			return Clicked(Place(position));
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Rect placed = Place(position);
			Engine.drawn.Add(("HorizontalSlider", placed, value.ToString()));
			return Clicked(placed) ? leftValue + (Engine.clickAt.x - placed.x) / placed.width * (rightValue - leftValue) : value;
		}

		private static Rect Place(Rect position)
		{
			Rect group = groups.Count > 0 ? groups.Peek() : new Rect();
			return new Rect(position.x + group.x, position.y + group.y, position.width, position.height);
		}

		private static bool Clicked(Rect placed)
		{
			return Engine.clicked && placed.Contains(Engine.clickAt.x, Engine.clickAt.y);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values, where Unity reports the window's size.
		/// </summary>
		public static int width = 1280;
		public static int height = 800;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		/// <summary>The pointer, with its origin at the bottom left of the screen.</summary>
		public static Vector3 mousePosition
		{
			get { return new Vector3(Engine.clickAt.x, Screen.height - Engine.clickAt.y, 0f); }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return Engine.buttons.Contains(buttonName);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Engine.clicked;
		}
	}

	/// <summary>Kept in memory for the life of the process.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object value) && value is int i ? i : 0;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object value) && value is string s ? s : "";
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public enum AnisotropicFiltering
	{
		Disable,
		Enable,
		ForceEnable
	}

	/// <summary>No renderer here: the settings are kept as set.</summary>
	public static class QualitySettings
	{
		public static int antiAliasing;
		public static AnisotropicFiltering anisotropicFiltering;
		public static int masterTextureLimit;
		public static int vSyncCount;
		public static float shadowDistance;
		public static bool softVegetation;
		private static int level;

		public static void SetQualityLevel(int index)
		{
			// Only the index is stored; Unity would also apply that level's settings to the other
			// QualitySettings fields.
			level = index;
		}

		public static int GetQualityLevel()
		{
			return level;
		}
	}

	public static class SystemInfo
	{
		public static string graphicsDeviceName
		{
			get { return "none (UnityEngine stand-in, no GPU)"; }
		}

		public static int graphicsMemorySize
		{
			// Always 0 here, unlike Unity, which reports the graphics card's memory.
			get { return 0; }
		}

		public static string processorType
		{
			get { return RuntimeInformation.ProcessArchitecture + ", " + Environment.ProcessorCount + " cores"; }
		}

		public static int systemMemorySize
		{
			get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Destroys every object of the scene; the host builds the level that is named.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.doomed.UnionWith(Engine.objects);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine(url);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>Hits what the host has under the pointer, when it is there and active.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			// The ray is ignored: the hit depends only on Engine.pointed, where Unity casts the
			// ray through the scene's colliders.
			GameObject hit = Engine.pointed;
			bool found = hit != null && hit.activeSelf && Engine.objects.Contains(hit);
			hitInfo = new RaycastHit { transform = found ? hit.transform : null };
			return found;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public struct Vector3
	{
		internal N.Vector3 v;

		public Vector3(float x, float y, float z)
		{
			v = new N.Vector3(x, y, z);
		}

		public float x { get { return v.X; } }
		public float y { get { return v.Y; } }
		public float z { get { return v.Z; } }

		public static Vector3 up
		{
			get { return new Vector3(0f, 1f, 0f); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0f, 0f, 1f); }
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3 { v = a.v * d };
		}
	}

	public struct Quaternion
	{
		internal N.Quaternion q;

		internal Quaternion(N.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(N.Quaternion.Identity); }
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0f, 1f)));
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			return new Vector3 { v = N.Vector3.Transform(point.v, rotation.q) };
		}
	}

	public static class Random
	{
		private static readonly System.Random source = new System.Random();

		/// <summary>A rotation drawn evenly from all rotations.</summary>
		public static Quaternion rotation
		{
			get
			{
				double u1 = source.NextDouble(), u2 = 2 * Math.PI * source.NextDouble(), u3 = 2 * Math.PI * source.NextDouble();
				double a = Math.Sqrt(1 - u1), b = Math.Sqrt(u1);
				return new Quaternion(new N.Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3))));
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
