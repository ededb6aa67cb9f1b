/*
 * Tests escena11 at levels 7, 9 and 21. They cover the intro panel's texts and rival count,
 * throttle and release, each level's win and lose endings, the clock running out, the coin reward
 * after a win, the extra-time trigger, a hard crash and the lower trigger. Correr leaves the race
 * running, and Carrera turns a step string into trigger entries made through Ordenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>escena11, levels 7, 9 and 21: the intro, driving, each level's endings and the coin tally of a win.</summary>
public class Escena11Tests : Juego
{
    /// <summary>Boots, loads escena11 at that level, and taps the intro panel away: the race runs.</summary>
    void Correr(int nivel)
    {
        // Boot and load, 70 frames for the intro panel, a tap to dismiss it, then 30 frames of
        // race.
        CargarTrasArranque("escena11", nivel);
        Ordenes("frames 70", "tap", "frames 30");
    }

    /// <summary>Steps such as "moneda:25" (25 coins), "bomba:2", "rival" (Rival02 arrives) or a trigger's name.</summary>
    void Carrera(string carrera)
    {
        // moneda:25 enters moneda1 to moneda25 tagged moneda; rival has Rival02 reach the finish
        // trigger; a bare name is entered once.
        foreach (string paso in carrera.Split(' '))
        {
            string[] p = paso.Split(':');
            if (p[0] == "rival") Ordenes("enter triggerLlegada - Rival02");
            else if (p.Length == 1) Ordenes("enter " + p[0]);
            else for (int i = 1; i <= int.Parse(p[1]); i++) Ordenes("enter " + p[0] + i + " " + p[0]);
        }
    }

    [Theory]
    [InlineData(7, "texto16", "texto01", 0)]
    [InlineData(9, "texto17", "texto21", 2)]
    [InlineData(21, "texto18", "texto21", 3)]
    public void ElPanelMuestraElObjetivoYElCocheCorreConElAcelerador(int nivel, string titulo, string objetivo, int rivales)
    {
        CargarTrasArranque("escena11", nivel);
        Ordenes("frames 70");
        Assert.True(Visible("baseMensajes"));
        Assert.Equal(typeof(d).GetField(titulo).GetValue(null), Texto("mensaje1").text);
        Assert.Equal(typeof(d).GetField(objetivo).GetValue(null), Texto("mensaje2").text);
        Assert.Equal(d.texto03, Texto("mensaje3").text);
        // Counts which of the three rival objects exist: none in level 7, two in level 9 and three
        // in level 21.
        Assert.Equal(rivales, new[] { "Rival01", "Rival02", "Rival03" }.Count(r => GameObject.Find(r) != null));
        string tiempo = Texto("textTime").text;
        Ordenes("tap", "hold GUIacelerador", "frames 150");
        Assert.False(Visible("baseMensajes"));
        Assert.True(int.Parse(Texto("textTime").text) < int.Parse(tiempo));
        Assert.True(Car11.miVelocidadRelativa > 10, "velocidad " + Car11.miVelocidadRelativa);
        Assert.True(SoundController11.gear >= 1);
        Ordenes("release", "frames 60");
        // After release the car must fall below a speed of 5.
        Assert.True(Car11.miVelocidadRelativa < 5);
    }

    /// <summary>
    /// Level 7 needs 25 coins, levels 9 and 21 need 40; a rival finishing first or a second bomb
    /// loses even with every coin, while one bomb in level 21 still wins.
    /// </summary>
    [Theory]
    [InlineData(7, "moneda:25 triggerLlegada", true)]
    [InlineData(7, "moneda:24 triggerLlegada", false)]
    [InlineData(9, "moneda:40 triggerLlegada", true)]
    [InlineData(9, "rival moneda:40 triggerLlegada", false)]
    [InlineData(9, "moneda:40 bomba:2", false)]
    [InlineData(21, "moneda:40 bomba:1 triggerLlegada", true)]
    [InlineData(21, "moneda:39 triggerLlegada", false)]
    [InlineData(21, "rival moneda:40 triggerLlegada", false)]
    public void CadaFinalGanaOPierdeYLuegoVaAPublicidad(int nivel, string carrera, bool gana)
    {
        Correr(nivel);
        Carrera(carrera);
        Ordenes("frames 62");
        Assert.True(Visible("baseMensajes"));
        Assert.Equal(gana ? d.texto04 : d.texto06, Texto("mensaje1").text);
        Assert.Equal(gana ? d.texto05 : d.texto07, Texto("mensaje3").text);
        Assert.Equal(gana ? '1' : '0', PlayerPrefs.GetString("hechos")[nivel]);
        // Car11 opens the lowest level not yet visible: level 2 on a first game.
        Assert.Equal(gana ? "-11" : "-10", PlayerPrefs.GetString("visibles").Substring(0, 3));
        // 1500 frames give the end panel and the coin tally time to finish before publicidad
        // loads.
        Ordenes("frames 1500");
        Assert.Contains("escena: publicidad", Motor.Avisos);
        // The nested condition gives the least coins that must be saved: 25 for a level 7 win, 40
        // for other wins, 24 for any loss; leftover seconds can only raise the total.
        Assert.True(PlayerPrefs.GetInt("monedasAcumulado") >= (gana ? nivel == 7 ? 25 : 40 : 24));
    }

    [Theory]
    [InlineData(7)]
    [InlineData(9)]
    [InlineData(21)]
    public void SiSeAcabaElTiempoPierdeConTexto08(int nivel)
    {
        Correr(nivel);
        // Every needed coin is collected first, so only the clock can cause the loss.
        Carrera(nivel == 7 ? "moneda:25" : "moneda:40");
        // The clock runs down, then the sound fades out for 2 s.
        for (int i = 0; i < 200 && Texto("textTime").text != "0"; i++) Ordenes("frames 30");
        Ordenes("frames 65");
        Assert.Equal(d.texto06, Texto("mensaje1").text);
        Assert.Equal(d.texto08, Texto("mensaje2").text);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[nivel]);
    }

    [Fact]
    public void AlGanarCadaMonedaDeMasValeDosYCadaSegundoSobranteUna()
    {
        Correr(7);
        Carrera("moneda:27");
        int segundos = int.Parse(Texto("textTime").text);
        Ordenes("enter triggerLlegada", "frames 1300");
        // Level 7 needs 25 coins, so with 27 the two extra count double and each remaining second
        // adds one: with 50 seconds left that is 25 + 4 + 50 = 79.
        Assert.Equal(25 + 2 * 2 + segundos, PlayerPrefs.GetInt("monedasAcumulado"));
    }

    [Fact]
    public void ElTriggerDeMasTiempoSuma40Segundos()
    {
        Correr(21);
        int antes = int.Parse(Texto("textTime").text);
        Ordenes("enter triggerMasTiempo1", "frames 31");
        // The 31 frames are expected to cost one displayed second, so the new reading is 40 above
        // the old one, minus one.
        Assert.Equal(antes + 40 - 1, int.Parse(Texto("textTime").text));
    }

    [Fact]
    public void UnGolpeFuerteSuenaPorElCrashControllerYPoneCamaraLenta()
    {
        Correr(9);
        // A hard hit at speed must play a crashHighSpeed clip, show a boing sprite and set the
        // time scale to 0.2.
        Ordenes("hold GUIacelerador", "frames 100", "hit 20", "frames 1");
        GameObject coche = GameObject.Find("Car");
        Assert.Contains(coche.transform.GetComponentsInChildren<AudioSource>(), a => a.ultimoDisparo != null && a.ultimoDisparo.name.StartsWith("crashHighSpeed"));
        Assert.True(GameObject.Find("boing1").renderer.enabled || GameObject.Find("boing2").renderer.enabled);
        Assert.Equal(0.2f, Time.timeScale);
    }

    [Fact]
    public void TriggerInferiorRecargaLaEscena()
    {
        Correr(7);
        Ordenes("enter triggerInferior", "frames 1");
        // Two loads of escena11 mean the first load plus the reload.
        Assert.Equal(2, Motor.Avisos.Count(a => a == "escena: escena11"));
    }
}
