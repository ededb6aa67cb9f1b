/*
 * Plays escena40 level 16 through the shared Nivel, Salida and Final drivers. It checks Rival01's
 * checkpoint path, the crash sounds and four losing endings, as the escena22 tests do. Every run
 * starts with levels 1 to 15 done and 1 to 16 visible.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>escena40: level 16 (competition, two rivals, two hearts, 40 coins in 100 s).</summary>
public class Escena40Tests : Juego22y40
{
    [Fact]
    public void Nivel16_rival_va_a_sus_puntos_y_40_monedas_en_meta_gana()
    {
        Nivel("escena40", 16, 15, 16);
        Assert.Equal("COMPETITION", Texto("mensaje1").text);
        Assert.Equal("Cross the line first, get 40 coins", Texto("mensaje2").text);
        Transform rival = GameObject.Find("Rival01").transform;
        float antes = Vector3.Distance(rival.position, GameObject.Find("way01").transform.position);
        Salida("100");
        // By the end of Salida, Rival01 must have gained at least 10 units on way01.
        Assert.True(Vector3.Distance(rival.position, GameObject.Find("way01").transform.position) < antes - 10);
        Ordenes("enter way01 - Rival01");
        antes = Vector3.Distance(rival.position, GameObject.Find("way02").transform.position);
        Ordenes("frames 30");
        Assert.True(Vector3.Distance(rival.position, GameObject.Find("way02").transform.position) < antes - 5);
        Monedas(40);
        // The coin counter must read 40/40 before the car reaches the line.
        Assert.Equal("40/40", Texto("textCoin").text);
        Ordenes("enter triggerLlegada");
        Final("texturaFinalB", "Very good!", null);
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[16]);
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[17]);
    }

    [Fact]
    public void Choque_suena_por_el_CrashController_y_el_SoundController()
    {
        Nivel("escena40", 16, 15, 16);
        Salida("100");
        Ordenes("hit 20", "frames 1");
        Assert.Contains(GameObject.Find("Car").transform.GetComponentsInChildren<AudioSource>(), a => a.ultimoDisparo != null && a.ultimoDisparo.name.StartsWith("crashHighSpeed"));
        Assert.True(GameObject.Find("boing1").renderer.enabled || GameObject.Find("boing2").renderer.enabled);
    }

    /// <summary>The losing endings: a rival first, a second bomb, too few coins, and the clock running out.</summary>
    [Theory]
    [InlineData(40, "enter triggerLlegada - Rival01", null)]
    [InlineData(40, "enter bomba1 bomba;enter bomba2 bomba", null)]
    [InlineData(39, "", null)]
    [InlineData(40, "tiempo", "Time over")]
    public void Finales_perdidos_muestran_el_panel_y_no_guardan(int monedas, string ordenes, string mensaje2)
    {
        Nivel("escena40", 16, 15, 16);
        Salida("100");
        Monedas(monedas);
        // Commands are split on ';' with "" and "tiempo" skipped, so the bomb row enters both
        // bombs in turn.
        foreach (string orden in ordenes.Split(';').Where(s => s != "" && s != "tiempo")) Ordenes(orden);
        // The car crosses the line except in the time and bomb rows. The "tiempo" row relies on
        // Final's bounded wait for the 100 seconds to run out.
        if (ordenes != "tiempo" && !ordenes.Contains("bomba")) Ordenes("enter triggerLlegada");
        Final("texturaFinalM", "Sorry!", mensaje2);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[16]);
    }
}
