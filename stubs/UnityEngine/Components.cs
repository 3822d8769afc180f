// Stands in for the Unity engine: the built-in components the game's objects carry (renderers, cameras, colliders,
// particles), headless: they keep their settings and a camera maps between screen and world as an orthographic one would.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] mats = new Material[1];
        public bool enabled { get; set; } = true;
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
        public Material[] sharedMaterials { get { return mats; } set { mats = value ?? new Material[0]; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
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

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public static Camera current { get { return main; } }
        public static Camera[] allCameras { get { return Array.ConvertAll(FindObjectsOfType(typeof(Camera)), o => (Camera)o); } }

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 1;
        public float fieldOfView { get; set; } = 60;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture { get; set; }
        public float aspect { get { return pixelHeight > 0 ? pixelWidth / pixelHeight : 1; } }
        public float pixelWidth { get { return Screen.width * rect.width; } }
        public float pixelHeight { get { return Screen.height * rect.height; } }
        public void Render() { }

        // orthographic mapping: the view is 2*orthographicSize high, centred on the camera
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Math.Max(pixelHeight, 1);
            Vector3 local = new Vector3((p.x - pixelWidth / 2) * unit, (p.y - pixelHeight / 2) * unit, p.z);
            return transform.TransformPoint(Vector3.Scale(local, Inverse(transform.lossyScale)));
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Vector3.Scale(transform.InverseTransformPoint(p), transform.lossyScale);
            float unit = 2 * orthographicSize / Math.Max(pixelHeight, 1);
            return new Vector3(local.x / unit + pixelWidth / 2, local.y / unit + pixelHeight / 2, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * pixelWidth, p.y * pixelHeight, p.z)); }
        public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / Math.Max(pixelWidth, 1), s.y / Math.Max(pixelHeight, 1), s.z); }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Math.Max(pixelWidth, 1), p.y / Math.Max(pixelHeight, 1), p.z); }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), transform.forward); }

        static Vector3 Inverse(Vector3 s) { return new Vector3(s.x != 0 ? 1 / s.x : 0, s.y != 0 ? 1 / s.y : 0, s.z != 0 ? 1 / s.z : 0); }
    }

    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1;
    }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 size { get { return extents * 2; } set { extents = value * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Contains(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
    }

    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
    }

    // what OnCollisionEnter receives; there is no physics simulation headless, so nothing sends it
    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        // hits the nearest active box collider along the ray
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (Object o in Object.FindObjectsOfType(typeof(BoxCollider)))
            {
                BoxCollider box = (BoxCollider)o;
                if (!box.enabled) continue;
                float d;
                if (Hit(ray, box.bounds, out d) && d <= best) { best = d; hitInfo = new RaycastHit { collider = box, distance = d, point = ray.GetPoint(d) }; }
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray, out hitInfo, maxDistance); }

        static bool Hit(Ray ray, Bounds b, out float distance)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
                if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
            }
            if (near > far || far < 0) return false;
            distance = Math.Max(near, 0);
            return true;
        }
    }

    public sealed class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public void Play() { playing = true; }
        public void Play(bool withChildren) { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (withChildren || p == this) p.playing = true; }
        public void Stop() { playing = false; }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (withChildren || p == this) p.playing = false; }
        public void Pause() { playing = false; }
        public void Clear() { }
        public void Simulate(float t) { }
    }
}
