// Stand-in for the Unity engine, a host that is not rebuilt here: the objects, components and
// transforms that the game's scripts use, with only the members that they call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject, or the object of a component, with its children and components into
        /// the scene; references inside the copy point into the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // The copy keeps the original's name, unlike Unity, which adds "(Clone)" to the copy's
            // name.
            var copy = ((original as GameObject) ?? ((Component)(object)original).gameObject).Clone(map);
            foreach (var c in map.Values.OfType<Component>())
            {
                for (var t = c.GetType(); t != null; t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var inCopy))
                            f.SetValue(c, inCopy);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }

        /// <summary>
        /// The object leaves the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is removed in this stub; destroying a component does nothing,
            // unlike Unity, which removes that component from its object.
            if (obj is GameObject go)
                Engine.doomed.Add(go);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        List<Component> components = new List<Component>();

        /// <summary>
        /// A new object joins the current scene; a UI object gets a RectTransform.
        /// </summary>
        public GameObject(string name, bool ui = false)
        {
            this.name = name;
            AddComponent(ui ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => AddComponent(new T());
        internal IEnumerable<Component> all => components;

        T AddComponent<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            var copy = (GameObject)MemberwiseClone();
            map[this] = copy;
            copy.components = components.Select(c => (Component)(map[c] = c.Copy())).ToList();
            Engine.objects.Add(copy);
            foreach (var child in transform.children)
                copy.transform.children.Add(child.gameObject.Clone(map).transform);
            return copy;
        }

        /// <summary>
        /// Matches the whole name exactly, unlike Unity, which also accepts a path with "/" through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that no object has gives null in this stub, unlike Unity, which throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        /// <summary>
        /// Runs the routine to its first yield at once; the engine goes on with it in later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, body = routine };
            Engine.Step(r);
            return r;
        }

        public void StopCoroutine(Coroutine routine) => Engine.Stop(routine);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    /// <summary>
    /// Position and rotation relative to the parent; the parent's scale is not applied.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                // Setting the parent keeps the local position and rotation, so the world pose
                // changes, unlike Unity, which keeps the world pose and recomputes the local
                // values.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Translate(Vector3 translation) => position = position + rotation * translation;
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        internal override Component Copy()
        {
            var copy = (Transform)base.Copy();
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform
    {
    }

    /// <summary>
    /// A box of the given size around the object's position.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    /// <summary>
    /// Keeps its state and the clips played; nothing is heard and no clip ends.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float pitch = 1;
        public float volume = 1;
        public bool isPlaying;
        public bool paused;
        public List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            isPlaying = true;
            paused = false;
            played.Add(clip);
        }

        public void PlayOneShot(AudioClip shot)
        {
            isPlaying = true;
            played.Add(shot);
        }

        public void Pause()
        {
            paused = true;
            isPlaying = false;
        }

        public void Stop() => isPlaying = paused = false;

        internal override Component Copy()
        {
            var copy = (AudioSource)base.Copy();
            copy.played = new List<AudioClip>();
            return copy;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class HideInInspector : System.Attribute
    {
    }
}
