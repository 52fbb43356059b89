// A stand-in for Unity's engine: trigger colliders in x and y (Orthello is 2D: z is the draw order), measured in the object's
// lossyScale; every frame each overlapping pair gets OnTriggerEnter, OnTriggerStay and OnTriggerExit; Raycast and OverlapSphere.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		internal bool Counts { get { return enabled && !destroyed && go.activeInHierarchy; } }
		// The world rect that the collider covers (a sphere: its bounding square).
		internal virtual Rect Bounds { get { return new Rect(); } }
		internal virtual bool IsCircle { get { return false; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
		internal override Rect Bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, p = transform.position;
				float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
				return new Rect(p.x + center.x * s.x - w / 2, p.y + center.y * s.y - h / 2, w, h);
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		internal override Rect Bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, p = transform.position;
				float r = WorldRadius;
				return new Rect(p.x + center.x * s.x - r, p.y + center.y * s.y - r, 2 * r, 2 * r);
			}
		}
		internal override bool IsCircle { get { return true; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

		static List<Collider> All()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Runtime.objects)
				foreach (Component c in go.components)
					if (c is Collider col && col.Counts) all.Add(col);
			return all;
		}

		static bool Overlap(Collider a, Rect ra, Collider b, Rect rb)
		{
			if (ra.xMax <= rb.xMin || rb.xMax <= ra.xMin || ra.yMax <= rb.yMin || rb.yMax <= ra.yMin) return false;
			if (a.IsCircle && b.IsCircle) return Vector2.Distance(ra.center, rb.center) < ra.width / 2 + rb.width / 2;
			if (a.IsCircle) return CircleBox(ra, rb);
			if (b.IsCircle) return CircleBox(rb, ra);
			return true;
		}
		static bool CircleBox(Rect circle, Rect box)
		{
			Vector2 c = circle.center;
			Vector2 nearest = new Vector2(Math.Clamp(c.x, box.xMin, box.xMax), Math.Clamp(c.y, box.yMin, box.yMax));
			return Vector2.Distance(c, nearest) < circle.width / 2;
		}

		// The trigger messages of one frame, to the scripts of each collider's object and of its parents.
		internal static void Step()
		{
			// Any two counting colliders on different objects meet here; Unity sends trigger
			// messages only when one collider is a trigger and a Rigidbody is involved.
			List<Collider> all = All();
			Rect[] rects = all.ConvertAll(c => c.Bounds).ToArray();
			List<(Collider, Collider)> now = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].go != all[j].go && Overlap(all[i], rects[i], all[j], rects[j])) now.Add((all[i], all[j]));
			HashSet<(Collider, Collider)> current = new HashSet<(Collider, Collider)>(now);
			foreach ((Collider a, Collider b) in now)
			{
				string message = overlaps.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Tell(a, b, message);
			}
			foreach ((Collider a, Collider b) in overlaps)
				if (!current.Contains((a, b)) && a.Counts && b.Counts) Tell(a, b, "OnTriggerExit");
			overlaps.Clear();
			foreach ((Collider a, Collider b) pair in current) if (pair.a.Counts && pair.b.Counts) overlaps.Add(pair);
		}
		// The newer collider's scripts hear of a meeting first (an enemy made during the level before the agent it meets).
		static void Tell(Collider older, Collider newer, string message)
		{
			if (older.Counts && newer.Counts) Runtime.SendUpwards(newer.go, message, older);
			if (older.Counts && newer.Counts) Runtime.SendUpwards(older.go, message, newer);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector2 d = ((Vector2)direction) / Math.Max(((Vector2)direction).magnitude, 1e-6f);
			float best = distance;
			foreach (Collider c in All())
			{
				if ((layerMask & (1 << c.go.layer)) == 0) continue;
				// A sphere is hit at its bounding square here, where Unity's raycast tests the
				// sphere itself.
				Rect r = c.Bounds;
				if (r.Contains((Vector2)origin)) continue;
				float enter = 0, exit = best;
				if (!Slab(origin.x, d.x, r.xMin, r.xMax, ref enter, ref exit) || !Slab(origin.y, d.y, r.yMin, r.yMax, ref enter, ref exit)) continue;
				best = enter;
				hitInfo = new RaycastHit { collider = c, distance = enter, point = origin + (Vector3)(d * enter) };
			}
			return hitInfo.collider != null;
		}
		static bool Slab(float o, float d, float min, float max, ref float enter, ref float exit)
		{
			if (Math.Abs(d) < 1e-6f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in All())
			{
				// Spheres are measured by their bounding square, and there is no layer mask,
				// unlike Unity's OverlapSphere, which tests the real shape and takes one.
				Rect r = c.Bounds;
				Vector2 nearest = new Vector2(Math.Clamp(position.x, r.xMin, r.xMax), Math.Clamp(position.y, r.yMin, r.yMax));
				if (Vector2.Distance(position, nearest) <= radius) found.Add(c);
			}
			return found.ToArray();
		}
	}
}
