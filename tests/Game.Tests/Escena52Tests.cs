/*
 * Tests for escena52, levels 25 and 30, each run through commands given to the Juego32y52 helpers.
 * The win test checks three things: Rival03 is present only on level 30, the lap counter is full
 * after the last crossing of triggerSalida, and the win is recorded. Each loss case is one
 * ';'-separated command string, plus a flag that is true only when the timer runs out. The crash
 * test asks that some AudioSource on Car last played one of SoundController52's crash clips, and
 * that a boing sprite is showing.
 */
using UnityEngine;
using Xunit;

/// <summary>escena52, levels 25 and 30 of the bought version (lap races), and the endings Car52 gives them.</summary>
public class Escena52Tests : Juego32y52
{
    protected override string Escena => "escena52";

    [Theory]
    [InlineData(25, "RACE BY SECTIONS, 1 LAP", "Cross the line first, get 40 coins", 40, 1)]
    [InlineData(30, "RACE BY SECTIONS, 2 LAPS", "Cross the line first, get 60 coins", 60, 2)]
    public void ElNivelSeJuegaYSeGanaConLasMonedasTrasLasVueltas(int nivel, string titulo, string objetivo, int monedas, int vueltas)
    {
        Intro(nivel, titulo, objetivo);
        // Level 25 has no third rival, so Find returns null there.
        Assert.Equal(nivel == 30, GameObject.Find("Rival03") != null);
        Salida(10);
        // Coins and laps are both set before the final crossing of triggerSalida. The 110 frames
        // let the crossing take effect before the counter is read.
        Jugar("monedas " + monedas + ";vueltas " + vueltas + ";enter triggerSalida;frames 110");
        // For example, vueltas 2 gives "Lap 2/2".
        Assert.Equal("Lap " + vueltas + "/" + vueltas, Texto("salidaT").text);
        Ganado(nivel);
    }

    /// <summary>
    /// Row three: the rival passes way76 first. Row four: one lap of two, then 900 frames run the
    /// clock out, so tiempo is true.
    /// </summary>
    [Theory]
    [InlineData(25, "monedas 39;vueltas 1;enter triggerSalida", false)]
    [InlineData(30, "monedas 59;vueltas 2;enter triggerSalida", false)]
    [InlineData(25, "enter triggerMasTiempo01;enter triggerMasTiempo02;frames 800;enter way76 - Rival01;monedas 40;vueltas 1;enter triggerSalida", false)]
    [InlineData(30, "monedas 60;vueltas 1;enter triggerSalida;frames 900", true)]
    // the rival falls before way76 and still ends its two laps first
    [InlineData(30, "enter triggerMasTiempo01;enter triggerMasTiempo02;enter triggerMasTiempo03;enter triggerMasTiempo04;enter triggerMasTiempo05;enter way75 - Rival01;enter triggerInferior - Rival01;frames 800;enter way76 - Rival01;frames 920;enter way76 - Rival01;monedas 60;vueltas 2;enter triggerSalida", false)]
    public void FaltanMonedasOVueltasLlegaAntesUnRivalOSeAcabaElTiempoYSePierde(int nivel, string ordenes, bool tiempo)
    {
        Perdido(nivel, ordenes, tiempo);
    }

    [Fact]
    public void LosRivalesVanHaciaSuPuntoDePaso()
    {
        Rivales(30, "way01", "way02", "way03");
    }

    [Fact]
    public void UnChoqueSuenaPorElCrashControllerYElSoundController()
    {
        Carrera(25);
        Ordenes("frames 120", "tap", "frames 40", "hit 20");
        SoundController52 sonido = GameObject.Find("Car").GetComponent<SoundController52>();
        // The clips are compared by reference against SoundController52's own fields, not by name.
        Assert.Contains(GameObject.Find("Car").transform.GetComponentsInChildren<AudioSource>(),
            a => a.ultimoDisparo == sonido.crashHighSpeedSound || a.ultimoDisparo == sonido.crashHighSpeedDanio);
        Assert.True(GameObject.Find("boing1").renderer.enabled || GameObject.Find("boing2").renderer.enabled);
    }
}
