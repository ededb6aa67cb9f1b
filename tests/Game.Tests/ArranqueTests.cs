/*
 * Tests the boot scene and the screens reached right after it. It checks the locale's loading
 * text, the first saved progress and the menu each locale gets. It checks that a further level
 * opens once more than 20 are done, and that saved coins, turbo, car and camera are read back,
 * with their defaults when nothing is saved. It also covers the bought versus unbought menu, the
 * rotating ad image, the rating prompt and the purchase's internet check. Each test boots through
 * Arrancar or CargarTrasArranque, sometimes setting PlayerPrefs in a callback, then drives frames,
 * taps and keys through Ordenes. It asserts on scene names, texts, visibility, saved prefs and the
 * notices in Motor.Avisos.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The boot, the purchase state, the ad screen, the rating prompt and the purchase pre-check.</summary>
public class ArranqueTests : Juego
{
    /// <summary>
    /// Each locale shows its own loading word and leads to a locale-specific menu: Spanish and
    /// Swedish reach menuPrevio, Indonesian and Brazilian Portuguese reach menuIndonesia.
    /// </summary>
    [Theory]
    [InlineData("es_ES.UTF-8", "cargando", "menuPrevio")]
    [InlineData("id_ID.UTF-8", "pemuatan", "menuIndonesia")]
    [InlineData("pt_BR.UTF-8", "carregando", "menuIndonesia")]
    [InlineData("sv_SE.UTF-8", "loading", "menuPrevio")]
    public void ElArranqueCargaLosTextosDelIdiomaYPasaAlMenuTras22Segundos(string idioma, string cargando, string menu)
    {
        Arrancar("inicio", idioma);
        Ordenes("frames 5");
        // After five frames the logo only has to lie between x 0.51 and 1.49, so it must have
        // moved into place but no exact position is required.
        float x = GameObject.Find("logo").transform.position.x;
        Assert.InRange(x, 0.51f, 1.49f);
        Assert.Equal(cargando, d.texto02);
        // A fresh game is expected to save a progress string with nothing done and one with only
        // level 1 visible.
        Assert.Equal("-00000000000000000000000000000000000", PlayerPrefs.GetString("hechos"));
        Assert.Equal("-10000000000000000000000000000000000", PlayerPrefs.GetString("visibles"));
        // At 65 frames in all the scene is still inicio, and by 70 it has changed, which pins the
        // switch inside that five-frame window.
        Ordenes("frames 60");
        Assert.Equal("inicio", Motor.Escena);
        Ordenes("frames 5");
        Assert.Equal(menu, Motor.Escena);
    }

    /// <summary>
    /// Progress strings hold '-' at index 0 and one digit per level from index 1, so level n sits
    /// at index n; in the first case the 21 ones of hechos turn index 22 of visibles to 1.
    /// </summary>
    [Theory]
    // 21 levels done and only those visible: level 22 opens and is saved.
    [InlineData("-111111111111111111111000000000000000", "-111111111111111111111000000000000000", "-111111111111111111111100000000000000")]
    // Two levels already open ahead of the player: nothing changes.
    [InlineData("-111111111111111111111000000000000000", "-111111111111111111111110000000000000", "-111111111111111111111110000000000000")]
    // 20 levels done: nothing changes.
    [InlineData("-111111111111111111110000000000000000", "-111111111111111111110000000000000000", "-111111111111111111110000000000000000")]
    public void ConMasDeVeinteNivelesHechosSeAbreElSiguiente(string hechos, string visibles, string esperado)
    {
        Arrancar("inicio", antes: () =>
        {
            PlayerPrefs.SetString("hechos", hechos);
            PlayerPrefs.SetString("visibles", visibles);
        });
        // One frame is enough for the boot to have read the seeded strings and written its result.
        Ordenes("frames 1");
        Assert.Equal(esperado, d.nivelesVisibles);
        // The runtime value and the stored pref are both checked, so the opened level must also be
        // saved.
        Assert.Equal(esperado, PlayerPrefs.GetString("visibles"));
    }

    [Fact]
    public void LasMonedasElTurboElCocheYLaCamaraGuardadosSeLeen()
    {
        Arrancar("inicio", antes: () =>
        {
            PlayerPrefs.SetInt("monedasAcumulado", 1500);
            PlayerPrefs.SetFloat("turbo", 1.2f);
            PlayerPrefs.SetInt("coche", 3);
            PlayerPrefs.SetInt("camara", 2);
        });
        Ordenes("frames 1");
        // The tuple compares all four values at once; the second boot, with nothing seeded,
        // expects 0 coins, turbo 1, car 1 and camera 1.
        Assert.Equal((1500, 1.2f, 3, 2), (d.monedasAcumulado, d.turbo, d.coche, d.camara));
        Arrancar("inicio");
        Ordenes("frames 1");
        Assert.Equal((0, 1f, 1, 1), (d.monedasAcumulado, d.turbo, d.coche, d.camara));
    }

    /// <summary>
    /// Only SI in both keys leads to menu; one empty key or a lower-case si falls back to
    /// menuPrevio, so the match is case-sensitive and needs both keys.
    /// </summary>
    [Theory]
    [InlineData("SI", "SI", "menu")]
    [InlineData("SI", "", "menuPrevio")]
    [InlineData("", "SI", "menuPrevio")]
    [InlineData("si", "SI", "menuPrevio")]
    public void SoloConLasDosClavesDeCompraSeCargaElMenuComprado(string comprado, string compraFull, string menu)
    {
        Arrancar("inicio", antes: () =>
        {
            PlayerPrefs.SetString("juegoComprado", comprado);
            PlayerPrefs.SetString("compraFullC", compraFull);
        });
        Ordenes("frames 70");
        Assert.Equal(menu, Motor.Escena);
    }

    /// <summary>
    /// The counter advances by one and the image shown matches the new count: 0 shows imagen01, 4
    /// shows imagen05, and 11 wraps back to imagen01.
    /// </summary>
    [Theory]
    [InlineData(0, "imagen01")]
    [InlineData(4, "imagen05")]
    [InlineData(11, "imagen01")]
    public void LaPublicidadMuestraLaImagenSiguienteYVuelveAlMenu(int contador, string imagen)
    {
        CargarTrasArranque("publicidad", antes: () => PlayerPrefs.SetInt("publicidad", contador), idioma: "es_ES.UTF-8");
        Ordenes("frames 1");
        // Collects every visible image from imagen01 to imagen11, so exactly one may be showing.
        string[] visibles = Enumerable.Range(1, 11).Select(i => "imagen" + i.ToString("00")).Where(Visible).ToArray();
        Assert.Equal(new[] { imagen }, visibles);
        // Substring(6) drops the six letters of imagen, so imagen05 gives 5, the value expected as
        // the saved counter.
        Assert.Equal(int.Parse(imagen.Substring(6)), PlayerPrefs.GetInt("publicidad"));
        Assert.Equal("cargando", Texto("salida").text);
        // The ad stays for 44 more frames and has left for menuPrevio two frames later.
        Ordenes("frames 44");
        Assert.Equal("publicidad", Motor.Escena);
        Ordenes("frames 2");
        Assert.Equal("menuPrevio", Motor.Escena);
    }

    /// <summary>Boots in Spanish, then opens the rating prompt as the menu does.</summary>
    void Valorar(int respondido = 0)
    {
        CargarTrasArranque("zrate", antes: () => PlayerPrefs.SetInt("rateit", respondido), idioma: "es_ES.UTF-8");
    }

    [Fact]
    public void LaValoracionAceptadaSeGuardaAbreLaTiendaYSale()
    {
        Valorar();
        Ordenes("frames 1");
        Assert.Equal("¿TE GUSTA \n ESTE JUEGO?", Texto("GUImensaje1a").text);
        Assert.Equal("Danos 5 estrellas", Texto("GUImensaje2a").text);
        Assert.Equal("No en este momento", Texto("GUImensaje3a").text);
        Ordenes("tap GUIplaca");
        Assert.Equal(1, PlayerPrefs.GetInt("rateit"));
        // Avisos[^2] is the second-last notice: the store link opens right before the app quits.
        Assert.StartsWith("Application.OpenURL: market://", Motor.Avisos[^2]);
        Assert.Equal("Application.Quit", Motor.Avisos.Last());
    }

    [Theory]
    [InlineData("tap GUIplacaNO")]
    [InlineData("key Escape")]
    public void LaValoracionRechazadaSaleSinGuardar(string orden)
    {
        Valorar();
        // Declining by button or by Escape quits without storing an answer or opening the store.
        Ordenes("frames 1", orden);
        Assert.True(Motor.Terminado);
        Assert.Equal(0, PlayerPrefs.GetInt("rateit"));
        Assert.DoesNotContain(Motor.Avisos, a => a.StartsWith("Application.OpenURL"));
    }

    [Fact]
    public void LaValoracionYaRespondidaSaleEnseguida()
    {
        // With rateit already 1, the prompt quits on its first frame and never opens the store.
        Valorar(1);
        Ordenes("frames 1");
        Assert.True(Motor.Terminado);
        Assert.DoesNotContain(Motor.Avisos, a => a.StartsWith("Application.OpenURL"));
    }

    [Theory]
    [InlineData("tap wifisi", "compraPre")]
    [InlineData("key Escape", "inicio")]
    public void SinInternetLaCompraOfreceReintentarOCancelar(string orden, string escena)
    {
        CargarTrasArranque("compraPre", idioma: "es_ES.UTF-8");
        Ordenes("frames 3");
        // With no reachable network, within three frames the check has failed and the retry dialog
        // shows with both buttons.
        Assert.False(compraPre.internet);
        Assert.True(Visible("wifi") && Visible("wifisi") && Visible("wifino"));
        Assert.Equal(new[] { "conexión a internet no encontrada", "reintentar", "cancelar" },
            new[] { "salida", "twifisi", "twifino" }.Select(n => Texto(n).text));
        // Clearing first makes Avisos[0] the first notice the command causes: retry reloads
        // compraPre, while Escape returns to inicio.
        Motor.Avisos.Clear();
        Ordenes(orden);
        Assert.Equal("escena: " + escena, Motor.Avisos[0]);
    }

    [Fact]
    public void ConLaDireccionAlAlcanceLaCompraSeAbre()
    {
        // The test address answers through a proxy on this machine.
        TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
        proxy.Start();
        // One background thread serves a single connection: it reads the request into a 4096-byte
        // buffer without parsing it and answers 200 with the body ok.
        new Thread(() =>
        {
            using TcpClient cliente = proxy.AcceptTcpClient();
            NetworkStream flujo = cliente.GetStream();
            flujo.Read(new byte[4096], 0, 4096);
            byte[] respuesta = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
            flujo.Write(respuesta, 0, respuesta.Length);
        }).Start();
        IWebProxy antes = HttpClient.DefaultProxy;
        // The listener was started on port 0, so the system picked a free port; LocalEndpoint
        // gives it for the proxy address.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
        try
        {
            Arrancar("compraPre");
            Ordenes("frames 2");
            Assert.True(compraPre.internet);
            Assert.Equal("compra", Motor.Escena);
        }
        finally
        {
            // DefaultProxy is process-wide, so it is restored in finally even when an assertion
            // fails; otherwise later HttpClient requests would go to a stopped listener.
            HttpClient.DefaultProxy = antes;
            proxy.Stop();
        }
    }
}
