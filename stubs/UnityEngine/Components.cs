// Stands in for the Unity engine: the built-in components the game's objects carry (renderers, cameras, colliders,
// particles), headless: they keep their settings, a camera maps between screen and world, and a ray hits the box
// colliders in the scene. There is no physics simulation.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] mats = new Material[1];
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        // as in the engine, a renderer always answers with a material of its own
        public Material material
        {
            get { if (mats.Length == 0) mats = new Material[1]; if (mats[0] == null) mats[0] = new Material(Shader.Find("Standard")); return mats[0]; }
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
        }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return mats; } set { mats = value ?? new Material[0]; } }
        // its one slot holds a material (a blank one), as the art's renderer holds one
        public Material[] sharedMaterials { get { if (mats.Length == 1) mats[0] = material; return mats; } set { mats = value ?? new Material[0]; } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        Mesh shared;
        // as in the engine, a filter always answers with a mesh of its own
        public Mesh mesh { get { if (shared == null) shared = new Mesh(); return shared; } set { shared = value; } }
        public Mesh sharedMesh { get { return shared; } set { shared = value; } }
    }

    // an orthographic camera of size 1 (as NGUI's UI camera is): the screen's height spans two world units
    public class Camera : Behaviour
    {
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
        public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
        public void Render() { }

        float unit { get { return 2f / Math.Max(pixelHeight, 1); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return transform.position + transform.rotation * new Vector3((p.x - pixelWidth / 2f) * unit, (p.y - pixelHeight / 2f) * unit, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(local.x / unit + pixelWidth / 2f, local.y / unit + pixelHeight / 2f, local.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), transform.rotation * new Vector3(0, 0, 1)); }
    }

    public sealed class Light : Behaviour { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }

    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public sealed class Rigidbody : Component
    {
        public void AddForce(Vector3 force, ForceMode mode) { }
    }

    // what OnCollisionEnter receives; with no physics simulation nothing sends it
    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    public struct Ray
    {
        internal readonly Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        // hits the nearest enabled box collider along the ray
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (Object o in Object.FindObjectsOfType(typeof(BoxCollider)))
            {
                BoxCollider box = (BoxCollider)o;
                float d;
                if (box.enabled && Hit(ray, box, out d) && d <= best) { best = d; hitInfo = new RaycastHit { collider = box }; }
            }
            return hitInfo.collider != null;
        }

        // slab test in the box's own space
        static bool Hit(Ray ray, BoxCollider box, out float distance)
        {
            Transform t = box.transform;
            Vector3 o = t.InverseTransformPoint(ray.origin), d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                float half = box.size[i] / 2;
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < -half || o[i] > half) return false; continue; }
                float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
            }
            if (near > far || far < 0) return false;
            distance = Math.Max(near, 0);
            return true;
        }
    }

    public sealed class ParticleSystem : Component
    {
        public void Clear() { }
    }
}
