// Stand-in for the Unity engine, which no registry serves: its objects, components and messages,
// as far as the game's scripts and the player call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the whole tree with its components and field values into the scene and runs Awake
        /// on the copy at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (GameObject part in copy.Tree().ToList())
            {
                part.SendMessage("Awake");
            }
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            obj.transform.parent = null;
            foreach (GameObject part in obj.Tree())
            {
                part.destroyed = true;
                Engine.objects.Remove(part);
            }
            Engine.timers.RemoveAll(timer => timer.owner.gameObject.destroyed);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Active().SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only objects active in the hierarchy and not destroyed are found.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(go => go.name == name);
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            // A TextMesh draws through a renderer, which Unity adds with it.
            if (component is TextMesh)
            {
                AddComponent<Renderer>();
            }
            return component;
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on each script of the object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Send(behaviour, methodName, null);
            }
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { active = active };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Skip(1))
            {
                copy.components.Add(component.Clone(copy));
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Copy().transform.parent = copy.transform;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 forward => Vector3.From(System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitZ, rotation.value));

        /// <summary>
        /// A direct child of that name, active or not.
        /// </summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(child => child.gameObject.name == name);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Turns by Euler angles in degrees around the object's own axes, z first, then x, then y.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            float toRadians = MathF.PI / 180f;
            rotation.value *= System.Numerics.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians);
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Runs the method at once up to its first yield.
        /// </summary>
        public void StartCoroutine(string methodName, object value = null)
        {
            Engine.Step(this, (IEnumerator)Engine.Send(this, methodName, value));
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, time, () => Engine.Send(this, methodName, null));
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class Material : Object
    {
        public Color color = new Color(1f, 1f, 1f);

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }

        public void SetColor(string propertyName, Color value)
        {
            color = value;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        bool ownMaterial;

        /// <summary>
        /// The first use gives the renderer its own copy of the shared material.
        /// </summary>
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    sharedMaterial = new Material(sharedMaterial);
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
            set => sharedMaterial = value;
        }
    }

    public class Font : Object
    {
        public Material material;
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color color = new Color(1f, 1f, 1f);
    }

    public class AudioSource : Component
    {
        public bool ignoreListenerPause;
        /// <summary>
        /// Set by Play; the player's view lists the source and clears it.
        /// </summary>
        public bool played;

        public void Play()
        {
            played = true;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>
    /// The method that a state's clip calls on the object's scripts when it reaches that time.
    /// </summary>
    public class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    public class Animator : Component
    {
        public string state;
        public Dictionary<string, AnimationEvent> events = new Dictionary<string, AnimationEvent>();
        Engine.Timer pending;

        /// <summary>
        /// A new state drops the pending event of the previous one.
        /// </summary>
        public void Play(string stateName)
        {
            state = stateName;
            Engine.timers.Remove(pending);
            pending = null;
            if (events.TryGetValue(stateName, out AnimationEvent clipEvent))
            {
                pending = Engine.Schedule(this, clipEvent.time, () => gameObject.SendMessage(clipEvent.functionName));
            }
        }
    }
}
