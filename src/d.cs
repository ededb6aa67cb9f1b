/*
 * Runs the opening splash scene and loads the game's shared settings. Start scales and centres a
 * GUITexture named "logo" to the screen. It fills the static texto strings for the device language
 * and reads progress, purchase and option values from PlayerPrefs into static fields that later
 * scenes can read. It then starts muestraLogo, which clears espera after 2.2 seconds. Until then
 * Update keeps sliding the logo horizontally, and afterwards it loads a menu scene chosen by
 * purchase state and language. compraFull works as a three-state flag: 9 means undecided, 1 means
 * purchased and 0 means not purchased.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System.Collections;

/// <summary>
/// Only espera, coefH, coefV, auxs, auxsC and frenazo belong to this component instance. The public
/// static fields are class-wide and outlive the splash scene, so this class also acts as a global
/// store that other scripts read and write.
/// </summary>
[Serializable]
public class d : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// texto01 to texto45 hold one UI string each. Start fills them through leeDatosEnglish and
    /// then at most one other leeDatos method, so each keeps its text after this scene is replaced.
    /// </summary>
    [NonSerialized]
    public static string texto01;

    [NonSerialized]
    public static string texto02;

    [NonSerialized]
    public static string texto03;

    [NonSerialized]
    public static string texto04;

    [NonSerialized]
    public static string texto05;

    [NonSerialized]
    public static string texto06;

    [NonSerialized]
    public static string texto07;

    [NonSerialized]
    public static string texto08;

    [NonSerialized]
    public static string texto09;

    [NonSerialized]
    public static string texto10;

    [NonSerialized]
    public static string texto11;

    [NonSerialized]
    public static string texto12;

    [NonSerialized]
    public static string texto13;

    [NonSerialized]
    public static string texto14;

    [NonSerialized]
    public static string texto15;

    [NonSerialized]
    public static string texto16;

    [NonSerialized]
    public static string texto17;

    [NonSerialized]
    public static string texto18;

    [NonSerialized]
    public static string texto19;

    [NonSerialized]
    public static string texto20;

    [NonSerialized]
    public static string texto21;

    [NonSerialized]
    public static string texto22;

    [NonSerialized]
    public static string texto23;

    [NonSerialized]
    public static string texto24;

    [NonSerialized]
    public static string texto25;

    [NonSerialized]
    public static string texto26;

    [NonSerialized]
    public static string texto27;

    [NonSerialized]
    public static string texto28;

    [NonSerialized]
    public static string texto29;

    [NonSerialized]
    public static string texto30;

    [NonSerialized]
    public static string texto31;

    [NonSerialized]
    public static string texto32;

    [NonSerialized]
    public static string texto33;

    [NonSerialized]
    public static string texto34;

    [NonSerialized]
    public static string texto35;

    [NonSerialized]
    public static string texto36;

    [NonSerialized]
    public static string texto37;

    [NonSerialized]
    public static string texto38;

    [NonSerialized]
    public static string texto39;

    [NonSerialized]
    public static string texto40;

    [NonSerialized]
    public static string texto41;

    [NonSerialized]
    public static string texto42;

    [NonSerialized]
    public static string texto43;

    [NonSerialized]
    public static string texto44;

    [NonSerialized]
    public static string texto45;

    [NonSerialized]
    public static int yomismo;

    [NonSerialized]
    public static int nivel;

    [NonSerialized]
    public static int nivelMax;

    /// <summary>
    /// Start loads this from the "coche" key and turns a stored 0 into 1. GetInt also returns 0 for
    /// a missing key, so after Start this is never 0.
    /// </summary>
    [NonSerialized]
    public static int coche;

    /// <summary>
    /// Awake and Start both load this from the "camara" key with the same 0-to-1 default.
    /// </summary>
    [NonSerialized]
    public static int camara;

    [NonSerialized]
    public static int escenario;

    /// <summary>
    /// Start loads this from the "turbo" key and replaces 0.0, which is also what a missing key
    /// yields, with 1.
    /// </summary>
    [NonSerialized]
    public static float turbo;

    [NonSerialized]
    public static bool estoyJugando;

    [NonSerialized]
    public static bool statusBarHidden;

    [NonSerialized]
    public static int juego;

    [NonSerialized]
    public static int baseMensajes;

    [NonSerialized]
    public static float crono;

    [NonSerialized]
    public static bool rivalLlego;

    /// <summary>
    /// Start loads this from the "monedasAcumulado" key with no default applied, so a first run
    /// starts at 0.
    /// </summary>
    [NonSerialized]
    public static int monedasAcumulado;

    [NonSerialized]
    public static int tipoFinal;

    [NonSerialized]
    public static float posAcelerador;

    [NonSerialized]
    public static float posVolante;

    [NonSerialized]
    public static int testV;

    [NonSerialized]
    public static float distanciaCam;

    [NonSerialized]
    public static float deltaTargetCam;

    /// <summary>
    /// Start sets this to true and muestraLogo clears it after its wait. While it is true, Update
    /// only moves the logo and never loads a scene.
    /// </summary>
    private bool espera;

    /// <summary>
    /// coefH and coefV start as the screen-to-reference ratios (width/1280, height/720) rounded to
    /// hundredths. Start then sets both to the smaller ratio, so they always end equal.
    /// </summary>
    private float coefH;

    private float coefV;

    /// <summary>
    /// 9 means the purchase state is not settled yet. 1 means both "juegoComprado" and
    /// "compraFullC" hold "SI", and 0 means anything else. Update loads a scene only once this is
    /// below 9.
    /// </summary>
    [NonSerialized]
    public static int compraFull;

    [NonSerialized]
    public static int rateit;

    /// <summary>
    /// Start sets this to 0 and then overwrites it with the "publicidad" key.
    /// </summary>
    [NonSerialized]
    public static int publicidad;

    /// <summary>
    /// Holds one digit per level, with a '-' at index 0, so level flags begin at index 1. Start
    /// sums the digits at indices 1 to 33 and can set one extra '1', saving the result under
    /// "visibles".
    /// </summary>
    [NonSerialized]
    public static string nivelesVisibles;

    /// <summary>
    /// Uses the same layout as nivelesVisibles and is stored under the "hechos" key. Start only
    /// reads it, to count completed entries in indices 1 to 33.
    /// </summary>
    [NonSerialized]
    public static string nivelesHechos;

    /// <summary>
    /// auxs and auxsC keep the raw "juegoComprado" and "compraFullC" strings. Start, muestraLogo
    /// and Update all derive compraFull from them.
    /// </summary>
    private string auxs;

    private string auxsC;

    /// <summary>
    /// Start plays this clip once as its last step, through the AudioSource on this GameObject.
    /// </summary>
    public UnityEngine.AudioClip frenazo;

    /// <summary>
    /// Holds the name of the Application.systemLanguage value, such as "Spanish" or
    /// "ChineseTraditional". Start matches it against exact names to pick a string set, and Update
    /// uses it again to choose the menu scene.
    /// </summary>
    [NonSerialized]
    public static string idiomaTipo;

    public d()
    {
    }

    /// <summary>
    /// Loads the saved camera setting in Awake, so the value is already set when Start methods in
    /// the scene run.
    /// </summary>
    public virtual void Awake()
    {
        camara = 1;
        camara = UnityEngine.PlayerPrefs.GetInt("camara");
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run gets camera 1.
        if (camara == 0)
            camara = 1;
    }

    /// <summary>
    /// Does all the setup in a fixed order: layout, language, progress strings, then saved options.
    /// It finishes by arming the delayed scene change. The progress step runs after compraFull is
    /// settled, and no step depends on the scene change, which only happens later in Update.
    /// </summary>
    public virtual void Start()
    {
        // The sentinel 9 lasts only until the purchase check further down sets compraFull to 0 or
        // 1.
        compraFull = 9;
        publicidad = 0;
        float width = ((float)UnityEngine.Screen.width) * 1f;
        float height = ((float)UnityEngine.Screen.height) * 1f;
        // Because 1 + (w - 1280)/1280 equals w/1280, a 1920x1080 screen gives coefH = 1.5 and
        // coefV = 1.5.
        coefH = 1 + (width - 1280f) / 1280f;
        coefV = 1 + (height - 720f) / 720f;
        // Rounding keeps two decimals. On a 1024x768 screen coefH = 0.8, and coefV = 1.0667
        // becomes 106.67, rounds to 107 and ends as 1.07.
        coefH = UnityEngine.Mathf.Round(coefH * 100f) / 100f;
        coefV = UnityEngine.Mathf.Round(coefV * 100f) / 100f;
        yomismo = 0;
        distanciaCam = 4.5f;
        deltaTargetCam = 1f;
        // Keeping the smaller factor in both makes the logo fit the tighter dimension and keeps
        // its 480:138 proportions. For 1024x768 both become 0.8.
        if (coefH == coefV)
        {
        }
        else
        {
            if (coefH >= coefV)
                coefH = coefV;
            else
                coefV = coefH;
        }
        string numerosTXT;
        int sumaHechos;
        int sumaVisibles;
        string caracter;
        int contaCarVisibles;
        int z;
        // The inset is the 480x138 reference size times coefH, with x and y at minus half the
        // width and height. This centres the image on the logo's transform position: at 0.8 it is
        // 384 by 110.4 at (-192, -55.2).
        float anchoLogo = 480 * coefH;
        // Rect is a struct, so each edit is made on a copy and must be assigned back to pixelInset
        // to take effect. Every step looks the object up again with GameObject.Find, so the scene
        // must contain an object named "logo" with a GUITexture.
        UnityEngine.Rect insetAncho = UnityEngine.GameObject.Find("logo").guiTexture.pixelInset;
        insetAncho.width = anchoLogo;
        UnityEngine.GameObject.Find("logo").guiTexture.pixelInset = insetAncho;
        float altoLogo = 138 * coefH;
        UnityEngine.Rect insetAlto = UnityEngine.GameObject.Find("logo").guiTexture.pixelInset;
        insetAlto.height = altoLogo;
        UnityEngine.GameObject.Find("logo").guiTexture.pixelInset = insetAlto;
        float xLogo = -240 * coefH;
        UnityEngine.Rect insetX = UnityEngine.GameObject.Find("logo").guiTexture.pixelInset;
        insetX.x = xLogo;
        UnityEngine.GameObject.Find("logo").guiTexture.pixelInset = insetX;
        float yLogo = -69 * coefH;
        UnityEngine.Rect insetY = UnityEngine.GameObject.Find("logo").guiTexture.pixelInset;
        insetY.y = yLogo;
        UnityEngine.GameObject.Find("logo").guiTexture.pixelInset = insetY;
        // A GUITexture's transform position is in normalized screen coordinates, so y = 0.5 puts
        // the logo at mid-height. x is left as set in the scene and eased by Update.
        float alturaLogo = 0.5f;
        UnityEngine.Vector3 posicionLogo = UnityEngine.GameObject.Find("logo").transform.position;
        posicionLogo.y = alturaLogo;
        UnityEngine.GameObject.Find("logo").transform.position = posicionLogo;
        ((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("logo").guiTexture)).enabled = true;
        // The "escenario" and "publicidad" values are only loaded and stored here; this class does
        // not use them.
        escenario = UnityEngine.PlayerPrefs.GetInt("escenario");
        publicidad = UnityEngine.PlayerPrefs.GetInt("publicidad");
        testV = 2;
        statusBarHidden = true;
        // A value of -1 is SleepTimeout.NeverSleep, so the screen does not dim while the game
        // runs.
        UnityEngine.Screen.sleepTimeout = -1;
        // The logo easing in Update moves a fixed share of the remaining distance each frame, so
        // this frame rate also sets how fast the logo settles.
        UnityEngine.Application.targetFrameRate = 30;
        idiomaTipo = UnityEngine.Application.systemLanguage.ToString();
        // English is loaded first as a complete base, then at most one other set overwrites it,
        // because the language names tested below are all different. An unlisted language
        // therefore shows English.
        leeDatosEnglish();
        if (idiomaTipo == "Spanish")
            leeDatosSpanish();
        if (idiomaTipo == "Russian")
            leeDatosRuso();
        if (idiomaTipo == "French")
            leeDatosFrances();
        if (idiomaTipo == "Portuguese")
            leeDatosPortugues();
        if (idiomaTipo == "German")
            leeDatosAleman();
        if (idiomaTipo == "Japanese")
            leeDatosJapones();
        // Both "Chinese" and "ChineseSimplified" get the simplified set, and only
        // "ChineseTraditional" gets the traditional one.
        if (idiomaTipo == "Chinese" || idiomaTipo == "ChineseSimplified")
            leeDatosChinoSimplificado();
        if (idiomaTipo == "ChineseTraditional")
            leeDatosChinoTradicional();
        if (idiomaTipo == "Italian")
            leeDatosItaliano();
        if (idiomaTipo == "Indonesian")
            leeDatosIndonesio();
        // Only the exact string "SI" in both keys counts as purchased. A missing key reads as an
        // empty string and gives compraFull = 0.
        auxs = UnityEngine.PlayerPrefs.GetString("juegoComprado");
        auxsC = UnityEngine.PlayerPrefs.GetString("compraFullC");
        if (auxs == "SI" && auxsC == "SI")
            compraFull = 1;
        else
            compraFull = 0;
        numerosTXT = null;
        numerosTXT = UnityEngine.PlayerPrefs.GetString("hechos");
        if (numerosTXT == string.Empty)
        {
            // The default holds 36 characters: the '-' placeholder plus 35 level digits, all
            // starting as not done.
            nivelesHechos = "-00000000000000000000000000000000000";
            UnityEngine.PlayerPrefs.SetString("hechos", nivelesHechos);
            UnityEngine.PlayerPrefs.Save();
        }
        else
            nivelesHechos = numerosTXT;
        // The summing loop below reads indices up to 33, so the string needs at least 34
        // characters. Appending three zeros fills that out for a stored string of 31 to 33
        // characters.
        if (nivelesHechos.Length < 34)
            nivelesHechos = nivelesHechos + "000";
        // A first run stores the same layout as the done string, but with index 1 set to '1', so
        // only the first level starts visible.
        numerosTXT = UnityEngine.PlayerPrefs.GetString("visibles");
        if (numerosTXT == string.Empty)
        {
            nivelesVisibles = "-10000000000000000000000000000000000";
            UnityEngine.PlayerPrefs.SetString("visibles", nivelesVisibles);
            UnityEngine.PlayerPrefs.Save();
        }
        else
            nivelesVisibles = numerosTXT;
        if (nivelesVisibles.Length < 34)
            nivelesVisibles = nivelesVisibles + "000";
        // The loop sums digit flags at indices 1 to 33 of both strings. For example, levels 1 to
        // 22 all done and visible give sumaHechos = 22 and sumaVisibles = 22.
        sumaHechos = 0;
        sumaVisibles = 0;
        caracter = null;
        contaCarVisibles = 0;
        z = 1;
        while (z < 34)
        {
            sumaHechos += UnityBuiltins.parseInt(nivelesHechos.Substring(z, 1));
            sumaVisibles += UnityBuiltins.parseInt(nivelesVisibles.Substring(z, 1));
            z++;
        }
        // The extra unlock is considered only when 21 to 33 levels are done and fewer than two
        // visible levels are still not done.
        if (sumaHechos > 20 && sumaHechos < 34)
        {
            contaCarVisibles = sumaVisibles - sumaHechos;
            if (contaCarVisibles < 2)
            {
                // This scans indices 34 down to 5 for the last visible level. Index 34 is read
                // here, so this path needs at least 35 characters.
                z = 34;
                while (z > 4)
                {
                    caracter = nivelesVisibles.Substring(z, 1);
                    if (caracter == "1")
                    {
                        // sumaVisibles is reused as the index just after that '1', and z = -1
                        // marks a hit. If no '1' turns up in 5 to 34, the loop ends with z at 4
                        // and nothing is written.
                        sumaVisibles = z + 1;
                        z = -1;
                        break;
                    }
                    z--;
                }
                // Remove plus Insert replaces that one character with '1', and the change is saved
                // at once. In the 22-level example, index 22 is the last '1', so index 23 becomes
                // visible.
                if (z == -1)
                {
                    numerosTXT = nivelesVisibles;
                    numerosTXT = numerosTXT.Remove(sumaVisibles, 1);
                    numerosTXT = numerosTXT.Insert(sumaVisibles, "1");
                    nivelesVisibles = numerosTXT;
                    UnityEngine.PlayerPrefs.SetString("visibles", nivelesVisibles);
                    UnityEngine.PlayerPrefs.Save();
                }
            }
        }
        // "rateit" and "monedasAcumulado" are taken as stored, with 0 for a missing key.
        rateit = UnityEngine.PlayerPrefs.GetInt("rateit");
        monedasAcumulado = UnityEngine.PlayerPrefs.GetInt("monedasAcumulado");
        turbo = UnityEngine.PlayerPrefs.GetFloat("turbo");
        if (turbo == 0)
            turbo = 1f;
        coche = UnityEngine.PlayerPrefs.GetInt("coche");
        if (coche == 0)
            coche = 1;
        // This repeats the Awake load with the same 0-to-1 default.
        camara = UnityEngine.PlayerPrefs.GetInt("camara");
        if (camara == 0)
            camara = 1;
        // espera must be true before the coroutine starts, so Update cannot load a scene during
        // the logo delay.
        juego = 0;
        espera = true;
        estoyJugando = false;
        StartCoroutine(muestraLogo());
        ((UnityEngine.Component)(this)).audio.PlayOneShot((UnityEngine.AudioClip)frenazo);
    }

    /// <summary>
    /// Runs from StartCoroutine up to its first yield within the Start call. It recomputes
    /// compraFull from auxs and auxsC, which Start has already filled, so the result matches
    /// Start's. It then waits 2.2 seconds of scaled game time and clears espera.
    /// </summary>
    public virtual IEnumerator muestraLogo()
    {
        if (auxs == "SI" && auxsC == "SI")
            compraFull = 1;
        else
            compraFull = 0;
        yield return new UnityEngine.WaitForSeconds(2.2f);
        espera = false;
    }

    /// <summary>
    /// Each frame moves the logo one sixth of the way from its x toward 0.5, then checks whether
    /// the splash delay is over.
    /// </summary>
    public virtual void Update()
    {
        // From x = -0.5 the gap is -1: the step is -0.1667 and x becomes -0.333. The gap shrinks
        // by a factor of 5/6 per frame, so after the roughly 66 frames of the 2.2 s wait at 30 fps
        // it is far below a thousandth.
        float desplazamiento = (UnityEngine.GameObject.Find("logo").transform.position.x - 0.5f) / 6f;
        float nuevaX = UnityEngine.GameObject.Find("logo").transform.position.x - desplazamiento;
        UnityEngine.Vector3 posicionLogo = UnityEngine.GameObject.Find("logo").transform.position;
        posicionLogo.x = nuevaX;
        UnityEngine.GameObject.Find("logo").transform.position = posicionLogo;
        // With purchase settled, a purchased game goes to "menu". Otherwise Indonesian and
        // Portuguese devices go to "menuIndonesia" and every other language goes to "menuPrevio".
        if (!espera && compraFull < 9)
        {
            if (compraFull == 1)
                UnityEngine.Application.LoadLevel("menu");
            else
                if (idiomaTipo == "Indonesian" || idiomaTipo == "Portuguese")
                UnityEngine.Application.LoadLevel("menuIndonesia");
            else
                UnityEngine.Application.LoadLevel("menuPrevio");
        }
        // If compraFull is still 9 after the wait, this re-reads both purchase keys. On the next
        // frame the branch above then loads a scene.
        if (!espera && compraFull == 9)
        {
            auxs = UnityEngine.PlayerPrefs.GetString("juegoComprado");
            auxsC = UnityEngine.PlayerPrefs.GetString("compraFullC");
            if (auxs == "SI" && auxsC == "SI")
                compraFull = 1;
            else
                compraFull = 0;
        }
    }

    /// <summary>
    /// Overwrites all 45 texto fields with Spanish text. Start calls it after leeDatosEnglish when
    /// idiomaTipo is "Spanish".
    /// </summary>
    public virtual void leeDatosSpanish()
    {
        texto01 = "Consigue 25 monedas en 100 segundos";
        texto02 = "cargando";
        texto03 = "toca la pantalla para continuar";
        texto04 = "¡Muy bien!";
        texto05 = "Nivel superado";
        texto06 = "¡Lo siento!";
        texto07 = "Inténtalo de nuevo";
        texto08 = "Se acabó el tiempo";
        texto09 = "Consigue 25 monedas en 80 segundos";
        texto10 = "Llega el primero, consigue 50 monedas";
        texto11 = "TUTORIAL";
        texto12 = "Consigue 10 monedas en 40 segundos";
        texto13 = "Alcanza la meta. Usa turbo poder";
        texto14 = "Evita las bombas y las manchas de aceite";
        texto15 = "Llega a la meta antes que tus rivales";
        texto16 = "CONTRARRELOJ";
        texto17 = "COMPETICIÓN";
        texto18 = "CARRERA POR TRAMOS";
        texto19 = "DERBY DESTRUCCIÓN";
        texto20 = "Llega el primero, consigue 25 monedas";
        texto21 = "Llega el primero, consigue 40 monedas";
        texto22 = "Toca a tus rivales para eliminarlos";
        texto23 = "Llega el primero, consigue 30 monedas";
        texto24 = "Llega el primero, consigue 60 monedas";
        texto25 = "Llega el primero, consigue 80 monedas";
        texto26 = "CARRERA POR TRAMOS, 1 VUELTA";
        texto27 = "CARRERA POR TRAMOS, 2 VUELTAS";
        texto28 = "Vuelta ";
        texto29 = "¡Potencia extra conseguida!";
        texto30 = "Consigue 30 monedas en 60 segundos";
        texto31 = "¡Enhorabuena! Has completado todos los niveles";
        texto32 = "TUTORIAL";
        texto33 = "ISLA";
        texto34 = "DESIERTO";
        texto35 = "NIEVE";
        texto36 = "CIRCUITO";
        texto37 = "¡EXTRA SUPER MEGA POTENCIA!";
        // The RuntimeServices.op_Addition calls concatenate strings, so texto38 becomes three
        // lines separated by "\n". Every language builds it the same way.
        texto38 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("¿Te gusta este juego?", "\n"), "Pulsa aquí y consigue"), "\n"), "la versión completa (35 niveles)");
        texto39 = "No en este momento";
        texto40 = "¡Ayúdanos a mejorarlo!";
        texto41 = "conexión a internet no encontrada";
        texto42 = "reintentar";
        texto43 = "cancelar";
        texto44 = "CARRERA POR TRAMOS, 3 VUELTAS";
        texto45 = "Nuevo entorno (ciudad), nuevos niveles 10,20,27,31 (tráfico)";
    }

    /// <summary>
    /// Assigns all 45 texto fields. Start always calls it first, so these strings remain for any
    /// language with no matching method.
    /// </summary>
    public virtual void leeDatosEnglish()
    {
        texto01 = "Get 25 coins in 100 seconds";
        texto02 = "loading";
        texto03 = "tap the screen to continue";
        texto04 = "Very good!";
        texto05 = "Level completed";
        texto06 = "Sorry!";
        texto07 = "Try again";
        texto08 = "Time over";
        texto09 = "Get 25 coins in 80 seconds";
        texto10 = "Cross the line first, get 50 coins";
        texto11 = "TUTORIAL";
        texto12 = "Get 10 coins in 40 seconds";
        texto13 = "Reach the finish line. Use turbo power";
        texto14 = "Avoid bombs and oil stains";
        texto15 = "Reach the finish before your opponents";
        texto16 = "TRIAL";
        texto17 = "COMPETITION";
        texto18 = "RACE BY SECTIONS";
        texto19 = "DESTRUCTION DERBY";
        texto20 = "Cross the line first, get 25 coins";
        texto21 = "Cross the line first, get 40 coins";
        texto22 = "Get rid of your rivals, by tapping them";
        texto23 = "Cross the line first, get 30 coins";
        texto24 = "Cross the line first, get 60 coins";
        texto25 = "Cross the line first, get 80 coins";
        texto26 = "RACE BY SECTIONS, 1 LAP";
        texto27 = "RACE BY SECTIONS, 2 LAPS";
        texto28 = "Lap ";
        texto29 = "You've got extra power!";
        texto30 = "Get 30 coins in 60 seconds";
        texto31 = "Congratulations! You have fully completed all levels";
        texto32 = "TUTORIAL";
        texto33 = "ISLAND";
        texto34 = "DESERT";
        texto35 = "SNOW";
        texto36 = "RACE TRACK";
        texto37 = "EXTRA SUPER MEGA POWER!";
        // Joins the question and the two offer lines into one three-line string.
        texto38 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Do you like this game?", "\n"), "Click here and get"), "\n"), "the full version (35 levels)");
        texto39 = "Not in this moment";
        texto40 = "Help us to improve it!";
        texto41 = "internet connection not found";
        texto42 = "retry";
        texto43 = "cancel";
        texto44 = "RACE BY SECTIONS, 3 LAPS";
        texto45 = "New environment (city), new levels 10,20,27,31 (traffic)";
    }

    /// <summary>
    /// Overwrites all 45 texto fields with Italian text when idiomaTipo is "Italian".
    /// </summary>
    public virtual void leeDatosItaliano()
    {
        texto01 = "Ottenere 25 monete in 100 secondi";
        texto02 = "caricamento";
        texto03 = "toccare lo schermo per continuare a";
        texto04 = "Va bene!";
        texto05 = "Livello completato";
        texto06 = "Mi dispiace!";
        texto07 = "Riprovare";
        texto08 = "Il tempo è scaduto";
        texto09 = "Ottenere 25 monete in 80 secondi";
        texto10 = "Venite prima, ottenere 50 monete";
        texto11 = "TUTORIAL";
        texto12 = "Ottenere 10 monete in 40 secondi";
        texto13 = "Raggiungere il traguardo. Potere usa turbo";
        texto14 = "Evitare le bombe e le macchie di olio";
        texto15 = "Raggiungere il traguardo prima degli avversari";
        texto16 = "CONTROL IL TEMPO";
        texto17 = "CORSA";
        texto18 = "SEZIONI";
        texto19 = "DESTRUCTION DERBY";
        texto20 = "Venite prima, ottenere 25 monete";
        texto21 = "Venite prima, ottenere 40 monete";
        texto22 = "Toccare i tuoi avversari per eliminarli";
        texto23 = "Venite prima, ottenere 30 monete";
        texto24 = "Venite prima, ottenere 60 monete";
        texto25 = "Venite prima, ottenere 80 monete";
        texto26 = "CARRERA DAI SEGMENTI, 1 GIRO";
        texto27 = "CARRERA DAI SEGMENTI, 2 GIRI";
        texto28 = "Giro ";
        texto29 = "Avete il potere in più!";
        texto30 = "Ottenere 30 monete in 60 secondi";
        texto31 = "Complimenti! Hai completato tutti i livelli";
        texto32 = "TUTORIAL";
        texto33 = "ISOLA";
        texto34 = "DESERTO";
        texto35 = "LA NEVE";
        texto36 = "CIRCUITO";
        texto37 = "SUPER EXTRA POWER MEGA!";
        texto38 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Ti piace questo gioco?", "\n"), "Clicca qui e ottenere la"), "\n"), "versione completa (35 livelli)");
        texto39 = "Non in questo momento";
        texto40 = "Aiutaci a migliorarlo!";
        texto41 = "connessione internet non trovata";
        texto42 = "riprovare";
        texto43 = "annullare";
        texto44 = "CARRERA DAI SEGMENTI, 3 GIRI";
        texto45 = "Nuovo ambiente (città), nuovi livelli 10,20,27,31 (traffico)";
    }

    /// <summary>
    /// Overwrites all 45 texto fields when idiomaTipo is "Chinese" or "ChineseSimplified".
    /// </summary>
    public virtual void leeDatosChinoSimplificado()
    {
        texto01 = "获得25枚硬币100秒";
        texto02 = "加载";
        texto03 = "点击屏幕继续";
        texto04 = "很好！";
        texto05 = "级别完成";
        texto06 = "对不起！";
        texto07 = "再试一次";
        texto08 = "时间过";
        texto09 = "获得25金币在80秒内";
        texto10 = "第一次越线，获得50金币";
        texto11 = "教程";
        texto12 = "获得10金币在40秒";
        texto13 = "到达终点线。使用涡轮增压动力";
        texto14 = "避免炸弹和油渍";
        texto15 = "你的对手之前到达终点";
        texto16 = "试用";
        texto17 = "竞赛";
        texto18 = "比赛由段";
        texto19 = "毁车灭迹";
        texto20 = "第一次越线，获得25金币";
        texto21 = "第一次越线，获得40金币";
        texto22 = "摆脱你的竞争对手，通过点按";
        texto23 = "第一次越线，获得30金币";
        texto24 = "第一次越线，获得60金币";
        texto25 = "第一次越线，获得80金币";
        texto26 = "比赛由段，1圈";
        texto27 = "比赛由段，2圈";
        texto28 = "圈";
        texto29 = "你有额外的动力！";
        texto30 = "获得30金币在60秒内";
        texto31 = "恭喜！您已经全部完成各级";
        texto32 = "教程";
        texto33 = "岛";
        texto34 = "沙漠";
        texto35 = "雪";
        texto36 = "赛道";
        texto37 = "超大型电源！";
        texto38 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("你喜欢这个游戏？", "\n"), "点击这里，"), "\n"), "获得完整版（35级）");
        texto39 = "在此时刻";
        texto40 = "帮助我们改进吧！";
        texto41 = "找不到互联网连接";
        texto42 = "重试";
        texto43 = "取消";
        texto44 = "比赛由段，3圈";
        texto45 = "新环境（城市），新水平10,20,27,31（交通）";
    }

    /// <summary>
    /// Overwrites all 45 texto fields when idiomaTipo is "ChineseTraditional".
    /// </summary>
    public virtual void leeDatosChinoTradicional()
    {
        texto01 = "獲得25枚硬幣100秒";
        texto02 = "加載";
        texto03 = "點擊屏幕繼續";
        texto04 = "非常好！";
        texto05 = "級別完成";
        texto06 = "對不起！";
        texto07 = "再試一次";
        texto08 = "時間過";
        texto09 = "獲得25金幣在80秒內";
        texto10 = "第一次越線，獲得50金幣";
        texto11 = "教程";
        texto12 = "獲得10金幣在40秒";
        texto13 = "到達終點線。使用渦輪增壓動力";
        texto14 = "避免炸彈和油漬";
        texto15 = "你的對手之前到達終點";
        texto16 = "試用";
        texto17 = "競賽";
        texto18 = "部分";
        texto19 = "毀車滅跡";
        texto20 = "第一次越線，獲得25金幣";
        texto21 = "第一次越線，獲得40金幣";
        texto22 = "擺脫你的競爭對手，通過點按";
        texto23 = "第一次越線，獲得30金幣";
        texto24 = "第一次越線，獲得60金幣";
        texto25 = "第一次越線，獲得80金幣";
        texto26 = "段， 1圈";
        texto27 = "段， 2圈";
        texto28 = "圈 ";
        texto29 = "你有額外的動力！";
        texto30 = "獲得30金幣在60秒內";
        texto31 = "恭喜！您已經全部完成各級";
        texto32 = "教程";
        texto33 = "島";
        texto34 = "沙漠";
        texto35 = "雪";
        texto36 = "賽道";
        texto37 = "超大型電源！";
        texto38 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("你喜歡這個遊戲？", "\n"), "點擊這裡，"), "\n"), "獲得完整版 （35級）");
        texto39 = "在此時刻";
        texto40 = "幫助我們改進吧！";
        texto41 = "找不到互聯網連接";
        texto42 = "重試";
        texto43 = "取消";
        texto44 = "段， 3圈";
        texto45 = "新環境（城市），新水平10,20,27,31（交通）";
    }

    /// <summary>
    /// Overwrites all 45 texto fields when idiomaTipo is "Russian". texto22 is assigned the same
    /// English sentence as in leeDatosEnglish.
    /// </summary>
    public virtual void leeDatosRuso()
    {
        texto01 = "Получить 25 монет в 100 секунд";
        texto02 = "загрузка";
        texto03 = "коснитесь экрана, чтобы продолжить";
        texto04 = "Очень хорошо!";
        texto05 = "Уровень завершен";
        texto06 = "Извините!";
        texto07 = "Попробуйте еще раз";
        texto08 = "время пролета";
        texto09 = "Получить 25 монет за 80 секунд";
        texto10 = "Пересечь линию первых, получить 50 монет";
        texto11 = "Учебник";
        texto12 = "Получить 10 монет за 40 секунд";
        texto13 = "Добраться до финиша. Turbo Power использования";
        texto14 = "Избегайте бомб и масляные пятна";
        texto15 = "Добраться до финиша, прежде чем ваши оппоненты";
        texto16 = "СУД";
        texto17 = "КОНКУРС";
        texto18 = "Гонка по разделам";
        texto19 = "Уничтожение гонки";
        texto20 = "Пересечь линию первых, получить 25 монет";
        texto21 = "Пересечь линию первых, получите 40 монет";
        texto22 = "Get rid of your rivals, by tapping them";
        texto23 = "Пересечь линию первых, получить 30 монет";
        texto24 = "Пересечь линию первых, получить 60 монет";
        texto25 = "Пересечь линию первых, получить 80 монет";
        texto26 = "Гонка по разделам, 1 круга";
        texto27 = "Гонка по разделам, 2 круга";
        texto28 = "круг ";
        texto29 = "Вы получили дополнительное питание!";
        texto30 = "Получить 30 монет за 60 секунд";
        texto31 = "Поздравляем! Вы полностью завершили все уровни";
        texto32 = "Учебник";
        texto33 = "ОСТРОВ";
        texto34 = "ПУСТЫНЯ";
        texto35 = "СНЕГ";
        texto36 = "гоночный трек";
        texto37 = "ЭКСТРА СУПЕР МЕГА сила!";
        texto38 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Тебе нравится эта игра?", "\n"), "нажмите здесь, и получить"), "\n"), "полную версию (35 уровней)");
        texto39 = "Не в этот момент";
        texto40 = "Помогите нам улучшить его!";
        texto41 = "Интернет-соединение не найдено";
        // This is the only retry label split over two lines, joined with "\n".
        texto42 = RuntimeServices.op_Addition(RuntimeServices.op_Addition("повторить", "\n"), "попытку");
        texto43 = "Отмена";
        texto44 = "Гонка по разделам, 3 круга";
        texto45 = "Новая среда (город), новые уровни 10,20,27,31 (трафик)";
    }

    /// <summary>
    /// Overwrites all 45 texto fields when idiomaTipo is "Portuguese". Update still sends these
    /// devices to "menuIndonesia" when the game is not purchased.
    /// </summary>
    public virtual void leeDatosPortugues()
    {
        texto01 = "Obter 25 moedas em 100 segundos";
        texto02 = "carregando";
        texto03 = "toque na tela para continuar";
        texto04 = "Muito bem!";
        texto05 = "Nível completo";
        texto06 = "Desculpa!";
        texto07 = "Tente novamente";
        texto08 = "O seu tempo acabou";
        texto09 = "Obter 25 moedas em 80 segundos";
        texto10 = "Cruzar a linha em primeiro lugar, obter 50 moedas";
        texto11 = "TUTORIAL";
        texto12 = "Obter 10 moedas em 40 segundos";
        texto13 = "Alcançar a linha de chegada . Use o poder turbo";
        texto14 = "Evitar as bombas e manchas de óleo";
        texto15 = "Atingir a meta antes de seus oponentes";
        texto16 = "CONTRA O RELÓGIO";
        texto17 = "COMPETIÇÃO";
        texto18 = "CORRIDA POR TRECHOS";
        texto19 = "DESTRUÇÃO";
        texto20 = "Cruzar a linha em primeiro lugar, obter 25 moedas";
        texto21 = "Cruzar a linha em primeiro lugar, obter 40 moedas";
        texto22 = "Toque nos seus rivais para eliminar";
        texto23 = "Cruzar a linha em primeiro lugar, obter 30 moedas";
        texto24 = "Cruzar a linha em primeiro lugar, obter 60 moedas";
        texto25 = "Cruzar a linha em primeiro lugar, obter 80 moedas";
        texto26 = "CORRIDA POR TRECHOS, 1 VOLTA";
        texto27 = "CORRIDA POR TRECHOS, 2 VOLTAS";
        texto28 = "Volta ";
        texto29 = "Você tem potência extra!";
        texto30 = "Obter 30 moedas em 60 segundos";
        texto31 = "Parabéns! Você completou todos os níveis";
        texto32 = "TUTORIAL";
        texto33 = "ILHA";
        texto34 = "DESERTO";
        texto35 = "NEVE";
        texto36 = "PISTA";
        texto37 = "SUPER MEGA POTÊNCIA EXTRA!";
        texto38 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Você gosta deste jogo?", "\n"), "clique aqui e obter a "), "\n"), "versão completa (35 níveis)");
        texto39 = "Não neste momento";
        texto40 = "Ajude-nos a melhorar!";
        texto41 = "conexão de internet não encontrada";
        texto42 = "repetir";
        texto43 = "cancelar";
        texto44 = "CORRIDA POR TRECHOS, 3 VOLTAS";
        texto45 = "Novo ambiente (cidade), novos níveis 10,20,27,31 (tráfego)";
    }

    /// <summary>
    /// Overwrites all 45 texto fields with French text when idiomaTipo is "French".
    /// </summary>
    public virtual void leeDatosFrances()
    {
        texto01 = "Obtenez 25 pièces en 100 secondes";
        texto02 = "chargement";
        texto03 = "appuyez sur l'écran pour continuer";
        texto04 = "Très bien!";
        texto05 = "Niveau complété";
        texto06 = "Désolé!";
        texto07 = "Essayez à nouveau";
        texto08 = "Le temps est écoulé";
        texto09 = "Obtenez 25 pièces en 80 secondes";
        texto10 = "Traversez la première ligne , obtenir 50 pièces";
        texto11 = "TUTORIAL";
        texto12 = "Obtenez 10 pièces en 40 secondes";
        texto13 = "Atteindre la ligne d'arrivée. Turbo power utilisation";
        texto14 = "Éviter les bombes et les taches d'huile";
        texto15 = "Atteindre l'arrivée avant vos adversaires";
        texto16 = "TRIAL";
        texto17 = "CONCURRENCE";
        texto18 = "COURSE PAR SECTEURS";
        texto19 = "DESTRUCTION DERBY";
        texto20 = "Traversez la première ligne, obtenir 25 pièces";
        texto21 = "Traversez la première ligne, obtenir 40 pièces";
        texto22 = "Débarrassez-vous de vos concurrents , en les tapotant";
        texto23 = "Traversez la première ligne, obtenir 30 pièces";
        texto24 = "Traversez la première ligne, obtenir 60 pièces";
        texto25 = "Traversez la première ligne, obtenir 80 pièces";
        texto26 = "COURSE PAR SECTEURS, 1 TOUR";
        texto27 = "COURSE PAR SECTEURS, 2 TOURS";
        texto28 = "Tour ";
        texto29 = "Vous avez plus de puissance!";
        texto30 = "Obtenez 30 pièces en 60 secondes";
        texto31 = "Félicitations! Vous avez entièrement rempli tous les niveaux";
        texto32 = "TUTORIAL";
        texto33 = "ISLAND";
        texto34 = "DESERT";
        texto35 = "NEIGE";
        texto36 = "PISTE DE COURSE";
        texto37 = "SUPER EXTRA POWER MEGA!";
        texto38 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Aimez-vous ce jeu?", "\n"), "Cliquez ici et obtenir"), "\n"), "la version complète (35 niveaux)");
        texto39 = "Pas en ce moment";
        texto40 = "Aidez-nous à l'améliorer!";
        texto41 = "connexion internet non trouvée";
        texto42 = "réessayer";
        texto43 = "annuler";
        texto44 = "COURSE PAR SECTEURS, 3 TOURS";
        texto45 = "Nouvel environnement (ville), nouveaux niveaux 10,20,27,31 (trafic)";
    }

    /// <summary>
    /// Overwrites all 45 texto fields with German text when idiomaTipo is "German".
    /// </summary>
    public virtual void leeDatosAleman()
    {
        texto01 = "Erhalte 25 Münzen in 100 Sekunden";
        texto02 = "Laden";
        texto03 = "tippe auf den Bildschirm, um fortzufahren";
        texto04 = "Sehr gut!";
        texto05 = "Level beendet";
        texto06 = "Es tut mir leid!";
        texto07 = "Versuche es noch einmal";
        texto08 = "Die Zeit ist um";
        texto09 = "Erhalte 25 Münzen in 80 Sekunden";
        texto10 = "Erreiche als Erster das Ziel und erhalte 50 Münzen";
        texto11 = "TUTORIAL";
        texto12 = "Erhalte 10 Münzen in 40 Sekunden";
        texto13 = "Erreiche die Ziellinie. Benutze Turbo-Power";
        texto14 = "Vermeide Bomben und Ölflecken";
        texto15 = "Erreiche das Ziel vor dem Gegner";
        texto16 = "ZEITFAHREN";
        texto17 = "WETTBEWERB";
        texto18 = "ETAPPENRENNEN";
        texto19 = "DERBY DEMOLIERUNG";
        texto20 = "Erreiche als Erster das Ziel und erhalte 25 Münzen";
        texto21 = "Erreiche als Erster das Ziel und erhalte 40 Münzen";
        texto22 = "Berühre deine Gegner um sie zu beseitigen";
        texto23 = "Erreiche als Erster das Ziel und erhalte 30 Münzen";
        texto24 = "Erreiche als Erster das Ziel und erhalte 60 Münzen";
        texto25 = "Erreiche als Erster das Ziel und erhalte 80 Münzen";
        texto26 = "ETAPPENRENNEN, 1 RUNDE";
        texto27 = "ETAPPENRENNEN, 2 RUNDEN";
        texto28 = "Runde ";
        texto29 = "Du hast zusätzliche Power bekommen!";
        texto30 = "Erhalte 30 Münzen in 60 Sekunden";
        texto31 = "Herzlichen Glückwunsch! Du hast alle Level abgeschlossen";
        texto32 = "TUTORIAL";
        texto33 = "INSEL";
        texto34 = "WÜSTE";
        texto35 = "SCHNEE";
        texto36 = "RENNBAHN";
        texto37 = "ZUSÄTZLICHE SUPER MEGA POWER!";
        texto38 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Magst du dieses Spiel?", "\n"), "Klicken Sie hier und nutzen"), "\n"), "Sie die Vollversion (35 Stufen)");
        texto39 = "Nicht in diesem Moment";
        texto40 = "Helfen Sie uns, es zu verbessern!";
        texto41 = "Internetverbindung nicht gefunden";
        texto42 = "wiederholen";
        texto43 = "stornieren";
        texto44 = "ETAPPENRENNEN, 3 RUNDEN";
        texto45 = "Neue Umgebung (Stadt), neue Ebenen 10,20,27,31 (Verkehr)";
    }

    /// <summary>
    /// Overwrites all 45 texto fields with Japanese text when idiomaTipo is "Japanese".
    /// </summary>
    public virtual void leeDatosJapones()
    {
        texto01 = "100秒で25コインをゲット";
        texto02 = "ローディング";
        texto03 = "継続して画面をタップ";
        texto04 = "とてもいい！";
        texto05 = "レベルを超え";
        texto06 = "ごめん！";
        texto07 = "もう一度お試しください";
        texto08 = "時間がアップしています";
        texto09 = "80秒で25コインをゲット";
        texto10 = "50コインを取得するには、最初に来ます";
        texto11 = "チュートリアル";
        texto12 = "40秒で10枚のコインを取得";
        texto13 = "目標に到達しました。ターボパワーを使用してください";
        texto14 = "爆弾や油汚れを避けます";
        texto15 = "あなたのライバルの前に目標を達成します";
        texto16 = "トライアル";
        texto17 = "コンペ";
        texto18 = "セクションのレース";
        texto19 = "破壊ダービー";
        texto20 = "25コインを取得するには、最初に来ます";
        texto21 = "40コインを取得するには、最初に来ます";
        texto22 = "それらを排除するために、あなたの対戦相手をタッチ";
        texto23 = "30枚のコインを取得し、最初に来ます";
        texto24 = "60コインを取得するには、最初に来ます";
        texto25 = "80コインを取得するには、最初に来ます";
        texto26 = "レースセクション, 1周目";
        texto27 = "レースセクション, 2周";
        texto28 = "ラップ ";
        texto29 = "余分な電力を手に入れました！";
        texto30 = "60秒で30枚のコインを取得";
        texto31 = "おめでとう！すべてのレベルを完了";
        texto32 = "チュートリアル";
        texto33 = "島";
        texto34 = "砂漠";
        texto35 = "雪";
        texto36 = "回路";
        texto37 = "エクストラスーパーメガパワー！";
        texto38 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("あなたはこのゲームが好きですか？", "\n"), "こちらをクリックして、"), "\n"), "フルバージョンを取得 （35レベル）");
        texto39 = "ていないこの瞬間に";
        texto40 = "それは、私たちはそれを改善するのに役立ちます！";
        texto41 = "インターネット接続が見つかりません";
        texto42 = "再試行";
        texto43 = "キャンセル";
        texto44 = "レースセクション, 3周";
        texto45 = "新しい環境（都市）、新しいレベル10,20,27,31（交通）";
    }

    /// <summary>
    /// Overwrites all 45 texto fields when idiomaTipo is "Indonesian". Several of them (texto16 to
    /// texto19, texto22, texto33 to texto37) are assigned the same strings as leeDatosEnglish.
    /// </summary>
    public virtual void leeDatosIndonesio()
    {
        texto01 = "Dapatkan 25 koin di 100 detik";
        texto02 = "pemuatan";
        texto03 = "sentuh layar untuk menjaga";
        texto04 = "Sangat baik!";
        texto05 = "Tingkat selesai";
        texto06 = "Maaf!";
        texto07 = "Coba lagi";
        texto08 = "Waktu selama";
        texto09 = "Dapatkan 25 koin di 80 detik";
        texto10 = "Melewati batas pertama, mendapatkan 50 koin";
        texto11 = "TUTORIAL";
        texto12 = "Dapatkan 10 koin di 40 detik";
        texto13 = "Mencapai garis finish. Kekuasaan penggunaan turbo";
        texto14 = "Hindari bom dan noda minyak";
        texto15 = "Mencapai finish sebelum Lawan Anda";
        texto16 = "TRIAL";
        texto17 = "COMPETITION";
        texto18 = "RACE BY SECTIONS";
        texto19 = "DESTRUCTION DERBY";
        texto20 = "Melewati batas pertama, mendapatkan 25 koin";
        texto21 = "Melewati batas pertama, mendapatkan 40 koin";
        texto22 = "Get rid of your rivals, by tapping them";
        texto23 = "Melewati batas pertama, mendapatkan 30 koin";
        texto24 = "Melewati batas pertama, mendapatkan 60 koin";
        texto25 = "Melewati batas pertama, mendapatkan 80 koin";
        texto26 = "RAS DENGAN BAGIAN, LAP 1";
        texto27 = "RAS DENGAN BAGIAN, 2 LAP";
        texto28 = "Lap ";
        texto29 = "kekuatan ekstra Anda punya!";
        texto30 = "Dapatkan 30 koin di 60 detik";
        texto31 = "Selamat! Anda telah sepenuhnya selesai semua tingkatan";
        texto32 = "TUTORIAL";
        texto33 = "ISLAND";
        texto34 = "DESERT";
        texto35 = "SNOW";
        texto36 = "RACE TRACK";
        texto37 = "EXTRA SUPER MEGA POWER!";
        texto38 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Apakah Anda suka game ini?", "\n"), "Klik di sini dan mendapatkan"), "\n"), "versi lengkap (35 tingkat)");
        texto39 = "Tidak pada saat ini";
        texto40 = "Membantu kita untuk Meningkatkan itu!";
        texto41 = "Koneksi internet tidak ditemukan";
        texto42 = "mencoba lagi";
        texto43 = "batal";
        texto44 = "RAS DENGAN BAGIAN, 3 LAP";
        texto45 = "Lingkungan baru (kota), tingkat baru 10,20,27,31 (lalu lintas)";
    }

    /// <summary>
    /// Has an empty body, and nothing in this class calls it.
    /// </summary>
    public virtual void Main()
    {
    }
}
