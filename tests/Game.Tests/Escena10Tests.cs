/*
 * Tests escena10 at levels 1 to 4, loaded after the boot the way the menu's level browser loads
 * them. They cover the intro panel, throttle and gears, each level's win and lose endings with
 * saved progress, the clock running out, bombs, hard hits and slow motion, oil, falls, the HUD
 * buttons, the rival's checkpoints and the wagon that follows the train. Nivel leaves the intro
 * panel showing, Correr also taps it away, and Cargas counts the scene-load notices in
 * Motor.Avisos.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>escena10, levels 1-4: the intro, driving, each level's endings, crashes, oil, falls, the HUD buttons and the wagon.</summary>
public class Escena10Tests : Juego
{
    /// <summary>Boots, then loads escena10 at that level as the menu's level browser does; the intro panel is in.</summary>
    void Nivel(int nivel, System.Action enEscena = null)
    {
        // enEscena runs after the load but before any frame, so tests can move scene objects
        // first; the 70 frames then let the intro panel settle.
        CargarTrasArranque("escena10", nivel);
        enEscena?.Invoke();
        Ordenes("frames 70");
    }

    /// <summary>The intro panel is in: a tap sends it off and starts the race.</summary>
    void Correr(int nivel, System.Action enEscena = null)
    {
        Nivel(nivel, enEscena);
        // The tap dismisses the intro panel, and the 30 frames give the race time to start before
        // any assertion.
        Ordenes("tap", "frames 30");
    }

    /// <summary>
    /// A reload shows up as a second load notice for the same scene.
    /// </summary>
    int Cargas(string escena) { return Motor.Avisos.Count(a => a == "escena: " + escena); }

    [Theory]
    [InlineData(1, "texto12")]
    [InlineData(2, "texto13")]
    [InlineData(3, "texto14")]
    [InlineData(4, "texto15")]
    public void ElPanelDeInicioMuestraElObjetivoYUnToqueEmpiezaLaCarrera(int nivel, string objetivo)
    {
        Nivel(nivel);
        Assert.True(Visible("baseMensajes"));
        Assert.Equal(d.texto11, Texto("mensaje1").text);
        // Reads the objective by reflection from the static field named in the data, texto12 to
        // texto15 for levels 1 to 4.
        Assert.Equal(typeof(d).GetField(objetivo).GetValue(null), Texto("mensaje2").text);
        Assert.Equal(d.texto03, Texto("mensaje3").text);
        Assert.False(Visible("GUIacelerador"));
        // The clock is read before the tap so the later comparison proves it counts down once the
        // race starts.
        string tiempo = Texto("textTime").text;
        Ordenes("tap", "frames 100");
        Assert.False(Visible("baseMensajes"));
        Assert.True(Visible("GUIacelerador") && Visible("GUIfreno") && Visible("GUImenu"));
        // Level 4 is a race against Rival01: its clock is hidden and never runs out.
        if (nivel == 4) Assert.False(Texto("textTime").enabled);
        else Assert.True(int.Parse(Texto("textTime").text) < int.Parse(tiempo));
    }

    [Fact]
    public void ElAceleradorSubeVelocidadYMarchaYAlSoltarFrena()
    {
        Correr(2);
        Ordenes("hold GUIacelerador", "frames 150");
        // After 150 frames of throttle the speed must pass 10 with a gear of at least 1; 60 frames
        // after release it must drop below half and the gear return to 0.
        float rapido = Car10.miVelocidadRelativa;
        Assert.True(rapido > 10, "velocidad " + rapido);
        Assert.True(SoundController10.gear >= 1);
        Ordenes("release", "frames 60");
        Assert.True(Car10.miVelocidadRelativa < rapido / 2);
        Assert.Equal(0, SoundController10.gear);
    }

    [Fact]
    public void PasadaLaMitadDeVelocidadMaximaLasMarchasAltasUsanLaUltimaFuerzaYElNivelTermina()
    {
        Correr(2);
        Ordenes("hold GUIacelerador", "frames 60", "enter rampa1");
        int marcha = 0;
        // The gear is sampled each frame and the highest value kept, since it may drop again
        // before the loop ends.
        for (int i = 0; i < 30; i++) { Ordenes("frames 1"); marcha = Mathf.Max(marcha, SoundController10.gear); }
        // Car10 has five force values; the sound controller's gear goes past them.
        Assert.True(marcha >= 5, "marcha " + marcha);
        Ordenes("frames 30", "enter triggerLlegada", "frames 62");
        Assert.Equal(d.texto04, Texto("mensaje1").text);
        // Level 2 is recorded as done at hechos[2], because index n holds level n.
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[2]);
    }

    [Theory]
    [InlineData(1, "moneda:10 triggerLlegada", true)]
    [InlineData(1, "moneda:9 triggerLlegada", false)]
    [InlineData(2, "triggerLlegada", true)]
    [InlineData(3, "bomba:1 triggerLlegada", true)]
    [InlineData(3, "bomba:2", false)]
    [InlineData(4, "triggerLlegada", true)]
    [InlineData(4, "rival triggerLlegada", false)]
    public void CadaFinalGanaOPierdeYLuegoVaAPublicidad(int nivel, string carrera, bool gana)
    {
        Correr(nivel);
        // A step like moneda:10 enters moneda1 to moneda10 tagged moneda; rival has Rival01 reach
        // the finish trigger; a bare name is entered once.
        foreach (string paso in carrera.Split(' '))
        {
            string[] p = paso.Split(':');
            if (p[0] == "rival") Ordenes("enter triggerLlegada - Rival01");
            else if (p.Length == 1) Ordenes("enter " + p[0]);
            else for (int i = 1; i <= int.Parse(p[1]); i++) Ordenes("enter " + p[0] + i + " " + p[0]);
        }
        // Level 1 counts coins out of 10, so nine coins reads 9/10 and is the losing case.
        if (nivel == 1) Assert.Equal(carrera.Contains(":10") ? "10/10" : "9/10", Texto("textCoin").text);
        // The sound fades out for 2 s, then the panel shows for 2.5 s.
        Ordenes("frames 62");
        Assert.True(Visible("baseMensajes"));
        Assert.Equal(gana ? d.texto04 : d.texto06, Texto("mensaje1").text);
        Assert.Equal(gana ? d.texto05 : d.texto07, Texto("mensaje3").text);
        string hechos = PlayerPrefs.GetString("hechos"), visibles = PlayerPrefs.GetString("visibles");
        // For level n, a win writes 1 at hechos[n] and opens the next level at visibles[n+1]; a
        // loss leaves both at 0.
        Assert.Equal(gana ? '1' : '0', hechos[nivel]);
        Assert.Equal(gana ? '1' : '0', visibles[nivel + 1]);
        // Finishing level 4 also opens level 6.
        Assert.Equal(gana && nivel == 4 ? '1' : '0', visibles[6]);
        // Seventy frames later the scene is still escena10; ten more and publicidad has loaded.
        Ordenes("frames 70");
        Assert.Equal("escena10", Motor.Escena);
        Ordenes("frames 10");
        Assert.Equal("publicidad", Motor.Escena);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void SiSeAcabaElTiempoPierdeConTexto08(int nivel)
    {
        Correr(nivel);
        // The clock runs down, then the sound fades out for 2 s.
        for (int i = 0; i < 200 && Texto("textTime").text != "0"; i++) Ordenes("frames 30");
        Ordenes("frames 65");
        Assert.Equal(d.texto06, Texto("mensaje1").text);
        Assert.Equal(d.texto08, Texto("mensaje2").text);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[nivel]);
    }

    [Fact]
    public void UnaBombaQuitaUnCorazonYNoAcabaElNivel()
    {
        Correr(3);
        // A single bomb is expected to hide only the first heart while the second stays.
        Ordenes("enter bomba1 bomba", "frames 70");
        Assert.False(Visible("corazon1"));
        Assert.True(Visible("corazon2"));
        Assert.Equal(4, d.baseMensajes);
    }

    [Fact]
    public void ElRivalVaHaciaSusPuntosDeControl()
    {
        Correr(4, () =>
        {
            // Moving the checkpoints before the first frame makes progress measurable: way01 lies
            // 100 ahead along z, and way02 100 to the side along x.
            GameObject.Find("way01").transform.position = new Vector3(0, 0.5f, 100);
            GameObject.Find("way02").transform.position = new Vector3(100, 0.5f, 100);
        });
        Transform rival = GameObject.Find("Rival01").transform;
        Ordenes("frames 150");
        Assert.True(rival.position.z > 10, "rival " + rival.position);
        // Once Rival01 is reported at way01 it must head for way02, so its x grows past 10.
        Ordenes("enter way01 - Rival01", "frames 150");
        Assert.True(rival.position.x > 10, "rival " + rival.position);
    }

    [Theory]
    [InlineData(20, true)]
    [InlineData(0.5f, false)]
    public void UnGolpeFuerteSuenaYFrenarDeGolpePoneCamaraLenta(float fuerza, bool fuerte)
    {
        Correr(2);
        // Invariant culture writes 0.5 with a dot under any machine locale, such as es_ES, so the
        // command text is the same everywhere.
        Ordenes("hold GUIacelerador", "frames 100", "hit " + fuerza.ToString(System.Globalization.CultureInfo.InvariantCulture), "frames 1");
        GameObject coche = GameObject.Find("Car");
        // The crash sound is recognised by the name of the last clip played on any audio source
        // under the car.
        bool choque = coche.transform.GetComponentsInChildren<AudioSource>().Any(a => a.ultimoDisparo != null && a.ultimoDisparo.name.StartsWith("crashHighSpeed"));
        Assert.Equal(fuerte, choque);
        Assert.Equal(fuerte, GameObject.Find("boing1").renderer.enabled || GameObject.Find("boing2").renderer.enabled);
        // A hard hit drops time to a fifth and shows the slow-motion mask over the throttle; a
        // light hit leaves time at 1 and the controls visible.
        Assert.Equal(fuerte ? 0.2f : 1f, Time.timeScale);
        Assert.Equal(fuerte, Visible("mascaraMenuCL"));
        Assert.Equal(!fuerte, Visible("GUIacelerador"));
        // Slow motion lasts about 3 s of the player's time.
        Ordenes("frames 95");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Visible("GUIacelerador"));
    }

    [Fact]
    public void ElAceiteHaceResbalarLasRuedasTraserasTresSegundos()
    {
        Correr(3);
        // Eighty frames after the oil, both rear wheels' sideways stiffness is 400; fifteen frames
        // later it is back to 40000.
        Ordenes("enter aceite1 aceite", "frames 80");
        WheelCollider trasera = GameObject.Find("gizmoRueda2").GetComponent<WheelCollider>();
        Assert.Equal(400, trasera.sidewaysFriction.stiffness);
        Assert.Equal(400, GameObject.Find("gizmoRueda3").GetComponent<WheelCollider>().sidewaysFriction.stiffness);
        Ordenes("frames 15");
        Assert.Equal(40000, trasera.sidewaysFriction.stiffness);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CaerPorDebajoDe30OTriggerInferiorRecargaLaEscena(bool trigger)
    {
        Correr(1);
        // Either path counts as a fall: the lower trigger, or the car placed at y -31, which is
        // below -30.
        if (trigger) Ordenes("enter triggerInferior");
        else GameObject.Find("Car").transform.position = new Vector3(0, -31, 0);
        Ordenes("frames 1");
        // Two loads mean the first load plus one reload, and play is still on afterwards.
        Assert.Equal(2, Cargas("escena10"));
        Assert.True(d.estoyJugando);
    }

    [Fact]
    public void GUIcamaraCambiaLaCamara()
    {
        Correr(1);
        // Each tap toggles the camera between 1 and 2.
        Ordenes("tap GUIcamara");
        Assert.Equal(2, d.camara);
        Ordenes("tap GUIcamara");
        Assert.Equal(1, d.camara);
    }

    [Theory]
    [InlineData("GUIreset", "escena10")]
    [InlineData("GUImenu", "publicidad")]
    public void GUIresetRecargaYGUImenuSale(string boton, string escena)
    {
        Correr(1);
        Ordenes("tap " + boton);
        Assert.Equal(escena, Motor.Escena);
        // Reset reloads the level, so escena10 is loaded twice; the menu button loads publicidad
        // once.
        Assert.Equal(escena == "escena10" ? 2 : 1, Cargas(escena));
    }

    [Fact]
    public void ElVagonSigueAlTrenYVuelveAlPasarDe350()
    {
        Nivel(1);
        Transform tren = GameObject.Find("tren").transform, vagon = GameObject.Find("vagon").transform;
        // Placing the train by hand shows the wagon sits 0.65 past it on x: a train at 100 puts
        // the wagon at 100.65, to three decimals.
        tren.position = new Vector3(100, 0, 50);
        Ordenes("frames 1");
        Assert.Equal(100.65f, vagon.position.x, 3);
        // Once the train is past 350, the wagon is expected at x -300 rather than following it.
        tren.position = new Vector3(360, 0, 50);
        Ordenes("frames 1");
        Assert.Equal(-300f, vagon.position.x);
    }
}
