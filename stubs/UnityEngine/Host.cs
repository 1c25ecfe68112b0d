// Not a Unity class: the engine's own loop, which Unity runs and which the example and the tests drive here. It loads the scenes that the host registers, keeps the scene's objects, sends the scripts their messages frame by frame and runs their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record Control(string kind, Rect rect, string text);

	public static class Host
	{
		public const float frameTime = 0.02f;

		// The objects in the scene, children included; prefabs are kept out of it.
		public static readonly List<GameObject> objects = new List<GameObject>();

		// The GUI controls drawn in the last frame.
		public static readonly List<Control> drawn = new List<Control>();

		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly List<Routine> routines = new List<Routine>();

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
		}

		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
		}

		// A new run: nothing of the last one is left but the saved preferences.
		public static void Start(string scene)
		{
			foreach (GameObject gameObject in objects.ToArray())
				Object.Destroy(gameObject);
			routines.Clear();
			Time.timeScale = 1;
			Load(scene);
		}

		// Takes the object and its children out of the scene, as the editor keeps a prefab.
		public static GameObject Prefab(GameObject root)
		{
			foreach (GameObject gameObject in root.Hierarchy())
				objects.Remove(gameObject);
			return root;
		}

		// A frame with a click at the screen point position (pixels, origin bottom-left).
		public static void Click(Vector3 position)
		{
			Input.clicked = true;
			Input.mousePosition = position;
			Frame();
		}

		public static void Frame()
		{
			Time.now += frameTime * Time.timeScale;
			foreach (MonoBehaviour behaviour in Behaviours(objects))
				if (behaviour && !behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			RaycastHit hit;
			if (Input.clicked && Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
				foreach (MonoBehaviour behaviour in hit.transform.gameObject.components.OfType<MonoBehaviour>().ToList())
					Send(behaviour, "OnMouseDown");
			foreach (MonoBehaviour behaviour in Behaviours(objects))
				if (behaviour)
					Send(behaviour, "Update");
			foreach (Routine routine in routines.ToArray())
				if (Time.now >= routine.resumeAt - 1e-6)
					Step(routine);
			drawn.Clear();
			GUI.clickTaken = false;
			foreach (MonoBehaviour behaviour in Behaviours(objects))
				if (behaviour)
					Send(behaviour, "OnGUI");
			Input.clicked = false;
			if (Application.levelToLoad != null)
			{
				foreach (GameObject gameObject in objects.ToArray())
					if (!gameObject.kept)
						Object.Destroy(gameObject);
				Load(Application.levelToLoad);
			}
		}

		private static void Load(string scene)
		{
			Application.levelToLoad = null;
			Application.loadedLevelName = scene;
			drawn.Clear();
			Time.levelLoaded = Time.now;
			int kept = objects.Count;
			scenes[scene]();
			Awaken(objects.GetRange(kept, objects.Count - kept));
		}

		// Objects coming into the scene: Awake, then Main (UnityScript's code outside functions).
		internal static void Awaken(IEnumerable<GameObject> arrivals)
		{
			foreach (MonoBehaviour behaviour in Behaviours(arrivals))
			{
				Send(behaviour, "Awake");
				Send(behaviour, "Main");
			}
		}

		// Runs the body at once up to its first yield; a WaitForSeconds resumes it after that much scaled game time.
		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { owner = owner, body = body });
		}

		private static void Step(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.owner || !routine.body.MoveNext())
				return;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}

		private static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> gameObjects)
		{
			return gameObjects.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
		}

		// A message is found by name, as Unity does; one that returns IEnumerator runs as a coroutine.
		private static void Send(MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null)
				return;
			IEnumerator routine = method.Invoke(behaviour, null) as IEnumerator;
			if (routine != null)
				behaviour.StartCoroutine(routine);
		}
	}
}
