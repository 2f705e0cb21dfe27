// Stand-in for the engine's physics queries: Physics.Raycast tests rays against the axis-aligned boxes
// of the active BoxColliders in the scene (no rigid bodies, no simulation).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only BoxColliders are ever hit, and the nearest hit within maxDistance is kept.
    /// </summary>
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    // The layer names the project's code asks for, by index.
    internal static class LayerNames
    {
        internal static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Character", "EnvGround", "Plane" };
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool hit = false;
            foreach (GameObject go in GameObject.AllObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (BoxCollider box in go.GetComponents<BoxCollider>())
                {
                    if (!box.enabled) continue;
                    Vector3 scale = go.transform.lossyScale;
                    // Rotation is ignored, so the box stays on the world axes, unlike Unity's
                    // boxes, which turn with the transform.
                    Vector3 half = new Vector3(Mathf.Abs(box.size.x * scale.x), Mathf.Abs(box.size.y * scale.y), Mathf.Abs(box.size.z * scale.z)) * 0.5f;
                    Vector3 c = go.transform.TransformPoint(box.center);
                    float dist;
                    if (IntersectBox(ray, c - half, c + half, out dist) && dist <= best)
                    {
                        best = dist;
                        hit = true;
                        hitInfo.point = ray.GetPoint(dist);
                        hitInfo.distance = dist;
                        hitInfo.collider = box;
                    }
                }
            }
            return hit;
        }

        private static bool IntersectBox(Ray ray, Vector3 min, Vector3 max, out float dist)
        {
            // tmin starts at 0, so an origin inside a box hits at distance 0; Unity does not
            // report colliders that the ray starts inside.
            float tmin = 0f, tmax = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z };
            float[] hi = { max.x, max.y, max.z };
            dist = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i];
                float t2 = (hi[i] - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                tmin = Mathf.Max(tmin, t1);
                tmax = Mathf.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            dist = tmin;
            return true;
        }
    }
}
