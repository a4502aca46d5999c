// Stand-in for the Unity engine's object model (UnityEngine): objects, components, behaviours and the
// transform hierarchy, with only the members that the game's scripts call. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>
        /// Only a GameObject can be copied here; any other Object throws InvalidCastException,
        /// where Unity also copies a component with its object.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject copy = ((GameObject)original).Copy(null);
            copy.name += "(Clone)";
            return copy;
        }

        public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }

        public static T[] FindObjectsOfType<T>() where T : Object { return Engine.Active<T>(); }

        /// <summary>
        /// Shallow copy: references to objects in the original hierarchy stay on the originals,
        /// where Unity points them at the copies.
        /// </summary>
        internal Object Clone() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }
        public bool CompareTag(string value) { return tag == value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

        /// <summary>
        /// Matches the whole name only; Unity also takes a path with '/' separators here.
        /// </summary>
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
        /// <summary>
        /// A tag that matches nothing gives null here, while Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string value) { return gameObject.tag == value; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { owner = this, body = routine }); }
        public void StopAllCoroutines() { Engine.routines.ForEach(r => r.stopped |= r.owner == this); }
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, due = Engine.time + time }); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
                localScale = value == null ? s : Vector3.Scale(s, value.lossyScale.Reciprocal());
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
            set { localPosition = parent == null ? value : Vector3.Scale(parent.lossyScale.Reciprocal(), Quaternion.Inverse(parent.rotation) * (value - parent.position)); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Transform GetChild(int index) { return children[index]; }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string name in path.Split('/'))
                if ((found = found.children.FirstOrDefault(c => c.gameObject.name == name)) == null) return null;
            return found;
        }

        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 0) rotation = Quaternion.LookRotation(direction);
        }

        internal bool IsUnder(Transform other) { return parent != null && (parent == other || parent.IsUnder(other)); }
    }

    /// <summary>A box of 1 x 1 x 1 around its object's position, scaled by its lossyScale.</summary>
    public class Collider : Component
    {
        internal Vector3 min { get { return transform.position - 0.5f * transform.lossyScale.Abs(); } }
        internal Vector3 max { get { return transform.position + 0.5f * transform.lossyScale.Abs(); } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake, isPlaying;
        public float pitch = 1;
        /// <summary>
        /// isPlaying stays true until Stop, even for a clip that would have ended; in Unity it
        /// turns false when a non-looping clip finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// Ignores the name and returns nothing, where Unity's Play returns false for an unknown
        /// animation; isPlaying never turns false by itself here.
        /// </summary>
        public void Play(string animation) { isPlaying = true; }
    }

    public class MeshRenderer : Behaviour { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.SceneManagement { }
