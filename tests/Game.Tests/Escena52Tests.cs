using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>escena52, levels 25 and 30 of the bought version (lap races), and the endings Car52 gives them.</summary>
public class Escena52Tests : Juego
{
    /// <summary>
    /// Boots, sets the level as the bought version's menu would and loads the scene (its intro
    /// comes in 120 frames), with the levels before it done but one, and it the last visible.
    /// </summary>
    void Carrera(int nivel)
    {
        CargarTrasArranque("escena52", nivel, () =>
        {
            PlayerPrefs.SetString("hechos", "-" + new string('1', nivel - 2).PadRight(35, '0'));
            PlayerPrefs.SetString("visibles", "-" + new string('1', nivel).PadRight(35, '0'));
        });
    }

    /// <summary>
    /// Typed commands, separated by ';'; "monedas N" enters N coins, "vueltas N" crosses the start
    /// line and the lap's last checkpoint (way68) N times: the next crossing closes the race.
    /// </summary>
    void Jugar(string ordenes)
    {
        foreach (string o in ordenes.Split(';'))
            if (o.StartsWith("monedas ")) Ordenes(Enumerable.Range(1, int.Parse(o.Substring(8))).Select(i => "enter moneda" + i + " moneda").ToArray());
            else if (o.StartsWith("vueltas ")) Ordenes(Enumerable.Repeat(new[] { "enter triggerSalida", "enter way68" }, int.Parse(o.Substring(8))).SelectMany(v => v).ToArray());
            else Ordenes(o);
    }

    static string Panel() { return GameObject.Find("baseMensajes").guiTexture.texture.name; }

    [Theory]
    [InlineData(25, "RACE BY SECTIONS, 1 LAP", "Cross the line first, get 40 coins", 40, 1)]
    [InlineData(30, "RACE BY SECTIONS, 2 LAPS", "Cross the line first, get 60 coins", 60, 2)]
    public void ElNivelSeJuegaYSeGanaConLasMonedasTrasLasVueltas(int nivel, string titulo, string objetivo, int monedas, int vueltas)
    {
        Carrera(nivel);
        Ordenes("frames 120");
        Assert.Equal(titulo, Texto("mensaje1").text);
        Assert.Equal(objetivo, Texto("mensaje2").text);
        Assert.True(Texto("mensaje1").enabled);
        Assert.Equal(nivel == 30, GameObject.Find("Rival03") != null);

        Ordenes("tap", "frames 70", "hold GUIacelerador", "frames 30", "release");
        Assert.False(Texto("mensaje1").enabled);
        Assert.True(int.Parse(Texto("textTime").text) < 10);
        Assert.True(GameObject.Find("Car").transform.position.z > 1);

        Jugar("monedas " + monedas + ";vueltas " + vueltas + ";enter triggerSalida;frames 110");
        Assert.Equal("Lap " + vueltas + "/" + vueltas, Texto("salidaT").text);
        Assert.Equal("texturaFinalB", Panel());
        Assert.Equal(d.texto04, Texto("mensaje1").text);
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[nivel]);
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[nivel + 1]);
        Assert.Equal(nivel + 1, d.nivel);

        Ordenes("frames 900");
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    [Theory]
    [InlineData(25, "monedas 39;vueltas 1;enter triggerSalida", false)]
    [InlineData(30, "monedas 59;vueltas 2;enter triggerSalida", false)]
    [InlineData(25, "enter triggerMasTiempo01;enter triggerMasTiempo02;frames 800;enter way76 - Rival01;monedas 40;vueltas 1;enter triggerSalida", false)]
    [InlineData(30, "monedas 60;vueltas 1;enter triggerSalida;frames 900", true)]
    public void FaltanMonedasOVueltasLlegaAntesUnRivalOSeAcabaElTiempoYSePierde(int nivel, string ordenes, bool tiempo)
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

    [Fact]
    public void LosRivalesVanHaciaSuPuntoDePaso()
    {
        Carrera(30);
        GameObject.Find("way01").transform.position = new Vector3(-200, 0.5f, 0);
        GameObject.Find("way02").transform.position = new Vector3(-200, 0.5f, 0);
        GameObject.Find("way03").transform.position = new Vector3(-200, 0.5f, 0);
        Ordenes("frames 120", "tap", "frames 90");
        foreach (string rival in new[] { "Rival01", "Rival02", "Rival03" })
            Assert.True(GameObject.Find(rival).transform.position.x < 0, rival);
    }

    [Fact]
    public void UnChoqueSuenaPorElCrashControllerYElSoundController()
    {
        Carrera(25);
        Ordenes("frames 120", "tap", "frames 40", "hit 20");
        SoundController52 sonido = GameObject.Find("Car").GetComponent<SoundController52>();
        Assert.Contains(GameObject.Find("Car").transform.GetComponentsInChildren<AudioSource>(),
            a => a.ultimoDisparo == sonido.crashHighSpeedSound || a.ultimoDisparo == sonido.crashHighSpeedDanio);
        Assert.True(GameObject.Find("boing1").renderer.enabled || GameObject.Find("boing2").renderer.enabled);
    }
}
