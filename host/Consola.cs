// The device's side of the start: typed commands give the touches, keys, tilt, triggers and
// collisions that a player and Unity's physics would give, and run the frames.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Consola
{
    static readonly CultureInfo inv = CultureInfo.InvariantCulture;

    /// <summary>Fresh engine, storage kept in that file (none: not kept) and the scene table; no scene yet.</summary>
    public static void Preparar(string archivoPrefs, TextWriter salida)
    {
        Motor.Reiniciar();
        PlayerPrefs.Reiniciar(archivoPrefs);
        Motor.Constructor = Escenas.Construir;
        Motor.AlAviso = texto => salida.WriteLine(texto);
    }

    /// <summary>The GUI parts the object has (GetComponent would make them).</summary>
    static Component[] PartesGui(GameObject go)
    {
        return go.GetComponentsInChildren(typeof(GUIElement)).Where(c => c.gameObject == go).ToArray();
    }

    /// <summary>The centre of the GUI element's screen rectangle.</summary>
    public static Vector2 Centro(string nombre)
    {
        GameObject go = GameObject.Find(nombre);
        Component[] partes = PartesGui(go);
        Rect r = partes.OfType<GUITexture>().FirstOrDefault() is GUITexture t ? t.Rectangulo : go.guiText.Rectangulo;
        return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
    }

    /// <summary>Carries out one typed command; false when it isn't one.</summary>
    public static bool Ejecutar(string linea, TextWriter salida)
    {
        string[] p = linea.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return true;
        string arg(int i) => p.Length > i && p[i] != "-" ? p[i] : null;
        switch (p[0])
        {
            case "frames":
                Motor.Fotogramas(int.Parse(p[1]));
                break;
            case "show":
                Mostrar(salida);
                break;
            case "tap":
                Input.Tocar(arg(1) == null ? new Vector2(Screen.width / 2f, Screen.height / 2f) : Centro(p[1]));
                Motor.UnFotograma();
                break;
            case "hold":
                Input.Mantener(Centro(p[1]));
                Motor.UnFotograma();
                break;
            case "release":
                Input.Soltar();
                Motor.UnFotograma();
                break;
            case "key":
                Input.Pulsar((KeyCode)Enum.Parse(typeof(KeyCode), p[1]));
                Motor.UnFotograma();
                break;
            case "tilt":
                Input.acceleration = new Vector3(float.Parse(p[1], inv), 0, 0);
                break;
            case "enter":
                Entrar(p[1], arg(2), arg(3) ?? "Car");
                break;
            case "hit":
                Chocar(float.Parse(p[1], inv));
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>The scene's name, every enabled GUIText's text and every enabled GUITexture's name.</summary>
    public static void Mostrar(TextWriter salida)
    {
        salida.WriteLine("escena " + Motor.Escena);
        foreach (GameObject go in Motor.Objetos.Where(o => o.activeInHierarchy))
        {
            Component[] partes = PartesGui(go);
            if (partes.OfType<GUIText>().FirstOrDefault() is GUIText t && t.enabled && !string.IsNullOrWhiteSpace(t.text)) salida.WriteLine("  " + go.name + ": " + t.text.Replace("\n", " / "));
            if (partes.OfType<GUITexture>().FirstOrDefault() is GUITexture g && g.enabled) salida.WriteLine("  [" + go.name + "]");
        }
    }

    /// <summary>The object quien enters the trigger nombre (with that tag, if given).</summary>
    public static void Entrar(string nombre, string etiqueta, string quien)
    {
        GameObject disparador = GameObject.Find(nombre) ?? new GameObject(nombre);
        if (etiqueta != null) disparador.tag = etiqueta;
        Motor.Enviar(GameObject.Find(quien), "OnTriggerEnter", disparador.collider);
    }

    /// <summary>The car hits an obstacle head-on at that speed, and loses that much of its speed.</summary>
    public static void Chocar(float velocidad)
    {
        GameObject coche = GameObject.Find("Car");
        Vector3 adelante = coche.transform.forward;
        Rigidbody rb = coche.rigidbody;
        float perdida = Mathf.Clamp(Vector3.Dot(rb.velocity, adelante), 0, velocidad);
        rb.velocity = rb.velocity - adelante * perdida;
        Collision choque = new Collision
        {
            relativeVelocity = -adelante * velocidad,
            gameObject = GameObject.Find("obstaculo"),
            contacts = new[] { new ContactPoint { normal = adelante } },
        };
        Motor.Enviar(coche, "OnCollisionEnter", choque);
    }
}
