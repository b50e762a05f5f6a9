// Stand-in for the Unity engine; not Unity's code.
// Physics contacts and the ray, bodies, animation, sound, navigation and sprites.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    /// <summary>The ray treats it as a sphere of this radius around its object.</summary>
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        internal Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The nearest collider of an active object that the ray crosses, skipping one it starts inside.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            // Only CapsuleColliders are tested here, each as a sphere; Unity's Physics.Raycast
            // also hits the other collider types.
            foreach (var c in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<CapsuleCollider>())
            {
                Vector3 m = origin - c.transform.position;
                float b = Vector3.Dot(m, d), q = Vector3.Dot(m, m) - c.radius * c.radius, disc = b * b - q;
                if (q <= 0f || disc < 0f)
                {
                    continue;
                }
                float t = -b - System.MathF.Sqrt(disc);
                if (t >= 0f && t <= nearest)
                {
                    nearest = t;
                    hitInfo = new RaycastHit { collider = c, point = origin + d * t };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public float speed = 1f;

        public int GetInteger(string name)
        {
            return integers.GetValueOrDefault(name);
        }

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true after Play, since nothing here resets it; in Unity it turns
            // false when a non-looping clip ends.
            isPlaying = true;
        }
    }

    public class Sprite : Object
    {
    }

    public class CanvasRenderer
    {
        float alpha = 1f;

        public void SetAlpha(float value)
        {
            alpha = value;
        }

        public float GetAlpha()
        {
            return alpha;
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        float _fillAmount = 1f;
        public Color color;
        public Sprite sprite;
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        public float fillAmount
        {
            get => _fillAmount;
            set => _fillAmount = System.Math.Clamp(value, 0f, 1f);
        }

        /// <summary>Moves the renderer's alpha to alpha over duration seconds of scaled time.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            // ignoreTimeScale is ignored here; in Unity true makes the fade run on unscaled time.
            Host.Fade(canvasRenderer, alpha, duration);
        }
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
    }
}
