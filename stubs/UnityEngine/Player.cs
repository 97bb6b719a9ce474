// Stand-in for the engine's player loop (UnityEngine): the host's part registers levels, feeds input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Player
	{
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public long frame;
			public double until;
			public bool stopped;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static long frames;
		static double clock;
		internal static int pendingLevel;
		internal static AsyncOperation pendingLoad;

		// The level builders, by index, as the build settings list the scenes.
		public static readonly List<Action> Levels = new List<Action>();

		// False once Application.Quit was called.
		public static bool Running { get; internal set; } = true;

		public static void Key(string name, bool down)
		{
			if (down) Input.keys.Add(name);
			else Input.keys.Remove(name);
		}

		public static void Axis(string name, float value) => Input.axes[name] = value;
		public static void MouseButton(int button, bool down) => Input.mouseButtons[button] = down;

		// Clears the scene, time, input and levels.
		public static void Reset()
		{
			Clear();
			Levels.Clear();
			frames = 0;
			clock = 0;
			Time.time = 0;
			Time.deltaTime = 0.02f;
			Running = true;
			Input.keys.Clear();
			Input.keysBefore.Clear();
			Input.axes.Clear();
			Array.Clear(Input.mouseButtons);
		}

		static void Clear()
		{
			scene.Clear();
			routines.ForEach(r => r.stopped = true);
			routines.Clear();
			pendingLoad = null;
		}

		// Clears the scene and builds the level.
		public static void Load(int index)
		{
			Clear();
			Levels[index]();
		}

		// One frame: Start where due, FixedUpdate, Update, then the coroutines that may resume.
		public static void Frame()
		{
			if (pendingLoad != null)
			{
				AsyncOperation done = pendingLoad;
				Load(pendingLevel);
				done.isDone = true;
			}
			frames++;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			MonoBehaviour[] behaviours = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started || !Live(b)) continue;
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (string name in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in behaviours)
					if (Live(b)) Call(b, name, null);
			foreach (Routine r in routines.ToArray())
				if (!r.stopped && r.frame < frames && Ready(r)) Step(r);
			routines.RemoveAll(r => r.stopped);
			Input.keysBefore.Clear();
			Input.keysBefore.UnionWith(Input.keys);
		}

		// Runs frames for that many seconds, or until the program quits.
		public static void Run(float seconds)
		{
			double end = clock + seconds - 1e-6;
			while (Running && clock < end) Frame();
		}

		static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.active;

		static bool Ready(Routine r)
		{
			switch (r.body.Current)
			{
				case WaitForSeconds _: return clock >= r.until - 1e-6;
				case AsyncOperation load: return load.isDone;
				default: return true;
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				r.stopped = true;
				return;
			}
			r.frame = frames;
			if (r.body.Current is WaitForSeconds wait) r.until = clock + wait.seconds;
		}

		// Stops the coroutines of behaviours on this object and below it.
		internal static void StopCoroutines(Transform root)
		{
			foreach (Routine r in routines)
				for (Transform t = r.owner.transform; t != null; t = t.parent)
					if (t == root) r.stopped = true;
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Calls a method by name, public or not; one that returns IEnumerator runs as a coroutine.
		internal static void Call(MonoBehaviour target, string name, object value)
		{
			(Type, string) key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			if (Unwrap(() => method.Invoke(target, args)) is IEnumerator routine) StartCoroutine(target, routine);
		}

		static T Unwrap<T>(Func<T> call)
		{
			try { return call(); }
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
