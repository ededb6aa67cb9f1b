/*
 * Drives the menu scenes the way a player does, through typed console commands. Each test boots
 * the start scene with a chosen language and with progress and options preset in storage, then
 * checks scene changes, shared values on d, stored settings and what GUI objects show. The
 * language alone picks the menu: menuIndonesia comes from an Indonesian locale and menuPrevio from
 * English, and every menu test runs against both. AlMenu seeds progress before the first scene
 * loads and returns only once the speed test is over.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The free menus from the start: speed test, car choice, turbo, leaving, level browser, level start.</summary>
public class MenuTests : Juego
{
    static string Idioma(string menu) { return menu == "menuIndonesia" ? "id_ID.UTF-8" : "en_US.UTF-8"; }
    /// <summary>
    /// Builds the progress string from a dash, unos ones and then zeros, 35 characters in all;
    /// Progreso(2) is "-11" followed by 32 zeros.
    /// </summary>
    static string Progreso(int unos) { return "-" + new string('1', unos) + new string('0', 34 - unos); }
    static float X(string nombre) { return GameObject.Find(nombre).transform.position.x; }
    /// <summary>
    /// Single throws unless exactly one of the three bodies exists, so a call also checks that only
    /// one body is shown.
    /// </summary>
    static string Carroceria() { return new[] { "carroceria1", "carroceria2", "carroceria3" }.Single(n => GameObject.Find(n) != null); }

    /// <summary>Boots with that many levels done (the next one visible) and waits out the speed test.</summary>
    void AlMenu(string menu, int hechos = 0, Action antes = null)
    {
        // The callback runs after storage is prepared and before the start scene loads, so the
        // start reads these values when it boots.
        Arrancar("inicio", Idioma(menu), () =>
        {
            PlayerPrefs.SetString("hechos", Progreso(hechos));
            // One more level is marked visible than done, so the next level is open to play.
            PlayerPrefs.SetString("visibles", Progreso(hechos + 1));
            antes?.Invoke();
        });
        Ordenes("frames 70");
        Assert.Equal(menu, Motor.Escena);
        // Together with the 70 frames above, this waits past the 235th frame, where the speed test
        // ends.
        Ordenes("frames 190");
    }

    [Theory, InlineData("menuPrevio"), InlineData("menuIndonesia")]
    public void LaPruebaDeVelocidadCuentaTresSegundosYMuestraElTitulo(string menu)
    {
        Arrancar("inicio", Idioma(menu));
        Ordenes("frames 70");
        Assert.Equal(menu, Motor.Escena);
        // 235 frames in, the intro is still up; 25 frames later the test has set quality and frame
        // rate and swapped in the title.
        Ordenes("frames 165");
        Assert.True(Visible("pantallaIntro"));
        Assert.False(Visible("titulo"));
        Ordenes("frames 25");
        Assert.Equal(1, d.testV);
        Assert.Equal(1, QualitySettings.nivel);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.False(Visible("pantallaIntro"));
        Assert.True(Visible("titulo"));
    }

    [Theory, InlineData("menuPrevio"), InlineData("menuIndonesia")]
    public void ElCocheSeEligeDandoLaVueltaYSeVeSuCarroceria(string menu)
    {
        AlMenu(menu);
        // The choice wraps: from the first car, one step back gives car 4, and one step forward
        // from 4 gives car 1 again.
        Ordenes("tap GUIcambioMenos", "frames 10");
        Assert.Equal(4, d.coche);
        Assert.Equal("carroceria3", Carroceria());
        Ordenes("tap GUIcambioMas", "frames 10");
        Assert.Equal(1, d.coche);
        Ordenes("tap GUIcambioMas", "frames 10");
        Assert.Equal(2, d.coche);
        Assert.Equal("carroceria1", Carroceria());
        // Car 2 is drawn on the first body with texture texturaF2, so car numbers and body objects
        // do not line up one to one.
        Assert.Equal("texturaF2", GameObject.Find("carroceria1").renderer.material.mainTexture.name);
        Ordenes("tap GUIcambioMas", "frames 10");
        Assert.Equal("carroceria2", Carroceria());
    }

    [Theory]
    [InlineData("menuPrevio", 999, 1f, 1f, 999)]
    [InlineData("menuIndonesia", 1000, 1f, 1.1f, 0)]
    [InlineData("menuPrevio", 4500, 1f, 1.3f, 0)]
    [InlineData("menuIndonesia", 1500, 1.1f, 1.2f, 0)]
    [InlineData("menuPrevio", 3001, 1.2f, 1.5f, 1)]
    [InlineData("menuIndonesia", 5000, 1.5f, 1.5f, 5000)]
    public void LasMonedasCompranLosNivelesDeTurboYSeGuardan(string menu, int monedas, float turbo, float turboFinal, int quedan)
    {
        // Per row: 999 coins buy nothing; 1000 take turbo from 1 to 1.1, leaving none; 3001 take
        // 1.2 to 1.5, leaving one coin; at 1.5 the 5000 coins are kept. Buying happens during
        // boot.
        AlMenu(menu, 0, () => { PlayerPrefs.SetInt("monedasAcumulado", monedas); PlayerPrefs.SetFloat("turbo", turbo); });
        Assert.Equal(turboFinal, d.turbo);
        Assert.Equal(quedan, d.monedasAcumulado);
        Assert.Equal(turboFinal, PlayerPrefs.GetFloat("turbo"));
        // The stored values must match the in-memory ones, and the shown total must match as well.
        Assert.Equal(quedan, PlayerPrefs.GetInt("monedasAcumulado"));
        Assert.Equal(quedan.ToString(), Texto("monedasTotal").text);
    }

    [Theory, InlineData("menuPrevio"), InlineData("menuIndonesia")]
    public void ElPanelDeLaVersionCompletaLlevaALaComprobacionDeConexion(string menu)
    {
        AlMenu(menu);
        Ordenes("tap desbloqueo", "frames 3");
        Assert.Equal("compraPre", Motor.Escena);
        Assert.Equal(new[] { d.texto41, d.texto42, d.texto43 }, new[] { "salida", "twifisi", "twifino" }.Select(n => Texto(n).text));
        // Offline here: cancelling goes back to the start.
        Ordenes("tap wifino");
        Assert.Equal("inicio", Motor.Escena);
    }

    [Theory]
    [InlineData("menuPrevio", "tap GUInextF", 0)]
    [InlineData("menuIndonesia", "key Escape", 0)]
    [InlineData("menuPrevio", "key Escape", 1)]
    [InlineData("menuIndonesia", "tap GUInextF", 1)]
    public void SalirLlevaAValorarOCierraSiYaSeValoro(string menu, string orden, int valorado)
    {
        AlMenu(menu, 0, () => PlayerPrefs.SetInt("rateit", valorado));
        Ordenes(orden);
        // Once rated, leaving quits the app instead of asking again; both the exit button and
        // Escape follow the same rule.
        if (valorado == 1) Assert.Contains("Application.Quit", Motor.Avisos);
        else Assert.Equal("zrate", Motor.Escena);
    }

    [Theory]
    [InlineData("menuPrevio", "GUInext1", "tap GUInext2")]
    [InlineData("menuIndonesia", "irCoches", "key Escape")]
    public void ElNavegadorAbreEnElEscenarioDelNivelPasaEscenariosYVuelve(string menu, string abre, string vuelve)
    {
        AlMenu(menu, 4);
        // With four levels done, the browser opens at scene band 1.
        Ordenes("tap " + abre, "frames 10");
        Assert.Equal(1, d.escenario);
        Assert.Equal(-1f, X("GUI3"));
        Assert.True(Visible("GUInext2"));
        Assert.False(Visible("GUInext1"));
        // Each band step shifts GUI3 one unit left, from -1 to -2, and the 25 frames let the
        // matching background appear.
        Ordenes("tap GUIcambioMas", "frames 25");
        Assert.Equal(-2f, X("GUI3"));
        Assert.True(Visible("CargaEscenario2"));
        Ordenes("tap GUIcambioMenos", "frames 25");
        Assert.Equal(-1f, X("GUI3"));
        Assert.True(Visible("CargaEscenario1"));
        Ordenes(vuelve, "frames 10");
        // Going back puts GUI3 at 5 and swaps the back button for the browser button.
        Assert.Equal(5f, X("GUI3"));
        Assert.True(Visible("GUInext1"));
        Assert.False(Visible("GUInext2"));
    }

    [Theory]
    [InlineData("menuPrevio", 0, 0, "CargaEscenario1", "CargaEscenario1")]
    [InlineData("menuIndonesia", 12, 3, "CargaEscenario2", "CargaEscenario3")]
    [InlineData("menuIndonesia", 28, 7, "CargaEscenario4", "CargaEscenario5")]
    [InlineData("menuPrevio", 32, 8, "CargaEscenario5", "CargaEscenario5")]
    public void ElEscenarioVaPorBandasDeCuatroNivelesYSuFondoPorParejas(string menu, int hechos, int escenario, string fondo, string fondoSiguiente)
    {
        AlMenu(menu, hechos);
        Ordenes("tap GUInext1", "frames 10");
        // Per row, the band is the levels done divided by four: 12 gives 3 and 28 gives 7. The
        // background is the band halved plus one, so band 7 shows background 4.
        Assert.Equal(escenario, d.escenario);
        // Exactly one of the five backgrounds may be visible.
        Assert.Equal(new[] { fondo }, Enumerable.Range(1, 5).Select(i => "CargaEscenario" + i).Where(Visible));
        Assert.Equal(escenario > 0, Visible("GUIcambioMenos"));
        Assert.Equal(escenario < 8, Visible("GUIcambioMas"));
        Ordenes("tap GUIcambioMas", "frames 25");
        // Band 8 is the last one: the forward arrow is hidden there and tapping it leaves the band
        // at 8.
        Assert.Equal(Math.Min(escenario + 1, 8), d.escenario);
        Assert.True(Visible(fondoSiguiente));
    }

    [Theory]
    [InlineData("menuPrevio", 1, "escena10")]
    [InlineData("menuPrevio", 8, "escena30")]
    [InlineData("menuIndonesia", 5, "escena21")]
    [InlineData("menuIndonesia", 12, "escena31")]
    public void UnNivelVisibleCargaSuEscenaTrasElFundido(string menu, int nivel, string escena)
    {
        AlMenu(menu, nivel - 1);
        Ordenes("tap GUInext1", "frames 10", "tap GUInivel" + nivel.ToString("00"));
        Assert.True(Texto("mensajeCarga").enabled);
        // After 55 frames the fade is still running in the menu; the level scene is loaded by
        // frame 70.
        Ordenes("frames 55");
        Assert.Equal(menu, Motor.Escena);
        Ordenes("frames 15");
        Assert.Equal(escena, Motor.Escena);
        Assert.Equal(nivel, d.nivel);
    }

    [Theory, InlineData("menuPrevio"), InlineData("menuIndonesia")]
    public void UnNivelBloqueadoMuestraSuCandadoYNoCarga(string menu)
    {
        AlMenu(menu, 1);
        Ordenes("tap GUInext1", "frames 10");
        Assert.True(Visible("estrellita01"));
        Assert.False(Visible("estrellita02"));
        // Level 2 shows its number, while the locked level 3 hides its number and shows a padlock
        // texture.
        Assert.Equal("2", Texto("textN02").text);
        Assert.False(Texto("textN03").enabled);
        Assert.Equal("candado1a", GameObject.Find("GUInivel03").guiTexture.texture.name);
        Ordenes("tap GUInivel03", "frames 80");
        Assert.Equal(menu, Motor.Escena);
        // Tapping the locked level loads nothing: d.nivel reads 2 and no loading message is shown.
        Assert.Equal(2, d.nivel);
        Assert.False(Texto("mensajeCarga").enabled);
    }

    [Theory, InlineData("menuPrevio"), InlineData("menuIndonesia")]
    public void AlVolverDeUnaCarreraSeAbreElNavegador(string menu)
    {
        AlMenu(menu);
        Ordenes("tap GUInext1", "frames 10", "tap GUInivel01", "frames 70");
        Assert.Equal("escena10", Motor.Escena);
        // The race's GUImenu loads publicidad, which loads the menu.
        Motor.CargarEscena("publicidad");
        Ordenes("frames 50");
        Assert.Equal(menu, Motor.Escena);
        Assert.True(Visible("GUInext2"));
        Assert.False(Visible("GUInext1"));
        // Coming back from a race reopens the browser with GUI3 at 0.
        Assert.Equal(0f, X("GUI3"));
    }
}
