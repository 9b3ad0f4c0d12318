// Stand-in for the Unity engine's (UnityEngine) 2D physics: box colliders and the ray cast that the
// game's scripts use to find what lies under a fixed ray.
namespace UnityEngine
{
    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The nearest active box collider (position ± size/2) that the ray crosses; a hit
        /// with a null collider when none.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (GameObject o in Engine.Objects)
            {
                BoxCollider2D box = o.GetComponent<BoxCollider2D>();
                if (box == null || !box.enabled || !o.activeInHierarchy) continue;
                Vector3 p = o.transform.position;
                float enter = 0, exit = float.MaxValue;
                if (!Slab(origin.x, direction.x, p.x - box.size.x / 2, p.x + box.size.x / 2, ref enter, ref exit)
                    || !Slab(origin.y, direction.y, p.y - box.size.y / 2, p.y + box.size.y / 2, ref enter, ref exit)
                    || enter >= nearest) continue;
                nearest = enter;
                hit.collider = box;
            }
            return hit;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (direction == 0) return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            enter = System.Math.Max(enter, System.Math.Min(t1, t2));
            exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            return enter <= exit;
        }
    }
}
