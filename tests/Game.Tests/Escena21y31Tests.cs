/*
 * Plays escena21 and escena31 levels through the scripted command runner inherited from Juego.
 * Each test boots, seeds the done and visible level flags through the loader's callback, then
 * drives taps, pedal holds, coins and trigger entries frame by frame. Each level appears in
 * several theories, so its timer and coin target are repeated across data sets and must change
 * together. Endings are read from the message panel's texture and texts, from the hechos and
 * visibles strings indexed by level number, and from the engine's notices that publicidad loads
 * next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// escena21, levels 5 (time trial), 11, 17 (races) and 22 (race by sections), and escena31, the
/// same four on another track: levels 6 (time trial against Rival03), 12, 23 and 26.
/// </summary>
public class Escena21y31Tests : Juego
{
    /// <summary>Boots, sets the level as the bought menu would, loads the scene and waits for the intro panel.</summary>
    void Nivel(string escena, int nivel, int hechos, int visibles)
    {
        // The flags are written in the callback handed to the loader rather than after it returns,
        // so they are already in PlayerPrefs when the scene starts.
        CargarTrasArranque(escena, nivel, () =>
        {
            PlayerPrefs.SetString("hechos", Cadena(hechos));
            PlayerPrefs.SetString("visibles", Cadena(visibles));
        });
        PuntosDeControl();
        // These 60 frames are the wait for the intro panel, whose texts the tests assert straight
        // after.
        Ordenes("frames 60");
    }


    /// <summary>
    /// The winning tests expect this texture to be texturaFinalB, and the losing tests
    /// texturaFinalM.
    /// </summary>
    static string Panel() { return GameObject.Find("baseMensajes").guiTexture.texture.name; }

    [Theory]
    [InlineData("escena21", 5, "TRIAL", "Get 25 coins in 80 seconds", 80, 25)]
    [InlineData("escena21", 11, "COMPETITION", "Cross the line first, get 25 coins", 80, 25)]
    [InlineData("escena21", 17, "COMPETITION", "Cross the line first, get 40 coins", 150, 40)]
    [InlineData("escena21", 22, "RACE BY SECTIONS", "Cross the line first, get 40 coins", 60, 40)]
    [InlineData("escena31", 6, "TRIAL", "Cross the line first, get 30 coins", 80, 30)]
    [InlineData("escena31", 12, "COMPETITION", "Cross the line first, get 30 coins", 75, 30)]
    [InlineData("escena31", 23, "COMPETITION", "Cross the line first, get 50 coins", 150, 50)]
    [InlineData("escena31", 26, "RACE BY SECTIONS", "Cross the line first, get 50 coins", 70, 50)]
    public void ElNivelSeJuegaYSeGanaConSusMonedasEnLaMeta(string escena, int nivel, string titulo, string meta, int tiempo, int monedas)
    {
        // hechos is built from nivel-1 and visibles from nivel, so the level is open but not done.
        // For level 5 that is 4 and 5, and a win must then set hechos[5] and visibles[6].
        Nivel(escena, nivel, nivel - 1, nivel);
        Assert.Equal(titulo, Texto("mensaje1").text);
        Assert.Equal(meta, Texto("mensaje2").text);
        // Before the tap the timer shows the full limit. After 40 frames of waiting and 60 of
        // pedal it must read below it, for example under 80 on level 5.
        Assert.Equal(tiempo.ToString(), Texto("textTime").text);
        Ordenes("tap", "frames 40", "hold GUIacelerador", "frames 60");
        Assert.True(Visible("GUIacelerador"));
        Assert.True(int.Parse(Texto("textTime").text) < tiempo);
        Assert.True(GameObject.Find("Car").rigidbody.velocity.z > 3);
        // This is exactly the target count; the next theory uses one fewer coin and must lose.
        Monedas(monedas);
        Ordenes("enter triggerLlegada", "frames 100");
        Assert.Equal("texturaFinalB", Panel());
        Assert.Equal("Very good!", Texto("mensaje1").text);
        // The strings are indexed by the level number itself, so hechos[nivel] is this level and
        // visibles[nivel + 1] is the next one.
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[nivel]);
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[nivel + 1]);
        // 2000 frames are allowed before the publicidad notice is checked; the losing tests check
        // after only 90.
        Ordenes("frames 2000");
        Assert.Contains("escena: publicidad", Motor.Avisos);
    }

    [Theory]
    [InlineData("escena21", 5, 24)]
    [InlineData("escena21", 11, 24)]
    [InlineData("escena21", 17, 39)]
    [InlineData("escena21", 22, 39)]
    [InlineData("escena31", 6, 29)]
    [InlineData("escena31", 12, 29)]
    [InlineData("escena31", 23, 49)]
    [InlineData("escena31", 26, 49)]
    public void UnaMonedaDeMenosEnLaMetaPierde(string escena, int nivel, int monedas)
    {
        Nivel(escena, nivel, nivel - 1, nivel);
        Ordenes("tap", "frames 40");
        Monedas(monedas);
        // Only the coin count differs from the winning run: 24 of 25 on level 5 or 39 of 40 on
        // level 17 must turn the panel to texturaFinalM.
        Ordenes("enter triggerLlegada", "frames 100");
        Assert.Equal("texturaFinalM", Panel());
        Assert.Equal("Sorry!", Texto("mensaje1").text);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[nivel]);
        Ordenes("frames 90");
        Assert.Contains("escena: publicidad", Motor.Avisos);
    }

    [Theory]
    [InlineData("escena21", 5, 80, 25)]
    [InlineData("escena21", 11, 80, 25)]
    [InlineData("escena21", 17, 150, 40)]
    [InlineData("escena21", 22, 60, 40)]
    [InlineData("escena31", 6, 80, 30)]
    [InlineData("escena31", 12, 75, 30)]
    [InlineData("escena31", 23, 150, 50)]
    [InlineData("escena31", 26, 70, 50)]
    public void ElTiempoAgotadoPierdeAunqueHayaMonedas(string escena, int nivel, int tiempo, int monedas)
    {
        Nivel(escena, nivel, nivel - 1, nivel);
        Ordenes("tap", "frames 40");
        // Every coin is collected but the finish is never entered, so only the clock can end the
        // run.
        Monedas(monedas);
        // The wait is tiempo × 29 frames, which is 2320 frames for level 5's 80.
        Ordenes("frames " + tiempo * 29);
        // After that it steps single frames until d.baseMensajes reaches 9. The cap of 300 means a
        // run that never ends fails at the assertions instead of looping.
        for (int i = 0; i < 300 && d.baseMensajes < 9; i++) Ordenes("frames 1");
        Ordenes("frames 1");
        Assert.Equal("texturaFinalM", Panel());
        Assert.Equal("Time over", Texto("mensaje2").text);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[nivel]);
        Ordenes("frames 90");
        Assert.Contains("escena: publicidad", Motor.Avisos);
    }

    /// <summary>
    /// Level 5 has no row here. Each row names the rival that enters the finish trigger before the
    /// car.
    /// </summary>
    [Theory]
    [InlineData("escena21", 11, 25, "Rival01")]
    [InlineData("escena21", 17, 40, "Rival02")]
    [InlineData("escena21", 22, 40, "Rival03")]
    [InlineData("escena31", 6, 30, "Rival03")]
    [InlineData("escena31", 12, 30, "Rival01")]
    [InlineData("escena31", 23, 50, "Rival02")]
    [InlineData("escena31", 26, 50, "Rival03")]
    public void UnRivalQueLlegaAntesHacePerderConTodasLasMonedas(string escena, int nivel, int monedas, string rival)
    {
        Nivel(escena, nivel, nivel - 1, nivel);
        // The rival crosses straight after the start, before any coin, so the car's later crossing
        // with every coin still loses.
        Ordenes("tap", "frames 40", "enter triggerLlegada - " + rival);
        Monedas(monedas);
        Ordenes("enter triggerLlegada", "frames 100");
        Assert.Equal("Sorry!", Texto("mensaje1").text);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[nivel]);
    }

    [Theory]
    [InlineData("escena21", 17, 40)]
    [InlineData("escena21", 22, 40)]
    [InlineData("escena31", 23, 50)]
    [InlineData("escena31", 26, 50)]
    public void LaSegundaBombaTerminaLaCarreraPerdida(string escena, int nivel, int monedas)
    {
        Nivel(escena, nivel, nivel - 1, nivel);
        Ordenes("tap", "frames 40");
        Monedas(monedas);
        // The first bomb hides corazon1 and leaves corazon2 shown. The second bomb ends the race
        // lost without the finish ever being entered.
        Ordenes("enter bomba1 bomba", "frames 10");
        Assert.False(Visible("corazon1"));
        Assert.True(Visible("corazon2"));
        Ordenes("enter bomba2 bomba", "frames 100");
        Assert.Equal("Sorry!", Texto("mensaje1").text);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[nivel]);
    }

    [Fact]
    public void GanarUnNivelYaHechoDejaLosVisiblesComoEstaban()
    {
        // Levels 6 and 7 are open and not done: replaying level 5 opens nothing and hides nothing.
        Nivel("escena21", 5, 5, 7);
        Ordenes("tap", "frames 40");
        Monedas(25);
        Ordenes("enter triggerLlegada", "frames 100");
        Assert.Equal("Very good!", Texto("mensaje1").text);
        // Both strings must come out unchanged, still as built from 5 and 7, because level 5 was
        // already done.
        Assert.Equal(Cadena(5), PlayerPrefs.GetString("hechos"));
        Assert.Equal(Cadena(7), PlayerPrefs.GetString("visibles"));
    }

    [Fact]
    public void LaMetaEnCamaraLentaDevuelveLaVelocidadNormal()
    {
        Nivel("escena21", 5, 4, 5);
        // The crash comes after 100 frames of pedal, and one frame later the time scale must be
        // 0.2.
        Ordenes("tap", "frames 40", "hold GUIacelerador", "frames 100", "hit 20", "frames 1");
        Assert.Equal(0.2f, Time.timeScale);
        Monedas(25);
        // Entering the finish while slowed must restore a scale of 1 within one frame and hide
        // mascaraMenuCL; the win panel still follows.
        Ordenes("enter triggerLlegada", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Visible("mascaraMenuCL"));
        Ordenes("frames 100");
        Assert.Equal("Very good!", Texto("mensaje1").text);
    }

    [Theory]
    [InlineData("escena21", 22)]
    [InlineData("escena31", 26)]
    public void LosRivalesVanHaciaSusPuntosDeControl(string escena, int nivel)
    {
        Nivel(escena, nivel, nivel - 1, nivel);
        Vector3 way01 = GameObject.Find("way01").transform.position, way02 = GameObject.Find("way02").transform.position;
        string[] rivales = { "Rival01", "Rival02", "Rival03" };
        // Distances are measured before the tap, so each rival must have closed at least 10 units
        // on way01 within 90 frames.
        float[] antes = rivales.Select(r => Vector3.Distance(GameObject.Find(r).transform.position, way01)).ToArray();
        Ordenes("tap", "frames 90");
        for (int i = 0; i < 3; i++)
            Assert.True(Vector3.Distance(GameObject.Find(rivales[i]).transform.position, way01) < antes[i] - 10, rivales[i]);
        Transform rival = GameObject.Find("Rival01").transform;
        float hastaWay02 = Vector3.Distance(rival.position, way02);
        // Once Rival01 reaches way01 it must turn toward way02, getting more than 5 units closer
        // to it in 60 frames.
        Ordenes("enter way01 - Rival01", "frames 60");
        Assert.True(Vector3.Distance(rival.position, way02) < hastaWay02 - 5);
    }

    [Fact]
    public void UnChoqueSuenaPorElCrashControllerYElSoundController()
    {
        Nivel("escena31", 12, 11, 12);
        Ordenes("tap", "frames 40", "hold GUIacelerador", "frames 30");
        // The sources are fetched once and checked on both sides of the hit. This shows it is the
        // crash, not the driving, that plays a crashHighSpeed clip.
        AudioSource[] fuentes = GameObject.Find("Car").transform.GetComponentsInChildren<AudioSource>();
        Assert.DoesNotContain(fuentes, f => f.ultimoDisparo != null && f.ultimoDisparo.name.StartsWith("crashHighSpeed"));
        Ordenes("hit 20");
        Assert.Contains(fuentes, f => f.ultimoDisparo != null && f.ultimoDisparo.name.StartsWith("crashHighSpeed"));
        // One of the two boing renderers shows on the crash, and both must be off again 20 frames
        // later.
        Assert.True(GameObject.Find("boing1").renderer.enabled || GameObject.Find("boing2").renderer.enabled);
        Ordenes("frames 20");
        Assert.False(GameObject.Find("boing1").renderer.enabled || GameObject.Find("boing2").renderer.enabled);
    }
}
