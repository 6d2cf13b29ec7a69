// Stand-in for the Unity engine's input, cameras and physics (UnityEngine): touches and the mouse
// fed by the example, Camera.ScreenPointToRay, and Physics.Raycast against box colliders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStub;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static bool mouseDown;
        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Only button 0 is ever reported, and only in a frame where SetFrame pressed it; Unity
        /// also tracks the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        /// <summary>Sets this frame's touches; a touch that begins also presses mouse button 0 when asked, as on a phone.</summary>
        public static void SetFrame(IEnumerable<Touch> frameTouches, bool pressMouse)
        {
            touches.Clear();
            touches.AddRange(frameTouches);
            mouseDown = pressMouse;
            if (touches.Count > 0) mousePosition = touches[0].position;
        }

        internal static void EndFrame() { touches.Clear(); mouseDown = false; }
        internal static void Clear() { EndFrame(); mousePosition = Vector3.zero; }
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public int cullingMask = -1;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>A perspective ray from the camera through a screen pixel.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float w = Engine.ScreenWidth, h = Engine.ScreenHeight;
            float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
            var local = new Vector3((pos.x / w * 2 - 1) * t * w / h, (pos.y / h * 2 - 1) * t, 1);
            // The ray starts at the camera's own position, where Unity's starts on the near
            // clipping plane; the camera's viewport rect is not used.
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider == null ? null : collider.transform;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

        /// <summary>Nearest box collider of an active object along the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (var go in Engine.All())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var box in go.GetComponents<BoxCollider>())
                {
                    if (!box.enabled) continue;
                    var t = box.transform;
                    var o = t.InverseTransformPoint(ray.origin);
                    var d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
                    var min = box.center - box.size / 2; var max = box.center + box.size / 2;
                    // A ray that starts inside a box hits it at its origin, since the slab test
                    // starts at 0, whereas Unity's raycast does not report a collider the ray
                    // starts in.
                    if (!Slab(o, d, min, max, out float k)) continue;
                    var p = t.TransformPoint(o + d * k);
                    float dist = Vector3.Distance(ray.origin, p);
                    if (dist <= best) { best = dist; hitInfo = new RaycastHit { point = p, distance = dist, collider = box }; }
                }
            }
            return hitInfo.collider != null;
        }

        static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tmin)
        {
            tmin = 0; float tmax = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8) { if (os[i] < mins[i] || os[i] > maxs[i]) return false; continue; }
                float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
                if (a > b) (a, b) = (b, a);
                tmin = Math.Max(tmin, a); tmax = Math.Min(tmax, b);
                if (tmin > tmax) return false;
            }
            return true;
        }
    }
}
