/*
 * Plays escena30 level 8 from flags written directly as strings. Typed commands drive the race,
 * and the outcome is read from the message panel, the saved flags, d.nivel and the logged output.
 * HastaPanel only waits for the end panel; the assertions after it decide each test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>escena30, level 8: cross the line first with 25 coins in 100 seconds.</summary>
public class Escena30Tests : Juego
{
    /// <summary>Boot with levels 1-7 done and 1-8 visible, then load escena30 as the menu would.</summary>
    void Nivel8()
    {
        CargarTrasArranque("escena30", 8, () =>
        {
            // Index 0 is '-' and index n is level n, so levels 1 to 7 are done and level 8 is not.
            PlayerPrefs.SetString("hechos", "-11111110000000000000000000000000000");
            // Levels 1 to 8 are visible, so a win must set index 9.
            PlayerPrefs.SetString("visibles", "-11111111000000000000000000000000000");
        });
        Ordenes("frames 60");
    }


    /// <summary>
    /// Steps up to 4000 single frames until baseMensajes shows. It asserts nothing, so a run that
    /// never ends fails on the panel checks.
    /// </summary>
    void HastaPanel() { for (int i = 0; i < 4000 && !Visible("baseMensajes"); i++) Ordenes("frames 1"); }

    [Fact]
    public void Nivel08_objetivo_carrera_y_victoria_guardada()
    {
        Nivel8();
        Assert.Equal("COMPETITION", Texto("mensaje1").text);
        Assert.Equal("Cross the line first, get 25 coins", Texto("mensaje2").text);
        Ordenes("tap", "frames 40");
        Assert.False(Visible("baseMensajes"));
        Assert.Equal("100", Texto("textTime").text);
        // Holding the pedal for 60 frames and then releasing must move the car past z 1 and take
        // the timer from 100 to 98.
        Ordenes("hold GUIacelerador", "frames 60", "release");
        Assert.True(GameObject.Find("Car").transform.position.z > 1);
        Assert.Equal("98", Texto("textTime").text);
        Monedas(25);
        Ordenes("enter triggerLlegada");
        HastaPanel();
        Assert.Equal("Very good!", Texto("mensaje1").text);
        Assert.Equal("texturaFinalB", GameObject.Find("baseMensajes").guiTexture.texture.name);
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[8]);
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[9]);
        // A win moves d.nivel to 9, while the losing theory expects it to stay at 8.
        Assert.Equal(9, d.nivel);
        Ordenes("frames 3000");
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    /// <summary>Each way the race ends without a win: short of coins at the line, the rival first,
    /// a bomb (it ends the run before the line), the clock at zero.</summary>
    [Theory]
    [InlineData(24, "enter triggerLlegada", false)]
    [InlineData(25, "enter triggerLlegada - Rival01|enter triggerLlegada", false)]
    [InlineData(25, "enter bomba1 bomba", false)]
    [InlineData(25, "frames 3000", true)]
    public void Nivel08_derrotas(int monedas, string ordenes, bool tiempo)
    {
        Nivel8();
        Ordenes("tap", "frames 40");
        Monedas(monedas);
        // '|' separates the commands; in the rival row Rival01 crosses first and then the car
        // does.
        Ordenes(ordenes.Split('|'));
        HastaPanel();
        Assert.Equal("Sorry!", Texto("mensaje1").text);
        Assert.Equal("texturaFinalM", GameObject.Find("baseMensajes").guiTexture.texture.name);
        // This is true only when mensaje2 is enabled and reads "Time over", which must match the
        // row's flag: only the "frames 3000" row expects it.
        Assert.Equal(tiempo, Texto("mensaje2").enabled && Texto("mensaje2").text == "Time over");
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[8]);
        Assert.Equal(8, d.nivel);
        Ordenes("frames 100");
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    [Fact]
    public void Choque_suena_por_CrashController_y_SoundController()
    {
        Nivel8();
        Ordenes("tap", "frames 40", "hold GUIacelerador", "frames 30", "release", "hit 20");
        Assert.Contains(GameObject.Find("Car").transform.GetComponentsInChildren<AudioSource>(),
            a => a.ultimoDisparo != null && a.ultimoDisparo.name.StartsWith("crashHighSpeed"));
        Assert.True(GameObject.Find("boing1").renderer.enabled || GameObject.Find("boing2").renderer.enabled);
    }

    [Fact]
    public void Rival_va_hacia_su_siguiente_punto()
    {
        Nivel8();
        Ordenes("tap", "frames 40");
        Transform rival = GameObject.Find("Rival01").transform;
        // way02 is moved to a known point before Rival01 reaches way01, so the rival must close
        // more than 15 units on it in 60 frames.
        GameObject.Find("way02").transform.position = new Vector3(0, 0, 100);
        Ordenes("enter way01 - Rival01");
        float antes = Vector3.Distance(rival.position, new Vector3(0, 0, 100));
        Ordenes("frames 60");
        Assert.True(Vector3.Distance(rival.position, new Vector3(0, 0, 100)) < antes - 15);
    }
}
