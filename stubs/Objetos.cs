// Stand-in for Unity's engine (UnityEngine): objects, transforms and components of a loaded scene.
// Written for this project from what the game's scripts call; Unity itself is not on these machines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string nombre;
        internal bool destruido;

        public virtual string name { get { return nombre; } set { nombre = value; } }

        public static void Destroy(Object o) { Motor.Destruir(o); }
        public static void DestroyObject(Object o) { Motor.Destruir(o); }

        public static Object Instantiate(Object original, Vector3 posicion, Quaternion rotacion)
        {
            GameObject go = original is Component c ? c.gameObject : (GameObject)original;
            GameObject copia = go.Copia(null);
            copia.transform.position = posicion;
            copia.transform.rotation = rotacion;
            if (original is Component) return copia.GetComponent(original.GetType());
            return copia;
        }

        public static Object FindObjectOfType(Type tipo)
        {
            foreach (GameObject go in Motor.Objetos)
                if (go.activeInHierarchy)
                    foreach (Component c in go.componentes)
                        if (tipo.IsInstanceOfType(c)) return c;
            return null;
        }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destruido; }
        public static bool operator ==(Object a, Object b)
        {
            bool na = a is null || a.destruido, nb = b is null || b.destruido;
            if (na || nb) return na && nb;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object obj && this == obj; }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives only the name, whereas Unity's ToString adds the type in parentheses after it.
        /// </summary>
        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        bool activo = true;

        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string nombre)
        {
            name = nombre;
            transform = new Transform();
            transform.gameObject = this;
            componentes.Add(transform);
            Motor.Registrar(this);
        }

        public GameObject() : this("New Game Object") { }

        public bool activeSelf { get { return activo; } }
        public bool activeInHierarchy { get { return activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts,
        /// which this stub never does.
        /// </summary>
        public void SetActive(bool valor) { activo = valor; }

        /// <summary>The active object of that name; a name the scene doesn't hold is a blank placeholder of the unwritten scene.</summary>
        public static GameObject Find(string nombre) { return Motor.Buscar(nombre); }

        public Component AddComponent(Type tipo)
        {
            Component c = (Component)Activator.CreateInstance(tipo);
            c.gameObject = this;
            componentes.Add(c);
            if (c is MonoBehaviour mb) Motor.Nuevo(mb);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type tipo)
        {
            Component c = componentes.FirstOrDefault(x => tipo.IsInstanceOfType(x));
            // An engine part is made blank on first use, asked for by GetComponent as by its shortcut (renderer, guiText ...).
            if (c == null && Array.IndexOf(partes, tipo) >= 0) c = AddComponent(tipo == typeof(Renderer) ? typeof(MeshRenderer) : tipo);
            // Unity's GetComponent gives null for a part the object lacks instead of adding one;
            // here a request for a Renderer adds a MeshRenderer.
            return c;
        }
        static readonly Type[] partes = { typeof(Renderer), typeof(GUIText), typeof(GUITexture), typeof(Collider), typeof(ParticleEmitter), typeof(Rigidbody), typeof(AudioSource) };
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component[] GetComponentsInChildren(Type tipo)
        {
            List<Component> lista = new List<Component>();
            Recoger(tipo, lista);
            return lista.ToArray();
        }

        void Recoger(Type tipo, List<Component> lista)
        {
            if (!activeInHierarchy) return;
            lista.AddRange(componentes.Where(c => tipo.IsInstanceOfType(c)));
            foreach (Transform hijo in transform.hijos) hijo.gameObject.Recoger(tipo, lista);
        }

        // Engine parts: the scene's own, or blank ones made on first use (GetComponent makes them).
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        internal GameObject Copia(Transform padre)
        {
            GameObject copia = new GameObject(padre == null ? name + "(Clone)" : name);
            copia.tag = tag;
            copia.activo = activo;
            copia.transform.parent = padre;
            copia.transform.localPosition = transform.localPosition;
            copia.transform.localRotation = transform.localRotation;
            foreach (Component c in componentes)
                if (!(c is Transform))
                {
                    Component nueva = c.Clonar();
                    nueva.gameObject = copia;
                    copia.componentes.Add(nueva);
                    if (nueva is MonoBehaviour mb) Motor.Nuevo(mb);
                }
            foreach (Transform hijo in transform.hijos.ToList()) hijo.gameObject.Copia(copia.transform);
            return copia;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Collider collider { get { return gameObject.collider; } }
        public GUIText guiText { get { return gameObject.guiText; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
        public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }

        public Component GetComponent(Type tipo) { return gameObject.GetComponent(tipo); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponentInChildren(Type tipo) { return gameObject.GetComponentsInChildren(tipo).FirstOrDefault(); }
        public Component[] GetComponentsInChildren(Type tipo) { return gameObject.GetComponentsInChildren(tipo); }
        public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }

        /// <summary>
        /// MemberwiseClone copies fields shallowly, so a cloned component that refers to objects of
        /// the original hierarchy still points at the originals, and lists or arrays in its fields
        /// are shared; Unity's Instantiate copies serialized fields and remaps references within
        /// the hierarchy to the copies.
        /// </summary>
        internal Component Clonar() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return padre; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (padre != null) padre.hijos.Remove(this);
                padre = value;
                if (padre != null) padre.hijos.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root { get { return padre == null ? this : padre.root; } }
        public int childCount { get { return hijos.Count; } }

        public Vector3 position
        {
            get { return padre == null ? localPosition : padre.position + padre.rotation * localPosition; }
            set { localPosition = padre == null ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position); }
        }

        public Quaternion rotation
        {
            get { return padre == null ? localRotation : padre.rotation * localRotation; }
            set { localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        /// <summary>The child of that name; one the scene table doesn't hold is a blank placeholder of the unwritten scene.</summary>
        public Transform Find(string nombre)
        {
            // Matches only direct children by whole name, so a slash path is taken as one name;
            // Unity's Find follows slash paths and returns null where nothing matches.
            Transform hijo = hijos.FirstOrDefault(h => h.name == nombre);
            if (hijo == null)
            {
                hijo = new GameObject(nombre).transform;
                hijo.parent = this;
                hijo.localPosition = Vector3.zero;
                hijo.localRotation = Quaternion.identity;
            }
            return hijo;
        }
        public Transform FindChild(string nombre) { return Find(nombre); }

        public void Rotate(Vector3 grados) { localRotation = localRotation * Quaternion.Euler(grados); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void LookAt(Transform objetivo) { rotation = Quaternion.LookRotation(objetivo.position - position); }
        public void LookAt(Vector3 punto) { rotation = Quaternion.LookRotation(punto - position); }
        public Vector3 TransformDirection(Vector3 v) { return rotation * v; }
        public Vector3 InverseTransformDirection(Vector3 v) { return Quaternion.Inverse(rotation) * v; }

        public IEnumerator GetEnumerator() { return hijos.ToList().GetEnumerator(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so changing it calls no OnEnable or OnDisable, unlike Unity's enabled
        /// property on scripts.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto, iniciado;

        public Coroutine StartCoroutine(IEnumerator rutina) { return Motor.Corrutina(this, rutina); }
        public Coroutine StartCoroutine_Auto(IEnumerator rutina) { return StartCoroutine(rutina); }
        public static void print(object mensaje) { Debug.Log(mensaje); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public static class Debug
    {
        /// <summary>
        /// Messages go only to standard error; Unity's Debug.Log writes to its own console and log.
        /// </summary>
        public static void Log(object mensaje) { Console.Error.WriteLine(mensaje); }
    }
}
