// A plain stand-in for the engine's physics queries: each collider is a sphere of radius 1 about
// its object's position.
using System;
using System.Linq;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The nearest collider that the ray meets within the distance, leaving out one that holds the ray's origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Numerics.Vector3 origin = ray.origin.ToNumerics(), direction = Numerics.Vector3.Normalize(ray.direction.ToNumerics());
			float nearest = float.MaxValue;
			foreach(Collider collider in GameObject.HostScene.Where(go => go.activeSelf).Select(go => go.GetComponent<Collider>()).Where(c => c != null))
			{
				Numerics.Vector3 toCentre = collider.transform.position.ToNumerics() - origin;
				float along = Numerics.Vector3.Dot(toCentre, direction);
				float missSquared = toCentre.LengthSquared() - along * along;
				if(toCentre.LengthSquared() <= 1 || missSquared > 1)
					continue;
				float enter = along - MathF.Sqrt(1 - missSquared);
				if(enter >= 0 && enter <= distance && enter < nearest)
				{
					nearest = enter;
					hitInfo.transform = collider.transform;
					hitInfo.point = new Vector3(origin + direction * enter);
				}
			}
			return hitInfo.transform != null;
		}
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
