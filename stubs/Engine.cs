// Stand-in for the Unity player's own loop, the host's part beside the UnityEngine stand-in: it
// plays frames, sends the scripts their messages by name, runs invokes and coroutines, and takes
// the input and trigger contacts that a scene and its player would give. Tests and the example
// drive the scripts through it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Every object of the scene, in the order it was made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>The object under the pointer, which Physics.Raycast through Camera.main hits.</summary>
		public static GameObject pointed;

		/// <summary>What the last OnGUI pass drew, in order.</summary>
		public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();

		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		internal static bool clicked;
		internal static (float x, float y) clickAt;
		internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		// Frames add up in float steps; a wait that is due within this much has come.
		private const float Slack = 0.0001f;

		internal class Invoke
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
		}

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float due;
		}

		/// <summary>One frame of that many seconds, scaled by Time.timeScale.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => started.Add(b)))
			{
				Send(behaviour, "Start");
			}
			Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (Invoke invoke in invokes.ToArray())
			{
				for (; invoke.due <= Time.time + Slack && invokes.Contains(invoke); invoke.due += invoke.rate)
				{
					Send(invoke.owner, invoke.method);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.due <= Time.time + Slack && routines.Contains(routine))
				{
					Step(routine);
				}
			}
			drawn.Clear();
			Broadcast("OnGUI");
			keys.Clear();
			buttons.Clear();
			clicked = false;
			foreach (GameObject gone in doomed)
			{
				objects.Remove(gone);
				invokes.RemoveAll(i => i.owner.gameObject == gone);
				routines.RemoveAll(r => r.owner.gameObject == gone);
			}
			doomed.Clear();
		}

		/// <summary>Frames of 0.02 s until that many unscaled seconds have passed.</summary>
		public static void Run(float seconds)
		{
			for (int frame = 0; frame < (int)(seconds / 0.02f + 0.5f); frame++)
			{
				Frame(0.02f);
			}
		}

		public static void PressKey(KeyCode key)
		{
			keys.Add(key);
		}

		public static void PressButton(string name)
		{
			buttons.Add(name);
		}

		/// <summary>A left click at that point, in GUI coordinates (origin top left).</summary>
		public static void Click(float x, float y)
		{
			clicked = true;
			clickAt = (x, y);
		}

		public static void Touch(GameObject a, GameObject b)
		{
			Contact(a, b, "OnTriggerEnter");
		}

		public static void Leave(GameObject a, GameObject b)
		{
			Contact(a, b, "OnTriggerExit");
		}

		/// <summary>Empties the scene and sets Time back, for a fresh scene.</summary>
		public static void Clear()
		{
			objects.Clear();
			doomed.Clear();
			invokes.Clear();
			routines.Clear();
			started.Clear();
			drawn.Clear();
			keys.Clear();
			buttons.Clear();
			clicked = false;
			pointed = null;
			Application.loadedLevelName = "";
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		private static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.due = Time.time + (wait == null ? 0f : wait.seconds);
		}

		private static void Contact(GameObject a, GameObject b, string message)
		{
			Collider colliderA = a.GetComponent<Collider>() ?? a.AddComponent<Collider>();
			Collider colliderB = b.GetComponent<Collider>() ?? b.AddComponent<Collider>();
			foreach (MonoBehaviour behaviour in Behaviours().Where(x => x.gameObject == a).ToList())
			{
				Send(behaviour, message, colliderB);
			}
			foreach (MonoBehaviour behaviour in Behaviours().Where(x => x.gameObject == b).ToList())
			{
				Send(behaviour, message, colliderA);
			}
		}

		/// <summary>The behaviours on active objects, which alone get messages.</summary>
		private static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		private static void Broadcast(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				Send(behaviour, message);
			}
		}

		/// <summary>Calls the method of that name, private ones too, with the argument if it takes one; an IEnumerator runs as a coroutine.</summary>
		private static void Send(MonoBehaviour behaviour, string message, object argument = null)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return;
			}
			object result;
			try
			{
				result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator steps)
			{
				StartRoutine(behaviour, steps);
			}
		}
	}
}
