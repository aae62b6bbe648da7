// Stand-in for the Unity engine: plain 2D physics with boxes, gravity and contact messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Rigidbody2D : Component
{
	public Vector2 velocity;
	public bool isKinematic;
	public float mass = 1;

	public void AddForce(Vector2 force)
	{
		velocity.x += force.x / mass * Time.deltaTime;
		velocity.y += force.y / mass * Time.deltaTime;
	}
}

public class Collider2D : Component
{
	public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
	public Vector2 size = new Vector2(1, 1);

	internal Vector2 min
	{
		get { return Corner(-0.5f); }
	}

	internal Vector2 max
	{
		get { return Corner(0.5f); }
	}

	private Vector2 Corner(float side)
	{
		Vector3 scale = transform.lossyScale;
		Vector3 center = transform.position;
		return new Vector2(center.x + side * System.Math.Abs(size.x * scale.x), center.y + side * System.Math.Abs(size.y * scale.y));
	}

	// the body it moves with: its own or an ancestor's
	internal Rigidbody2D body
	{
		get
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Rigidbody2D found = t.rigidbody2D;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	internal bool Overlaps(BoxCollider2D other)
	{
		return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y;
	}
}

public class Collision2D
{
	public GameObject gameObject;
}

public struct RaycastHit2D
{
	public Collider2D collider;
}

public static class Physics2D
{
	private const float gravity = -9.81f;
	private static HashSet<(BoxCollider2D, BoxCollider2D, bool)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D, bool)>();

	public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
	{
		foreach (BoxCollider2D box in Colliders(Engine.objects, layerMask))
		{
			float dx = point.x - System.Math.Clamp(point.x, box.min.x, box.max.x);
			float dy = point.y - System.Math.Clamp(point.y, box.min.y, box.max.y);
			if (dx * dx + dy * dy <= radius * radius)
			{
				return box;
			}
		}
		return null;
	}

	// the nearest box on the segment; with no direction, a box holding the origin
	public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
	{
		float length = Mathf.Sqrt(direction.x * direction.x + direction.y * direction.y);
		float scale = length == 0 ? 0 : 1 / length;
		RaycastHit2D hit = new RaycastHit2D();
		float nearest = float.MaxValue;
		foreach (BoxCollider2D box in Colliders(Engine.objects, layerMask))
		{
			float enter = 0;
			float exit = length == 0 ? 0 : distance;
			Clip(origin.x, direction.x * scale, box.min.x, box.max.x, ref enter, ref exit);
			Clip(origin.y, direction.y * scale, box.min.y, box.max.y, ref enter, ref exit);
			if (enter <= exit && enter < nearest)
			{
				nearest = enter;
				hit.collider = box;
			}
		}
		return hit;
	}

	// narrows [enter, exit] to where the ray lies between low and high on one axis
	private static void Clip(float origin, float direction, float low, float high, ref float enter, ref float exit)
	{
		if (direction == 0)
		{
			exit = origin < low || origin > high ? -1 : exit;
			return;
		}
		float t1 = (low - origin) / direction;
		float t2 = (high - origin) / direction;
		enter = System.Math.Max(enter, System.Math.Min(t1, t2));
		exit = System.Math.Min(exit, System.Math.Max(t1, t2));
	}

	private static IEnumerable<BoxCollider2D> Colliders(IEnumerable<GameObject> objects, int layerMask)
	{
		return objects.Where(o => !o.destroyed && (layerMask & (1 << o.layer)) != 0).SelectMany(o => o.components.OfType<BoxCollider2D>());
	}

	// moves the bodies, then sends the contact messages
	internal static void Step(GameObject[] live)
	{
		BoxCollider2D[] colliders = Colliders(live, -1).ToArray();
		foreach (Rigidbody2D rigidbody in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
		{
			if (!rigidbody.isKinematic)
			{
				rigidbody.velocity.y += gravity * Time.deltaTime;
			}
			Vector2 v = rigidbody.velocity;
			rigidbody.transform.position += new Vector3(v.x * Time.deltaTime, v.y * Time.deltaTime, 0);
			BoxCollider2D box = rigidbody.GetComponent<BoxCollider2D>();
			if (box == null || box.isTrigger || v.y > 0)
			{
				continue;
			}
			// a falling body that sinks into solid ground is put back on its top
			foreach (BoxCollider2D ground in colliders.Where(c => !c.isTrigger && c.body == null && c.Overlaps(box)))
			{
				rigidbody.transform.position += new Vector3(0, ground.max.y - box.min.y, 0);
				rigidbody.velocity.y = 0;
			}
		}
		var touching = new HashSet<(BoxCollider2D, BoxCollider2D, bool)>();
		for (int i = 0; i < colliders.Length; i++)
		{
			for (int j = i + 1; j < colliders.Length; j++)
			{
				BoxCollider2D a = colliders[i];
				BoxCollider2D b = colliders[j];
				if (a.body == b.body || !a.Overlaps(b))
				{
					continue;
				}
				bool trigger = a.isTrigger || b.isTrigger;
				bool enter = !contacts.Contains((a, b, trigger));
				touching.Add((a, b, trigger));
				if (trigger)
				{
					if (enter)
					{
						Send(a, b, "OnTriggerEnter2D", b, a);
					}
					Send(a, b, "OnTriggerStay2D", b, a);
				}
				else if (enter)
				{
					Send(a, b, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject }, new Collision2D { gameObject = a.gameObject });
				}
			}
		}
		contacts = touching;
	}

	// each side is told of the other
	private static void Send(BoxCollider2D a, BoxCollider2D b, string message, object forA, object forB)
	{
		Engine.Message(a.gameObject, message, forA);
		Engine.Message(b.gameObject, message, forB);
	}
}
