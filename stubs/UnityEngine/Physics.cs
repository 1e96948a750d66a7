// Stand-in for the Unity engine (UnityEngine): the little 2D physics the scripts rely on (gravity,
// trigger enter on a new overlap, compound colliders, the layer matrix) and the 3D raycast for taps.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		/// <summary>The ray goes along +z and hits the nearest box whose x-y area holds its origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			Vector3 o = ray.origin;
			BoxCollider hit = Engine.FindAll<BoxCollider>()
				.Where(c => c.enabled)
				.Where(c => Mathf.Abs(o.x - c.transform.position.x) <= c.size.x / 2 && Mathf.Abs(o.y - c.transform.position.y) <= c.size.y / 2)
				.Where(c => c.transform.position.z >= o.z && c.transform.position.z <= o.z + maxDistance)
				.OrderBy(c => c.transform.position.z)
				.FirstOrDefault();
			hitInfo = new RaycastHit { transform = hit?.transform };
			return hit != null;
		}
	}

	public static class Physics2D
	{
		private static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		/// <summary>Host side: Unity's layer collision matrix, a project setting.</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) { ignored.Add((layer1, layer2)); ignored.Add((layer2, layer1)); }
			else { ignored.Remove((layer1, layer2)); ignored.Remove((layer2, layer1)); }
		}

		internal static void Clear()
		{
			ignored.Clear();
			touching.Clear();
		}

		internal static void Step()
		{
			List<Rigidbody2D> bodies = Engine.FindAll<Rigidbody2D>().ToList();
			foreach (Rigidbody2D b in bodies.Where(b => !b.isKinematic))
			{
				b.velocity.y -= 9.81f * b.gravityScale * Engine.FrameTime;
				b.transform.position += (Vector3)(b.velocity * Engine.FrameTime);
			}
			List<BoxCollider2D> all = Engine.FindAll<BoxCollider2D>().Where(c => c.enabled).ToList();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			List<(Rigidbody2D, BoxCollider2D, BoxCollider2D)> entered = new List<(Rigidbody2D, BoxCollider2D, BoxCollider2D)>();
			foreach (Rigidbody2D body in bodies)
			{
				List<BoxCollider2D> own = Compound(body.transform, true).ToList();
				foreach (BoxCollider2D mine in own)
				{
					foreach (BoxCollider2D other in all.Where(o => !own.Contains(o) && !ignored.Contains((mine.gameObject.layer, o.gameObject.layer))))
					{
						if (!Overlap(mine, other)) continue;
						now.Add((mine, other));
						if (!touching.Contains((mine, other))) entered.Add((body, mine, other));
					}
				}
			}
			touching = now;
			foreach ((Rigidbody2D body, BoxCollider2D mine, BoxCollider2D other) in entered)
			{
				if (!mine.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy || !other.enabled) continue;
				foreach (MonoBehaviour b in body.gameObject.components.OfType<MonoBehaviour>().ToList())
					Engine.Guard(() => Engine.Call(b, "OnTriggerEnter2D", other, true));
			}
		}

		/// <summary>A body's colliders: its own and those of active descendants without a body.</summary>
		private static IEnumerable<BoxCollider2D> Compound(Transform t, bool isBody)
		{
			if (!t.gameObject.activeInHierarchy || (!isBody && t.GetComponent<Rigidbody2D>() != null)) yield break;
			foreach (BoxCollider2D c in t.gameObject.components.OfType<BoxCollider2D>().Where(c => c.enabled)) yield return c;
			foreach (Transform child in t.children)
				foreach (BoxCollider2D c in Compound(child, false)) yield return c;
		}

		private static bool Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			Vector3 pa = a.transform.position + (Vector3)a.offset, pb = b.transform.position + (Vector3)b.offset;
			return Mathf.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Mathf.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2;
		}
	}
}
