using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>escena51, levels 13 and 19 (bought version): a race by sections against rivals.</summary>
public class Escena51Tests : Juego
{
    /// <summary>Levels 1..unos set, the rest not, as the progress strings are saved.</summary>
    static string Cadena(int unos) { return "-" + new string('1', unos) + new string('0', 35 - unos); }

    /// <summary>Boot, then level n as the bought version's menu loads it; the intro panel slid in.</summary>
    void Nivel(int n, int hechos = -1, int visibles = -1, System.Action escena = null)
    {
        CargarTrasArranque("escena51", n, () =>
        {
            PlayerPrefs.SetString("hechos", Cadena(hechos < 0 ? n - 1 : hechos));
            PlayerPrefs.SetString("visibles", Cadena(visibles < 0 ? n : visibles));
        });
        escena?.Invoke();
        Ordenes("frames 60");
    }

    static void Monedas(int n) { for (int i = 0; i < n; i++) Consola.Entrar("moneda", "moneda", "Car"); }

    /// <summary>The laps of the level: each crossing of the start line is armed by way68.</summary>
    void Vueltas(int n)
    {
        Ordenes("enter triggerSalida");
        for (int i = 0; i < n; i++) Ordenes("enter way68", "enter triggerSalida");
    }

    /// <summary>The texture of the message panel when it is shown (texturaFinalB wins, texturaFinalM loses).</summary>
    static string Panel() { return Visible("baseMensajes") ? GameObject.Find("baseMensajes").guiTexture.texture.name : null; }

    /// <summary>Past the intro panel: the race runs.</summary>
    void Carrera() { Ordenes("tap", "frames 40"); }

    [Theory]
    [InlineData(13, 1, 40)]
    [InlineData(19, 2, 60)]
    public void GanaElNivel(int n, int vueltas, int monedas)
    {
        Nivel(n);
        string visibles = d.nivelesVisibles;
        Assert.Equal(n == 13 ? d.texto26 : d.texto27, Texto("mensaje1").text);
        Assert.Equal(n == 13 ? d.texto21 : d.texto24, Texto("mensaje2").text);
        Assert.Contains("mensaje3: " + d.texto03, Mostrado());
        Carrera();
        Assert.True(Visible("GUIacelerador"));
        Assert.Equal("10", Texto("textTime").text);
        Ordenes("hold GUIacelerador", "frames 45");
        Assert.True(int.Parse(Texto("textTime").text) < 10);
        Assert.True(GameObject.Find("Car").transform.position.z > 1f);
        Ordenes("release");
        Monedas(monedas);
        Assert.Equal(monedas + "/" + monedas, Texto("textCoin").text);
        Vueltas(vueltas);
        Ordenes("frames 100");
        Assert.Equal("texturaFinalB", Panel());
        Assert.Equal(d.texto04, Texto("mensaje1").text);
        Assert.Equal(d.texto05, Texto("mensaje3").text);
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[n]);
        int hueco = visibles.IndexOf('0');
        Assert.Equal(visibles.Remove(hueco, 1).Insert(hueco, "1"), PlayerPrefs.GetString("visibles"));
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[n + 1]);
        Ordenes("frames 600");
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    /// <summary>
    /// The other endings: too few coins at the finish, a rival over the line first (its way76,
    /// counted 30 s after its last lap), the timer running out. Each shows the lose panel, saves
    /// no progress and goes on to publicidad.
    /// </summary>
    [Theory]
    [InlineData(13, 1, 39, 0, false)]
    [InlineData(19, 2, 59, 0, false)]
    [InlineData(13, 1, 40, 1, false)]
    [InlineData(19, 2, 60, 2, false)]
    [InlineData(13, 1, 40, 0, true)]
    [InlineData(19, 2, 60, 0, true)]
    public void PierdeElNivel(int n, int vueltas, int monedas, int pasosRival, bool tiempo)
    {
        Nivel(n);
        Carrera();
        Monedas(monedas);
        if (tiempo) Ordenes("frames 280");
        else
        {
            // the first crossing of the line and the ten checkpoints in order add 130 s
            Ordenes("enter triggerSalida");
            for (int i = 1; i <= 10; i++) Ordenes("enter triggerMasTiempo" + i.ToString("00"));
            for (int i = 0; i < pasosRival; i++) Ordenes("frames 920", "enter way76 - Rival01");
            Assert.Equal(pasosRival > 0, d.rivalLlego);
            for (int i = 0; i < vueltas; i++) Ordenes("enter way68", "enter triggerSalida");
        }
        Ordenes("frames 100");
        Assert.Equal("texturaFinalM", Panel());
        Assert.Equal(d.texto06, Texto("mensaje1").text);
        Assert.Equal(tiempo, Texto("mensaje2").enabled);
        if (tiempo) Assert.Equal(d.texto08, Texto("mensaje2").text);
        Assert.Equal(Cadena(n - 1), PlayerPrefs.GetString("hechos"));
        Ordenes("frames 80");
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    /// <summary>actualizaCadena uncovers the first hidden level only while fewer than two visible levels are left undone.</summary>
    [Theory]
    [InlineData(14, "1")]
    [InlineData(15, "0")]
    public void GanarDescubreElSiguienteSoloSiQuedanPocos(int visibles, string descubre)
    {
        Nivel(13, 12, visibles);
        Carrera();
        Monedas(40);
        Vueltas(1);
        Ordenes("frames 100");
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[13]);
        Assert.Equal(Cadena(visibles).Substring(0, visibles + 1) + descubre, PlayerPrefs.GetString("visibles").Substring(0, visibles + 2));
    }

    /// <summary>Level 13 races two rivals (Rival03 leaves), level 19 three; each drives toward its checkpoint.</summary>
    [Theory]
    [InlineData(13, 2)]
    [InlineData(19, 3)]
    public void LosRivalesVanASusPuntos(int n, int rivales)
    {
        // the checkpoints each rival starts toward, 80 m down the track
        Nivel(n, escena: () => { for (int i = 1; i <= 3; i++) GameObject.Find("way0" + i).transform.position = new Vector3(3 * i, 0, 80); });
        Assert.Equal(rivales, Enumerable.Range(1, 3).Count(i => GameObject.Find("Rival0" + i) != null));
        GameObject rival = GameObject.Find("Rival01"), punto = GameObject.Find("way01");
        float antes = Vector3.Distance(rival.transform.position, punto.transform.position);
        Carrera();
        Ordenes("frames 60");
        Assert.True(Vector3.Distance(rival.transform.position, punto.transform.position) < antes - 5);
    }

    /// <summary>A head-on crash while racing sounds through CrashController51 and SoundController51.</summary>
    [Fact]
    public void ElChoqueSuena()
    {
        Nivel(13);
        Carrera();
        Ordenes("hold GUIacelerador", "frames 30", "hit 20");
        string[] choques = { "crashHighSpeedSound", "crashHighSpeedDanio" };
        Assert.Contains(GameObject.Find("Car").transform.GetComponentsInChildren<AudioSource>(), a => a.ultimoDisparo != null && choques.Contains(a.ultimoDisparo.name));
        Assert.True(GameObject.Find("boing1").renderer.enabled || GameObject.Find("boing2").renderer.enabled);
    }
}
