/*
 * Holds the drivers shared by the escena22 and escena40 tests, followed by the escena22 tests.
 * Nivel seeds the level flags through the boot loader, Salida starts the run, and Final waits for
 * the end panel and then the change of scene. Tests call them in that order, with coin and trigger
 * commands in between. Every wait goes through Hasta's bounded polling, so a run that never ends
 * fails instead of hanging.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the tests of escena22 and escena40 share: a level started as the bought version's menu starts it.</summary>
public abstract class Juego22y40 : Juego
{
    /// <summary>Boots, then loads the scene at that level as the bought version's menu would, and waits for the intro panel.</summary>
    internal void Nivel(string escena, int nivel, int hechos, int visibles)
    {
        // The flags are written inside the loader's callback so they are in place when the scene
        // loads; nivel-1 done and nivel visible is the usual call.
        CargarTrasArranque(escena, nivel, () => { PlayerPrefs.SetString("hechos", Cadena(hechos)); PlayerPrefs.SetString("visibles", Cadena(visibles)); });
        PuntosDeControl();
        Ordenes("frames 60");
    }

    internal void Hasta(Func<bool> condicion, int maximo = 4000)
    {
        // Steps one frame at a time, up to maximo (4000 by default), and stops as soon as
        // condicion holds. The assert afterwards turns a timeout into a failure.
        for (int i = 0; i < maximo && !condicion(); i++) Ordenes("frames 1");
        Assert.True(condicion());
    }

    /// <summary>Waits for the ending: the panel it shows, then the scene it loads.</summary>
    internal void Final(string panel, string mensaje1, string mensaje2)
    {
        // The panel is read only once d.baseMensajes has reached 9.
        Hasta(() => d.baseMensajes >= 9);
        Assert.Equal(panel, GameObject.Find("baseMensajes").guiTexture.texture.name);
        Assert.True(Visible("baseMensajes"));
        Assert.Equal(mensaje1, Texto("mensaje1").text);
        // A disabled mensaje2 counts as null, so the win and bomb rows pass null and the time-out
        // rows pass "Time over".
        Assert.Equal(mensaje2, Texto("mensaje2").enabled ? Texto("mensaje2").text : null);
        // The scene name is captured first so the wait ends on any change; the assert then
        // requires that change to be publicidad.
        string escena = Motor.Escena;
        Hasta(() => Motor.Escena != escena);
        Assert.Equal("publicidad", Motor.Escena);
    }

    /// <summary>tap continues, the timer runs, holding the pedal drives the car.</summary>
    internal void Salida(string tiempo)
    {
        Ordenes("tap", "frames 40");
        // 40 frames after the tap the timer still shows its start value, and 35 frames later it
        // must have moved.
        Assert.Equal(tiempo, Texto("textTime").text);
        Ordenes("frames 35");
        Assert.NotEqual(tiempo, Texto("textTime").text);
        Ordenes("hold GUIacelerador", "frames 30");
        // 30 frames of pedal must give a forward speed above 1.
        Assert.True(GameObject.Find("Car").rigidbody.velocity.z > 1);
    }


}

/// <summary>escena22: level 15 (trial, 25 coins in 80 s) and level 28 (two rivals, 40 coins in 60 s).</summary>
public class Escena22Tests : Juego22y40
{
    [Fact]
    public void Nivel15_con_25_monedas_en_meta_gana_y_guarda()
    {
        Nivel("escena22", 15, 14, 15);
        Assert.Equal("TRIAL", Texto("mensaje1").text);
        Assert.Equal("Get 25 coins in 80 seconds", Texto("mensaje2").text);
        Salida("80");
        Monedas(25);
        Assert.Equal("25/25", Texto("textCoin").text);
        Ordenes("enter triggerLlegada");
        Final("texturaFinalB", "Very good!", null);
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[15]);
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[16]);
    }

    [Fact]
    public void Nivel28_rival_va_a_sus_puntos_y_40_monedas_en_meta_gana()
    {
        // With hechos built from 26, level 27 stays not done; only index 28 is checked after the
        // win.
        Nivel("escena22", 28, 26, 28);
        Assert.Equal("RACE BY SECTIONS", Texto("mensaje1").text);
        Assert.Equal("Cross the line first, get 40 coins", Texto("mensaje2").text);
        Transform rival = GameObject.Find("Rival01").transform;
        float antes = Vector3.Distance(rival.position, GameObject.Find("way01").transform.position);
        Salida("60");
        Assert.True(Vector3.Distance(rival.position, GameObject.Find("way01").transform.position) < antes - 10);
        // Once Rival01 reaches way01 it must head to way02, getting more than 5 units closer
        // within 30 frames.
        Ordenes("enter way01 - Rival01");
        antes = Vector3.Distance(rival.position, GameObject.Find("way02").transform.position);
        Ordenes("frames 30");
        Assert.True(Vector3.Distance(rival.position, GameObject.Find("way02").transform.position) < antes - 5);
        Monedas(40);
        Ordenes("enter triggerLlegada");
        Final("texturaFinalB", "Very good!", null);
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[28]);
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[29]);
    }

    [Fact]
    public void Choque_suena_por_el_CrashController_y_el_SoundController()
    {
        Nivel("escena22", 28, 26, 28);
        Salida("60");
        Ordenes("hit 20", "frames 1");
        Assert.Contains(GameObject.Find("Car").transform.GetComponentsInChildren<AudioSource>(), a => a.ultimoDisparo != null && a.ultimoDisparo.name.StartsWith("crashHighSpeed"));
        Assert.True(GameObject.Find("boing1").renderer.enabled || GameObject.Find("boing2").renderer.enabled);
    }

    /// <summary>The losing endings: too few coins, a rival first, a second bomb, and the clock running out.</summary>
    [Theory]
    [InlineData(15, 24, "", null)]
    [InlineData(15, 25, "tiempo", "Time over")]
    [InlineData(28, 40, "enter triggerLlegada - Rival01", null)]
    [InlineData(28, 40, "enter bomba1 bomba;enter bomba2 bomba", null)]
    [InlineData(28, 39, "", null)]
    [InlineData(28, 40, "tiempo", "Time over")]
    public void Finales_perdidos_muestran_el_panel_y_no_guardan(int nivel, int monedas, string ordenes, string mensaje2)
    {
        // 14 or 26 levels are done, matching each level's winning test. The start time passed to
        // Salida is 80 for level 15 and 60 for level 28.
        Nivel("escena22", nivel, nivel == 15 ? 14 : 26, nivel);
        Salida(nivel == 15 ? "80" : "60");
        Monedas(monedas);
        // Commands are split on ';' with empty and "tiempo" entries skipped, so the bomb row
        // enters bomba1 and then bomba2.
        foreach (string orden in ordenes.Split(';').Where(s => s != "" && s != "tiempo")) Ordenes(orden);
        // The car crosses the line except when the clock or the bombs must end the race. In
        // "tiempo" rows nothing is entered, and Final's wait lets the clock run out.
        if (ordenes != "tiempo" && !ordenes.Contains("bomba")) Ordenes("enter triggerLlegada");
        Final("texturaFinalM", "Sorry!", mensaje2);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[nivel]);
    }
}
