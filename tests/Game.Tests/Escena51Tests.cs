using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>escena51, levels 13 and 19 (bought version): a race by sections against rivals.</summary>
public class Escena51Tests : Juego12y51
{
    protected override string Escena => "escena51";

    /// <summary>The laps of the level: each crossing of the start line is armed by way68.</summary>
    void Vueltas(int n)
    {
        Ordenes("enter triggerSalida");
        for (int i = 0; i < n; i++) Ordenes("enter way68", "enter triggerSalida");
    }

    [Theory]
    [InlineData(13, 1, 40)]
    [InlineData(19, 2, 60)]
    public void GanaElNivel(int n, int vueltas, int monedas)
    {
        string visibles = Intro(n, () => n == 13 ? d.texto26 : d.texto27, () => n == 13 ? d.texto21 : d.texto24);
        Carrera();
        Assert.True(Visible("GUIacelerador"));
        Assert.Equal("10", Texto("textTime").text);
        Corre(10, monedas);
        Vueltas(vueltas);
        Ganado(n, visibles, 600);
    }

    /// <summary>
    /// The other endings: too few coins at the finish, a rival over the line first (its way76,
    /// counted 30 s after its last lap; a fall before way76 takes back no lap), the timer running
    /// out. Each shows the lose panel, saves no progress and goes on to publicidad.
    /// </summary>
    [Theory]
    [InlineData(13, 1, 39, 0, false)]
    [InlineData(19, 2, 59, 0, false)]
    [InlineData(13, 1, 40, 1, false)]
    [InlineData(19, 2, 60, 2, false)]
    [InlineData(13, 1, 40, 0, true)]
    [InlineData(19, 2, 60, 0, true)]
    [InlineData(19, 2, 60, 2, false, true)]
    public void PierdeElNivel(int n, int vueltas, int monedas, int pasosRival, bool tiempo, bool rivalCae = false)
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
            if (rivalCae) Ordenes("enter way75 - Rival01", "enter triggerInferior - Rival01");
            for (int i = 0; i < pasosRival; i++) Ordenes("frames 920", "enter way76 - Rival01");
            Assert.Equal(pasosRival > 0, d.rivalLlego);
            for (int i = 0; i < vueltas; i++) Ordenes("enter way68", "enter triggerSalida");
        }
        Perdido(n, 100, tiempo);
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
        Rivales(n, rivales, () => { for (int i = 1; i <= 3; i++) GameObject.Find("way0" + i).transform.position = new Vector3(3 * i, 0, 80); });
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
