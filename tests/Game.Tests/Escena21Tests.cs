using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>escena21: levels 5 (time trial), 11, 17 (races) and 22 (race by sections).</summary>
public class Escena21Tests : Juego
{
    /// <summary>Progress strings with levels 1..hechos done and 1..visibles visible.</summary>
    static string Cadena(int unos) { return "-" + new string('1', unos) + new string('0', 35 - unos); }

    /// <summary>Boots, sets the level as the bought menu would, loads escena21 and waits for the intro panel.</summary>
    void Nivel(int nivel, int hechos, int visibles)
    {
        CargarTrasArranque("escena21", nivel, () =>
        {
            PlayerPrefs.SetString("hechos", Cadena(hechos));
            PlayerPrefs.SetString("visibles", Cadena(visibles));
        });
        PuntosDeControl();
        Ordenes("frames 60");
    }

    void Monedas(int n) { for (int i = 0; i < n; i++) Ordenes("enter moneda" + i + " moneda"); }

    static string Panel() { return GameObject.Find("baseMensajes").guiTexture.texture.name; }

    [Theory]
    [InlineData(5, "TRIAL", "Get 25 coins in 80 seconds", 80, 25)]
    [InlineData(11, "COMPETITION", "Cross the line first, get 25 coins", 80, 25)]
    [InlineData(17, "COMPETITION", "Cross the line first, get 40 coins", 150, 40)]
    [InlineData(22, "RACE BY SECTIONS", "Cross the line first, get 40 coins", 60, 40)]
    public void ElNivelSeJuegaYSeGanaConSusMonedasEnLaMeta(int nivel, string titulo, string meta, int tiempo, int monedas)
    {
        Nivel(nivel, nivel - 1, nivel);
        Assert.Equal(titulo, Texto("mensaje1").text);
        Assert.Equal(meta, Texto("mensaje2").text);
        Assert.Equal(tiempo.ToString(), Texto("textTime").text);
        Ordenes("tap", "frames 40", "hold GUIacelerador", "frames 60");
        Assert.True(Visible("GUIacelerador"));
        Assert.True(int.Parse(Texto("textTime").text) < tiempo);
        Assert.True(GameObject.Find("Car").rigidbody.velocity.z > 3);
        Monedas(monedas);
        Ordenes("enter triggerLlegada", "frames 100");
        Assert.Equal("texturaFinalB", Panel());
        Assert.Equal("Very good!", Texto("mensaje1").text);
        Assert.Equal('1', PlayerPrefs.GetString("hechos")[nivel]);
        Assert.Equal('1', PlayerPrefs.GetString("visibles")[nivel + 1]);
        Ordenes("frames 2000");
        Assert.Contains("escena: publicidad", Motor.Avisos);
    }

    [Theory]
    [InlineData(5, 24)]
    [InlineData(11, 24)]
    [InlineData(17, 39)]
    [InlineData(22, 39)]
    public void UnaMonedaDeMenosEnLaMetaPierde(int nivel, int monedas)
    {
        Nivel(nivel, nivel - 1, nivel);
        Ordenes("tap", "frames 40");
        Monedas(monedas);
        Ordenes("enter triggerLlegada", "frames 100");
        Assert.Equal("texturaFinalM", Panel());
        Assert.Equal("Sorry!", Texto("mensaje1").text);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[nivel]);
        Ordenes("frames 90");
        Assert.Contains("escena: publicidad", Motor.Avisos);
    }

    [Theory]
    [InlineData(5, 80, 25)]
    [InlineData(11, 80, 25)]
    [InlineData(17, 150, 40)]
    [InlineData(22, 60, 40)]
    public void ElTiempoAgotadoPierdeAunqueHayaMonedas(int nivel, int tiempo, int monedas)
    {
        Nivel(nivel, nivel - 1, nivel);
        Ordenes("tap", "frames 40");
        Monedas(monedas);
        Ordenes("frames " + tiempo * 29);
        for (int i = 0; i < 300 && d.baseMensajes < 9; i++) Ordenes("frames 1");
        Ordenes("frames 1");
        Assert.Equal("texturaFinalM", Panel());
        Assert.Equal("Time over", Texto("mensaje2").text);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[nivel]);
        Ordenes("frames 90");
        Assert.Contains("escena: publicidad", Motor.Avisos);
    }

    [Theory]
    [InlineData(11, 25, "Rival01")]
    [InlineData(17, 40, "Rival02")]
    [InlineData(22, 40, "Rival03")]
    public void UnRivalQueLlegaAntesHacePerderConTodasLasMonedas(int nivel, int monedas, string rival)
    {
        Nivel(nivel, nivel - 1, nivel);
        Ordenes("tap", "frames 40", "enter triggerLlegada - " + rival);
        Monedas(monedas);
        Ordenes("enter triggerLlegada", "frames 100");
        Assert.Equal("Sorry!", Texto("mensaje1").text);
        Assert.Equal('0', PlayerPrefs.GetString("hechos")[nivel]);
    }

    [Theory]
    [InlineData(17)]
    [InlineData(22)]
    public void LaSegundaBombaTerminaLaCarreraPerdida(int nivel)
    {
        Nivel(nivel, nivel - 1, nivel);
        Ordenes("tap", "frames 40");
        Monedas(40);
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
        Nivel(5, 5, 7);
        Ordenes("tap", "frames 40");
        Monedas(25);
        Ordenes("enter triggerLlegada", "frames 100");
        Assert.Equal("Very good!", Texto("mensaje1").text);
        Assert.Equal(Cadena(5), PlayerPrefs.GetString("hechos"));
        Assert.Equal(Cadena(7), PlayerPrefs.GetString("visibles"));
    }

    [Fact]
    public void LosRivalesVanHaciaSusPuntosDeControl()
    {
        Nivel(22, 21, 22);
        Vector3 way01 = GameObject.Find("way01").transform.position, way02 = GameObject.Find("way02").transform.position;
        string[] rivales = { "Rival01", "Rival02", "Rival03" };
        float[] antes = rivales.Select(r => Vector3.Distance(GameObject.Find(r).transform.position, way01)).ToArray();
        Ordenes("tap", "frames 90");
        for (int i = 0; i < 3; i++)
            Assert.True(Vector3.Distance(GameObject.Find(rivales[i]).transform.position, way01) < antes[i] - 10, rivales[i]);
        Transform rival = GameObject.Find("Rival01").transform;
        float hastaWay02 = Vector3.Distance(rival.position, way02);
        Ordenes("enter way01 - Rival01", "frames 60");
        Assert.True(Vector3.Distance(rival.position, way02) < hastaWay02 - 5);
    }
}
