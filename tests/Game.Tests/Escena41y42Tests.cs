/*
 * Plays escena41 and escena42 lap races. Cargar writes the flags through the boot loader, commands
 * enter coins and start-line crossings, and the outcome is read from the panel texts, the saved
 * flags and the logged switch to publicidad. The first triggerSalida crossing after the tap starts
 * the race, and each later one closes a lap, so crossings must come in that order. Hasta polls in
 * 10-frame steps and asserts nothing, leaving the check to the assertions after it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// escena41, levels 32 (one lap, 60 coins) and 33 (two laps, 80 coins), 50 s each, and escena42,
/// levels 34 and 35 the same, 40 s each; a rival and bombs: reached as the bought version's menu
/// would, after the boot.
/// </summary>
public class Escena41y42Tests : Juego
{
    // Levels 1..n-2 done (1..31 at most) and 1..n visible: two or more open, so the boot opens nothing more.
    void Cargar(string escena, int nivel)
    {
        CargarTrasArranque(escena, nivel, () =>
        {
            // The ones run up to min(nivel-2, 31) and are padded to 35 characters after the '-'.
            // Level 32 gets 30 ones and level 35 gets 31.
            PlayerPrefs.SetString("hechos", "-" + new string('1', Math.Min(nivel - 2, 31)).PadRight(35, '0'));
            // '-' is followed by nivel ones and then zeros up to 35 characters, so for level 35
            // all 35 are ones.
            PlayerPrefs.SetString("visibles", "-" + new string('1', nivel) + new string('0', 35 - nivel));
        });
        Ordenes("frames 70");
    }

    /// <summary>
    /// Returns the commands instead of playing them. Each one enters the same trigger, and callers
    /// pass the array to Ordenes.
    /// </summary>
    static string[] Monedas(int n) { return Enumerable.Repeat("enter moneda moneda", n).ToArray(); }

    /// <summary>
    /// Makes at most 300 checks 10 frames apart, 3000 frames in all, and returns without asserting.
    /// </summary>
    void Hasta(Func<bool> listo) { for (int i = 0; i < 300 && !listo(); i++) Ordenes("frames 10"); }

    bool EnPublicidad() { return salida.ToString().Contains("escena: publicidad"); }

    [Theory]
    [InlineData("escena41", 32, 1, 60, 50, "RACE BY SECTIONS, 1 LAP", "Cross the line first, get 60 coins")]
    [InlineData("escena41", 33, 2, 80, 50, "RACE BY SECTIONS, 2 LAPS", "Cross the line first, get 80 coins")]
    [InlineData("escena42", 34, 1, 60, 40, "RACE BY SECTIONS, 1 LAP", "Cross the line first, get 60 coins")]
    [InlineData("escena42", 35, 2, 80, 40, "RACE BY SECTIONS, 2 LAPS", "Cross the line first, get 80 coins")]
    public void Nivel_se_gana_con_las_vueltas_y_las_monedas(string escena, int nivel, int vueltas, int monedas, int tiempo, string tipo, string meta)
    {
        Cargar(escena, nivel);
        Assert.Equal(tipo, Texto("mensaje1").text);
        Assert.Equal(meta, Texto("mensaje2").text);
        Assert.Equal(tiempo.ToString(), Texto("textTime").text);
        Ordenes("tap", "frames 40", "hold GUIacelerador", "frames 30");
        // 70 frames after the tap the clock must read one below its start: 49 on escena41 and 39
        // on escena42.
        Assert.Equal((tiempo - 1).ToString(), Texto("textTime").text);
        Assert.True(GameObject.Find("Car").transform.position.z > 1);
        // This first crossing starts the count. Each lap then collects its share of coins and
        // crosses again; level 33 does 40 coins, cross, 40 coins, cross, three crossings in all.
        Ordenes("enter triggerSalida");
        for (int v = 0; v < vueltas; v++) Ordenes(Monedas(monedas / vueltas).Append("enter triggerSalida").ToArray());
        Hasta(() => Texto("mensaje1").text == d.texto04);
        Assert.Equal("Level completed", Texto("mensaje3").text);
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[nivel]);
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[Math.Min(nivel + 1, 35)]); // Car42 always opens 35, the last
        Hasta(EnPublicidad);
        Assert.True(EnPublicidad());
    }

    // The rival's crossings count 30 s apart; it arrives on its last lap's crossing.
    [Theory]
    [InlineData("escena41", 32, 1, 60, "tiempo")]
    [InlineData("escena41", 32, 1, 60, "bombas")]
    [InlineData("escena41", 32, 1, 60, "rival")]
    [InlineData("escena41", 32, 1, 60, "pocas")]
    [InlineData("escena41", 33, 2, 80, "tiempo")]
    [InlineData("escena41", 33, 2, 80, "bombas")]
    [InlineData("escena41", 33, 2, 80, "rival")]
    [InlineData("escena41", 33, 2, 80, "pocas")]
    [InlineData("escena42", 34, 1, 60, "tiempo")]
    [InlineData("escena42", 34, 1, 60, "bombas")]
    [InlineData("escena42", 34, 1, 60, "rival")]
    [InlineData("escena42", 34, 1, 60, "pocas")]
    [InlineData("escena42", 35, 2, 80, "tiempo")]
    [InlineData("escena42", 35, 2, 80, "bombas")]
    [InlineData("escena42", 35, 2, 80, "rival")]
    [InlineData("escena42", 35, 2, 80, "pocas")]
    public void Nivel_se_pierde(string escena, int nivel, int vueltas, int monedas, string como)
    {
        Cargar(escena, nivel);
        Ordenes("tap", "frames 40", "enter triggerSalida");
        // Bomb ending: all coins are collected, then the same bomb trigger is entered twice, 5
        // frames apart.
        if (como == "bombas") Ordenes(Monedas(monedas).Concat(new[] { "enter bomba bomba", "frames 5", "enter bomba bomba" }).ToArray());
        if (como == "pocas" || como == "rival") Ordenes(Monedas(como == "pocas" ? monedas - 1 : monedas));
        // These are the car's crossings for every lap but the last.
        if (como == "pocas" || como == "rival") for (int v = 1; v < vueltas; v++) Ordenes("enter triggerSalida");
        // In the rival case Rival01 crosses once per lap, 950 frames apart, before the car's final
        // crossing.
        if (como == "rival") for (int v = 0; v < vueltas; v++) Ordenes("frames 950", "enter triggerSalida - Rival01");
        // The car's last crossing closes the race one coin short in the pocas case, and after
        // Rival01's last crossing in the rival case.
        if (como == "pocas" || como == "rival") Ordenes("enter triggerSalida");
        // In the tiempo case no command follows the start, so this wait is what lets the clock
        // reach zero.
        Hasta(() => Texto("mensaje1").text == d.texto06);
        Assert.Equal("Try again", Texto("mensaje3").text);
        // mensaje2 reads "Time over" only for the clock ending and a single space for every other
        // ending.
        Assert.Equal(como == "tiempo" ? "Time over" : " ", Texto("mensaje2").text);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[nivel]);
        Hasta(EnPublicidad);
        Assert.True(EnPublicidad());
    }

    [Theory]
    [InlineData("escena41", 32)]
    [InlineData("escena42", 34)]
    public void Rival_va_hacia_su_siguiente_punto(string escena, int nivel)
    {
        Cargar(escena, nivel);
        Ordenes("tap", "frames 40");
        // way02 is moved to a known point so Rival01's heading can be measured against it once it
        // reaches way01.
        Vector3 punto = new Vector3(0, 0.5f, 200);
        GameObject.Find("way02").transform.position = punto;
        Transform rival = GameObject.Find("Rival01").transform;
        Ordenes("enter way01 - Rival01");
        float antes = Vector3.Distance(rival.position, punto);
        Ordenes("frames 30");
        Assert.True(Vector3.Distance(rival.position, punto) < antes - 5);
    }

    [Theory]
    [InlineData("escena41", 32)]
    [InlineData("escena42", 34)]
    public void Choque_suena_por_el_CrashController(string escena, int nivel)
    {
        Cargar(escena, nivel);
        Ordenes("tap", "frames 40", "hold GUIacelerador", "frames 30", "hit 20", "frames 1");
        Assert.Contains(GameObject.Find("Car").GetComponentsInChildren(typeof(AudioSource)),
            a => ((AudioSource)a).ultimoDisparo?.name.StartsWith("crashHighSpeed") == true);
    }
}
