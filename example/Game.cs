// The host's part that Unity's player does: it starts a scene, runs the frames and delivers the clicks typed on the console, then prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
	public static void Main(string[] args)
	{
		Load(args.Length > 0 ? args[0] : "splash");
		Console.WriteLine(Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] command = line.Trim().Split(' ', 2);
			float seconds;
			if (command[0] == "click" && command.Length == 2)
				Console.WriteLine(Click(command[1]) ? Screen() : "not on the screen: " + command[1]);
			else if (command[0] == "wait" && command.Length == 2 && float.TryParse(command[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				Wait(seconds);
				Console.WriteLine(Screen());
			}
			else if (line.Trim() != "")
				Console.WriteLine("commands: click NAME, wait SECONDS");
		}
	}

	public static void Load(string scene)
	{
		Scenes.Register();
		Host.Start(scene);
	}

	// A click in the next frame on the object name in view (its collider, or its child's), else on the GUI button of the last frame whose text holds name.
	public static bool Click(string name)
	{
		foreach (GameObject gameObject in Clickable())
			if (gameObject.name == name)
			{
				Host.Click(Camera.main.WorldToScreenPoint(Middle(gameObject)));
				return true;
			}
		foreach (Control control in Host.drawn)
			if (control.kind == "button" && control.text.Contains(name))
			{
				Host.Click(new Vector3(control.rect.x + control.rect.width / 2, UnityEngine.Screen.height - control.rect.y - control.rect.height / 2, 0));
				return true;
			}
		return false;
	}

	public static void Wait(float seconds)
	{
		for (int frame = (int) Math.Round(seconds / Host.frameTime); frame > 0; frame--)
			Host.Frame();
	}

	public static string Screen()
	{
		List<string> lines = new List<string> { "== " + Application.loadedLevelName + " ==" };
		foreach (GameObject gameObject in Host.objects)
			if (gameObject.GetComponent<TextMesh>())
				lines.Add(gameObject.name + ": " + gameObject.GetComponent<TextMesh>().text?.Replace("\n", " / "));
		foreach (Control control in Host.drawn)
			lines.Add(control.kind + ": " + control.text);
		lines.Add("click: " + string.Join(", ", Clickable().Select(gameObject => gameObject.name)));
		return string.Join(Environment.NewLine, lines);
	}

	// The scene's root objects whose collider (or a child's) is in view.
	private static IEnumerable<GameObject> Clickable()
	{
		if (!Camera.main)
			yield break;
		foreach (GameObject gameObject in Host.objects.ToList())
		{
			if (gameObject.transform.parent != null || !gameObject.GetComponentInChildren<BoxCollider>())
				continue;
			if (InView(Middle(gameObject)))
				yield return gameObject;
		}
	}

	// Whether the camera shows this world position.
	public static bool InView(Vector3 position)
	{
		Vector3 point = Camera.main.WorldToScreenPoint(position);
		return point.x >= 0 && point.x <= UnityEngine.Screen.width && point.y >= 0 && point.y <= UnityEngine.Screen.height && point.z > 0;
	}

	private static Vector3 Middle(GameObject gameObject)
	{
		BoxCollider box = gameObject.GetComponentInChildren<BoxCollider>();
		return box.transform.position + box.center;
	}
}
