using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the tests of escena32 and escena52 share: a level as the bought version's menu loads it, and its endings.</summary>
public abstract class Juego32y52 : Juego
{
    /// <summary>The scene the tests load.</summary>
    protected abstract string Escena { get; }

    /// <summary>
    /// Boots, sets the level as the bought version's menu would and loads the scene (its intro
    /// comes in 120 frames), with the levels before it done but one, and it the last visible.
    /// </summary>
    internal void Carrera(int nivel)
    {
        CargarTrasArranque(Escena, nivel, () =>
        {
            PlayerPrefs.SetString("hechos", "-" + new string('1', nivel - 2).PadRight(35, '0'));
            PlayerPrefs.SetString("visibles", "-" + new string('1', nivel).PadRight(35, '0'));
        });
    }

    /// <summary>
    /// Typed commands, separated by ';'; "monedas N" enters N coins, "vueltas N" crosses the start
    /// line and the lap's last checkpoint (way68) N times: the next crossing closes the race.
    /// </summary>
    internal void Jugar(string ordenes)
    {
        foreach (string o in ordenes.Split(';'))
            if (o.StartsWith("monedas ")) Ordenes(Enumerable.Range(1, int.Parse(o.Substring(8))).Select(i => "enter moneda" + i + " moneda").ToArray());
            else if (o.StartsWith("vueltas ")) Ordenes(Enumerable.Repeat(new[] { "enter triggerSalida", "enter way68" }, int.Parse(o.Substring(8))).SelectMany(v => v).ToArray());
            else Ordenes(o);
    }

    internal static string Panel() { return GameObject.Find("baseMensajes").guiTexture.texture.name; }

    /// <summary>Loads the level and checks its intro panel.</summary>
    internal void Intro(int nivel, string titulo, string objetivo)
    {
        Carrera(nivel);
        Ordenes("frames 120");
        Assert.Equal(titulo, Texto("mensaje1").text);
        Assert.Equal(objetivo, Texto("mensaje2").text);
        Assert.True(Texto("mensaje1").enabled);
    }

    /// <summary>tap hides the panel, the timer runs down from under its start, the pedal drives the car.</summary>
    internal void Salida(int tiempo)
    {
        Ordenes("tap", "frames 70", "hold GUIacelerador", "frames 30", "release");
        Assert.False(Texto("mensaje1").enabled);
        Assert.True(int.Parse(Texto("textTime").text) < tiempo);
        Assert.True(GameObject.Find("Car").transform.position.z > 1);
    }

    /// <summary>The win panel, the level done, the next one open and loaded next; then publicidad.</summary>
    internal void Ganado(int nivel)
    {
        Assert.Equal("texturaFinalB", Panel());
        Assert.Equal(d.texto04, Texto("mensaje1").text);
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[nivel]);
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[nivel + 1]);
        Assert.Equal(nivel + 1, d.nivel);

        Ordenes("frames 900");
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    /// <summary>Plays the commands after the intro: the lose panel ("Time over" if tiempo), no progress saved, then publicidad.</summary>
    internal void Perdido(int nivel, string ordenes, bool tiempo)
    {
        Carrera(nivel);
        string hechos = PlayerPrefs.GetString("hechos");
        Jugar("frames 120;tap;frames 40;" + ordenes + ";frames 110");

        Assert.Equal("texturaFinalM", Panel());
        Assert.Equal(d.texto06, Texto("mensaje1").text);
        Assert.Equal(tiempo, Texto("mensaje2").enabled && Texto("mensaje2").text == d.texto08);
        Assert.Equal(hechos, PlayerPrefs.GetString("hechos"));
        Assert.Equal(nivel, d.nivel);
        Ordenes("frames 100");
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    /// <summary>With those checkpoints moved far to the left, the three rivals drive left.</summary>
    internal void Rivales(int nivel, params string[] puntos)
    {
        Carrera(nivel);
        foreach (string punto in puntos) GameObject.Find(punto).transform.position = new Vector3(-200, 0.5f, 0);
        Ordenes("frames 120", "tap", "frames 90");
        foreach (string rival in new[] { "Rival01", "Rival02", "Rival03" })
            Assert.True(GameObject.Find(rival).transform.position.x < 0, rival);
    }
}

/// <summary>escena32, levels 18 and 29 of the bought version, and the endings Car32 gives them.</summary>
public class Escena32Tests : Juego32y52
{
    protected override string Escena => "escena32";

    [Theory]
    [InlineData(18, "TRIAL", "Get 30 coins in 60 seconds", 30)]
    [InlineData(29, "RACE BY SECTIONS", "Cross the line first, get 60 coins", 60)]
    public void ElNivelSeJuegaYSeGanaConLasMonedasEnLaMeta(int nivel, string titulo, string objetivo, int monedas)
    {
        Intro(nivel, titulo, objetivo);
        Salida(60);
        Jugar("monedas " + monedas + ";enter triggerLlegada;frames 110");
        Ganado(nivel);
    }

    [Theory]
    [InlineData(18, "monedas 29;enter triggerLlegada", false)]
    [InlineData(29, "monedas 59;enter triggerLlegada", false)]
    [InlineData(29, "monedas 60;enter triggerLlegada - Rival01;frames 30;enter triggerLlegada", false)]
    [InlineData(29, "monedas 60;enter bomba1 bomba;frames 10;enter bomba2 bomba", false)]
    [InlineData(18, "monedas 30;frames 1800", true)]
    public void FaltanMonedasLlegaAntesUnRivalDosBombasOSeAcabaElTiempoYSePierde(int nivel, string ordenes, bool tiempo)
    {
        Perdido(nivel, ordenes, tiempo);
    }

    [Fact]
    public void LosRivalesVanHaciaSuPuntoDePaso()
    {
        Rivales(29, "way01");
    }

    [Fact]
    public void UnChoqueFuerteSuenaYPoneLaCamaraLenta()
    {
        Carrera(29);
        Ordenes("frames 120", "tap", "frames 40", "hold GUIacelerador", "frames 100", "hit 20", "frames 2");
        Assert.Equal("explosion", GameObject.Find("Car").audio.ultimoDisparo.name);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(Visible("mascaraMenuCL"));
    }
}
