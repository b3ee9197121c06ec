// Stand-in for the Unity engine (not part of the game): colliders, raycasts and the character
// controller, in their plainest form.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public struct Ray {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction) {
            this.origin = origin;
            float length = Vector3.Distance(direction, Vector3.zero);
            this.direction = direction * (1 / length);
        }
    }

    public struct RaycastHit {
        public Vector3 point;
        public float distance;
        public Transform transform;
    }

    public class Collider : Component { }

    public class MeshCollider : Collider {
        public Mesh sharedMesh;
        private Vector3[] facesOf;
        private List<float[]> faces;

        /// <summary>
        /// The mesh's axis-aligned faces, for blocking moves: {0 = upright at x / 1 = flat at y,
        /// that coordinate, low and high end along the face, low and high z}, in world space.
        /// </summary>
        internal List<float[]> Faces() {
            if (sharedMesh == null) return new List<float[]>();
            if (facesOf != sharedMesh.vertices) {
                facesOf = sharedMesh.vertices;
                faces = new List<float[]>();
                Vector3 p = transform.position;
                int[] t = sharedMesh.triangles;
                for (int i = 0; i + 2 < t.Length; i += 3) {
                    Vector3 a = facesOf[t[i]], b = facesOf[t[i + 1]], c = facesOf[t[i + 2]];
                    float minX = Math.Min(a.x, Math.Min(b.x, c.x)) + p.x, maxX = Math.Max(a.x, Math.Max(b.x, c.x)) + p.x;
                    float minY = Math.Min(a.y, Math.Min(b.y, c.y)) + p.y, maxY = Math.Max(a.y, Math.Max(b.y, c.y)) + p.y;
                    float minZ = Math.Min(a.z, Math.Min(b.z, c.z)) + p.z, maxZ = Math.Max(a.z, Math.Max(b.z, c.z)) + p.z;
                    if (maxX - minX < 1e-4f) faces.Add(new[] { 0, minX, minY, maxY, minZ, maxZ });
                    else if (maxY - minY < 1e-4f) faces.Add(new[] { 1, minY, minX, maxX, minZ, maxZ });
                }
            }
            return faces;
        }
    }

    public class BoxCollider : Collider {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    /// <summary>A box of its radius and height that moves axis by axis and stops at faces.</summary>
    public class CharacterController : Collider {
        public float radius = 0.5f;
        public float height = 2;
        public float stepOffset = 0.3f;
        private bool grounded;
        private const float Skin = 1e-4f;

        public bool isGrounded { get { return grounded; } }

        public void Move(Vector3 motion) {
            var faces = new List<float[]>();
            // Only mesh colliders block the move, whereas Unity's CharacterController is also
            // stopped by box colliders and other controllers.
            foreach (GameObject o in Host.objects) {
                MeshCollider mesh = o.GetComponent<MeshCollider>();
                if (mesh != null) faces.AddRange(mesh.Faces());
            }
            Vector3 p = transform.position;
            float dx = Sweep(faces, p, 0, motion.x);
            if (dx != motion.x) {
                // A ledge no higher than the step offset is climbed: up, across, back down.
                float up = Sweep(faces, p, 1, stepOffset);
                Vector3 lifted = new Vector3(p.x, p.y + up, p.z);
                float across = Sweep(faces, lifted, 0, motion.x);
                if (Math.Abs(across) > Math.Abs(dx) + Skin) {
                    lifted.x += across;
                    lifted.y += Sweep(faces, lifted, 1, -up);
                    p = lifted;
                    dx = 0;
                }
            }
            p.x += dx;
            float dy = Sweep(faces, p, 1, motion.y);
            p.y += dy;
            grounded = motion.y < 0 && dy > motion.y;
            p.z += motion.z;
            transform.position = p;
        }

        /// <summary>How far the box at p can go along one axis (0 = x, 1 = y) before a face it would cross.</summary>
        private float Sweep(List<float[]> faces, Vector3 p, int axis, float distance) {
            if (distance == 0) return 0;
            float half = axis == 0 ? radius : height / 2;
            float sideHalf = axis == 0 ? height / 2 : radius;
            float edge = (axis == 0 ? p.x : p.y) + Math.Sign(distance) * half;
            float side = axis == 0 ? p.y : p.x;
            foreach (float[] f in faces) {
                if (f[0] != axis || p.z < f[4] || p.z > f[5]) continue;
                if (f[3] <= side - sideHalf + Skin || f[2] >= side + sideHalf - Skin) continue;
                if (distance > 0 && edge <= f[1] + Skin && edge + distance > f[1]) distance = Math.Max(0, f[1] - edge);
                if (distance < 0 && edge >= f[1] - Skin && edge + distance < f[1]) distance = Math.Min(0, f[1] - edge);
            }
            return distance;
        }
    }

    public static class Physics {
        /// <summary>The nearest hit among the scene's colliders; one the ray starts inside is skipped.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (GameObject o in Host.objects) {
                foreach (Component c in o.components) {
                    float t = float.MaxValue;
                    Vector3 p = o.transform.position;
                    // The mesh is placed by the object's position alone, whereas Unity also
                    // applies the object's rotation and scale.
                    if (c is MeshCollider mesh && mesh.sharedMesh != null) {
                        Vector3[] v = mesh.sharedMesh.vertices;
                        int[] tri = mesh.sharedMesh.triangles;
                        for (int i = 0; i + 2 < tri.Length; i += 3) {
                            t = Math.Min(t, Triangle(ray, v[tri[i]] + p, v[tri[i + 1]] + p, v[tri[i + 2]] + p));
                        }
                    } else if (c is BoxCollider box) {
                        Vector3 min = p + box.center - box.size * 0.5f;
                        t = Box(ray, min, min + box.size);
                    } else if (c is CharacterController cc) {
                        // A controller is hit as an axis-aligned box here, where Unity tests its
                        // capsule.
                        Vector3 half = new Vector3(cc.radius, cc.height / 2, cc.radius);
                        t = Box(ray, p - half, p + half);
                    }
                    if (t < best) {
                        best = t;
                        hitInfo.point = ray.origin + ray.direction * t;
                        hitInfo.distance = t;
                        hitInfo.transform = o.transform;
                    }
                }
            }
            return best < float.MaxValue;
        }

        private static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        private static Vector3 Cross(Vector3 a, Vector3 b) {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        private static float Triangle(Ray ray, Vector3 a, Vector3 b, Vector3 c) {
            Vector3 e1 = b - a, e2 = c - a;
            Vector3 pv = Cross(ray.direction, e2);
            float det = Dot(e1, pv);
            // Either side of a triangle is hit, whereas Unity's raycasts by default miss the back
            // faces of mesh colliders.
            if (Math.Abs(det) < 1e-7f) return float.MaxValue;
            Vector3 s = ray.origin - a;
            float u = Dot(s, pv) / det;
            if (u < 0 || u > 1) return float.MaxValue;
            Vector3 q = Cross(s, e1);
            float v = Dot(ray.direction, q) / det;
            if (v < 0 || u + v > 1) return float.MaxValue;
            float t = Dot(e2, q) / det;
            return t > 1e-6f ? t : float.MaxValue;
        }

        private static float Box(Ray ray, Vector3 min, Vector3 max) {
            float near = float.MinValue, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++) {
                if (Math.Abs(d[i]) < 1e-9f) {
                    if (o[i] < lo[i] || o[i] > hi[i]) return float.MaxValue;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near > far || near < 0 ? float.MaxValue : near;
        }
    }
}
