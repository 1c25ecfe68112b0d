// Stands in for the engine's physics: rays against the box colliders of the scene's objects.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest box collider that the ray passes through within maxDistance (boxes are axis-aligned: nothing here rotates them).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject gameObject in Host.objects)
			{
				BoxCollider box = gameObject.GetComponent<BoxCollider>();
				if (!box)
					continue;
				Vector3 middle = box.transform.position + box.center;
				float near = 0;
				float far = float.PositiveInfinity;
				Slab(ray.origin.x, ray.direction.x, middle.x, box.size.x, ref near, ref far);
				Slab(ray.origin.y, ray.direction.y, middle.y, box.size.y, ref near, ref far);
				Slab(ray.origin.z, ray.direction.z, middle.z, box.size.z, ref near, ref far);
				if (near <= far && near <= nearest)
				{
					nearest = near;
					hitInfo.transform = box.transform;
				}
			}
			return hitInfo.transform != null;
		}

		// Narrows [near, far], the stretch of the ray inside the box, to where it is between the box's two faces on one axis.
		private static void Slab(float origin, float direction, float middle, float size, ref float near, ref float far)
		{
			float low = middle - size / 2;
			float high = middle + size / 2;
			if (direction == 0)
			{
				if (origin < low || origin > high)
					far = float.NegativeInfinity;
				return;
			}
			float first = (low - origin) / direction;
			float second = (high - origin) / direction;
			near = Math.Max(near, Math.Min(first, second));
			far = Math.Min(far, Math.Max(first, second));
		}
	}
}
