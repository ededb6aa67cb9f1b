using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start for each test: the machine's language, fresh storage, and the scene loaded
/// through the start's scene table, then typed commands as the start reads them.
/// </summary>
public abstract class Juego
{
    protected readonly StringWriter salida = new StringWriter();

    protected void Arrancar(string escena, string idioma = "en_US.UTF-8", Action antes = null)
    {
        Environment.SetEnvironmentVariable("LC_ALL", idioma);
        Consola.Preparar(null, salida);
        antes?.Invoke();
        Motor.CargarEscena(escena);
    }

    /// <summary>Boots (texts, progress strings), then loads the scene (at that level) as the menus do.</summary>
    protected void CargarTrasArranque(string escena, int nivel = 0, Action antes = null, string idioma = "en_US.UTF-8")
    {
        Arrancar("inicio", idioma, antes);
        while (Motor.Escena == "inicio") Motor.UnFotograma();
        d.nivel = nivel;
        Motor.CargarEscena(escena);
    }

    /// <summary>The rivals' first two checkpoints, ahead and then to the side (the scene's own are not here).</summary>
    protected static void PuntosDeControl()
    {
        GameObject.Find("way01").transform.position = new Vector3(0, 0.5f, 100);
        GameObject.Find("way02").transform.position = new Vector3(100, 0.5f, 100);
    }

    /// <summary>A progress string (hechos, visibles) with levels 1..unos marked.</summary>
    protected static string Cadena(int unos) { return "-" + new string('1', unos) + new string('0', 35 - unos); }

    /// <summary>The car picks up n coins.</summary>
    protected void Monedas(int n) { for (int i = 0; i < n; i++) Ordenes("enter moneda" + i + " moneda"); }

    protected void Ordenes(params string[] lineas)
    {
        foreach (string linea in lineas) Assert.True(Consola.Ejecutar(linea, salida), linea);
    }

    protected string Mostrado()
    {
        StringWriter s = new StringWriter();
        Consola.Mostrar(s);
        return s.ToString();
    }

    protected static GUIText Texto(string nombre) { return GameObject.Find(nombre).guiText; }
    protected static bool Visible(string nombre) { GameObject go = GameObject.Find(nombre); return go != null && go.guiTexture.enabled; }
}
