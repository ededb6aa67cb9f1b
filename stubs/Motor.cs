// Stand-in for Unity's engine (UnityEngine): the player loop, time, input, screen, application,
// device storage and web requests. Written for this project; Unity itself is not on these machines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// The player loop, as Unity runs it: a scene is loaded, its scripts get Awake and Main, then
    /// Start before their first frame; each frame runs FixedUpdate once per fixed step, Update, the
    /// coroutines, LateUpdate and OnGUI; destroyed objects go at the end of the frame, and so does a
    /// scene that LoadLevel asked for.
    /// </summary>
    public static class Motor
    {
        static List<GameObject> objetos = new List<GameObject>();
        static HashSet<string> nombres = new HashSet<string>();
        static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static List<MonoBehaviour> porDespertar = new List<MonoBehaviour>();
        static List<Coroutine> corrutinas = new List<Coroutine>();
        static List<Object> porDestruir = new List<Object>();
        static bool cargando;
        static GameObject suelo;
        internal static string escenaPedida;

        /// <summary>Builds the named scene's objects and scripts; false for a scene it doesn't know.</summary>
        public static Func<string, bool> Constructor = nombre => true;
        /// <summary>Scene loads, Quit, OpenURL and Save, as they happen.</summary>
        public static Action<string> AlAviso = texto => { };
        public static readonly List<string> Avisos = new List<string>();
        public static string Escena { get; private set; }
        public static bool Terminado { get; internal set; }
        public static int Fotograma { get; private set; }

        public static IEnumerable<GameObject> Objetos { get { return objetos.Where(o => !o.destruido).ToList(); } }

        internal static void Avisar(string texto) { Avisos.Add(texto); AlAviso(texto); }

        /// <summary>Fresh engine state: no scene, time at zero, no input, empty storage, the usual screen.</summary>
        public static void Reiniciar()
        {
            Descargar();
            Escena = null; escenaPedida = null; Terminado = false; Fotograma = 0;
            Avisos.Clear();
            Time.Reiniciar();
            Input.Reiniciar();
            Screen.width = 1280; Screen.height = 720;
            Application.targetFrameRate = 30;
            AudioListener.volume = 1f;
            PlayerPrefs.Reiniciar(null);
            Random.generador = new System.Random(1);
        }

        static void Descargar()
        {
            foreach (GameObject o in objetos) o.destruido = true;
            objetos.Clear(); nombres.Clear(); scripts.Clear(); porDespertar.Clear(); corrutinas.Clear(); porDestruir.Clear();
            suelo = null;
        }

        /// <summary>Loads the scene now: the old one goes, static fields stay.</summary>
        public static void CargarEscena(string nombre)
        {
            Descargar();
            Escena = nombre;
            escenaPedida = null;
            Avisar("escena: " + nombre);
            cargando = true;
            try
            {
                if (!Constructor(nombre)) Avisar("escena sin scripts: " + nombre);
            }
            finally { cargando = false; }
            Despertar();
        }

        internal static void Registrar(GameObject o) { objetos.Add(o); nombres.Add(o.name); }

        internal static GameObject Buscar(string nombre)
        {
            GameObject o = objetos.FirstOrDefault(x => !x.destruido && x.name == nombre && x.activeInHierarchy);
            if (o != null || nombres.Contains(nombre)) return o;
            return new GameObject(nombre);
        }

        /// <summary>The one flat ground at y = 0.</summary>
        internal static GameObject Suelo { get { return suelo ?? (suelo = new GameObject("suelo")); } }

        internal static void Nuevo(MonoBehaviour mb)
        {
            scripts.Add(mb);
            porDespertar.Add(mb);
            if (!cargando) Despertar();
        }

        static void Despertar()
        {
            while (porDespertar.Count > 0)
            {
                MonoBehaviour mb = porDespertar[0];
                porDespertar.RemoveAt(0);
                if (mb.despierto || mb.destruido) continue;
                mb.despierto = true;
                Llamar(mb, "Awake");
                Llamar(mb, "Main");
            }
        }

        internal static void Destruir(Object o)
        {
            if (o is object) porDestruir.Add(o);
        }

        static void Borrar(Object o)
        {
            if (o is GameObject go)
            {
                foreach (Transform hijo in go.transform.hijos.ToList()) Borrar(hijo.gameObject);
                foreach (Component c in go.componentes) c.destruido = true;
                if (go.transform.parent != null) go.transform.parent.hijos.Remove(go.transform);
                objetos.Remove(go);
            }
            else if (o is Component c)
            {
                c.gameObject.componentes.Remove(c);
            }
            o.destruido = true;
        }

        static bool Vivo(MonoBehaviour mb) { return !mb.destruido && mb.gameObject.activeInHierarchy; }

        /// <summary>Calls a script's method of that name that takes no argument, if it has one.</summary>
        internal static object Llamar(MonoBehaviour mb, string metodo)
        {
            MethodInfo m = Metodo(mb.GetType(), metodo, 0);
            return m == null ? null : m.Invoke(mb, null);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> metodos = new Dictionary<(Type, string, int), MethodInfo>();
        static MethodInfo Metodo(Type tipo, string nombre, int argumentos)
        {
            if (!metodos.TryGetValue((tipo, nombre, argumentos), out MethodInfo m))
            {
                for (Type t = tipo; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == nombre && x.GetParameters().Length == argumentos);
                metodos[(tipo, nombre, argumentos)] = m;
            }
            return m;
        }

        /// <summary>Sends a message with one argument to every script on the object and below it (a trigger or a collision).</summary>
        public static void Enviar(GameObject destino, string metodo, object argumento)
        {
            foreach (MonoBehaviour mb in destino.GetComponentsInChildren(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList())
            {
                MethodInfo m = Metodo(mb.GetType(), metodo, 1);
                if (m != null && !mb.destruido) m.Invoke(mb, new[] { argumento });
            }
        }

        static void Todos(string metodo, bool activos)
        {
            foreach (MonoBehaviour mb in scripts.ToList())
                if (Vivo(mb) && mb.iniciado && (mb.enabled || !activos) && !Terminado) Llamar(mb, metodo);
        }

        /// <summary>Runs one frame of 1/targetFrameRate seconds of scaled time.</summary>
        public static void UnFotograma()
        {
            if (Terminado) return;
            Fotograma++;
            Input.Preparar();
            Time.Avanzar();
            foreach (MonoBehaviour mb in scripts.ToList())
                if (Vivo(mb) && mb.enabled && !mb.iniciado)
                {
                    mb.iniciado = true;
                    if (Llamar(mb, "Start") is IEnumerator rutina) mb.StartCoroutine(rutina);
                }
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.tiempo + 1e-5 && Time.fixedDeltaTime > 0)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.enFijo = true;
                Todos("FixedUpdate", true);
                // Bodies only move by their velocity on each fixed step here, with no gravity,
                // forces or collisions, unlike Unity's physics step.
                foreach (GameObject o in objetos.ToList())
                    if (o.activeInHierarchy && o.componentes.OfType<Rigidbody>().FirstOrDefault() is Rigidbody rb)
                        o.transform.position = o.transform.position + rb.velocity * Time.fixedDeltaTime;
                Time.enFijo = false;
            }
            Todos("Update", true);
            // A coroutine stops here only when its owner is destroyed, while Unity also stops it
            // when the owner's object is deactivated.
            foreach (Coroutine c in corrutinas.ToList())
                if (!c.terminada && !c.dueno.destruido && c.Lista()) c.Paso();
            corrutinas.RemoveAll(c => c.terminada || c.dueno.destruido);
            Todos("LateUpdate", true);
            // OnGUI is called once a frame here, while Unity calls it at least twice a frame, for
            // layout and repaint, and again for each input event.
            Todos("OnGUI", true);
            foreach (Object o in porDestruir.ToList()) Borrar(o);
            porDestruir.Clear();
            if (escenaPedida != null && !Terminado) CargarEscena(escenaPedida);
        }

        public static void Fotogramas(int n) { for (int i = 0; i < n && !Terminado; i++) UnFotograma(); }

        internal static Coroutine Corrutina(MonoBehaviour dueno, IEnumerator rutina)
        {
            Coroutine c = new Coroutine(dueno, rutina);
            c.Paso();
            if (!c.terminada) corrutinas.Add(c);
            return c;
        }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour dueno;
        readonly Stack<IEnumerator> pila = new Stack<IEnumerator>();
        object espera;
        double desde;
        int fotograma;
        internal bool terminada;

        internal Coroutine(MonoBehaviour dueno, IEnumerator rutina) { this.dueno = dueno; pila.Push(rutina); }

        internal bool Lista()
        {
            if (espera is WaitForSeconds w) return Time.tiempo >= desde + w.segundos - 1e-5;
            if (espera is WWW web) return web.isDone;
            if (espera is Coroutine c) return c.terminada;
            return Motor.Fotograma > fotograma;
        }

        internal void Paso()
        {
            while (pila.Count > 0)
            {
                IEnumerator arriba = pila.Peek();
                if (!arriba.MoveNext()) { pila.Pop(); continue; }
                if (arriba.Current is IEnumerator sub) { pila.Push(sub); continue; }
                espera = arriba.Current;
                desde = Time.enFijo ? Time.fixedTime : Time.tiempo;
                fotograma = Motor.Fotograma;
                return;
            }
            terminada = true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float segundos;
        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    /// <summary>A real HTTP GET, made when the request is created; error is null when it answered well.</summary>
    public class WWW
    {
        public string error;
        public string text = "";
        public bool isDone = true;

        /// <summary>
        /// Blocks until the answer comes or ten seconds pass, so isDone is already true. Unity's
        /// WWW downloads in the background while isDone stays false.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                using (HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                using (HttpResponseMessage r = cliente.GetAsync(url).GetAwaiter().GetResult())
                {
                    text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.GetBaseException().Message; }
        }
    }

    /// <summary>Frame time, not the wall clock.</summary>
    public static class Time
    {
        // Kept in double, so that long runs add up without drift.
        internal static double tiempo, fixedTime;
        internal static float delta;
        internal static bool enFijo;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get { return (float)(enFijo ? fixedTime : tiempo); } }
        public static float deltaTime { get { return enFijo ? fixedDeltaTime : delta; } }

        internal static void Reiniciar() { tiempo = fixedTime = delta = 0; enFijo = false; timeScale = 1f; fixedDeltaTime = 0.02f; }
        internal static void Avanzar()
        {
            // Every frame here lasts exactly timeScale/targetFrameRate seconds, using 30 fps when
            // the rate is 0 or less; at 30 fps and a scale of 1 that is 1/30 s. Unity instead
            // measures the real frame time.
            delta = timeScale / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            tiempo += delta;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The device's input, set by the start's commands or a test for the next frame.</summary>
    public static class Input
    {
        static List<Touch> toques = new List<Touch>();
        static Vector2? toque, mantenido, soltado;
        static int mantenidoFotogramas;
        static KeyCode? tecla, teclaActual;
        public static Vector3 acceleration;

        public static int touchCount { get { return toques.Count; } }
        public static Touch GetTouch(int indice) { return toques[indice]; }
        /// <summary>
        /// Only one key can be held in a frame here, unlike Unity, where GetKey reports every held
        /// key.
        /// </summary>
        public static bool GetKey(KeyCode k) { return teclaActual == k; }

        /// <summary>A touch that ends in the next frame at that point.</summary>
        public static void Tocar(Vector2 punto) { toque = punto; }
        /// <summary>A touch kept on that point from the next frame on, until Soltar.</summary>
        public static void Mantener(Vector2 punto) { mantenido = punto; mantenidoFotogramas = 0; }
        public static void Soltar() { if (mantenido != null) soltado = mantenido; mantenido = null; }
        /// <summary>A key held for the next frame.</summary>
        public static void Pulsar(KeyCode k) { tecla = k; }

        internal static void Reiniciar()
        {
            toques.Clear(); toque = mantenido = soltado = null; tecla = teclaActual = null; acceleration = Vector3.zero;
        }

        internal static void Preparar()
        {
            toques.Clear();
            if (mantenido is Vector2 m)
                toques.Add(new Touch { position = m, phase = mantenidoFotogramas++ == 0 ? TouchPhase.Began : TouchPhase.Stationary });
            if (soltado is Vector2 s) toques.Add(new Touch { position = s, phase = TouchPhase.Ended });
            if (toque is Vector2 t) toques.Add(new Touch { position = t, phase = TouchPhase.Ended });
            toque = soltado = null;
            teclaActual = tecla;
            tecla = null;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static int sleepTimeout;
    }

    public enum SystemLanguage
    {
        English, Spanish, Russian, French, Portuguese, German, Japanese, Chinese, ChineseSimplified,
        ChineseTraditional, Italian, Indonesian
    }

    public static class Application
    {
        public static int targetFrameRate = 30;
        public static string loadedLevelName { get { return Motor.Escena; } }

        /// <summary>Follows the machine's language (LC_ALL, else LANG): es_ES gives Spanish; an unlisted one English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LC_ALL");
                if (string.IsNullOrEmpty(lang)) lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK")) return SystemLanguage.ChineseTraditional;
                switch (lang.Split('_', '.')[0])
                {
                    case "es": return SystemLanguage.Spanish;
                    case "ru": return SystemLanguage.Russian;
                    case "fr": return SystemLanguage.French;
                    case "pt": return SystemLanguage.Portuguese;
                    case "de": return SystemLanguage.German;
                    case "ja": return SystemLanguage.Japanese;
                    case "zh": return SystemLanguage.ChineseSimplified;
                    case "it": return SystemLanguage.Italian;
                    case "id": return SystemLanguage.Indonesian;
                    default: return SystemLanguage.English;
                }
            }
        }

        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadLevel(string nombre) { Motor.escenaPedida = nombre; }
        /// <summary>
        /// Unity's Quit closes the app; here it only marks the run as finished, so later message
        /// calls in this frame and all later frames are skipped.
        /// </summary>
        public static void Quit() { Motor.Avisar("Application.Quit"); Motor.Terminado = true; }
        public static void OpenURL(string url) { Motor.Avisar("Application.OpenURL: " + url); }
    }

    /// <summary>The device's storage, kept in a file that the start names.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> valores = new Dictionary<string, string>();
        static string archivo;

        /// <summary>Empty storage kept in that file (none: not kept), read back if it is there.</summary>
        public static void Reiniciar(string ruta)
        {
            archivo = ruta;
            valores = ruta != null && File.Exists(ruta)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(ruta))
                : new Dictionary<string, string>();
        }

        static string Leer(string clave, char tipo)
        {
            return valores.TryGetValue(clave, out string v) && v[0] == tipo ? v.Substring(2) : null;
        }

        public static void SetInt(string clave, int valor) { valores[clave] = "i:" + valor; }
        public static void SetFloat(string clave, float valor) { valores[clave] = "f:" + valor.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
        public static void SetString(string clave, string valor) { valores[clave] = "s:" + valor; }
        public static int GetInt(string clave) { string v = Leer(clave, 'i'); return v == null ? 0 : int.Parse(v); }
        public static float GetFloat(string clave) { string v = Leer(clave, 'f'); return v == null ? 0f : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
        public static string GetString(string clave) { return Leer(clave, 's') ?? ""; }

        public static void Save()
        {
            if (archivo != null) File.WriteAllText(archivo, JsonSerializer.Serialize(valores));
            Motor.Avisar("PlayerPrefs.Save");
        }
    }
}
