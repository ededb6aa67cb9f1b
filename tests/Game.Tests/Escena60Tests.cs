/*
 * Tests for escena60 that drive it from a booted start: progress strings are set up, commands are
 * typed, and the lose/win panel baseMensajes is polled for. They cover the win, and the loss by
 * coins, by the rival, or by the clock. They also check that the line and the rival's vay26 count
 * only at the right moment, and that Rival01 and Trafico01 steer toward moved waypoints. A rolled
 * traffic car must recover.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>escena60, levels 10 and 20 (1 lap, 40 coins) and 27 and 31 (3 laps, 80 coins): the race
/// by sections, against Rival01 (wayPoints60) and the traffic (wayPoints601-604).</summary>
public class Escena60Tests : Juego
{
    /// <summary>Boot with the levels before n done and 1..n visible, then load escena60 as the menu would.</summary>
    void Nivel(int n)
    {
        // A leading '-' makes index i stand for level i. For n = 3: hechos is "-11" followed by
        // thirty-three '0's, and visibles is "-111" followed by thirty-two '0's.
        string h = "-", v = "-";
        for (int i = 1; i <= 35; i++) { h += i < n ? "1" : "0"; v += i <= n ? "1" : "0"; }
        // The strings are written inside the callback, before the inicio scene runs.
        CargarTrasArranque("escena60", n, () => { PlayerPrefs.SetString("hechos", h); PlayerPrefs.SetString("visibles", v); });
        Ordenes("frames 60");
    }

    /// <summary>Each lap: the start line, then the five checkpoints in order (each adds 15 s).</summary>
    static string[] Vueltas(int n)
    {
        // Each lap adds six commands, so n = 3 gives 18.
        List<string> o = new List<string>();
        for (int v = 0; v < n; v++)
        {
            o.Add("enter triggerSalida");
            for (int i = 1; i <= 5; i++) o.Add("enter triggerMasTiempo0" + i);
        }
        return o.ToArray();
    }


    /// <summary>
    /// The loop is capped at 4000 frames, so a panel that never appears lets the later asserts fail
    /// instead of hanging.
    /// </summary>
    void HastaPanel() { for (int i = 0; i < 4000 && !Visible("baseMensajes"); i++) Ordenes("frames 1"); }

    [Theory]
    [InlineData(10, 1, "RACE BY SECTIONS, 1 LAP", "Cross the line first, get 40 coins", "25")]
    [InlineData(20, 1, "RACE BY SECTIONS, 1 LAP", "Cross the line first, get 40 coins", "25")]
    [InlineData(27, 3, "RACE BY SECTIONS, 3 LAPS", "Cross the line first, get 80 coins", "10")]
    [InlineData(31, 3, "RACE BY SECTIONS, 3 LAPS", "Cross the line first, get 80 coins", "10")]
    public void Nivel_objetivo_carrera_y_victoria_guardada(int n, int vueltas, string tipo, string objetivo, string tiempo)
    {
        Nivel(n);
        Assert.Equal(tipo, Texto("mensaje1").text);
        Assert.Equal(objetivo, Texto("mensaje2").text);
        Assert.Equal(tiempo, Texto("textTime").text);
        // The tap closes the intro. The 35 frames of throttle must both move the car and cost one
        // second on the clock.
        Ordenes("tap", "frames 40", "hold GUIacelerador", "frames 35", "release");
        Assert.False(Visible("baseMensajes"));
        Assert.True(GameObject.Find("Car").transform.position.z > 1);
        // A start of "25" must now read "24".
        Assert.Equal((int.Parse(tiempo) - 1).ToString(), Texto("textTime").text);
        Ordenes(Vueltas(vueltas));
        Assert.Equal("Lap " + vueltas + "/" + vueltas, Texto("salidaT").text);
        // Coins come after the laps but before the last crossing of the line, which ends the race.
        Monedas(vueltas == 1 ? 40 : 80);
        Ordenes("enter triggerSalida");
        HastaPanel();
        Assert.Equal("Very good!", Texto("mensaje1").text);
        Assert.Equal("texturaFinalB", GameObject.Find("baseMensajes").guiTexture.texture.name);
        // This index is level n, because of the leading '-'.
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[n]);
        // The next level becomes visible.
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[n + 1]);
        Assert.Equal(n + 1, d.nivel);
        // The scene switch is read from the console output that Juego collects in salida.
        Ordenes("frames 4000");
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    /// <summary>Short of coins at the line, the rival home first (one vay26 pass per lap, 30 s
    /// apart; a fall before vay26 takes back no lap), the clock at zero.</summary>
    [Theory]
    [InlineData(10, 1, 39, 0, false)]
    [InlineData(10, 1, 40, 1, false)]
    [InlineData(27, 3, 80, 3, false)]
    [InlineData(10, 0, 0, 0, true)]
    [InlineData(10, 1, 40, 1, false, true)]
    public void Derrotas(int n, int vueltas, int monedas, int vueltasRival, bool tiempo, bool rivalCae = false)
    {
        Nivel(n);
        Ordenes("tap", "frames 40");
        Ordenes(Vueltas(vueltas));
        Monedas(monedas);
        // The rival falls between vay25 and vay26. It keeps its laps, as the row with rivalCae
        // expects.
        if (rivalCae) Ordenes("enter vay25 - Rival01", "enter triggerInferior - Rival01");
        // The 930 frames put each pass far enough after the last one to count.
        for (int i = 0; i < vueltasRival; i++) Ordenes("frames 930", "enter vay26 - Rival01");
        // With tiempo set, no crossing happens and 800 frames let the clock run out. The row with
        // zero laps and zero coins goes this way.
        Ordenes(tiempo ? "frames 800" : "enter triggerSalida");
        HastaPanel();
        Assert.Equal("Sorry!", Texto("mensaje1").text);
        // "Time over" shows only for a loss by time.
        Assert.Equal(tiempo, Texto("mensaje2").enabled && Texto("mensaje2").text == "Time over");
        // Nothing is saved as done, and the level stays the same.
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[n]);
        Assert.Equal(n, d.nivel);
        Ordenes("frames 100");
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    /// <summary>The line ends the race only after every checkpoint of the last lap; the rival's
    /// lap counts only 30 s after the last one, so an early vay26 is no arrival.</summary>
    [Fact]
    public void Meta_pide_los_puntos_y_vuelta_del_rival_pide_30_s()
    {
        Nivel(10);
        // Crossing again after only checkpoint 01 must not end the race, so the panel stays
        // hidden.
        Ordenes("tap", "frames 40", "enter triggerSalida", "enter triggerMasTiempo01", "enter triggerSalida", "frames 120");
        Assert.Equal(1, d.juego);
        Assert.False(Visible("baseMensajes"));
        // A vay26 this soon after the start is not taken as an arrival.
        Ordenes("enter vay26 - Rival01");
        Assert.False(d.rivalLlego);
        // Checkpoints 02 to 05 finish the lap, so the next crossing wins.
        for (int i = 2; i <= 5; i++) Ordenes("enter triggerMasTiempo0" + i);
        Monedas(40);
        Ordenes("enter triggerSalida");
        HastaPanel();
        Assert.Equal("Very good!", Texto("mensaje1").text);
    }

    [Fact]
    public void Rivales_van_hacia_sus_puntos_y_el_choque_suena()
    {
        Nivel(10);
        Ordenes("tap", "frames 40");
        Transform rival = GameObject.Find("Rival01").transform, trafico = GameObject.Find("Trafico01").transform;
        // Both next targets are moved to a known point, so progress is measured as a distance that
        // shrinks.
        GameObject.Find("vay02").transform.position = new Vector3(0, 0, 100);
        GameObject.Find("way12").transform.position = new Vector3(0, 0, 100);
        // After these waypoints, the test expects Rival01 and Trafico01 to steer toward vay02 and
        // way12.
        Ordenes("enter vay01 - Rival01", "enter way11 - Trafico01");
        float antes = Vector3.Distance(rival.position, new Vector3(0, 0, 100)), antesTrafico = Vector3.Distance(trafico.position, new Vector3(0, 0, 100));
        Ordenes("hold GUIacelerador", "frames 60", "release", "hit 20");
        Assert.True(Vector3.Distance(rival.position, new Vector3(0, 0, 100)) < antes - 15);
        Assert.True(Vector3.Distance(trafico.position, new Vector3(0, 0, 100)) < antesTrafico - 15);
        Assert.Contains(GameObject.Find("Car").transform.GetComponentsInChildren<AudioSource>(),
            a => a.ultimoDisparo != null && a.ultimoDisparo.name.StartsWith("crashHighSpeed"));
    }

    [Fact]
    public void Trafico_volcado_vuelve_derecho_y_sigue_hacia_su_punto()
    {
        Nivel(10);
        Ordenes("tap", "frames 40");
        Transform trafico = GameObject.Find("Trafico01").transform;
        Vector3 way12 = GameObject.Find("way12").transform.position = new Vector3(0, 0, 100);
        Ordenes("enter way11 - Trafico01");
        // A 170° roll about z leaves the car nearly upside down.
        trafico.rotation = Quaternion.Euler(0, 0, 170);
        Ordenes("frames 1");
        float antes = Vector3.Distance(trafico.position, way12);
        Ordenes("frames 30");
        // The roll must be back within 80° of upright in either direction.
        Assert.True(trafico.localEulerAngles.z < 80 || trafico.localEulerAngles.z > 280);
        Assert.True(Vector3.Distance(trafico.position, way12) < antes - 10);
    }
}
