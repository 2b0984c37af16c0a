// Stand-in for Unity's engine: the host's own side, which Unity's API does not have. It loads the
// scene's objects, runs frames as Unity would (Awake, Start, Update, coroutines, Invoke) and keeps
// what the stand-ins report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal bool done, endOfFrame;
		internal int frame;
		internal double resumeTime;
	}

	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour owner, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static double time;
		static int frame;

		/// <summary>What a player would see or hear, or what leaves the game, a line each.</summary>
		public static readonly List<string> reports = new List<string>();
		public static readonly List<string> logs = new List<string>();
		public static bool quit;

		public static IReadOnlyList<GameObject> scene => objects;

		/// <summary>A new process: no scene, no input, PlayerPrefs read again from its file.</summary>
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			reports.Clear();
			logs.Clear();
			time = frame = 0;
			quit = false;
			Input.Set(false, false, Vector3.zero);
			PlayerPrefs.Reload();
		}

		/// <summary>Loads the scene's objects: Awake runs on the active ones.</summary>
		public static void Load(params GameObject[] roots)
		{
			foreach (GameObject root in roots)
				Mark(root);
			foreach (GameObject root in roots)
				Wake(root);
		}

		/// <summary>Runs one frame: Start, Update, coroutines, Invoke, then the end of the frame.</summary>
		public static void Frame(float deltaTime)
		{
			frame++;
			time += deltaTime;
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.awoken && !b.started && Alive(b)))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Alive(b)))
				Call(behaviour, "Update");
			foreach (Coroutine coroutine in coroutines.Where(c => !c.endOfFrame && c.frame < frame && c.resumeTime <= time + 1e-5).ToList())
				Step(coroutine);
			foreach (var invoke in invokes.Where(i => i.time <= time + 1e-5).ToList())
			{
				invokes.Remove(invoke);
				Call(invoke.owner, invoke.method);
			}
			foreach (Coroutine coroutine in coroutines.Where(c => c.endOfFrame).ToList())
				Step(coroutine);
			coroutines.RemoveAll(c => c.done);
			Input.Set(false, false, Input.mousePosition);
		}

		public static Vector3 ScreenPoint(GameObject obj) => Camera.main.WorldToScreenPoint(obj.transform.position);

		public static void Report(string line)
		{
			Console.WriteLine(line);
			reports.Add(line);
		}

		internal static void Enter(GameObject root)
		{
			Mark(root);
			Wake(root);
		}

		static void Mark(GameObject obj)
		{
			obj.inScene = true;
			objects.Add(obj);
			foreach (Transform child in obj.transform.children)
				Mark(child.gameObject);
		}

		/// <summary>Awake, once, for each behaviour that is now active in the scene.</summary>
		internal static void Wake(GameObject obj)
		{
			if (!obj.inScene || !obj.activeInHierarchy)
				return;
			foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			foreach (Transform child in obj.transform.children.ToList())
				Wake(child.gameObject);
		}

		internal static void Leave(GameObject obj)
		{
			obj.transform.SetParent(null);
			Unmark(obj);
		}

		static void Unmark(GameObject obj)
		{
			obj.inScene = obj.active = false;
			objects.Remove(obj);
			foreach (Transform child in obj.transform.children)
				Unmark(child.gameObject);
		}

		static bool Alive(MonoBehaviour behaviour) => behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.components.Contains(behaviour);

		internal static MethodInfo Method(Type type, string name) => type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		/// <summary>An exception in a script is logged and the frame goes on, as in Unity.</summary>
		static void Call(MonoBehaviour target, string name)
		{
			try
			{
				Method(target.GetType(), name)?.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException);
			}
		}

		/// <summary>To standard error, and to the console's logs beside Debug.Log's lines, as in Unity.</summary>
		static void Error(Exception e)
		{
			Console.Error.WriteLine(e);
			logs.Add(e.ToString());
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		/// <summary>Runs a coroutine to its next yield; it stops with its object's activity.</summary>
		static void Step(Coroutine coroutine)
		{
			bool more = false;
			try
			{
				more = !coroutine.done && Alive(coroutine.owner) && coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Error(e);
			}
			coroutine.done = !more;
			object yielded = more ? coroutine.routine.Current : null;
			coroutine.frame = frame;
			coroutine.endOfFrame = yielded is WaitForEndOfFrame;
			coroutine.resumeTime = yielded is WaitForSeconds wait ? time + wait.seconds : 0;
		}
	}
}
