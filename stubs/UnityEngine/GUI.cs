// Stands in for the engine's input, screen and immediate-mode GUI: each control drawn in a frame is kept in Host.drawn, which is what the screen shows.
namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class GUI
	{
		internal static bool clickTaken;

		public static GUISkin skin { get; set; }

		// True in the frame of a click inside position (GUI coordinates: origin top-left), for the first button that takes the click only.
		public static bool Button(Rect position, string text)
		{
			Host.drawn.Add(new Control("button", position, text));
			if (!Input.clicked || clickTaken || !position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0)))
				return false;
			clickTaken = true;
			return true;
		}

		public static void Box(Rect position, string text)
		{
			Host.drawn.Add(new Control("box", position, text));
		}

		public static void Label(Rect position, string text)
		{
			Host.drawn.Add(new Control("label", position, text));
		}
	}

	public static class Input
	{
		internal static bool clicked;

		// The screen point of the last click, in pixels, origin bottom-left.
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetButtonDown(string buttonName)
		{
			return clicked && buttonName == "Fire1";
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 800; }
		}

		public static int height
		{
			get { return 600; }
		}

		public static bool showCursor { get; set; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; }
	}
}
