// Stand-in for the Unity engine's physics: colliders as axis-aligned boxes, raycasts against the
// colliders of active objects, rigidbodies with gravity, velocity and forces, and the trigger and collision
// messages (3D and 2D) between colliders that overlap. Overlaps give messages only; bodies do not push each other.
// Particle collisions: a ParticleSystem whose Domet (a box of that size centred on its object) is set reaches, while
// it plays (object active, playOnAwake, emission on), every active non-trigger collider in the box:
// each physics step OnParticleCollision(GameObject) goes to the system's object (with the collider's object) and to
// the collider's object (with the system's object), as Unity sends it to both sides.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 o, Vector3 d) { origin = o; direction = d.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
		/// <summary>
		/// A CapsuleCollider has no override, so in this stub it is a box the size of the object's
		/// lossy scale at its position; in Unity its bounds follow the capsule's radius and height.
		/// </summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(transform.lossyScale, size))); } }
	}
	public class CapsuleCollider : Collider { }

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Collider.Abs(transform.lossyScale) + new Vector3(0, 0, 1e6f)); } }
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset = Vector2.zero, size = Vector2.one;
		public override Bounds bounds
		{
			get { Vector3 s = Collider.Abs(Vector3.Scale(transform.lossyScale, size)); s.z = 1e6f; return new Bounds(transform.TransformPoint(offset), s); }
		}
	}

	public enum ForceMode { Force, Acceleration, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1, drag;
		public bool useGravity = true, isKinematic;
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode m) { AddForce(new Vector3(x, y, z), m); }
		public void AddForce(Vector3 f, ForceMode m)
		{
			if (isKinematic) return;
			float dt = Time.fixedDeltaTime;
			velocity += m == ForceMode.Force ? f * dt / mass : m == ForceMode.Acceleration ? f * dt : m == ForceMode.Impulse ? f / mass : f;
		}
	}
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool isKinematic;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}
	public class Collision2D { public Collider2D collider; }

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		/// <summary>
		/// Without a mask this stub tests every layer, because -1 sets all bits; Unity's default
		/// mask leaves out the Ignore Raycast layer.
		/// </summary>
		public static bool Raycast(Ray r, out RaycastHit hit) { return Raycast(r, out hit, float.PositiveInfinity, -1); }
		public static bool Raycast(Ray r, out RaycastHit hit, float max) { return Raycast(r, out hit, max, -1); }
		public static bool Raycast(Ray r, out RaycastHit hit, float max, int maska)
		{
			hit = new RaycastHit();
			RaycastHit[] sve = RaycastAll(r, max, maska);
			if (sve.Length == 0) return false;
			hit = sve[0];
			return true;
		}
		public static RaycastHit[] RaycastAll(Ray r, float max, int maska = -1)
		{
			List<RaycastHit> pogoci = new List<RaycastHit>();
			foreach (Collider c in Fizika.Aktivni())
			{
				if ((maska & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				if (Fizika.Presek(r, c.bounds, out d) && d <= max) pogoci.Add(new RaycastHit { collider = c, distance = d, point = r.GetPoint(d) });
			}
			return pogoci.OrderBy(h => h.distance).ToArray();
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	public static class Fizika
	{
		static HashSet<KeyValuePair<Component, Component>> dodiri = new HashSet<KeyValuePair<Component, Component>>();
		internal static void Resetuj() { dodiri.Clear(); }
		internal static IEnumerable<Collider> Aktivni() { return Object.FindObjectsOfType<Collider>().Where(c => c.enabled); }
		static IEnumerable<Collider2D> Aktivni2D() { return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled); }

		internal static bool Presek(Ray r, Bounds b, out float d)
		{
			float tmin = 0, tmax = float.PositiveInfinity;
			d = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = r.origin[i], s = r.direction[i], lo = b.min[i], hi = b.max[i];
				if (Mathf.Abs(s) < 1e-7f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / s, t2 = (hi - o) / s;
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			// A ray that starts inside a box hits it at distance 0 here, because tmin begins at 0;
			// Unity's raycasts do not report a collider the ray starts inside.
			d = tmin;
			return true;
		}

		internal static void Korak(float dt)
		{
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
			{
				if (rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += Physics.gravity * dt;
				if (rb.drag > 0) rb.velocity = rb.velocity * Mathf.Clamp01(1 - rb.drag * dt);
				rb.transform.position += rb.velocity * dt;
			}
			foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>())
			{
				if (rb.isKinematic) continue;
				rb.velocity = rb.velocity + Physics2D.gravity * (rb.gravityScale * dt);
				rb.transform.position += (Vector3)(rb.velocity * dt);
			}
			HashSet<KeyValuePair<Component, Component>> sada = new HashSet<KeyValuePair<Component, Component>>();
			Collider[] c3 = Aktivni().ToArray();
			Rigidbody[] tela = c3.Select(c => c.attachedRigidbody).ToArray();
			for (int i = 0; i < c3.Length; i++)
				if (tela[i] != null)
					for (int j = 0; j < c3.Length; j++)
						if (j != i && (tela[j] == null || j > i) && tela[i] != tela[j] && c3[i].bounds.Intersects(c3[j].bounds))
							sada.Add(new KeyValuePair<Component, Component>(c3[Math.Min(i, j)], c3[Math.Max(i, j)]));
			Collider2D[] c2 = Aktivni2D().ToArray();
			for (int i = 0; i < c2.Length; i++)
				for (int j = i + 1; j < c2.Length; j++)
					if (c2[i].bounds.Intersects(c2[j].bounds)) sada.Add(new KeyValuePair<Component, Component>(c2[i], c2[j]));
			foreach (var p in sada) if (!dodiri.Contains(p)) Javi(p.Key, p.Value, "Enter");
			foreach (var p in dodiri) if (!sada.Contains(p) && p.Key != null && p.Value != null) Javi(p.Key, p.Value, "Exit");
			dodiri = sada;
			Cestice();
		}

		static void Cestice()
		{
			foreach (ParticleSystem ps in Object.FindObjectsOfType<ParticleSystem>())
			{
				if (ps.Domet == Vector3.zero || !ps.playOnAwake || !ps.enableEmission || ps.emissionRate <= 0) continue;
				Bounds b = new Bounds(ps.transform.position, ps.Domet);
				foreach (Collider c in Aktivni().Where(c => !c.isTrigger && c.bounds.Intersects(b)).ToArray())
				{
					Poruka(ps.gameObject, "OnParticleCollision", c.gameObject);
					Poruka(c.gameObject, "OnParticleCollision", ps.gameObject);
				}
			}
		}

		static void Javi(Component a, Component b, string faza)
		{
			bool okidac = a is Collider ? ((Collider)a).isTrigger || ((Collider)b).isTrigger : ((Collider2D)a).isTrigger || ((Collider2D)b).isTrigger;
			string s2 = a is Collider2D ? "2D" : "";
			for (int k = 0; k < 2; k++)
			{
				Component ja = k == 0 ? a : b, on = k == 0 ? b : a;
				if (ja == null || on == null || !ja.gameObject.activeInHierarchy) continue;
				object arg = okidac ? (object)on : on is Collider ? (object)new Collision { collider = (Collider)on } : new Collision2D { collider = (Collider2D)on };
				Poruka(ja.gameObject, (okidac ? "OnTrigger" : "OnCollision") + faza + s2, arg);
			}
		}
		// a physics message goes to the collider's object and, through its rigidbody, to the body's object
		static void Poruka(GameObject g, string ime, object arg)
		{
			foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>()) if (mb.enabled) mb.Pozovi(ime, arg, true);
		}
	}
}
