// Stand-in for the engine's objects and components (not the engine): scene objects, components
// with their shortcuts, and messages found by name through reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None, HideAndDontSave = 61 }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        internal bool destroyed;
        internal virtual bool alive => !destroyed;

        public static implicit operator bool(Object o) => (object)o != null && o.alive;

        // Removed at the end of the frame once Time.time reaches now + t.
        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));
        public static void DestroyImmediate(Object obj) => obj.Remove();
        internal virtual void Remove() => destroyed = true;

        /// <summary>
        /// Only GameObjects can be cloned here and any other Object fails the cast, while Unity
        /// clones a component's GameObject and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) => ((GameObject)original).Clone();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            this.components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        public bool activeInHierarchy => alive && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Active objects only; "A/B" is a child B of an object A.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.Is(path, path.Length - 1));
        }

        bool Is(string[] path, int i) =>
            name == path[i] && (i == 0 || transform.parent != null && transform.parent.gameObject.Is(path, i - 1));

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            List<MonoBehaviour> before = Engine.Behaviours();
            activeSelf = value;
            if (!Engine.building) Debug.Log(name + (value ? " activated" : " deactivated"));
            List<MonoBehaviour> after = Engine.Behaviours();
            foreach (MonoBehaviour b in before.Except(after)) b.Send("OnDisable");
            foreach (MonoBehaviour b in after.Except(before)) b.Wake();
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
            Engine.constructing = true;
            Component c;
            try { c = (Component)Activator.CreateInstance(type); } finally { Engine.constructing = false; }
            c.gameObject = this;
            components.Add(c);
            if (!Engine.building && activeInHierarchy && c is MonoBehaviour b) b.Wake();
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Animation animation => GetComponent<Animation>();
        public GUIText guiText => GetComponent<GUIText>();

        public void SendMessage(string methodName, object value)
        {
            // A name no behaviour has is ignored silently here; Unity's SendMessage logs an error
            // when no receiver is found.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Send(methodName, value);
        }

        internal IEnumerable<GameObject> children => Engine.objects.Where(o => o.transform.parent == transform).ToList();

        internal override void Remove()
        {
            if (destroyed) return;
            foreach (GameObject child in children) child.Remove();
            if (activeInHierarchy)
                foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Send("OnDisable");
            destroyed = true;
            Engine.objects.Remove(this);
        }

        // A copy with copies of the components, not started.
        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                // A shallow copy: the copy's fields still point where the original's do, and
                // children are not copied; Unity copies the children too and points references
                // inside the clone at the copies.
                Component k = c.Copy();
                k.gameObject = copy;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(k);
            }
            if (copy.activeInHierarchy)
                foreach (MonoBehaviour b in copy.components.OfType<MonoBehaviour>()) b.Wake();
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool alive => !destroyed && gameObject.alive;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public GUIText guiText => GetComponent<GUIText>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal bool live => alive && enabled && gameObject.activeInHierarchy;

        // Runs the routine to its first yield at once; the frame loop resumes it.
        public void StartCoroutine_Auto(IEnumerator routine) => Engine.Step(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });

        public static void print(object message) => Debug.Log(message);

        internal void Wake()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            Send("OnEnable");
        }

        // A message, public or private, with its argument where it takes one. The engine ignores a
        // trigger message whose parameter is not a Collider.
        internal void Send(string methodName, object value = null)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            if (methodName.StartsWith("OnTrigger") && m.GetParameters() is [var p] && p.ParameterType != typeof(Collider))
            {
                Debug.Log("Script error: " + methodName + ": this message parameter has to be of type Collider; the message is ignored.");
                return;
            }
            // A method returning IEnumerator, such as a coroutine Start, is called and its result
            // dropped, so its body never runs; Unity runs such a Start as a coroutine.
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        public Vector3 eulerAngles => rotation.eulerAngles;

        // About the local axes.
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal Type type;
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    public class ExecuteInEditMode : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
