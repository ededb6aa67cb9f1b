// The scene table: which of the game's scripts each scene holds, on which objects, and where the
// GUI elements that the player touches stand (transform.position in viewport units). Unity's
// scenes are not here; every other object a script looks for is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Escenas
{
    static readonly Assembly juego = typeof(d).Assembly;

    /// <summary>The game's script of that name, or null while it is not in the build.</summary>
    public static Type Tipo(string nombre) { return juego.GetType(nombre); }

    public static readonly Dictionary<string, Func<bool>> Tabla = new Dictionary<string, Func<bool>>
    {
        { "inicio", () => Simple("d", ("logo", 1.5f, 0.5f)) },
        // the free menus
        { "menuPrevio", () => Menu("menuPrevio", 8) },
        // the free menus, Indonesian and Portuguese
        { "menuIndonesia", () => Menu("menuIndonesia", 12) },
        { "zrate", () => Simple("rateit", ("GUIplaca", 0.5f, 0.55f), ("GUIplacaNO", 0.5f, 0.2f)) },
        { "publicidad", () => Simple("publicidad") },
        { "compraPre", () => Simple("compraPre", ("wifi", 0.5f, 0.7f), ("wifisi", 0.3f, 0.3f), ("wifino", 0.7f, 0.3f)) },
        // The bought version's menu and the store have no script in this code: they load empty.
        { "menu", () => false },
        { "compra", () => false },
        // levels 1 2 3 4
        { "escena10", () => Nivel("10", true, "wayPoints10") },
        // levels 5 11 17 22
        { "escena21", () => Nivel("21", false, "wayPoints21", "wayPoints21", "wayPoints21") },
        // levels 6 12 23 26
        { "escena31", () => Nivel("31", false, "wayPoints31", "wayPoints31", "wayPoints31") },
        // levels 7 9 21
        { "escena11", () => Nivel("11", false, "wayPoints11", "wayPoints11", "wayPoints11") },
        // levels 8
        { "escena30", () => Nivel("30", false, "wayPoints30") },
        // levels 10 20 27 31
        { "escena60", () => Nivel("60", false, "wayPoints60", "wayPoints60", "wayPoints60") && Trafico() },
        // levels 13 19
        { "escena51", () => Nivel("51", false, "wayPoints51", "wayPoints51", "wayPoints51") },
        // levels 14 24
        { "escena12", () => Nivel("12", false, "wayPoints12", "wayPoints12", "wayPoints12") },
        // levels 15 28
        { "escena22", () => Nivel("22", false, "wayPoints22") },
        // levels 16
        { "escena40", () => Nivel("40", false, "wayPoints40") },
        // levels 18 29
        { "escena32", () => Nivel("32", false, "wayPoints32", "wayPoints32", "wayPoints32") },
        // levels 25 30
        { "escena52", () => Nivel("52", false, "wayPoints52", "wayPoints52", "wayPoints52") },
        // levels 32 33
        { "escena41", () => Nivel("41", false, "wayPoints41") },
        // levels 34 35
        { "escena42", () => Nivel("42", false, "wayPoints42") },
    };

    /// <summary>Builds the scene; false when it holds no script of this build.</summary>
    public static bool Construir(string escena)
    {
        return Tabla.TryGetValue(escena, out Func<bool> construir) && construir();
    }

    /// <summary>A GUI element at that viewport position.</summary>
    public static GameObject Gui(string nombre, float x, float y)
    {
        GameObject go = new GameObject(nombre);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Puts the script on the object. Its public fields that a scene fills in get blank
    /// placeholders, unless the table names the object for them.
    /// </summary>
    public static Component Script(GameObject go, Type tipo, params (string campo, UnityEngine.Object objeto)[] nombrados)
    {
        Component script = go.AddComponent(tipo);
        foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            UnityEngine.Object valor = null;
            foreach (var n in nombrados) if (n.campo == campo.Name) valor = n.objeto;
            if (valor == null && campo.GetValue(script) != null) continue;
            Type t = campo.FieldType;
            if (valor == null)
            {
                if (t == typeof(AudioClip) || t == typeof(Texture) || t == typeof(Texture2D) || t == typeof(Material))
                    valor = (UnityEngine.Object)Activator.CreateInstance(t);
                else if (t == typeof(GameObject)) valor = new GameObject(campo.Name);
                else if (t == typeof(Transform)) valor = new GameObject(campo.Name).transform;
                else continue;
                valor.name = campo.Name;
            }
            campo.SetValue(script, valor);
        }
        return script;
    }

    static bool Simple(string script, params (string nombre, float x, float y)[] guis)
    {
        Type tipo = Tipo(script);
        if (tipo == null) return false;
        foreach (var g in guis) Gui(g.nombre, g.x, g.y);
        Script(new GameObject(script), tipo);
        return true;
    }

    /// <summary>escena60's traffic: a car on each loop, named as wayPoints601-604 look for it.</summary>
    static bool Trafico()
    {
        for (int i = 0; i < 4; i++)
        {
            GameObject coche = new GameObject("Trafico" + i + "1");
            coche.AddComponent<Rigidbody>();
            Script(coche, Tipo("wayPoints60" + (i + 1)));
        }
        return true;
    }

    /// <summary>
    /// A free menu: the buttons of the car screen (the full-version panel desbloqueo above the car)
    /// and of the level browser; the level buttons of the levels it offers on the browser's strip
    /// GUI3, scenario k's page at x = k, four levels a page; the car bodies under ESCENA3D, each
    /// with its mesh.
    /// </summary>
    static bool Menu(string script, int niveles)
    {
        if (!Simple(script, ("GUIcambioMenos", 0f, 0.45f), ("GUIcambioMas", 1f, 0.45f), ("irCoches", 0.5f, 0.35f),
            ("GUInextF", 0.3f, 0.02f), ("GUInext2", 0.65f, 0.02f), ("GUInext1", 1f, 0.02f),
            ("desbloqueo", 0.5f, 0.8f))) return false;
        Transform tira = Gui("GUI3", 0f, 0f).transform;
        for (int n = 1; n <= niveles; n++)
            Gui("GUInivel" + n.ToString("00"), (n - 1) / 4 + 0.12f + 0.2f * ((n - 1) % 4), 0.6f).transform.parent = tira;
        GameObject escena3D = new GameObject("ESCENA3D");
        for (int i = 1; i <= 3; i++)
        {
            GameObject carroceria = new GameObject("carroceria" + i);
            carroceria.transform.parent = escena3D.transform;
            carroceria.AddComponent<MeshRenderer>();
        }
        return true;
    }

    /// <summary>
    /// A level scene: the player's Car (Car, SoundController, Rigidbody, AudioSource, the wheels
    /// gizmoRueda0-3 with WheelColliders, the CrashController on a child), the camera following it,
    /// the rivals with their wayPoints scripts (Rival01 ...), the skid marks, the race controls and
    /// the HUD buttons; escena10 also has the wagon that follows the train.
    /// </summary>
    static bool Nivel(string n, bool tren, params string[] rivales)
    {
        Type car = Tipo("Car" + n);
        if (car == null) return false;
        GameObject coche = new GameObject("Car");
        coche.transform.position = new Vector3(0, 0.5f, 0);
        coche.AddComponent<Rigidbody>().mass = 1000;
        coche.AddComponent<AudioSource>();
        for (int i = 0; i < 4; i++)
        {
            GameObject rueda = new GameObject("gizmoRueda" + i);
            rueda.transform.parent = coche.transform;
            rueda.transform.localPosition = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, -0.1f, i < 2 ? 1.3f : -1.3f);
            rueda.AddComponent<WheelCollider>();
        }
        Script(coche, car);
        Script(coche, Tipo("SoundController" + n));
        if (Tipo("CrashController" + n) is Type choque)
        {
            GameObject cuerpo = new GameObject("carroceriaColision");
            cuerpo.transform.parent = coche.transform;
            Script(cuerpo, choque);
        }
        if (Tipo("SmoothFollow" + n) is Type camara)
            Script(new GameObject("Main Camera"), camara, ("target", coche.transform));
        for (int i = 0; i < rivales.Length; i++)
        {
            GameObject rival = new GameObject("Rival0" + (i + 1));
            rival.transform.position = new Vector3(3 * (i + 1), 0.5f, 0);
            rival.AddComponent<Rigidbody>();
            Script(rival, Tipo(rivales[i]));
        }
        GameObject huellas = new GameObject("Skidmarks");
        huellas.AddComponent<Skidmarks>();
        GameObject humo = new GameObject("humoHuellas");
        humo.transform.parent = huellas.transform;
        humo.AddComponent<ParticleEmitter>();
        Script(new GameObject("controles"), typeof(controlCarrera));
        Gui("GUIfreno", 0f, 0f);
        Gui("GUIacelerador", 1f, 0f);
        Gui("GUIreset", 0.2f, 0.75f);
        Gui("GUIcamara", 0.4f, 0.75f);
        Gui("GUImenu", 0.6f, 0.8f);
        if (tren)
        {
            new GameObject("tren").transform.position = new Vector3(-100, 0, 50);
            Script(new GameObject("vagon"), typeof(tren));
        }
        return true;
    }
}
