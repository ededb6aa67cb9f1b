using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the tests of escena12 and escena51 share: a level as the bought version's menu loads it, the race and its endings.</summary>
public abstract class Juego12y51 : Juego
{
    /// <summary>The scene the tests load.</summary>
    protected abstract string Escena { get; }

    /// <summary>Boot, then level n as the bought version's menu loads it (by default levels before it done); the intro panel slid in.</summary>
    internal void Nivel(int n, int hechos = -1, int visibles = -1, System.Action escena = null)
    {
        CargarTrasArranque(Escena, n, () =>
        {
            PlayerPrefs.SetString("hechos", Cadena(hechos < 0 ? n - 1 : hechos));
            PlayerPrefs.SetString("visibles", Cadena(visibles < 0 ? n : visibles));
        });
        escena?.Invoke();
        Ordenes("frames 60");
    }

    internal static void Enter(string nombre, string etiqueta, int veces) { for (int i = 0; i < veces; i++) Consola.Entrar(nombre, etiqueta, "Car"); }


    /// <summary>The texture of the message panel when it is shown (texturaFinalB wins, texturaFinalM loses).</summary>
    internal static string Panel() { return Visible("baseMensajes") ? GameObject.Find("baseMensajes").guiTexture.texture.name : null; }

    /// <summary>Past the intro panel: the race runs.</summary>
    internal void Carrera() { Ordenes("tap", "frames 40"); }

    /// <summary>Loads level n and checks its intro panel (texts read once the boot has set them); returns the visible levels before it is played.</summary>
    internal string Intro(int n, System.Func<string> titulo, System.Func<string> objetivo)
    {
        Nivel(n);
        string visibles = d.nivelesVisibles;
        Assert.Equal(titulo(), Texto("mensaje1").text);
        Assert.Equal(objetivo(), Texto("mensaje2").text);
        Assert.Contains("mensaje3: " + d.texto03, Mostrado());
        return visibles;
    }

    /// <summary>The pedal drives the car while the timer runs down from tiempo; then all the coins.</summary>
    internal void Corre(int tiempo, int monedas)
    {
        Ordenes("hold GUIacelerador", "frames 45");
        Assert.True(int.Parse(Texto("textTime").text) < tiempo);
        Assert.True(GameObject.Find("Car").transform.position.z > 1f);
        Ordenes("release");
        Monedas(monedas);
        Assert.Equal(monedas + "/" + monedas, Texto("textCoin").text);
    }

    /// <summary>The win panel, level n done and the first hidden level uncovered (visibles: as they were); then publicidad.</summary>
    internal void Ganado(int n, string visibles, int espera)
    {
        Ordenes("frames 100");
        Assert.Equal("texturaFinalB", Panel());
        Assert.Equal(d.texto04, Texto("mensaje1").text);
        Assert.Equal(d.texto05, Texto("mensaje3").text);
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[n]);
        int hueco = visibles.IndexOf('0');
        Assert.Equal(visibles.Remove(hueco, 1).Insert(hueco, "1"), PlayerPrefs.GetString("visibles"));
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[n + 1]);
        Ordenes("frames " + espera);
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    /// <summary>After espera frames the lose panel ("Time over" if tiempo), no progress saved; then publicidad.</summary>
    internal void Perdido(int n, int espera, bool tiempo)
    {
        Ordenes("frames " + espera);
        Assert.Equal("texturaFinalM", Panel());
        Assert.Equal(d.texto06, Texto("mensaje1").text);
        Assert.Equal(tiempo, Texto("mensaje2").enabled);
        if (tiempo) Assert.Equal(d.texto08, Texto("mensaje2").text);
        Assert.Equal(Cadena(n - 1), PlayerPrefs.GetString("hechos"));
        Ordenes("frames 80");
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    /// <summary>Level n has that many rivals; with the checkpoints placed, Rival01 drives toward way01.</summary>
    internal void Rivales(int n, int rivales, System.Action puntos)
    {
        Nivel(n, escena: puntos);
        Assert.Equal(rivales, Enumerable.Range(1, 3).Count(i => GameObject.Find("Rival0" + i) != null));
        if (rivales == 0) return;
        GameObject rival = GameObject.Find("Rival01"), punto = GameObject.Find("way01");
        float antes = Vector3.Distance(rival.transform.position, punto.transform.position);
        Carrera();
        Ordenes("frames 60");
        Assert.True(Vector3.Distance(rival.transform.position, punto.transform.position) < antes - 5);
    }
}

/// <summary>escena12, levels 14 and 24 (bought version): a trial, then a race by sections with bombs.</summary>
public class Escena12Tests : Juego12y51
{
    protected override string Escena => "escena12";

    [Theory]
    [InlineData(14, 25, "100")]
    [InlineData(24, 40, "60")]
    public void GanaElNivel(int n, int monedas, string tiempo)
    {
        string visibles = Intro(n, () => n == 14 ? d.texto16 : d.texto18, () => n == 14 ? d.texto01 : d.texto21);
        Assert.Equal(n == 24, Visible("corazon1"));
        Assert.Equal(tiempo, Texto("textTime").text);
        Carrera();
        Assert.True(Visible("GUIacelerador"));
        Corre(int.Parse(tiempo), monedas);
        Ordenes("enter triggerLlegada");
        Ganado(n, visibles, 1200);
    }

    /// <summary>
    /// The other endings: too few coins at the finish; in level 24 a rival over the line first
    /// and a second bomb (which ends the race at once); the timer running out. Each shows the
    /// lose panel, saves no progress and goes on to publicidad.
    /// </summary>
    [Theory]
    [InlineData(14, 24, false, 0, 0)]
    [InlineData(24, 39, false, 0, 0)]
    [InlineData(24, 40, true, 0, 0)]
    [InlineData(24, 40, false, 2, 0)]
    [InlineData(14, 25, false, 0, 3040)]
    [InlineData(24, 40, false, 0, 1810)]
    public void PierdeElNivel(int n, int monedas, bool rival, int bombas, int frames)
    {
        Nivel(n);
        Carrera();
        Monedas(monedas);
        if (rival) Ordenes("enter triggerLlegada - Rival01");
        Assert.Equal(rival, d.rivalLlego);
        if (frames > 0) Ordenes("frames " + frames);
        else if (bombas > 0) Enter("bomba", "bomba", bombas);
        else Ordenes("enter triggerLlegada");
        Perdido(n, 80, frames > 0);
    }

    /// <summary>Level 14 has no hearts: its bombs don't decide it, the coins do.</summary>
    [Fact]
    public void EnElNivel14LasBombasNoCuentan()
    {
        Nivel(14);
        Carrera();
        Monedas(25);
        Enter("bomba", "bomba", 2);
        Ordenes("frames 80");
        Assert.Equal("texturaFinalB", Panel());
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[14]);
    }

    /// <summary>Level 14 has no rivals, level 24 two (Rival03 leaves); they drive toward way01.</summary>
    [Theory]
    [InlineData(14, 0)]
    [InlineData(24, 2)]
    public void LosRivalesVanASusPuntos(int n, int rivales)
    {
        Rivales(n, rivales, () => GameObject.Find("way01").transform.position = new Vector3(4, 0, 80));
    }

    /// <summary>A rival that falls while heading for the last point (way31) is put back on way29.</summary>
    [Fact]
    public void UnRivalQueCaeYendoAlUltimoPuntoVuelveDosPuntosAtras()
    {
        Nivel(24);
        Carrera();
        GameObject.Find("way29").transform.position = new Vector3(6, 0, 60);
        Ordenes("enter way30 - Rival01", "enter triggerInferior - Rival01");
        Assert.True(Vector3.Distance(GameObject.Find("Rival01").transform.position, new Vector3(6, 0, 60)) < 0.01f);
    }

    /// <summary>escena12 has no CrashController: a hard crash sounds only through the car's slow motion.</summary>
    [Fact]
    public void ElChoqueDisparaLaCamaraLenta()
    {
        Nivel(24);
        Carrera();
        Ordenes("hold GUIacelerador", "frames 120", "hit 20", "frames 1");
        Assert.Equal("explosion", GameObject.Find("Car").audio.ultimoDisparo.name);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(Visible("mascaraMenuCL"));
    }
}
