using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>escena12, levels 14 and 24 (bought version): a trial, then a race by sections with bombs.</summary>
public class Escena12Tests : Juego
{
    /// <summary>Levels 1..unos set, the rest not, as the strings are saved.</summary>
    static string Cadena(int unos) { return "-" + new string('1', unos) + new string('0', 35 - unos); }

    /// <summary>Boot, then level n as the bought version's menu loads it (levels before it done); the intro panel slid in.</summary>
    void Nivel(int n, System.Action escena = null)
    {
        CargarTrasArranque("escena12", n, () =>
        {
            PlayerPrefs.SetString("hechos", Cadena(n - 1));
            PlayerPrefs.SetString("visibles", Cadena(n));
        });
        escena?.Invoke();
        Ordenes("frames 60");
    }

    static void Enter(string nombre, string etiqueta, int veces) { for (int i = 0; i < veces; i++) Consola.Entrar(nombre, etiqueta, "Car"); }

    static string Panel() { return Visible("baseMensajes") ? GameObject.Find("baseMensajes").guiTexture.texture.name : null; }

    void Carrera() { Ordenes("tap", "frames 40"); }

    [Theory]
    [InlineData(14, 25, "100")]
    [InlineData(24, 40, "60")]
    public void GanaElNivel(int n, int monedas, string tiempo)
    {
        Nivel(n);
        string visibles = d.nivelesVisibles;
        Assert.Equal(n == 14 ? d.texto16 : d.texto18, Texto("mensaje1").text);
        Assert.Equal(n == 14 ? d.texto01 : d.texto21, Texto("mensaje2").text);
        Assert.Contains("mensaje3: " + d.texto03, Mostrado());
        Assert.Equal(n == 24, Visible("corazon1"));
        Assert.Equal(tiempo, Texto("textTime").text);
        Carrera();
        Assert.True(Visible("GUIacelerador"));
        Ordenes("hold GUIacelerador", "frames 45");
        Assert.True(int.Parse(Texto("textTime").text) < int.Parse(tiempo));
        Assert.True(GameObject.Find("Car").transform.position.z > 1f);
        Ordenes("release");
        Enter("moneda", "moneda", monedas);
        Assert.Equal(monedas + "/" + monedas, Texto("textCoin").text);
        Ordenes("enter triggerLlegada", "frames 100");
        Assert.Equal("texturaFinalB", Panel());
        Assert.Equal(d.texto04, Texto("mensaje1").text);
        Assert.Equal(d.texto05, Texto("mensaje3").text);
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[n]);
        int hueco = visibles.IndexOf('0');
        Assert.Equal(visibles.Remove(hueco, 1).Insert(hueco, "1"), PlayerPrefs.GetString("visibles"));
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[n + 1]);
        Ordenes("frames 1200");
        Assert.Contains("escena: publicidad", salida.ToString());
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
        Enter("moneda", "moneda", monedas);
        if (rival) Ordenes("enter triggerLlegada - Rival01");
        Assert.Equal(rival, d.rivalLlego);
        if (frames > 0) Ordenes("frames " + frames);
        else if (bombas > 0) Enter("bomba", "bomba", bombas);
        else Ordenes("enter triggerLlegada");
        Ordenes("frames 80");
        Assert.Equal("texturaFinalM", Panel());
        Assert.Equal(d.texto06, Texto("mensaje1").text);
        Assert.Equal(frames > 0, Texto("mensaje2").enabled);
        if (frames > 0) Assert.Equal(d.texto08, Texto("mensaje2").text);
        Assert.Equal(Cadena(n - 1), PlayerPrefs.GetString("hechos"));
        Ordenes("frames 80");
        Assert.Contains("escena: publicidad", salida.ToString());
    }

    /// <summary>Level 14 has no hearts: its bombs don't decide it, the coins do.</summary>
    [Fact]
    public void EnElNivel14LasBombasNoCuentan()
    {
        Nivel(14);
        Carrera();
        Enter("moneda", "moneda", 25);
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
        Nivel(n, () => GameObject.Find("way01").transform.position = new Vector3(4, 0, 80));
        Assert.Equal(rivales, Enumerable.Range(1, 3).Count(i => GameObject.Find("Rival0" + i) != null));
        if (rivales == 0) return;
        GameObject rival = GameObject.Find("Rival01"), punto = GameObject.Find("way01");
        float antes = Vector3.Distance(rival.transform.position, punto.transform.position);
        Carrera();
        Ordenes("frames 60");
        Assert.True(Vector3.Distance(rival.transform.position, punto.transform.position) < antes - 5);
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
