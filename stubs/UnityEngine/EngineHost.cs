// The engine's loop in this stand-in for Unity (not available here): the host's part, which the
// example and the tests use to run frames, send input and start the program anew, and the
// engine's own bookkeeping of objects, coroutines, Invoke and destruction. What a player would
// see and hear is written to the console and kept in output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string methodName;
			internal double due;
		}

		sealed class PendingDestroy
		{
			internal Object target;
			internal double due;
		}

		public static readonly List<string> output = new List<string>();

		// PlayerPrefs are kept in this file, outside the checkout.
		public static string prefsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "PlayerPrefs.txt");

		public static bool quit { get; internal set; }

		internal static double time;
		internal static int frameCount;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
		internal static readonly List<string> scenes = new List<string>();

		// A new run of the program: no objects, time zero, PlayerPrefs read again from their file.
		public static void Reset()
		{
			foreach (GameObject obj in objects.ToList())
				DestroyNow(obj);
			kept.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			scenes.Clear();
			output.Clear();
			Physics2D.touching.Clear();
			Input.Release();
			time = 0;
			Time.time = 0;
			quit = false;
			AudioListener.volume = 1f;
			Application.loadedLevelName = "";
			PlayerPrefs.Forget();
		}

		// Runs frames of 1/60 s for the given game time, or until the game quits.
		public static void Run(float seconds)
		{
			double end = time + seconds;
			while (time < end - 1e-6 && !quit)
				Frame(1f / 60f);
		}

		public static void Frame(float deltaTime)
		{
			frameCount++;
			time += deltaTime;
			Time.time = (float)time;
			Time.deltaTime = deltaTime;

			List<MonoBehaviour> behaviours = Live<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			Message(behaviours, "Update");

			foreach (Invocation invocation in invokes.Where(i => i.due <= time + 1e-6).ToList())
			{
				invokes.Remove(invocation);
				if (!invocation.owner.destroyed)
					Call(invocation.owner, invocation.methodName);
			}

			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
					coroutines.Remove(coroutine);
				else if (coroutine.lastFrame < frameCount && coroutine.wakeTime <= time + 1e-6 && (coroutine.waitFor == null || coroutine.waitFor.done))
					Step(coroutine);
			}

			Message(Live<MonoBehaviour>(), "LateUpdate");
			// Trigger messages come after LateUpdate in this stub, while Unity sends physics
			// callbacks such as OnTriggerEnter2D before Update.
			Physics2D.SendTriggers();

			foreach (PendingDestroy pending in destroys.Where(d => d.due <= time + 1e-6).ToList())
			{
				destroys.Remove(pending);
				DestroyNow(pending.target);
			}
			Input.EndFrame();
		}

		public static void PressKey(KeyCode key)
		{
			Input.keysDown.Add(key);
		}

		public static void MouseDown(Vector3 screenPosition)
		{
			Input.mousePosition = screenPosition;
			Input.mouseHeld = Input.mouseDown = true;
		}

		public static void MouseMove(Vector3 screenPosition)
		{
			Input.mousePosition = screenPosition;
		}

		public static void MouseUp()
		{
			Input.mouseHeld = false;
			Input.mouseUp = true;
		}

		internal static void Report(string line)
		{
			Console.WriteLine(line);
			output.Add(line);
		}

		internal static List<T> Live<T>() where T : Component
		{
			return objects.Where(o => !o.destroyed).SelectMany(o => o.components).OfType<T>().ToList();
		}

		static void Message(List<MonoBehaviour> behaviours, string methodName)
		{
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.started && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
					Call(behaviour, methodName);
		}

		internal static void Awake(Component component)
		{
			if (component.awoken)
				return;
			component.awoken = true;
			Call(component, "Awake");
		}

		internal static MethodInfo Method(object target, string methodName)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				if (method != null)
					return method;
			}
			return null;
		}

		// Calls a method by name, public or not, where the object has it; an exception inside it
		// reaches the caller as is.
		internal static object Call(object target, string methodName, object value = null)
		{
			MethodInfo method = Method(target, methodName);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		// Runs to the first yield at once.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			coroutine.lastFrame = frameCount;
			coroutine.waitFor = null;
			if (!coroutine.routine.MoveNext())
			{
				coroutine.done = true;
				coroutines.Remove(coroutine);
				return;
			}
			object yielded = coroutine.routine.Current;
			// Only WaitForSeconds and a Coroutine are waited on here; any other yielded value
			// resumes next frame, so Unity instructions such as WaitForEndOfFrame or WaitUntil act
			// differently than in Unity.
			WaitForSeconds wait = yielded as WaitForSeconds;
			coroutine.wakeTime = time + (wait != null ? wait.seconds : 0);
			coroutine.waitFor = yielded as Coroutine;
		}

		internal static void ScheduleDestroy(Object target, float delay)
		{
			destroys.Add(new PendingDestroy { target = target, due = time + delay });
		}

		/// <summary>
		/// No OnDisable or OnDestroy message is sent in this stub, unlike Unity, which calls
		/// OnDestroy on the components of a destroyed object.
		/// </summary>
		internal static void DestroyNow(Object target)
		{
			target.destroyed = true;
			if (target is Component component)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			if (!(target is GameObject obj))
				return;
			obj.transform.parent = null;
			foreach (Transform child in obj.transform.children.ToList())
				DestroyNow(child.gameObject);
			obj.components.ForEach(c => c.destroyed = true);
			objects.Remove(obj);
			kept.Remove(obj);
		}

		// Level loads destroy every object that DontDestroyOnLoad did not keep.
		internal static void LoadScene(string sceneName)
		{
			// Scenes get numbers in the order they are first loaded, and Application.loadedLevel
			// and LoadLevel(int) use those numbers, unlike Unity, which numbers scenes by the
			// build settings. Old objects are destroyed at once here, while Unity completes a
			// level load in the next frame.
			if (!scenes.Contains(sceneName))
				scenes.Add(sceneName);
			foreach (GameObject obj in objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToList())
				DestroyNow(obj);
			Application.loadedLevelName = sceneName;
			Report("load: " + sceneName);
		}
	}
}
