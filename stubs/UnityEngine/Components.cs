// Stand-in for the Unity engine: the built-in components the scripts use, with nothing drawn or
// heard (a sound writes a log line), plus the screen, the camera's rays and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public sealed class MeshRenderer : Behaviour
    {
    }

    public sealed class TrailRenderer : Behaviour
    {
    }

    public sealed class TextMesh : Component
    {
        public string text;
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() { PlayOneShot(clip); }

        public void PlayOneShot(AudioClip clip) { Debug.Log("AudioSource " + name + " plays " + clip.name); }
    }

    /// <summary>
    /// The clips are missing art: each name is a blank clip of one second, played from its state's
    /// time at its speed in game time.
    /// </summary>
    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        AnimationState m_playing;
        double m_start;
        double m_duration;

        public AnimationState this[string name]
        {
            get
            {
                if (!m_states.ContainsKey(name))
                {
                    m_states[name] = new AnimationState();
                }
                return m_states[name];
            }
        }

        public void Play(string animation)
        {
            if (!IsPlaying(animation))
            {
                m_playing = this[animation];
                m_start = Engine.s_time;
                // From the state's time to the clip's end, or back to its start at a negative speed;
                // the state then rewinds for the next play.
                m_duration = m_playing.speed > 0 ? (m_playing.length - m_playing.time) / m_playing.speed : m_playing.time / -m_playing.speed;
                m_playing.time = 0.0f;
            }
        }

        public bool IsPlaying(string name)
        {
            return m_playing == this[name] && Engine.s_time - m_start < m_duration;
        }
    }

    public sealed class AnimationState
    {
        public float speed = 1.0f;
        public float length = 1.0f;
        public float time;
    }

    public class Collider : Behaviour
    {
    }

    public sealed class SphereCollider : Collider
    {
        public float radius = 0.5f;

        // The distance along the ray to the sphere's surface, or -1 for a miss.
        internal float Hit(Ray ray)
        {
            Vector3 offset = ray.origin - transform.position;
            float along = Vector3.Dot(offset, ray.direction);
            float discriminant = along * along - Vector3.Dot(offset, offset) + radius * radius;
            if (discriminant < 0)
            {
                return -1.0f;
            }
            float root = (float)Math.Sqrt(discriminant);
            return -along - root >= 0 ? -along - root : -along + root;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        static readonly HashSet<Tuple<int, int>> s_ignoredLayers = new HashSet<Tuple<int, int>>();

        // There is no physics simulation: the pair is only recorded.
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            s_ignoredLayers.Add(Tuple.Create(layer1, layer2));
        }

        /// <summary>
        /// The nearest enabled collider of an active object within maxDistance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (SphereCollider collider in Engine.Active.SelectMany(o => o.GetComponents<SphereCollider>()))
            {
                float distance = collider.enabled ? collider.Hit(ray) : -1.0f;
                if (distance >= 0 && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = collider;
                }
            }
            return !(hitInfo.collider is null);
        }
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60.0f;

        // A perspective ray through a pixel, from the camera's world position and rotation.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float height = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            float width = height * Screen.width / Screen.height;
            Vector3 direction = new Vector3((position.x / Screen.width * 2 - 1) * width, (position.y / Screen.height * 2 - 1) * height, 1.0f);
            return new Ray(transform.position, transform.rotation * direction);
        }
    }

    public enum ScreenOrientation
    {
        AutoRotation,
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    // A phone held in landscape.
    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static ScreenOrientation orientation { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static int sleepTimeout { get; set; }
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) { Debug.Log("Gizmos.DrawLine " + from + " " + to); }
    }

    public static class GL
    {
        [DllImport("Plugin_20")]
        static extern void UnityRenderEvent(int eventID);

        // Unity hands the event to the native plug-in's UnityRenderEvent.
        public static void IssuePluginEvent(int eventID) { UnityRenderEvent(eventID); }
    }

    // There is no Java VM here to attach a thread to.
    public static class AndroidJNI
    {
        public static void AttachCurrentThread() { }

        public static void DetachCurrentThread() { }
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class RPC : Attribute
    {
    }
}
