// Stand-in for the Unity engine; not Unity's code.
// Objects, game objects, components and the behaviours' coroutines, run by Host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Takes effect at the end of the frame, or after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Host.DestroyLater(obj, t);
        }

        /// <summary>
        /// Only a GameObject is accepted, so passing a Component throws an invalid cast in this
        /// stub; Unity accepts a Component and keeps its GameObject instead.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        /// <summary>Copies the object and its components' field values; awakes the copy if active.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(false);
            // Only the top object is copied. Its children are not, and object references in the
            // copied fields still point into the original's hierarchy, whereas Unity clones the
            // whole hierarchy and remaps references inside it to the clones.
            foreach (var source in original.components.Where(c => !(c is Transform)))
            {
                var made = copy.AddComponent(source.GetType());
                for (var t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    // Every instance field is copied, private and unserializable ones included,
                    // while Unity's clone carries over only what its serializer keeps.
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(made, f.GetValue(source));
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        // Unity's == and bool: a destroyed object counts as null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name, params System.Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            Host.objects.Add(this);
            foreach (var type in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
            {
                Host.Activated(this, value);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Public strings and arrays start empty, as Unity's serializer leaves them.</summary>
        internal Component AddComponent(System.Type type)
        {
            var c = (Component)System.Activator.CreateInstance(type);
            c.gameObject = this;
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(c) == null))
            {
                if (f.FieldType == typeof(string))
                {
                    f.SetValue(c, string.Empty);
                }
                else if (f.FieldType.IsArray)
                {
                    f.SetValue(c, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
            }
            components.Add(c);
            if (c is MonoBehaviour m)
            {
                Host.behaviours.Add(m);
                if (activeInHierarchy)
                {
                    Host.Wake(m);
                }
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>Calls the method, private or not, on every behaviour of this active object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!Host.Send(this, methodName, value))
            {
                System.Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name + "!");
            }
        }

        /// <summary>
        /// Only an exact name matches here; Unity also accepts a path such as "Parent/Child".
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        /// <summary>
        /// A tag that was never defined just gives an empty array in this stub, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (this is MonoBehaviour m && gameObject.activeInHierarchy)
                {
                    if (value)
                    {
                        Host.Wake(m);
                    }
                    else
                    {
                        Host.Disable(m);
                    }
                }
            }
        }

        internal bool isActiveAndEnabled => _enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.Run(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Host.Run(this, (IEnumerator)method.Invoke(this, value == null ? null : new[] { value }), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Host.Stop(this, methodName);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal long frame;
        internal double until;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 localEulerAngles
        {
            set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        /// <summary>A direct child by name, active or not.</summary>
        public Transform Find(string n)
        {
            // Unity's Transform.Find also accepts a path through several levels, which this stub
            // treats as one ordinary name.
            return children.FirstOrDefault(c => c.gameObject.name == n);
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d.magnitude > 0f)
            {
                rotation = Quaternion.LookRotation(d);
            }
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RequireComponent : System.Attribute
    {
        /// <summary>
        /// The attribute does nothing in this stub; Unity adds the required component when the
        /// script is added with AddComponent.
        /// </summary>
        public RequireComponent(System.Type type)
        {
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspector : System.Attribute
    {
    }
}
