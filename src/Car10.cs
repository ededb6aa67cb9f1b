/*
 * Drives the player's car and runs one round of a level around it. Start finds scene objects by
 * name, scales HUD textures to the screen and calls defineNivel to set the timer, goal and track
 * for d.nivel. FixedUpdate steps a phase machine: d.juego selects coasting (2), driving (1) or
 * forced braking (0), while d.baseMensajes and pantalla track panel slides and fades shared with
 * OnGUI. Triggers for coins, bombs, oil, ramps and the finish feed it. When d.baseMensajes reaches
 * 8, FixedUpdate fades the audio, a finalizaNivel method saves progress to PlayerPrefs, and salida
 * loads another scene.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Only miVelocidadRelativa and controlCLenta are static, so they keep their values across
/// Application.LoadLevel; Start resets both for that reason.
/// </summary>
[System.Serializable]
public class Car10 : MonoBehaviour {
    /// <summary>
    /// Level roots are captured in Start while still active, because GameObject.Find does not find
    /// inactive objects. All of them are then switched off, and defineNivel switches on those for
    /// d.nivel; level 1 uses both 1A and 1B.
    /// </summary>
    private GameObject nivel1AObjeto ;

    private GameObject nivel1BObjeto ;

    private GameObject nivel2Objeto ;

    private GameObject nivel3Objeto ;

    private GameObject nivel4Objeto ;

    /// <summary>
    /// Set by an oil trigger. While it is true, FixedUpdate adds to tiempoDerrapaje; after 3
    /// seconds it restores the rear wheels' sideways stiffness to 40000 and clears both values.
    /// </summary>
    private bool derrapaje = false;

    private float tiempoDerrapaje = 0f;

    private float avance = 0;

    private float rotacion = 0;

    /// <summary>
    /// Set only when the countdown drops below 1; the finalizaNivel methods use it to choose the
    /// time-out result over a win or a loss.
    /// </summary>
    private bool finTiempo = false;

    private bool acelera = false;

    /// <summary>
    /// Wheel radius used by the ground raycasts in ActualizaModeloRuedas; each ray reaches
    /// ruedaRadio plus 0.05.
    /// </summary>
    private float ruedaRadio = 0.4f;

    private bool humo;

    /// <summary>
    /// Gates the once-per-second countdown in FixedUpdate. It is turned on when the intro panel has
    /// slid away, and off at time-out or at the finish.
    /// </summary>
    private bool cronoFunciona ;

    /// <summary>
    /// Seconds the level starts with; defineNivel sets it and Start copies it into crono.
    /// </summary>
    private float cronoNivel;

    private float crono ;

    private int reintento ;

    private float velAnterior = 0;

    private GameObject Rueda0 ;

    private GameObject Rueda1 ;

    private GameObject Rueda2 ;

    private GameObject Rueda3 ;

    /// <summary>
    /// Per-axis scale on the quadratic drag in UpdateDrag, in the car's local axes: x sideways, y
    /// vertical, z forward.
    /// </summary>
    public Vector3 dragMultiplier= new Vector3(1.5f,1.5f,1.0f);

    private float initialDragMultiplierX=10.0f;

    private WheelCollider wheel ;

    public Transform centroDeMasa ;

    public float velocidadMaxima = 100;

    /// <summary>
    /// Sizes the arrays made in Start. SetupCajaCambios then replaces engineForceValues with a
    /// five-entry array, so this count does not bound it.
    /// </summary>
    private int numeroDeCambios =  6;

    public int anguloGiroBajaVel = 20;

    private int fSize = 0 ;

    /// <summary>
    /// Seconds the car has been rolled past 70 degrees; VerificaVolcado rights the car once this
    /// passes 1.5.
    /// </summary>
    private float resetTimer = 0;

    /// <summary>
    /// Power band bounds per gear. CalculateEnginePower reads them for clamping, and AplicaEmpuje
    /// uses entry 0 as the fixed braking force.
    /// </summary>
    private float[] engineForceValues ;

    private float[] velocidadesCambio ;

    /// <summary>
    /// Engine power applied by AplicaEmpuje. Negative values push backwards, which
    /// CalculateEnginePower uses for engine braking when the pedal is released.
    /// </summary>
    public float currentEnginePower = 0;

    private int marchaActual ;

    /// <summary>
    /// Suffix shown after the coin count: "/10" on level 1, so the HUD reads "7/10", and empty on
    /// the other levels.
    /// </summary>
    private String aAlcanzar ;

    //HUELLAS
    private Skidmarks skidmarks ;

    private ParticleEmitter skidSmoke ;

    /// <summary>
    /// Per-wheel seconds since the last skid update. Only entries 2 and 3 are used, by huellas2 and
    /// huellas3.
    /// </summary>
    private float[] skidmarkTime;

    /// <summary>
    /// Index of the skid strip in progress for each wheel, or -1 when there is none. Passing it
    /// back to AddSkidMark continues that strip instead of starting a new one.
    /// </summary>
    private int lastSkidmark0 = -1;

    private int lastSkidmark1 = -1;

    private int lastSkidmark2 = -1;

    private int lastSkidmark3 = -1;

    /// <summary>
    /// Sideways ground speed of the rear wheel being processed. It is overridden to 0.4 during
    /// wheelspin or lock, and it sets the skid marks, smoke size and skid volume.
    /// </summary>
    private float velocidadDerrapeLateral = 0;

    /// <summary>
    /// Where and when smoke was last emitted for each wheel, so the next emission can spread
    /// particles along the path between the two contact points.
    /// </summary>
    Vector3 lastEmitPosition0 ;

    float lastEmitTime0 ;

    Vector3 lastEmitPosition1 ;

    float lastEmitTime1 ;

    Vector3 lastEmitPosition2 ;

    float lastEmitTime2 ;

    Vector3 lastEmitPosition3 ;

    float lastEmitTime3 ;

    //SONIDOS
    private SoundController10 sound ;

    public AudioClip explosionSound ;

    public AudioClip espectadores ;

    public AudioClip sonidoMoneda ;

    public AudioClip fxYupi ;

    public AudioClip fxYupiTurbo ;

    public AudioClip fxOuLargo ;

    public AudioClip fxOuLargoTurbo ;

    public AudioClip fxAceite ;

    public AudioClip salpicadura ;

    public AudioClip bip ;

    public AudioClip biplong ;

    public AudioClip finalmal ;

    public AudioClip finalmal2 ;

    public AudioClip finalbien ;

    public AudioClip finalbien2 ;

    public AudioClip fxInicio ;

    public AudioClip explosion ;

    //BOMBAS
    private float anguloRot=0.3f;

    /// <summary>
    /// Set by DeterminaConduccionGiro when Rueda0 or Rueda1 touches ground.
    /// </summary>
    private bool puedoGirar;

    /// <summary>
    /// True when any of the four wheel colliders is grounded. FixedUpdate only calls AplicaEmpuje
    /// while it holds, so the car gets no thrust in the air.
    /// </summary>
    private bool puedoConducir;

    /// <summary>
    /// Sign of the explosion spin; it flips on every bomb, so consecutive hits spin the car
    /// opposite ways.
    /// </summary>
    private int flipRot=  1;

    /// <summary>
    /// Car velocity in its own axes (z forward, x sideways). It is refreshed each fixed step in
    /// phases 0 to 2 and read by the force, gear and wheel code.
    /// </summary>
    public Vector3 relativeVelocity= Vector3.zero ;

    public Texture puntero ;

    /// <summary>
    /// Forward speed copied from relativeVelocity.z; OnGUI turns it into the speedometer needle
    /// angle.
    /// </summary>
    [System.NonSerialized]
    public static float miVelocidadRelativa = 0 ;

    /// <summary>
    /// Forward speed from the previous driving step; a drop of more than 7 against it triggers slow
    /// motion.
    /// </summary>
    float rmiVelocidadRelativa = 0;

    private float FuerzaAceleracion;

    private float FuerzaFrenada;

    private float accelerationTimer;

    private float normPower;

    private float anguloGiroAct;

    private float miRadioDeGiro;

    private Vector3 anguloDireccion;

    /// <summary>
    /// True while braking at more than 3 forward speed. It stops the rear visual wheels from
    /// rolling and forces skid marks in the huellas methods.
    /// </summary>
    bool bloqueo = false ;

    private bool tocaSuelo = true;

    private float miGiro = 0;

    /// <summary>
    /// Screen scale relative to a 1280x720 layout. Start rounds both factors to two decimals and
    /// lowers the larger to the smaller, so HUD elements keep their proportions.
    /// </summary>
    private float coefH;

    private float coefV;

    private Vector3 wheelVelo ;

    private Vector3 groundSpeed ;

    public Vector3 contactoSuelo ;

    private float rinclinacion;

    private Transform posOriginal;

    private float inc = 0;

    /// <summary>
    /// Force scale used by AplicaEmpuje. ActualizaModeloRuedas switches it to semiMulti, half of
    /// normalMulti, when both Rueda0 and Rueda1 sit on an object named cesped.
    /// </summary>
    private float multiplicador;

    private float semiMulti;

    private float normalMulti;

    /// <summary>
    /// Start-up stage: 0 while fondoNegro fades, 1 while the audio fades in, 2 when done. OnGUI
    /// waits for it to be above 0 before sliding the intro panel in.
    /// </summary>
    private int pantalla;

    /// <summary>
    /// Alpha of the fondoNegro overlay during the start-up fade, lowered by 0.02 per fixed step.
    /// </summary>
    private float transpa = 0.5f;

    private int monedasContador ;
    private int monedasNivel ;

    private float monedasTiempo ;

    /// <summary>
    /// Horizontal viewport position of the baseMensajes panel: 1.5 is off the right edge, 0.5
    /// centres it, and -0.6 is off the left edge.
    /// </summary>
    private float posMensajes = 1.5f;
    public Transform estrellitas ;

    public Transform humito ;

    /// <summary>
    /// Seconds since the last coin, counted only while the clock runs. Coins picked within 0.8
    /// seconds of each other raise the coin sound's pitch.
    /// </summary>
    private float timeStars = 0;

    /// <summary>
    /// Bombs hit this run. The first one hides corazon1 and the second one ends the round.
    /// </summary>
    private int explosiones ;

    /// <summary>
    /// Time.time of the last countdown tick; the clock drops by 1 each time Time.time gets a full
    /// second past it.
    /// </summary>
    private float cronoAnterior = 0;

    private float tiempoExplosion = 0;

    private bool explotando = false;

    public Texture texturaNivel1 ;

    public Texture texturaNivel2 ;

    public Texture texturaNivel3 ;

    public Texture texturaNivel4 ;

    public Texture texturaFinalB;

    public Texture texturaFinalM;

    public Texture2D texturaF1;

    public Texture2D texturaF2;

    /// <summary>
    /// Time spent in slow motion, in scaled time; slow motion ends once this passes 0.6.
    /// </summary>
    private float camaraLenta;

    /// <summary>
    /// True while slow motion runs. It blocks further slow-motion triggers and holds back the
    /// end-of-round fade until it clears.
    /// </summary>
    [System.NonSerialized]
    public static bool controlCLenta=  false;

    /// <summary>
    /// Seconds since the last ramp impulse. Slow motion only fires once this exceeds 0.5, so speed
    /// changes right after a ramp are not read as a crash.
    /// </summary>
    private float empujando;

    public GameObject carroceria1;

    public GameObject carroceria2;

    public GameObject carroceria3;

    /// <summary>
    /// Starts silent; once the screen fade ends, FixedUpdate raises AudioListener.volume by 0.1 per
    /// step, which takes about ten steps to reach full volume.
    /// </summary>
    public virtual void  Awake (){
        AudioListener.volume = 0;
    }
    public virtual void  Start (){
        GameObject.Find("boing1").renderer.enabled = false;
        GameObject.Find("boing2").renderer.enabled = false;
        // Clears the shared input and round values so nothing carries over from a previous run.
        d.posVolante =0;
        d.posAcelerador = 0;
        // Phase 3 matches none of the phase branches in FixedUpdate, so the car gets no engine or
        // drag force until OnGUI has slid the intro panel in and set phase 2.
        d.juego= 3;
        d.rivalLlego=false;
        controlCLenta=false;
        empujando = 0;
        audio.PlayOneShot(sonidoMoneda);
        nivel1AObjeto = GameObject.Find("NIVEL01A");
        nivel1BObjeto = GameObject.Find("NIVEL01B");
        nivel2Objeto = GameObject.Find("NIVEL02");
        nivel3Objeto = GameObject.Find("NIVEL03");
        nivel4Objeto = GameObject.Find("NIVEL04");
        // Switched off only after all five have been found, since GameObject.Find cannot reach
        // them once they are inactive.
        nivel1AObjeto.SetActive(false);
        nivel1BObjeto.SetActive(false);
        nivel2Objeto.SetActive(false);
        nivel3Objeto.SetActive(false);
        nivel4Objeto.SetActive(false);
        // engineForceValues is replaced by SetupCajaCambios further down.
        engineForceValues = new float[numeroDeCambios];
        velocidadesCambio = new float[numeroDeCambios];
        miVelocidadRelativa = 0;
        rmiVelocidadRelativa = 0;
        relativeVelocity = Vector3.zero;
        explosiones = 0;
        derrapaje=false;
        tiempoDerrapaje=0;
        sound.Skid (false, 0);
        velocidadDerrapeLateral= 0;
        float anchoScreen = (float) Screen.width;
        float altoScreen = (float) Screen.height;
        // Scale factors from the screen size: 1920x1080 gives 1 + 640/1280 = 1.5 and 1 + 360/720 =
        // 1.5, while 1024x768 gives 0.8 and about 1.067.
        coefH = 1 + ((anchoScreen - (float) 1280) / (float) 1280);
        coefV = 1 + ((altoScreen - (float) 720) / (float) 720);
        Rect inset;
        float ancho = 1280*coefH;
        // The full-screen overlays are sized with the unrounded, unequalised factors, so they
        // cover the whole screen at any aspect ratio.
        inset = GameObject.Find("fondoNegro").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("fondoNegro").guiTexture.pixelInset = inset;
        float alto = 720*coefV;
        inset = GameObject.Find("fondoNegro").guiTexture.pixelInset; inset.height = alto; GameObject.Find("fondoNegro").guiTexture.pixelInset = inset;
        ancho = 1280*coefH;
        inset = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = inset;
        alto = 720*coefV;
        inset = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset; inset.height = alto; GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = inset;
        GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
        // Both factors are rounded to two decimals, then the smaller one wins. At 1024x768 they
        // are 0.8 and 1.07, so both become 0.8 and a 200x200 element draws at 160x160.
        coefH = Mathf.Round(coefH * 100)/100;
        coefV = Mathf.Round(coefV * 100)/100;
        if (coefH!=coefV)
        {
            if (coefH < coefV)
                coefV = coefH;
            else
                coefH = coefV;
        }
        rotacion = 0;
        pantalla = 0;
        transpa = 0.5f;
        monedasContador = 0;
        d.baseMensajes = 0;
        posMensajes = 1.5f;
        accelerationTimer = Time.time;
        Rueda0 = GameObject.Find("gizmoRueda0");
        Rueda1 = GameObject.Find("gizmoRueda1");
        Rueda2 = GameObject.Find("gizmoRueda2");
        Rueda3 = GameObject.Find("gizmoRueda3");
        // Moves the rigidbody's centre of mass to the centroDeMasa marker, which has to be
        // assigned in the Inspector.
        rigidbody.centerOfMass = centroDeMasa.localPosition;
        // The gear table must exist before FixedUpdate calls CalculateEnginePower, and skid setup
        // must come before the wheel code uses skidmarkTime.
        SetupCajaCambios ();
        SetUpSkidmarks ();
        initialDragMultiplierX = dragMultiplier.x;
        GameObject.Find("luzFrenos1a").renderer.enabled = true;
        GameObject.Find("fondoNegro").guiTexture.enabled = true;
        // With transpa already at 0 the overlay is fully transparent, so the first FixedUpdate
        // hides it and moves straight on to the audio fade.
        transpa = 0;
        Color tinte = GameObject.Find("fondoNegro").guiTexture.color; tinte.a = transpa; GameObject.Find("fondoNegro").guiTexture.color = tinte;
        ancho = 700*coefH;
        // The message panel is 700x380 and its inset is offset by half that size, so it centres on
        // its transform position; posMensajes 1.5 starts it off the right edge.
        inset = GameObject.Find("baseMensajes").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
        alto = 380*coefV;
        inset = GameObject.Find("baseMensajes").guiTexture.pixelInset; inset.height = alto; GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
        ancho = -350*coefH;
        inset = GameObject.Find("baseMensajes").guiTexture.pixelInset; inset.x = ancho; GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
        alto = -190*coefV;
        inset = GameObject.Find("baseMensajes").guiTexture.pixelInset; inset.y = alto; GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
        alto = posMensajes;
        Vector3 posicion = GameObject.Find("baseMensajes").transform.position; posicion.x = alto; GameObject.Find("baseMensajes").transform.position = posicion;
        GameObject.Find("baseMensajes").guiTexture.enabled = true;
        // These HUD textures start dimmed and hidden. They are shown when the intro panel leaves,
        // and hidden again during slow motion and at the end of the round.
        GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f,0.5f,0.5f,0.2f);
        ancho = 170*coefH;
        inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
        alto = 260*coefV;
        inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset; inset.height = alto; GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
        ancho = -170*coefH;
        inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset; inset.x = ancho; GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
        GameObject.Find("GUIacelerador").guiTexture.enabled = false;
        GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f,0.5f,0.5f,0.2f);
        ancho = 170*coefH;
        inset = GameObject.Find("GUIfreno").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
        alto = 260*coefV;
        inset = GameObject.Find("GUIfreno").guiTexture.pixelInset; inset.height = alto; GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
        GameObject.Find("GUIfreno").guiTexture.enabled =  false;
        ancho = 200*coefH;
        inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
        alto = 200*coefV;
        inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset; inset.height = alto; GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
        ancho = -100*coefH;
        inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset; inset.x = ancho; GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
        alto = -200*coefV;
        inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset; inset.y = alto; GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
        ancho = 200*coefH;
        inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
        alto = 200*coefV;
        inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset; inset.height = alto; GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
        alto = -100*coefV;
        inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset; inset.x = alto; GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
        alto = -100*coefV;
        inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset; inset.y = alto; GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
        GameObject.Find("GUIfinalBien").guiTexture.enabled = false;
        ancho = 200*coefH;
        inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
        alto = 200*coefV;
        inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset; inset.height = alto; GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
        alto = -100*coefV;
        inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset; inset.x = alto; GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
        alto = -100*coefV;
        inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset; inset.y = alto; GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
        GameObject.Find("GUIfinalMal").guiTexture.enabled = false;
        ancho = 50*coefH;
        inset = GameObject.Find("corazon1").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("corazon1").guiTexture.pixelInset = inset;
        alto = 50*coefV;
        inset = GameObject.Find("corazon1").guiTexture.pixelInset; inset.height = alto; GameObject.Find("corazon1").guiTexture.pixelInset = inset;
        GameObject.Find("corazon1").guiTexture.enabled = true;
        ancho = 50*coefH;
        inset = GameObject.Find("corazon2").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("corazon2").guiTexture.pixelInset = inset;
        alto = 50*coefV;
        inset = GameObject.Find("corazon2").guiTexture.pixelInset; inset.height = alto; GameObject.Find("corazon2").guiTexture.pixelInset = inset;
        GameObject.Find("corazon2").guiTexture.enabled = true;
        GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);
        ancho = 150*coefH;
        inset = GameObject.Find("GUIreset").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
        alto = 150*coefV;
        inset = GameObject.Find("GUIreset").guiTexture.pixelInset; inset.height = alto; GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
        GameObject.Find("GUIreset").guiTexture.enabled = false;
        GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);
        ancho = 150*coefH;
        inset = GameObject.Find("GUIcamara").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
        alto = 150*coefV;
        inset = GameObject.Find("GUIcamara").guiTexture.pixelInset; inset.height = alto; GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
        GameObject.Find("GUIcamara").guiTexture.enabled = false;
        GameObject.Find("GUImenu").guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);
        ancho = 100*coefH;
        inset = GameObject.Find("GUImenu").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("GUImenu").guiTexture.pixelInset = inset;
        alto = 100*coefV;
        inset = GameObject.Find("GUImenu").guiTexture.pixelInset; inset.height = alto; GameObject.Find("GUImenu").guiTexture.pixelInset = inset;
        GameObject.Find("GUImenu").guiTexture.enabled = false;
        // Font sizes round up: at coefH 0.8, a size of 36 becomes 28.8 and then 29.
        fSize = Mathf.CeilToInt(36 * coefH);
        GameObject.Find("mensaje1").guiText.fontSize = fSize;
        fSize = Mathf.CeilToInt(32 * coefH);
        GameObject.Find("mensaje2").guiText.fontSize = fSize;
        GameObject.Find("mensaje3").guiText.fontSize = fSize;
        // defineNivel sets cronoNivel and the level texts, so it must run before crono is copied
        // and shown.
        defineNivel();
        crono = cronoNivel;
        fSize = Mathf.CeilToInt(60 * coefH);
        GameObject.Find("textTime").guiText.fontSize = fSize;
        GameObject.Find("textCoin").guiText.fontSize = fSize;
        GameObject.Find("textTime").guiText.text= crono.ToString();
        ancho = 100*coefH;
        inset = GameObject.Find("GUIcoin").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("GUIcoin").guiTexture.pixelInset = inset;
        alto = 100*coefV;
        inset = GameObject.Find("GUIcoin").guiTexture.pixelInset; inset.height = alto; GameObject.Find("GUIcoin").guiTexture.pixelInset = inset;
        ancho = 100*coefH;
        inset = GameObject.Find("GUIreloj").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("GUIreloj").guiTexture.pixelInset = inset;
        alto = 100*coefV;
        inset = GameObject.Find("GUIreloj").guiTexture.pixelInset; inset.height = alto; GameObject.Find("GUIreloj").guiTexture.pixelInset = inset;
        // Explosion particles stay off until a bomb trigger turns them on; FixedUpdate turns them
        // off again 0.5 seconds later.
        GameObject.Find("explosion").particleEmitter.emit = false;
        explotando = false;
        tiempoExplosion = 0;
        timeStars = 0;
        texturasCoche();
    }
    /// <summary>
    /// Keeps one of three car bodies according to d.coche and destroys the other two. Values 1 and
    /// 2 keep carroceria1 with texture F1 or F2, 3 keeps carroceria2, and 4 keeps carroceria3; any
    /// other value keeps all three.
    /// </summary>
    public virtual void  texturasCoche (){
        int miCoche = d.coche;
        if (miCoche==1)
        {
            GameObject.DestroyObject(carroceria2);
            GameObject.DestroyObject(carroceria3);
            // The body is looked up by its scene name carroceria1, not through the field. Reading
            // .material gives each renderer its own material copy, so the shared material asset is
            // left unchanged.
            Component[] componentes = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
            for (int i = 0; i < componentes.Length; i++) ((Renderer) componentes[i]).material.mainTexture = texturaF1;
        }
        if (miCoche==2)
        {
            GameObject.DestroyObject(carroceria2);
            GameObject.DestroyObject(carroceria3);
            Component[] componentes = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
            for (int i = 0; i < componentes.Length; i++) ((Renderer) componentes[i]).material.mainTexture = texturaF2;
        }
        if (miCoche==3)
        {
            GameObject.DestroyObject(carroceria1);
            GameObject.DestroyObject(carroceria3);
        }
        if (miCoche==4)
        {
            GameObject.DestroyObject(carroceria1);
            GameObject.DestroyObject(carroceria2);
        }
    }
    /// <summary>
    /// Runs on every GUI event, possibly several times per frame, so the panel slides below move by
    /// a fixed amount per call rather than per second.
    /// </summary>
    public virtual void  OnGUI (){
        if (d.baseMensajes==0)
        {
            // Waits for pantalla to leave 0 (screen fade done), then slides the panel left by
            // 0.025 per call. From 1.5 it takes 40 calls to reach 0.5, where the texts appear and
            // the car enters phase 2.
            if (pantalla>0)
            {
                posMensajes = posMensajes - 0.025f;
                float alto = posMensajes;
                Vector3 posicion = GameObject.Find("baseMensajes").transform.position; posicion.x = alto; GameObject.Find("baseMensajes").transform.position = posicion;
                if (!(posMensajes > 0.52f))
                {
                    GameObject.Find("mensaje1").guiText.enabled = true;
                    GameObject.Find("mensaje2").guiText.enabled = true;
                    GameObject.Find("mensaje3").guiText.enabled = true;
                    d.baseMensajes = 1;
                    d.juego = 2;
                }
            }
        }
        // Slides the panel off to the left at 0.05 per call; from 0.5 that is about 22 calls to
        // reach -0.6. Then the round starts: phase 1, the clock runs from now, and the HUD
        // controls are shown.
        if (d.baseMensajes==2)
        {
            GameObject.Find("mensaje1").guiText.enabled = false;
            GameObject.Find("mensaje2").guiText.enabled = false;
            GameObject.Find("mensaje3").guiText.enabled = false;
            posMensajes = posMensajes - 0.05f;
            float alto = posMensajes;
            Vector3 posicion = GameObject.Find("baseMensajes").transform.position; posicion.x = alto; GameObject.Find("baseMensajes").transform.position = posicion;
            if (!(posMensajes > - (0.6f)))
            {
                GameObject.Find("baseMensajes").guiTexture.enabled = false;
                d.baseMensajes = 3;
                d.juego = 1;
                cronoFunciona = true;
                // Resetting cronoAnterior here makes the first tick come a full second after the
                // start rather than at once.
                cronoAnterior = Time.time;
                finTiempo = false;
                GameObject.Find("GUImenu").guiTexture.enabled = true;
                GameObject.Find("GUIcamara").guiTexture.enabled = true;
                GameObject.Find("GUIreset").guiTexture.enabled = true;
                GameObject.Find("GUIacelerador").guiTexture.enabled = true;
                GameObject.Find("GUIfreno").guiTexture.enabled = true;
            }
        }
        // finalizaBien leaves d.baseMensajes at 12; the coroutine then loads the next scene after
        // 2.5 seconds.
        if (d.baseMensajes==12)
        {
            StartCoroutine(salida());
        }
        // Speedometer needle: the texture rotates about its centre, 100 scaled pixels below the
        // top of the screen. It turns five degrees per unit of forward speed, capped at 180, so a
        // speed of 20 gives 100 degrees.
        float x = (Screen.width * 0.5f) - (100*coefH);
        float y = 0;
        float cAngulo = Mathf.Abs(miVelocidadRelativa*5);
        if (cAngulo > 180)
        cAngulo = 180; 
        // RotateAroundPivot changes GUI.matrix, so the rotation applies to the texture drawn next.
        GUIUtility.RotateAroundPivot(cAngulo, new Vector2(x+(100*coefH),y+(100*coefV)));
        GUI.DrawTexture(new Rect(x,y,200*coefH,200*coefV),puntero);
    }
    public virtual void  FixedUpdate (){
        // Counts the time since the last ramp impulse; OnTriggerEnter resets it.
        empujando +=Time.deltaTime;
        Vector3 giro = new Vector3();
        // Bomb spin: anguloRot radians per step, converted to degrees with 57.29578 and signed by
        // flipRot. For example, 0.3 gives about 17.2 degrees each fixed step, until 0.5 seconds
        // have passed.
        if (explotando){
            tiempoExplosion = tiempoExplosion + Time.deltaTime;
            giro = new Vector3(0,1,0)*((anguloRot)*(57.29578f))*flipRot;
            transform.Rotate(giro);
            if (tiempoExplosion > 0.5f){
                GameObject.Find("explosion").particleEmitter.emit = false;
                explotando = false;
            }
        }
        // Start-up: fade the black overlay out by 0.02 alpha per step, then raise the master
        // volume by 0.1 per step up to 1.
        if (pantalla<2){
            if (pantalla==0){
                if (transpa>0){
                    transpa =transpa - 0.02f;
                    float alpha = transpa;
                    Color tinte = GameObject.Find("fondoNegro").guiTexture.color; tinte.a = alpha; GameObject.Find("fondoNegro").guiTexture.color = tinte;
                }
                else{
                    transpa = 0;
                    GameObject.Find("fondoNegro").guiTexture.enabled = false;
                    pantalla = 1;
                    // Stamps the clock reference as the fade ends.
                    cronoAnterior= Time.time;
                }
            }
            if (pantalla==1){
                if (AudioListener.volume < 1.0f){
                    AudioListener.volume = AudioListener.volume + 0.1f;
                }
                else{
                    pantalla = 2;
                    AudioListener.volume = 1.0f;
                }
            }
        }
        // End of round: fade the volume by 0.01 per step, about 100 steps, while hiding the HUD.
        // Setting d.baseMensajes to 9 afterwards makes the level result run only once.
        if (controlCLenta == false && d.baseMensajes == 8){
            if (AudioListener.volume > 0f){
                AudioListener.volume = AudioListener.volume - 0.01f;
                GameObject.Find("luzFrenos1a").renderer.enabled = true;
                GameObject.Find("GUImenu").guiTexture.enabled=false;
                GameObject.Find("GUIreset").guiTexture.enabled=false;
                GameObject.Find("GUIcamara").guiTexture.enabled=false;
                GameObject.Find("GUIacelerador").guiTexture.enabled=false;
                GameObject.Find("GUIfreno").guiTexture.enabled=false;
            }
            else{
                d.baseMensajes = 9;
                pantalla = 2;
                AudioListener.volume =  0;
                GameObject.Find("luzFrenos1a").renderer.enabled = false;
                sound.Skid (false, 0);
                // Only levels 1 to 4 have a result; any other d.nivel simply stops here.
                int nivel = d.nivel;
                if (nivel==1)
                {
                    finalizaNivel01();
                }
                else
                if (nivel==2)
                {
                    finalizaNivel02();
                }
                else
                if (nivel==3)
                {
                    finalizaNivel03();
                }
                else
                if (nivel==4)
                {
                    finalizaNivel04();
                }
            }
        }
        // Slow motion ends after 0.6 seconds of scaled time, which is about 3 real seconds at a
        // time scale of 0.2. fixedDeltaTime returns to 0.03 together with the time scale.
        if (controlCLenta)
        {
            camaraLenta = camaraLenta + Time.deltaTime;
            if (camaraLenta > 0.6f)
            {
                GameObject.Find("GUIacelerador").guiTexture.enabled = true;
                GameObject.Find("GUIfreno").guiTexture.enabled = true;
                GameObject.Find("GUIreset").guiTexture.enabled = true;
                GameObject.Find("GUIcamara").guiTexture.enabled = true;
                GameObject.Find("GUImenu").guiTexture.enabled = true;
                Time.timeScale = 1;
                Time.fixedDeltaTime = 0.03f * Time.timeScale;
                controlCLenta = false;
                GameObject.Find("mascaraMenuCL").guiTexture.enabled=false;
            }
        }
        // Countdown with one tick per second of Time.time: short beeps from 5 down to 1 and a long
        // beep at 0. Level 4 skips the decrement, so its clock never runs out.
        if (cronoFunciona)
        {
            timeStars = timeStars + Time.deltaTime;
            if (Time.time > cronoAnterior+1.0f)
            {
                if (d.nivel != 4)
                {
                    crono = crono - 1;
                    GameObject.Find("textTime").guiText.text= crono.ToString();
                    cronoAnterior= Time.time;
                    if (crono < 6)
                    {
                        if (crono==0)
                        {
                            audio.PlayOneShot(biplong);
                        }
                        else
                        {
                            audio.PlayOneShot(bip);
                        }
                    }
                }
            }
        }
        velAnterior = relativeVelocity.z;
        // Phase 2 (intro panel showing): drag and wheel visuals only, so the car rolls without
        // engine force.
        if (d.juego==2){
            relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
            miVelocidadRelativa = relativeVelocity.z;
            UpdateDrag ();
            ActualizaModeloRuedas();
        }
        // Phase 1 (driving): grounded check, drag, engine power, and then thrust only while a
        // wheel touches ground.
        if (d.juego==1){
            relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
            miVelocidadRelativa = relativeVelocity.z;
            DeterminaConduccionGiro();
            UpdateDrag ();
            CalculateEnginePower ();
            if (puedoConducir){
                AplicaEmpuje();
            }

            // The oil effect lasts 3 seconds of fixed time, then both rear wheels get a sideways
            // stiffness of 40000 again.
            if (derrapaje){
                tiempoDerrapaje+=Time.deltaTime;
                if (tiempoDerrapaje > 3){
                    derrapaje = false;
                    tiempoDerrapaje=0;
                    WheelFrictionCurve miIC = Rueda2.GetComponent<WheelCollider>().sidewaysFriction;
                    miIC.stiffness = 40000;
                    Rueda2.GetComponent<WheelCollider>().sidewaysFriction = miIC;
                    WheelFrictionCurve miOC = Rueda3.GetComponent<WheelCollider>().sidewaysFriction;
                    miOC.stiffness = 40000;
                    Rueda3.GetComponent<WheelCollider>().sidewaysFriction = miOC;
                }
            }
        }
        // Phase 0 (round over): the pedal is held at -1 so AplicaEmpuje brakes while the car still
        // rolls forward. The check uses relativeVelocity from the previous step, because it is
        // refreshed only afterwards.
        if (d.juego==0){
            d.posAcelerador = -1;
            if (relativeVelocity.z>0){
                AplicaEmpuje();
            }
            relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
            miVelocidadRelativa = relativeVelocity.z;
            UpdateDrag ();
        }
        // Crash check: a drop in forward speed of more than 7 in one driving step, such as 25 to
        // 17, starts slow motion, unless a ramp impulse came within the last 0.5 seconds. It is
        // skipped while slow motion already runs.
        if (d.juego==1 && controlCLenta==false){
            VerificaVolcado();
            float dif = 0;
            dif = rmiVelocidadRelativa-miVelocidadRelativa;
            if ((dif > 7 && empujando > 0.5f)){
                disparaCamaraLenta();
            }
        }
        ActualizaModeloRuedas();
        // Stores this step's speed as the next step's crash baseline, then ends the round when the
        // clock falls below 1.
        if (d.juego==1){
            rmiVelocidadRelativa = miVelocidadRelativa;
            if (!(crono >= 1)){
                cronoFunciona = false;
                d.juego= 0;
                crono = 0;
                d.baseMensajes= 8;
                finTiempo=true;
            }
        }
        // Falling below y = -30 reloads escena10 with d.estoyJugando set, the same as hitting
        // triggerInferior.
        if (!(transform.position.y >= (- (30)))){
            d.estoyJugando = true;
            sound.Skid (false, 0);
            Application.LoadLevel("escena10");
        }
    }
    /// <summary>
    /// Starts slow motion after a crash: hides the HUD controls, stops the skid sound, plays the
    /// explosion and scales time to 0.2. fixedDeltaTime becomes 0.006, so physics still steps about
    /// every 0.03 real seconds. FixedUpdate ends slow motion after 0.6 scaled seconds.
    /// </summary>
    public virtual void  disparaCamaraLenta (){
        GameObject.Find("GUIacelerador").guiTexture.enabled = false;
        GameObject.Find("GUIfreno").guiTexture.enabled = false;
        GameObject.Find("GUIreset").guiTexture.enabled = false;
        GameObject.Find("GUIcamara").guiTexture.enabled = false;
        GameObject.Find("GUImenu").guiTexture.enabled=false;
        sound.Skid (false, 0);
        audio.PlayOneShot(explosion);
        Time.timeScale=0.2f;
        Time.fixedDeltaTime = 0.03f*Time.timeScale;
        camaraLenta=0;
        controlCLenta=true;
        GameObject.Find("mascaraMenuCL").guiTexture.enabled=true;
    }
    /// <summary>
    /// Handles every trigger the car enters. The checks are separate ifs, so several can match the
    /// same collider. Names pick out single scene objects, and tags pick out repeated pickups.
    /// </summary>
    public virtual void  OnTriggerEnter (Collider disparador){
        string nombre = null;
        string tag = null;
        nombre = disparador.gameObject.name;
        tag = disparador.gameObject.tag;
        if (nombre=="triggerAgua"){
            audio.PlayOneShot(salpicadura);
        }
        // Destroying the finish trigger makes it fire only once; setting 8 starts the end-of-round
        // fade in FixedUpdate.
        if (nombre=="triggerLlegada"){
            GameObject.Destroy(GameObject.Find("triggerLlegada"));
            audio.PlayOneShot(espectadores);
            cronoFunciona=false;
            d.juego=0;
            d.baseMensajes= 8;
        }
        if (nombre=="way01"){
            // Random.Range with int arguments excludes the upper bound, so this is 0 or 1 and the
            // clip plays half the time.
            int movidaMusica = (int) (Mathf.FloorToInt((float)(UnityEngine.Random.Range(0,2))));
            if (movidaMusica==1){
                audio.PlayOneShot(fxInicio);
            }
        }
        if (nombre=="rampa1")
        {
            // An impulse of 50000 along the car's forward axis. empujando is reset so the speed
            // changes in the next half second are not read as a crash.
            rigidbody.AddForce(transform.forward * 50000, ForceMode.Impulse);
            empujando=0;
            // A d.turbo of 1.1 or more selects the turbo variant of the clip.
            if (!(d.turbo >= 1.1f)){
                audio.PlayOneShot(fxYupi);
            }
            else{
                audio.PlayOneShot(fxYupiTurbo);
            }
        }
        if (nombre=="rampa2")
        {
            rigidbody.AddForce(transform.forward * 50000, ForceMode.Impulse);
            empujando=0;
            if (!(d.turbo >= 1.1f)){
                audio.PlayOneShot(fxOuLargo);
            }
            else{
                audio.PlayOneShot(fxOuLargoTurbo);
            }
        }
        // Any trigger entered more than 0.8 seconds after the last coin resets the pitch to 1.
        if (!(timeStars <= 0.8f)){
            audio.pitch = 1;
        }
        // Coin: spawn stars, remove the coin and count it. Each coin picked within 0.8 seconds of
        // the previous one raises the pitch by 0.012, so five quick coins end at a pitch of 1.048.
        if (tag=="moneda")
        {
            Transform estreElegida = (Transform) Instantiate(estrellitas, disparador.gameObject.transform.position, Quaternion.identity);
            GameObject.Destroy(disparador.gameObject);
            if (!(timeStars <= 0.8f)){
                timeStars = 0;
            }
            else
            {
                audio.pitch = audio.pitch + 0.012f;
                timeStars = 0;
            }
            audio.PlayOneShot(sonidoMoneda);
            monedasContador++;
            GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(monedasContador.ToString(),aAlcanzar);
        }
        // Bomb: spin the car for 0.5 seconds at a random rate, in alternating directions. The
        // second bomb ends the round by setting phase 0 and d.baseMensajes to 8.
        if (tag=="bomba")
        {
            explosiones++;
            explotando = true;
            flipRot= flipRot * -1;
            GameObject.Find("corazon1").guiTexture.enabled=false;
            tiempoExplosion = 0;
            anguloRot=UnityEngine.Random.Range(0.3f,0.6f);
            audio.PlayOneShot(explosionSound);
            GameObject.Find("explosion").particleEmitter.emit = true;
            GameObject.Destroy(disparador.gameObject);
            if (explosiones>1)
            {
                d.juego = 0;
                d.baseMensajes= 8;
                GameObject.Find("corazon2").guiTexture.enabled=false;
            }
        }
        // Oil: the rear sideways stiffness drops from 40000 to 400 so the rear slides; FixedUpdate
        // restores it 3 seconds later.
        if (tag=="aceite")
        {
            derrapaje=true;
            audio.PlayOneShot(fxAceite);
            int coefAcei = 400;
            WheelFrictionCurve miIC = Rueda2.GetComponent<WheelCollider>().sidewaysFriction;
            miIC.stiffness = coefAcei;
            Rueda2.GetComponent<WheelCollider>().sidewaysFriction = miIC;
            coefAcei = 400;
            WheelFrictionCurve miOC = Rueda3.GetComponent<WheelCollider>().sidewaysFriction;
            miOC.stiffness = coefAcei;
            Rueda3.GetComponent<WheelCollider>().sidewaysFriction = miOC;
        }
        if (nombre=="triggerInferior")
        {
            d.estoyJugando = true;
            sound.Skid (false, 0);
            Application.LoadLevel("escena10");
        }
    }
    /// <summary>
    /// Marks level quenivel as done in d.nivelesHechos and unlocks the next level in
    /// d.nivelesVisibles by writing '1' at that character index; both strings must be longer than
    /// the indices used. Levels 1 to 4 unlock 2 to 5, and level 4 also unlocks index 6. For
    /// example, quenivel 2 turns a visible string of "1100000" into "1101000".
    /// </summary>
    public virtual void  actualizaCadena (int quenivel){
        string cadLocal = null;
        cadLocal = d.nivelesHechos;
        cadLocal = cadLocal.Remove(quenivel,1);
        cadLocal = cadLocal.Insert(quenivel,"1");
        d.nivelesHechos = cadLocal;
        int siguiente = 0;
        int number = quenivel;
        if (number==1) siguiente = 2; else if (number==2) siguiente = 3; else if (number==3) siguiente = 4; else if (number==4) siguiente = 5;
        cadLocal = d.nivelesVisibles;
        cadLocal = cadLocal.Remove(siguiente,1);
        cadLocal = cadLocal.Insert(siguiente,"1");
        if (siguiente==5)
        {
            cadLocal = cadLocal.Remove(6,1);
            cadLocal = cadLocal.Insert(6,"1");
        }
        d.nivelesVisibles = cadLocal;
    }
    /// <summary>
    /// Level 1 result: a win needs 10 or more coins before the clock ran out, and the three cases
    /// exclude each other. Only a win unlocks the next level and saves both progress strings; every
    /// case saves d.camara.
    /// </summary>
    public virtual void  finalizaNivel01 (){
        if (monedasContador>9 && finTiempo==false){
            d.nivel = 2;
            actualizaCadena(1);
            PlayerPrefs.SetString("hechos", d.nivelesHechos);
            PlayerPrefs.SetString("visibles", d.nivelesVisibles);
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaBien();
        }
        if (finTiempo)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMalTiempo();
        }
        if (monedasContador<10 && finTiempo==false)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMal();
        }
    }
    /// <summary>
    /// Level 2 result: any finish before the time runs out is a win.
    /// </summary>
    public virtual void  finalizaNivel02 (){
        if (finTiempo==false)
        {
            d.nivel = 3;
            actualizaCadena(2);
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.SetString("hechos", d.nivelesHechos);
            PlayerPrefs.SetString("visibles", d.nivelesVisibles);
            PlayerPrefs.Save();
            finalizaBien();
        }
        else
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMalTiempo();
        }
    }
    /// <summary>
    /// Level 3 result: a win needs fewer than two bombs and time left; a time-out or two bombs each
    /// give a loss.
    /// </summary>
    public virtual void  finalizaNivel03 (){
        if (explosiones<2 && finTiempo==false)
        {
            d.nivel = 4;
            actualizaCadena(3);
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.SetString("hechos", d.nivelesHechos);
            PlayerPrefs.SetString("visibles", d.nivelesVisibles);
            PlayerPrefs.Save();
            finalizaBien();
        }
        if (finTiempo)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMalTiempo();
        }
        if (explosiones>1 && finTiempo==false)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMal();
        }
    }
    /// <summary>
    /// Level 4 result: its clock does not run, so only d.rivalLlego decides. If it is false the
    /// player wins, which unlocks indices 5 and 6.
    /// </summary>
    public virtual void  finalizaNivel04 (){
        crono = 10;
        if (d.rivalLlego==false)
        {
            d.nivel = 5;
            actualizaCadena(4);
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.SetString("hechos", d.nivelesHechos);
            PlayerPrefs.SetString("visibles", d.nivelesVisibles);
            PlayerPrefs.Save();
            finalizaBien();
        }
        if (d.rivalLlego)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMal();
        }
    }
    /// <summary>
    /// Shows the win panel centred at viewport (0.5, 0.58) with texts texto04 and texto05. Leaving
    /// d.baseMensajes at 12 makes OnGUI start salida, and the volume returns to 1 after the end
    /// fade.
    /// </summary>
    public virtual void  finalizaBien (){
        GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalB;
        float v = 0.5f;
        Vector3 pos = GameObject.Find("baseMensajes").transform.position;
        float alto = 0;
        alto = v;
        pos.x = alto;
        GameObject.Find("baseMensajes").transform.position = pos;
        alto = 0.58f;
        pos = GameObject.Find("baseMensajes").transform.position;
        pos.y = alto;
        GameObject.Find("baseMensajes").transform.position = pos;
        GameObject.Find("baseMensajes").guiTexture.enabled = true;
        GameObject.Find("mensaje1").guiText.text = d.texto04;
        GameObject.Find("mensaje1").guiText.enabled = true;
        GameObject.Find("mensaje2").guiText.text = " ";
        GameObject.Find("mensaje2").guiText.enabled = false;
        GameObject.Find("mensaje3").guiText.text = d.texto05;
        GameObject.Find("mensaje3").guiText.enabled = true;
        relativeVelocity = new Vector3(0,0,0);
        d.baseMensajes= 10;
        d.baseMensajes= 12;
        AudioListener.volume =  1.0f;
        int movidaSonido = (int) (Mathf.FloorToInt((float)(UnityEngine.Random.Range(0,2))));
        if (movidaSonido==1){
            audio.PlayOneShot(finalbien);
        }
        else{
            audio.PlayOneShot(finalbien);
        }
    }
    /// <summary>
    /// Loss: plays one of two clips at random, shows the loss panel with texto06 and texto07, and
    /// starts salida itself. The volume is set back to 1 because the end fade left it at 0.
    /// </summary>
    public virtual void  finalizaMal (){
        int movidaSonido = (int) (Mathf.FloorToInt((float)(UnityEngine.Random.Range(0,2))));
        if (movidaSonido==1){
            audio.PlayOneShot(finalmal);
        }
        else{
            audio.PlayOneShot(finalmal2);
        }
        AudioListener.volume = 1.0f;
        AudioListener.volume = 1.0f;
        GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
        float v = 0.5f;
        Vector3 pos = GameObject.Find("baseMensajes").transform.position;
        float alto = 0;
        alto = v;
        pos.x = alto;
        GameObject.Find("baseMensajes").transform.position = pos;
        alto = 0.58f;
        pos = GameObject.Find("baseMensajes").transform.position;
        pos.y = alto;
        GameObject.Find("baseMensajes").transform.position = pos;
        GameObject.Find("baseMensajes").guiTexture.enabled = true;
        GameObject.Find("mensaje1").guiText.text = d.texto06;
        GameObject.Find("mensaje1").guiText.enabled = true;
        GameObject.Find("mensaje2").guiText.text = " ";
        GameObject.Find("mensaje2").guiText.enabled = false;
        GameObject.Find("mensaje3").guiText.text = d.texto07;
        GameObject.Find("mensaje3").guiText.enabled = true;
        ActualizaModeloRuedas();
        relativeVelocity = new Vector3(0,0,0);
        StartCoroutine(salida());
    }
    /// <summary>
    /// Time-out loss: the same as finalizaMal, but texto08 also appears in the middle line.
    /// </summary>
    public virtual void  finalizaMalTiempo (){
        int movidaSonido = (int) (Mathf.FloorToInt((float)(UnityEngine.Random.Range(0,2))));
        if (movidaSonido==1){
            audio.PlayOneShot(finalmal);
        }
        else{
            audio.PlayOneShot(finalmal2);
        }
        AudioListener.volume = 1.0f;
        GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
        float v = 0.5f;
        Vector3 pos = GameObject.Find("baseMensajes").transform.position;
        float alto = 0;
        alto = v;
        pos.x = alto;
        GameObject.Find("baseMensajes").transform.position = pos;
        alto = 0.58f;
        pos = GameObject.Find("baseMensajes").transform.position;
        pos.y = alto;
        GameObject.Find("baseMensajes").transform.position = pos;
        GameObject.Find("baseMensajes").guiTexture.enabled = true;
        GameObject.Find("mensaje1").guiText.text = d.texto06;
        GameObject.Find("mensaje1").guiText.enabled = true;
        GameObject.Find("mensaje2").guiText.text = d.texto08;
        GameObject.Find("mensaje2").guiText.enabled = true;
        GameObject.Find("mensaje3").guiText.text = d.texto07;
        GameObject.Find("mensaje3").guiText.enabled = true;
        ActualizaModeloRuedas();
        relativeVelocity = new Vector3(0,0,0);
        StartCoroutine(salida());
    }
    /// <summary>
    /// Waits 2.5 seconds of scaled time, then loads the publicidad scene.
    /// </summary>
    public virtual IEnumerator  salida (){
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("publicidad");
    }
    /// <summary>
    /// Entry 0 is also the braking force in AplicaEmpuje, and the last entry is the scale for
    /// normPower in CalculateEnginePower.
    /// </summary>
    public virtual void  SetupCajaCambios (){
        engineForceValues = new float[] {100f, 140f, 200f, 200f, 200f};
    }
    /// <summary>
    /// Sets up the level in d.nivel: the start time (40, 40, 60 or 900 seconds for levels 1 to 4),
    /// the META placement, the level root, the intro texture and texts, and which HUD parts stay.
    /// The force scale is 1.6 times d.turbo, so a turbo of 1.25 gives 2.0, halved to 1.0 on cesped.
    /// </summary>
    public virtual void  defineNivel (){
        if (d.nivel==1)
        {
            cronoNivel = 40;
            monedasNivel = 10;
            aAlcanzar = "/10";
            GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(monedasContador.ToString(),aAlcanzar);
            normalMulti = 1.6f*d.turbo;
            semiMulti = normalMulti/2.0f;
            multiplicador= normalMulti;
            GameObject.Find("META").transform.position = new Vector3(88.827f,0,-215.151f);
            GameObject.Find("META").transform.eulerAngles = new Vector3(0,2,0);
            nivel1AObjeto.SetActive(true);
            nivel1BObjeto.SetActive(true);
            GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel1;
            GameObject.Find("mensaje1").guiText.text = d.texto11;
            GameObject.Find("mensaje1").guiText.enabled = false;
            GameObject.Find("mensaje2").guiText.text = d.texto12;
            GameObject.Find("mensaje2").guiText.enabled = false;
            GameObject.Find("mensaje3").guiText.text = d.texto03;
            GameObject.Find("mensaje3").guiText.enabled = false;
            // The coin goal is 10. The coin icon shrinks to 80 scaled pixels, the rival is removed
            // and the hearts are hidden.
            monedasContador = 0;
            float ancho = 80*coefH;
            Rect inset = GameObject.Find("GUIcoin").guiTexture.pixelInset; inset.width = ancho; GameObject.Find("GUIcoin").guiTexture.pixelInset = inset;
            float alto = 80*coefV;
            inset = GameObject.Find("GUIcoin").guiTexture.pixelInset; inset.height = alto; GameObject.Find("GUIcoin").guiTexture.pixelInset = inset;
            GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(monedasContador.ToString(),"/10");
            GameObject.DestroyObject(GameObject.Find("Rival01"));
            GameObject.Find("corazon1").guiTexture.enabled=false;
            GameObject.Find("corazon2").guiTexture.enabled=false;
        }
        if (d.nivel==2)
        {
            cronoNivel = 40;
            monedasNivel = 0;
            aAlcanzar = string.Empty;
            normalMulti = 1.6f*d.turbo;
            semiMulti = normalMulti/2.0f;
            multiplicador= normalMulti;
            GameObject.Find("META").transform.position = new Vector3(-58.393f,0,-237.236f);
            GameObject.Find("META").transform.eulerAngles = new Vector3(0,89.534f,0);
            nivel2Objeto.SetActive(true);
            GameObject.Find("baseMensajes").guiTexture.texture =  texturaNivel2;
            GameObject.Find("mensaje1").guiText.text = d.texto11;
            GameObject.Find("mensaje1").guiText.enabled = false;
            GameObject.Find("mensaje2").guiText.text = d.texto13;
            GameObject.Find("mensaje2").guiText.enabled = false;
            GameObject.Find("mensaje3").guiText.text = d.texto03;
            GameObject.Find("mensaje3").guiText.enabled = false;
            // This level has no coins, so the coin HUD is destroyed; the hearts are hidden and the
            // rival is removed.
            GameObject.DestroyObject(GameObject.Find("GUIcoin"));
            GameObject.DestroyObject(GameObject.Find("textCoin"));
            GameObject.DestroyObject(GameObject.Find("Rival01"));
            GameObject.Find("corazon1").guiTexture.enabled=false;
            GameObject.Find("corazon2").guiTexture.enabled=false;
        }
        if (d.nivel==3)
        {
            cronoNivel = 60;
            monedasNivel = 0;
            aAlcanzar = string.Empty;
            normalMulti = 1.6f*d.turbo;
            semiMulti = normalMulti/2.0f;
            multiplicador= normalMulti;
            GameObject.Find("META").transform.position = new Vector3(-58.393f,0,-237.236f);
            GameObject.Find("META").transform.eulerAngles = new Vector3(0,89.534f,0);
            nivel3Objeto.SetActive(true);
            GameObject.Find("baseMensajes").guiTexture.texture =  texturaNivel3;
            GameObject.Find("mensaje1").guiText.text = d.texto11;
            GameObject.Find("mensaje1").guiText.enabled = false;
            GameObject.Find("mensaje2").guiText.text = d.texto14;
            GameObject.Find("mensaje2").guiText.enabled = false;
            GameObject.Find("mensaje3").guiText.text = d.texto03;
            GameObject.Find("mensaje3").guiText.enabled = false;
            // Level 3 keeps the hearts visible for the two allowed bomb hits, and it keeps
            // Rival01.
            GameObject.DestroyObject(GameObject.Find("GUIcoin"));
            GameObject.DestroyObject(GameObject.Find("textCoin"));
        }
        if (d.nivel==4)
        {
            cronoNivel = 900;
            monedasNivel = 0;
            aAlcanzar = string.Empty;
            normalMulti = 1.6f*d.turbo;
            semiMulti = normalMulti/2.0f;
            multiplicador= normalMulti;
            GameObject.Find("META").transform.position = new Vector3(-58.393f,0,-237.236f);
            GameObject.Find("META").transform.eulerAngles = new Vector3(0,89.534f,0);
            nivel4Objeto.SetActive(true);
            GameObject.Find("baseMensajes").guiTexture.texture =  texturaNivel4;
            GameObject.Find("mensaje1").guiText.text = d.texto11;
            GameObject.Find("mensaje1").guiText.enabled = false;
            GameObject.Find("mensaje2").guiText.text = d.texto15;
            GameObject.Find("mensaje2").guiText.enabled = false;
            GameObject.Find("mensaje3").guiText.text = d.texto03;
            GameObject.Find("mensaje3").guiText.enabled = false;
            GameObject.DestroyObject(GameObject.Find("GUIcoin"));
            GameObject.DestroyObject(GameObject.Find("textCoin"));
            // Level 4 has no visible clock or coin count; its result depends on d.rivalLlego.
            GameObject.DestroyObject(GameObject.Find("GUIreloj"));
            GameObject.Find("textTime").guiText.enabled=false;
            GameObject.Find("corazon1").guiTexture.enabled=false;
            GameObject.Find("corazon2").guiTexture.enabled=false;
        }
    }
    /// <summary>
    /// Power growth factor for normPower n: 10 - 9n below 1 and 1.9 - 0.9n from 1 upwards, the two
    /// meeting at 1. n = 0 gives 10, 0.5 gives 5.5, 1 gives 1 and 2 gives 0.1, so power climbs fast
    /// from low values and slows near the top.
    /// </summary>
    public virtual float  EvaluateNormPower (float normPower){
        return normPower >= 1 ? 1.9f - (normPower * 0.9f) : 10 - (normPower * 9);
    }
    /// <summary>
    /// Finds the Skidmarks object and its smoke emitter. Without it only a log message is written;
    /// the skid code relies on skidmarks and skidSmoke being set.
    /// </summary>
    public virtual void  SetUpSkidmarks (){
        if (FindObjectOfType(typeof(Skidmarks))){
            skidmarks = (Skidmarks) FindObjectOfType(typeof(Skidmarks));
            skidSmoke = (ParticleEmitter) skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
        }
        else
        Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
        // Four timers, one per wheel, all starting at 0.
        skidmarkTime = new float[4];
        int it = 0;
        float[] Array = skidmarkTime;
        for (int length = Array.Length; it < length; it++)
        {
            Array[it] = 0;
        }
    }
    /// <summary>
    /// Applies thrust along the car's forward axis. When the speed sign matches the pedal sign, the
    /// current engine power pushes; otherwise the fixed braking force from engineForceValues[0]
    /// pushes in the pedal's direction. Mathf.Sign returns 1 for 0, so from standstill pedal 1
    /// accelerates and pedal -1 reverses with the braking force. The force scales with mass,
    /// multiplicador and deltaTime: mass 1000, multiplicador 1.6, power 140 and a 0.02 step give
    /// 4480.
    /// </summary>
    public virtual void  AplicaEmpuje (){
        FuerzaAceleracion = 0;
        FuerzaFrenada = 0;
        if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador)){
            FuerzaAceleracion = (Mathf.Sign(d.posAcelerador) * currentEnginePower * rigidbody.mass*multiplicador);
        }
        else{
            FuerzaFrenada = (Mathf.Sign (d.posAcelerador) * engineForceValues[0] * rigidbody.mass*multiplicador);
        }
        rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion+FuerzaFrenada));
    }
    /// <summary>
    /// Clears both flags, then sets them from the four wheel colliders: Rueda0 and Rueda1 allow
    /// steering and thrust, while Rueda2 and Rueda3 allow only thrust.
    /// </summary>
    public virtual void  DeterminaConduccionGiro (){
        puedoConducir = false;
        puedoGirar = false;
        WheelCollider automovil = null;
        automovil = (WheelCollider) Rueda0.collider;
        if (automovil.isGrounded){
            puedoGirar = true;
            puedoConducir = true;
        }
        automovil = (WheelCollider) Rueda1.collider;
        if (automovil.isGrounded){
            puedoGirar = true;
            puedoConducir = true;
        }
        automovil = (WheelCollider) Rueda2.collider;
        if (automovil.isGrounded){
            puedoConducir = true;
        }
        automovil = (WheelCollider) Rueda3.collider;
        if (automovil.isGrounded){
            puedoConducir = true;
        }
    }
    /// <summary>
    /// Updates currentEnginePower for one step. A released pedal, or a pedal against the motion,
    /// loses 100 per second. A pedal with the motion gains 100 × EvaluateNormPower per second,
    /// where normPower = power / last bound × 2; at power 50 that is n = 0.5, factor 5.5, so 550
    /// per second.
    /// </summary>
    public virtual void  CalculateEnginePower (){
        if (d.posAcelerador==0){
            currentEnginePower-=Time.deltaTime*100;
        }
        else
        if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador))
        {
            normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 2;
            currentEnginePower = currentEnginePower + (Time.deltaTime * 100 * EvaluateNormPower(normPower));
        }
        else
        {
            currentEnginePower -= Time.deltaTime*100;
        }
        // The gear index picks the allowed power band. Gear 0 clamps to [0, engineForceValues[0]]
        // and gear g clamps to [engineForceValues[g-1], engineForceValues[g]]. With the array set
        // in SetupCajaCambios, gear 1 is 100..140 and gear 2 is 140..200. The gear is held within
        // that five-entry array, so the top gears use its last entry.
        marchaActual = Mathf.Min(SoundController10.gear, engineForceValues.Length - 1);
        if (marchaActual==0)
        currentEnginePower = Mathf.Clamp(currentEnginePower,0,engineForceValues[0]);
        else
        currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual-1], engineForceValues[marchaActual]);
        // Released pedal while rolling forward: the power becomes -20 times the speed, for example
        // -200 at speed 10, which AplicaEmpuje applies backwards as engine braking.
        if (d.posAcelerador==0 && relativeVelocity.z>0){
            currentEnginePower = -20*relativeVelocity.z;
        }
    }
    /// <summary>
    /// Drag on each local axis is -v·|v| scaled by dragMultiplier, and the sideways part is also
    /// scaled by velocidadMaxima / speed. Below a sideways speed of 5 it becomes linear, -x ×
    /// dragMultiplier.x, which also keeps it finite at standstill where the speed is zero. For x =
    /// 6 and z = 20: -54 × 100/20.9 ≈ -258. The result is turned into world space and scaled by
    /// mass and deltaTime.
    /// </summary>
    public virtual void  UpdateDrag (){
        Vector3 velocidadRelativa = new Vector3(-relativeVelocity.x*(Mathf.Abs(relativeVelocity.x)), -relativeVelocity.y*(Mathf.Abs(relativeVelocity.y)), -relativeVelocity.z*(Mathf.Abs(relativeVelocity.z)));
        Vector3 velocidadRelativaFin = Vector3.Scale(dragMultiplier,velocidadRelativa);
        velocidadRelativaFin.x = velocidadRelativaFin.x*(velocidadMaxima/relativeVelocity.magnitude);
        if (Mathf.Abs(relativeVelocity.x)<5){
            velocidadRelativaFin.x = -relativeVelocity.x*(dragMultiplier.x);
        }
        rigidbody.AddForce (transform.TransformDirection(velocidadRelativaFin) * rigidbody.mass * Time.deltaTime);
    }
    /// <summary>
    /// Copies the current speed into the crash baseline, so the next comparison starts from this
    /// speed.
    /// </summary>
    public virtual void CambioDeMarchas()
    {
        rmiVelocidadRelativa = miVelocidadRelativa;
    }
    /// <summary>
    /// Counts time while the roll angle (localEulerAngles.z, 0 to 360) lies between 70 and 290,
    /// that is, more than 70 degrees either way. After 1.5 seconds the car is set upright with its
    /// heading kept, raised by 1 unit, and its velocities and engine power are zeroed.
    /// </summary>
    public virtual void  VerificaVolcado (){
        if ((transform.localEulerAngles.z > 70)){
            if ((transform.localEulerAngles.z < 290)){
                resetTimer += Time.deltaTime;
            }
            else
            {
                resetTimer=0;
            }
        }
        else
        {
            resetTimer=0;
        }
        if (resetTimer > 1.5f)
        {
            transform.rotation = Quaternion.LookRotation(transform.forward);
            transform.position = transform.position + Vector3.up;
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            resetTimer = 0;
            currentEnginePower = 0;
        }
    }
    /// <summary>
    /// Updates the visible wheels and the steering each time it is called, and measures ground
    /// contact for the thrust scale and skid effects.
    /// </summary>
    public virtual void  ActualizaModeloRuedas (){
        bloqueo = false;
        anguloDireccion = Rueda0.transform.localEulerAngles;
        // Steering narrows with speed: with the defaults the angle is posVolante × (20 - speed/100
        // × 20) × 4. Full lock gives 80 degrees at standstill, 40 at speed 50 and 0 at speed 100.
        anguloDireccion.y = (d.posVolante * ( anguloGiroBajaVel - ((miVelocidadRelativa/velocidadMaxima) * anguloGiroBajaVel)));
        anguloDireccion.y = anguloDireccion.y * 4.0f;
        Rueda0.transform.localEulerAngles = anguloDireccion;
        Rueda1.transform.localEulerAngles = anguloDireccion;
        // The cubo object turns the opposite way, and the WheelFL.2 and WheelFR.2 visuals turn 1.5
        // times the steer angle.
        GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0, -anguloDireccion.y*1.5f);
        float giraVolante = anguloDireccion.y*1.5f;
        Vector3 rotacionvolante = GameObject.Find("WheelFL.2").transform.localEulerAngles;
        rotacionvolante.y=giraVolante;
        GameObject.Find("WheelFL.2").transform.localEulerAngles = rotacionvolante;
        GameObject.Find("WheelFR.2").transform.localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
        Vector3 GiroRuedaFI;
        GiroRuedaFI = default(Vector3);
        // Wheel roll per call is speed × 1.9 × deltaTime in radians, converted to degrees; speed
        // 10 with a 0.02 step turns the wheels about 21.8 degrees.
        GiroRuedaFI = Vector3.right * ((relativeVelocity.z*1.9f)*Time.deltaTime*57.29578f);
        GameObject.Find("WheelFL.2").transform.Rotate(GiroRuedaFI);
        GameObject.Find("WheelFR.2").transform.Rotate(GiroRuedaFI);
        // Braking above a forward speed of 3 locks the rear visuals: they stop rolling, and
        // bloqueo forces skid marks.
        if (relativeVelocity.z>3 && d.posAcelerador==-1){
            bloqueo=true;
        }
        else
        {GameObject.Find("WheelRL.2").transform.Rotate(GiroRuedaFI);
            GameObject.Find("WheelRR.2").transform.Rotate(GiroRuedaFI);
        }
        // Suspension offset ct is the ray's hit distance minus the wheel radius, clamped to ±0.05;
        // no hit means fully extended at 0.05. A hit at 0.42 gives a ct of 0.02, so the visual
        // wheel sits 0.02 below its collider position.
        float move = 0.05f;
        float ct = 0;
        RaycastHit hit = new RaycastHit();
        int contador=0;
        wheel = (WheelCollider) Rueda0.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hit, ruedaRadio+move)){
            ct = hit.distance - ruedaRadio;
            if (ct > move){
                ct = move;
            }
            if (ct < -move){
                ct = -move;
            }
            // Counts the steered wheels that stand on an object named cesped.
            if (hit.transform.gameObject.name == "cesped"){
                contador++;
            }
        }
        else{
            ct = move;
        }
        GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + (-wheel.transform.up*ct);
        wheel = (WheelCollider) Rueda1.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hit, ruedaRadio+move)){
            ct = hit.distance - ruedaRadio;
            if (ct > move){
                ct = move;
            }
            if (ct < -move){
                ct = -move;
            }
            if (hit.transform.gameObject.name == "cesped"){
                contador++;
            }
        }
        else{
            ct = move;
        }
        GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + (-wheel.transform.up*ct);
        // With both steered wheels on cesped the thrust scale is halved; otherwise it returns to
        // normal.
        if (contador==2){
            multiplicador=semiMulti;
        }
        else{
            multiplicador=normalMulti;
        }
        wheel = (WheelCollider) Rueda2.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hit, ruedaRadio+move)){
            ct = hit.distance - ruedaRadio;
            if (ct > move){
                ct = move;
            }
            if (ct < -move){
                ct = -move;
            }
            // Takes the velocity at the contact point in the visual wheel's axes; huellas2 reads
            // groundSpeed and contactoSuelo, which are set just before the call.
            wheelVelo = rigidbody.GetPointVelocity(hit.point);
            groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
            contactoSuelo = hit.point;
            huellas2(hit);
        }
        else
        {
            // Wheel in the air: end its skid strip and stop the skid sound.
            if (lastSkidmark2 != -1)
            {
                lastSkidmark2 = -1;
                sound.Skid (false, 0);
            }
            ct = move;
        }
        GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + (-wheel.transform.up*ct);
        wheel = (WheelCollider) Rueda3.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hit, ruedaRadio+move)){
            ct = hit.distance - ruedaRadio;
            if (ct > move){
                ct = move;
            }
            if (ct < -move){
                ct = -move;
            }
            // The same steps as for Rueda2, using Rueda3, WheelRR.2 and huellas3.
            wheelVelo = rigidbody.GetPointVelocity(hit.point);
            groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
            contactoSuelo = hit.point;
            huellas3(hit);
        }
        else
        {
            if (lastSkidmark3 != -1)
            {
                lastSkidmark3 = -1;
                sound.Skid (false, 0);
            }
            ct = move;
        }
        GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + (-wheel.transform.up*ct);
    }
    /// <summary>
    /// Skid marks and smoke for wheel index 2. While a strip is in progress, updates are spaced at
    /// least 0.03 seconds apart, and earlier calls only add to the timer. Slip is the sideways
    /// ground speed, forced to 0.4 for wheelspin (pedal 1 below speed 2) or for lock. Above 0.15 it
    /// emits smoke, extends the strip and plays the skid sound at slip × 0.3, clamped, so 0.4 gives
    /// 0.12; at or below 0.15 the strip ends.
    /// </summary>
    public virtual void  huellas2 (RaycastHit hit){
        if (!(skidmarkTime[2] >= 0.03f) && lastSkidmark2 != -1){
            skidmarkTime[2] = skidmarkTime[2] + Time.deltaTime;
            return;
        }
        else{
            float compare = ((skidmarkTime[2]!=0)? skidmarkTime[2] : Time.deltaTime);
            skidmarkTime[2] = 0;
            velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
            if (d.posAcelerador==1 && !(relativeVelocity.z >= 2)){
                velocidadDerrapeLateral = 0.4f;
                // An extra 50-degree turn on the visual wheel to show wheelspin.
                GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right*(50));
            }
            if (bloqueo==true){
                velocidadDerrapeLateral = 0.4f;
            }
            if (!(velocidadDerrapeLateral <= 0.15f)){
                Vector3 vel = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
                // When continuing a strip, one particle is emitted per emission tick between the
                // last emission and now, placed along that path. With rate 20, last time 10.00 and
                // now 10.06, the positions are 200 and 201.2, so ticks 200, 201 and 202 emit three
                // particles at fractions 0, 0.83 and 1.
                if (lastSkidmark2 != -1){
                    float rate = UnityEngine.Random.Range(skidSmoke.minEmission,skidSmoke.maxEmission);
                    float lastTimePos = lastEmitTime2 * rate;
                    float timePos = Time.time * rate;
                    int emitCount = Mathf.CeilToInt(timePos) - Mathf.CeilToInt(lastTimePos);
                    int start = Mathf.CeilToInt(lastTimePos);
                    for(int i = 0;i <= emitCount; i++){
                        float lerpVal = Mathf.InverseLerp(lastTimePos,timePos,start + i);
                        // Particle size shrinks when slip is small: the factor is slip × 0.1
                        // clamped to 0.5 to 1, so 0.4 gives 0.5 and 8 gives 0.8.
                        skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2,contactoSuelo,lerpVal) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f),UnityEngine.Random.Range(-0.1f, 0.1f),UnityEngine.Random.Range(-0.1f, 0.1f)), vel + (wheelVelo * 0.05f), UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f,0.5f,0.5f,0.2f));
                    }
                }
                else{
                    // The first particle of a new strip, emitted at the contact point with a
                    // stronger alpha.
                    skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f),UnityEngine.Random.Range(-0.1f, 0.1f),UnityEngine.Random.Range(-0.1f, 0.1f)), vel + (wheelVelo * 0.05f), UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f,0.5f,0.5f,0.5f));
                }
                lastEmitPosition2 = contactoSuelo;
                lastEmitTime2 = Time.time;
                // The mark sits 0.1 above the contact point; the returned index continues the
                // strip next time.
                lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.1f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
                sound.Skid (true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
            }
            else{
                lastSkidmark2 = -1;
                sound.Skid (false, 0);
            }
        }
    }
    /// <summary>
    /// The same as huellas2 for wheel index 3 and WheelRR.2, except that the mark sits 0.01 above
    /// the contact point instead of 0.1.
    /// </summary>
    public virtual void  huellas3 (RaycastHit hit){
        if (!(skidmarkTime[3] >= 0.03f) && lastSkidmark3 != -1){
            skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime;
            return;
        }
        else{
            float compare = ((skidmarkTime[3]!=0)? skidmarkTime[3] : Time.deltaTime);
            skidmarkTime[3] = 0;
            velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
            if (d.posAcelerador==1 && !(relativeVelocity.z >= 2)){
                velocidadDerrapeLateral = 0.4f;
                GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right*(50));
            }
            if (bloqueo==true){
                velocidadDerrapeLateral = 0.4f;
            }
            if (!(velocidadDerrapeLateral <= 0.15f)){
                Vector3 vel = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
                if (lastSkidmark3 != -1){
                    float rate = UnityEngine.Random.Range(skidSmoke.minEmission,skidSmoke.maxEmission);
                    float lastTimePos = lastEmitTime3 * rate;
                    float timePos = Time.time * rate;
                    int emitCount = Mathf.CeilToInt(timePos) - Mathf.CeilToInt(lastTimePos);
                    int start = Mathf.CeilToInt(lastTimePos);
                    for(int i = 0;i <= emitCount; i++){
                        float lerpVal = Mathf.InverseLerp(lastTimePos,timePos,start + i);
                        skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3,contactoSuelo,lerpVal) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f),UnityEngine.Random.Range(-0.1f, 0.1f),UnityEngine.Random.Range(-0.1f, 0.1f)), vel + (wheelVelo * 0.05f), UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f,0.5f,0.5f,0.2f));
                    }
                }
                else{
                    skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f),UnityEngine.Random.Range(-0.1f, 0.1f),UnityEngine.Random.Range(-0.1f, 0.1f)), vel + (wheelVelo * 0.05f), UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f,0.5f,0.5f,0.5f));
                }
                lastEmitPosition3 = contactoSuelo;
                lastEmitTime3 = Time.time;
                lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
                sound.Skid (true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
            }
            else{
                lastSkidmark3 = -1;
                sound.Skid (false, 0);
            }
        }
    }
    /// <summary>
    /// Looks up the SoundController10 on this object. This is the only place in this class that
    /// sets sound, so it has to run before Start calls sound.Skid.
    /// </summary>
    public virtual void  Main (){
        sound = (SoundController10) transform.GetComponent(typeof(SoundController10));
    }
}
