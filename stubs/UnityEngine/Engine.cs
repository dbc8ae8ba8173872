// Stand-in for the Unity engine's player loop and scene loading (the engine is absent here). Engine is
// the stand-in's own entry, not engine API: the host registers a scene builder and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The host's builder: makes the named scene's objects, tags, components and values.</summary>
		public static Action<string> sceneBuilder;
		public static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		private static double scaledClock;
		private static bool loading;

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resumeAt;
		}

		/// <summary>Clears the scene, builds the named one, then wakes its active objects.</summary>
		public static void LoadScene(string name)
		{
			objects.Clear();
			routines.Clear();
			loading = true;
			sceneBuilder(name);
			loading = false;
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.activeSelf)
					Wake(gameObject);
		}

		/// <summary>
		/// One frame: Start where due, Update on every enabled behaviour of every active object, then
		/// the coroutines whose wait has passed in scaled time.
		/// </summary>
		public static void Frame(float seconds = 1f / 60)
		{
			Time.deltaTime = seconds * Time.timeScale;
			scaledClock += Time.deltaTime;
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.activeSelf)
					foreach (Component component in gameObject.components)
						if (component is Behaviour behaviour && behaviour.enabled)
							live.Add(behaviour);
			foreach (Behaviour behaviour in live)
				if (!behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			foreach (Behaviour behaviour in live)
				if (behaviour.gameObject.activeSelf && behaviour.enabled)
					Send(behaviour, "Update");
			foreach (Routine routine in routines.ToArray())
			{
				// The engine stops a coroutine when its object is deactivated.
				if (!routine.owner.gameObject.activeSelf)
					routines.Remove(routine);
				else if (scaledClock >= routine.resumeAt)
					Step(routine);
			}
		}

		internal static void Wake(GameObject gameObject)
		{
			if (loading)
				return;
			foreach (Component component in gameObject.components.ToArray())
			{
				if (!component.awake)
				{
					component.awake = true;
					Send(component, "Awake");
				}
				if (component is Behaviour behaviour && behaviour.enabled)
					Send(behaviour, "OnEnable");
			}
		}

		/// <summary>Calls the component's method of that name, private or not, if it has one.</summary>
		internal static void Send(Component component, string message, object argument = null)
		{
			MethodInfo method;
			if (!messages.TryGetValue((component.GetType(), message), out method))
				messages[(component.GetType(), message)] = method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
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
			routine.resumeAt = scaledClock + (wait == null ? 0 : wait.seconds);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.LoadScene(sceneName);
		}
	}
}
