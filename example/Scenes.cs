// The host's part that Unity's editor holds: each scene's objects built in code, as the scene would hold them, in their plainest form (no art: blank placeholder prefabs).
using System;
using UnityEngine;

public static class Scenes
{
	private static readonly Vector3 hidden = new Vector3(0, -100, -9.3f);

	public static void Register()
	{
		Host.AddScene("splash", () => new GameObject("splash").AddComponent<splashScreen>());
		Host.AddScene("GUI", () => { });
		Host.AddScene("selectLevel", SelectLevel);
		Type[] generators = { typeof(TileGenerator), typeof(TileGeneratorLevel2), typeof(TileGeneratorLevel3), typeof(TileGeneratorLevel4), typeof(TileGeneratorLevel5) };
		int[] tiles = { 16, 20, 24, 30, 30 };
		for (int level = 0; level < 5; level++)
		{
			int n = level;
			Host.AddScene("MatchProject" + (n + 1), () => Level(generators[n], tiles[n]));
		}
	}

	// Level 1 in view; the coin, label, box, record text and record of levels 2..5 out of view until selectLevelRecords moves them.
	private static void SelectLevel()
	{
		MainCamera(new Vector3(-0.01f, 0.78f, -10), 0.35f);
		new GameObject("records").AddComponent<selectLevelRecords>();
		new GameObject("SonidoButton").AddComponent<scriptNOendSound>();
		Transform sonidoTapButton = Placeholder("sonidoTapButton");
		Type[] buttons = { typeof(selectLevelButton1), typeof(selectLevelButton2), typeof(selectLevelButton3), typeof(selectLevelButton4), typeof(selectLevelButton5) };
		for (int n = 1; n <= 5; n++)
		{
			GameObject coin = Make("monedaMenu" + n, n == 1 ? new Vector3(-0.375f, 0.79f, -9.25f) : hidden);
			coin.AddComponent<Animation>();
			coin.AddComponent<BoxCollider>().size = new Vector3(0.12f, 0.12f, 0.05f);
			Wire(coin.AddComponent(buttons[n - 1]), "sonidoTapButton", sonidoTapButton);
			Make("Level" + n, n == 1 ? new Vector3(-0.39f, 0.87f, -9.33f) : hidden);
			Make("record" + n, n == 1 ? new Vector3(-0.38f, 0.69f, -9.37f) : hidden).AddComponent<TextMesh>();
			Make("starsRecord" + n, new Vector3(-0.375f + 0.183f * (n - 1), 0.62f, -9.37f)).AddComponent<TextMesh>();
			if (n > 1)
			{
				Make("boxRecord" + n, hidden);
				Make("recordText" + n, hidden);
			}
		}
	}

	// The generator's fields wired as the Inspector would: tile prefabs in pairs named <kind>_a and <kind>_b, placeholder sounds and effects.
	private static void Level(Type generatorType, int tiles)
	{
		MainCamera(new Vector3(5, 2.5f, -10), 6);
		GameObject board = new GameObject("generator");
		board.AddComponent<TextMesh>();
		Component generator = board.AddComponent(generatorType);
		GameObject[] tileObjects = new GameObject[tiles];
		for (int i = 0; i < tiles; i++)
			tileObjects[i] = Tile((i / 2 + 1) + (i % 2 == 0 ? "_a" : "_b"));
		Wire(generator, "tileObjects", tileObjects);
		Wire(generator, "objetoAudioLoop", new GameObject("audioLoop"));
		foreach (string field in new[] { "sonidoTapCoin", "fogata", "ollaExplo", "sonidoGanar", "sonidoMonedaMala", "sonidoPerder" })
			Wire(generator, field, Placeholder(field));
		new GameObject("comboXBueno").AddComponent<TextMesh>();
	}

	// A tile: a root with an Animation, and a child face with a BoxCollider.
	private static GameObject Tile(string name)
	{
		GameObject tile = new GameObject(name);
		tile.AddComponent<Animation>();
		GameObject face = new GameObject("face");
		face.AddComponent<BoxCollider>().size = new Vector3(1.8f, 1.8f, 0.2f);
		face.transform.parent = tile.transform;
		return Host.Prefab(tile);
	}

	private static Transform Placeholder(string name)
	{
		return Host.Prefab(new GameObject(name)).transform;
	}

	private static void MainCamera(Vector3 position, float orthographicSize)
	{
		Make("Main Camera", position).AddComponent<Camera>().orthographicSize = orthographicSize;
	}

	private static GameObject Make(string name, Vector3 position)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = position;
		return gameObject;
	}

	private static void Wire(Component target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}
}
