// Stands in for the engine's built-in components that the scripts use (TextMesh, Animation, BoxCollider, Camera) and GUISkin: a plain stand-in, with no renderer and no art.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text;
	}

	// The clips are missing art: playing one changes nothing, but the animation tells which clip was played last.
	public class Animation : Component
	{
		private string clip;

		public void Play(string animation)
		{
			clip = animation;
		}

		public bool IsPlaying(string name)
		{
			return clip == name;
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	// One plain projection: orthographic, looking along +z, orthographicSize world units from the middle of the screen to its top.
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in Host.objects)
					if (gameObject.GetComponent<Camera>())
						return gameObject.GetComponent<Camera>();
				return null;
			}
		}

		private float pixelsPerUnit
		{
			get { return Screen.height / (2 * orthographicSize); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 eye = transform.position;
			Vector3 origin = new Vector3(eye.x + (position.x - Screen.width / 2) / pixelsPerUnit, eye.y + (position.y - Screen.height / 2) / pixelsPerUnit, eye.z);
			return new Ray(origin, new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(Screen.width / 2 + (position.x - eye.x) * pixelsPerUnit, Screen.height / 2 + (position.y - eye.y) * pixelsPerUnit, position.z - eye.z);
		}
	}

	public class GUISkin : Object
	{
	}
}
