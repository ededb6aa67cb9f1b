/*
 * Runs the player's car in a Unity race level and drives its start sequence, timer, laps, coin
 * pickups and end-of-race scoring. Start scales the HUD to the screen and loads level settings.
 * FixedUpdate first fades the scene and audio in, then applies engine thrust, drag, flip recovery
 * and wheel visuals according to d.juego. OnTriggerEnter counts laps, checkpoint time bonuses,
 * coins and the ramp boost. Most of the flow is keyed on d.juego and d.baseMensajes, which OnGUI,
 * FixedUpdate, the triggers and the finish methods read and write in turn. A race ends on the last
 * lap or at zero time, is judged for level 25 or 30, and then the coin tally and scene change
 * follow.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class Car52 : MonoBehaviour
{
    /// <summary>
    /// Set to false in Start; once true, FixedUpdate counts tiempoDerrapaje up and, after 3
    /// seconds, restores the rear wheels' sideways stiffness and clears it.
    /// </summary>
    private bool derrapaje;

    private float tiempoDerrapaje;

    /// <summary>
    /// Laps needed before crossing triggerSalida ends the race. Start sets it, and defineNivel
    /// later overrides it for levels 25 and 30.
    /// </summary>
    private int totalVueltas;

    /// <summary>
    /// Laps completed so far. It rises on each valid crossing of triggerSalida and is shown as
    /// "vuelta/totalVueltas" in salidaT.
    /// </summary>
    private int vuelta;

    private float avance;

    private float rotacion;

    private bool finTiempo;

    private bool acelera;

    /// <summary>
    /// Rest distance from a wheel collider's origin to the ground, used by the suspension raycasts
    /// in ActualizaModeloRuedas.
    /// </summary>
    private float ruedaRadio;

    private bool humo;

    private bool cronoFunciona;

    /// <summary>
    /// Starting seconds on the countdown for this level. defineNivel sets it, and Start copies it
    /// into crono.
    /// </summary>
    private float cronoNivel;

    /// <summary>
    /// Seconds left. It drops by one each real second while cronoFunciona, gains 10 per lap and 12
    /// per checkpoint, and ends the race when it falls below 1. resultadosFinales later spends what
    /// is left as bonus coins.
    /// </summary>
    private float crono;

    private int reintento;

    private float velAnterior;

    /// <summary>
    /// Scene objects found by name in Start. Rueda0/Rueda1 carry the front wheel colliders that
    /// steer; Rueda2/Rueda3 carry the rear ones that also leave skid marks.
    /// </summary>
    private GameObject Rueda0;

    private GameObject Rueda1;

    private GameObject Rueda2;

    private GameObject Rueda3;

    /// <summary>
    /// Per-axis scale for the quadratic drag in UpdateDrag (x lateral, y vertical, z forward). The
    /// constructor default is (1.5, 1.5, 1).
    /// </summary>
    public Vector3 dragMultiplier;

    private float initialDragMultiplierX;

    private WheelCollider wheel;

    public Transform centroDeMasa;

    /// <summary>
    /// Speed in m/s used as the reference for both lateral drag scaling and the shrinking of the
    /// steering angle as speed rises.
    /// </summary>
    public float velocidadMaxima;

    private int numeroDeCambios;

    /// <summary>
    /// Base steering angle in degrees at standstill, before the ×4 in ActualizaModeloRuedas.
    /// </summary>
    public int anguloGiroBajaVel;

    /// <summary>
    /// Scratch font size, recomputed from coefH for each group of HUD texts in Start.
    /// </summary>
    private int fSize;

    /// <summary>
    /// Seconds the car has stayed rolled past 70 degrees. VerificaVolcado compares it with
    /// tiempoVolcado.
    /// </summary>
    private float resetTimer;

    /// <summary>
    /// Static, so the value is shared by every Car52. Start sets it to 1.5 seconds before an
    /// upturned car is reset.
    /// </summary>
    [NonSerialized]
    public static float tiempoVolcado;

    /// <summary>
    /// Engine power limits per gear. Index g is the top of gear g's band, and the last entry is the
    /// overall maximum used to normalise power.
    /// </summary>
    private float[] engineForceValues;

    private float[] velocidadesCambio;

    /// <summary>
    /// Engine output that CalculateEnginePower ramps up or down each step and AplicaEmpuje turns
    /// into force. It can go negative while coasting forward to act as an engine brake.
    /// </summary>
    public float currentEnginePower;

    /// <summary>
    /// Gear read from SoundController52.gear, capped to the last index of engineForceValues.
    /// </summary>
    private int marchaActual;

    /// <summary>
    /// Suffix appended to the coin count in textCoin, such as "/40", so the HUD reads "12/40".
    /// </summary>
    private string aAlcanzar;

    private Skidmarks skidmarks;

    private ParticleEmitter skidSmoke;

    /// <summary>
    /// Per-wheel seconds since the last skid update, indexed 0–3 like the wheels. huellas2/huellas3
    /// use slots 2 and 3 to update only about every 0.03 s.
    /// </summary>
    private float[] skidmarkTime;

    /// <summary>
    /// Index of the skid-mark strip each wheel is extending. -1 means no strip is active, so the
    /// next mark starts a new one and no smoke trail is interpolated.
    /// </summary>
    private int lastSkidmark0;

    private int lastSkidmark1;

    private int lastSkidmark2;

    private int lastSkidmark3;

    /// <summary>
    /// Lateral slip speed of the rear wheel being processed. At or above 0.4 it produces marks,
    /// smoke and skid sound.
    /// </summary>
    private float velocidadDerrapeLateral;

    /// <summary>
    /// Where and when each wheel last emitted smoke, so the next burst can be spread along the path
    /// from there to the current contact point.
    /// </summary>
    private Vector3 lastEmitPosition0;

    private float lastEmitTime0;

    private Vector3 lastEmitPosition1;

    private float lastEmitTime1;

    private Vector3 lastEmitPosition2;

    private float lastEmitTime2;

    private Vector3 lastEmitPosition3;

    private float lastEmitTime3;

    /// <summary>
    /// Filled in Main. huellas2, huellas3, ActualizaModeloRuedas and several end-of-race paths call
    /// Skid on it, so Main must run before those.
    /// </summary>
    private SoundController52 sound;

    public AudioClip explosionSound;

    public AudioClip espectadores;

    public AudioClip sonidoMoneda;

    public AudioClip fxYupi;

    public AudioClip fxYupiTurbo;

    public AudioClip fxOuLargo;

    public AudioClip fxOuLargoTurbo;

    public AudioClip fxAceite;

    public AudioClip fxMasTiempo;

    public AudioClip bip;

    public AudioClip biplong;

    public AudioClip finalmal;

    public AudioClip finalmal2;

    public AudioClip finalbien;

    public AudioClip finalbien2;

    public AudioClip fxNana;

    public AudioClip fxNanaTurbo;

    public AudioClip fxSubidon;

    public AudioClip fxSubidonTurbo;

    public AudioClip fxInicio;

    public AudioClip fxToma;

    public AudioClip fxMambo;

    public AudioClip explosion;

    private float anguloRot;

    private bool puedoGirar;

    /// <summary>
    /// True when any wheel touches ground. Only then does FixedUpdate apply engine thrust during
    /// the race.
    /// </summary>
    private bool puedoConducir;

    /// <summary>
    /// Sign applied to the explosion spin in FixedUpdate.
    /// </summary>
    private int flipRot;

    /// <summary>
    /// Rigidbody velocity in the car's local frame (z forward, x sideways), refreshed each step by
    /// FixedUpdate in the active d.juego branches.
    /// </summary>
    public Vector3 relativeVelocity;

    public Texture puntero;

    /// <summary>
    /// Static forward speed in m/s, shared so other scripts and OnGUI's speed needle can read it.
    /// </summary>
    [NonSerialized]
    public static float miVelocidadRelativa;

    /// <summary>
    /// Forward speed from the previous racing step. FixedUpdate compares it with the current one to
    /// detect a sudden stop.
    /// </summary>
    private float rmiVelocidadRelativa;

    /// <summary>
    /// Scratch forces from AplicaEmpuje. For a given step, only one of the two is non-zero.
    /// </summary>
    private float FuerzaAceleracion;

    private float FuerzaFrenada;

    private float accelerationTimer;

    private float normPower;

    private float anguloGiroAct;

    private float miRadioDeGiro;

    private Vector3 anguloDireccion;

    /// <summary>
    /// Set in ActualizaModeloRuedas when braking hard while rolling forward. It stops the rear
    /// wheel meshes spinning and forces skid marks in huellas2/huellas3.
    /// </summary>
    private bool bloqueo;

    private bool tocaSuelo;

    private float miGiro;

    /// <summary>
    /// Screen scale relative to a 1280×720 layout. After Start equalises them, coefH and coefV size
    /// every HUD element.
    /// </summary>
    private float coefH;

    private float coefV;

    /// <summary>
    /// World velocity of the rear contact point, and that velocity in the wheel mesh's frame. Its x
    /// is the sideways slip read by huellas2/huellas3.
    /// </summary>
    private Vector3 wheelVelo;

    private Vector3 groundSpeed;

    public Vector3 contactoSuelo;

    private float rinclinacion;

    private Transform posOriginal;

    private float inc;

    /// <summary>
    /// Thrust multiplier in AplicaEmpuje. defineNivel sets it to normalMulti, and OnTriggerEnter
    /// raises it to 2.3 between way49 and way53.
    /// </summary>
    private float multiplicador;

    /// <summary>
    /// Half of normalMulti, computed in defineNivel.
    /// </summary>
    private float semiMulti;

    private float normalMulti;

    /// <summary>
    /// Intro phase for FixedUpdate. 0 fades the black overlay out, 1 raises the audio volume, and 2
    /// means the intro is done. OnGUI waits for it to leave 0 before sliding the message panel in.
    /// </summary>
    private int pantalla;

    /// <summary>
    /// Current alpha of the black fullscreen overlay. It starts at 0.5 and falls by 0.02 per step,
    /// so the fade lasts 25 physics steps.
    /// </summary>
    private float transpa;

    private int monedasContador;

    /// <summary>
    /// Coins the level requires to win (40 or 60). finalizaBien credits this amount, and
    /// resultadosFinales counts the surplus above it.
    /// </summary>
    private int monedasNivel;

    /// <summary>
    /// Time accumulated in OnGUI between tally steps of resultadosFinales, which run once it passes
    /// 0.3.
    /// </summary>
    private float monedasTiempo;

    /// <summary>
    /// Horizontal viewport position of the baseMensajes panel. It starts at 1.5, off the right
    /// edge, and slides left in OnGUI.
    /// </summary>
    private float posMensajes;

    public Transform estrellitas;

    public Transform humito;

    /// <summary>
    /// Time since the last coin, counted only while cronoFunciona. Coins taken within 0.8 s of each
    /// other raise the pickup sound's pitch.
    /// </summary>
    private float timeStars;

    private int explosiones;

    /// <summary>
    /// Time.time of the last countdown tick. It is reset when the race starts so the first second
    /// is counted from that moment.
    /// </summary>
    private float cronoAnterior;

    private float tiempoExplosion;

    private bool explotando;

    /// <summary>
    /// Seconds since the ramp lit the turbo flames. FixedUpdate turns them off after 2.2 s.
    /// </summary>
    private float tiempoTurbos;

    private bool turboActivo;

    public Texture texturaNivel29;

    public Texture texturaNivel30;

    public Texture texturaFinalB;

    public Texture texturaFinalM;

    public Texture2D texturaF1;

    public Texture2D texturaF2;

    public GameObject carroceria1;

    public GameObject carroceria2;

    public GameObject carroceria3;

    /// <summary>
    /// Game time spent in slow motion, counted in FixedUpdate while controlCLenta.
    /// </summary>
    private float camaraLenta;

    /// <summary>
    /// Static flag for the crash slow-motion. While set, the end-of-race audio fade and crash
    /// detection are skipped.
    /// </summary>
    [NonSerialized]
    public static bool controlCLenta;

    /// <summary>
    /// Multiplier saved on entering way49 and put back on way53.
    /// </summary>
    private float rturbo;

    /// <summary>
    /// Index of the next checkpoint (triggerMasTiempo01 is 0) that may grant bonus time.
    /// Out-of-order checkpoints are ignored.
    /// </summary>
    private int aPasarPor;

    /// <summary>
    /// Set by way68 and cleared on a lap crossing, so triggerSalida only counts once the car has
    /// gone round the track. Start sets it true so the first crossing counts.
    /// </summary>
    private bool vueltaCompleta;

    /// <summary>
    /// Seconds since the ramp impulse. Crash slow-motion only fires once it exceeds 0.5, so the
    /// ramp's own speed change cannot trigger it.
    /// </summary>
    private float empujando;

    /// <summary>
    /// Inspector-visible defaults, applied before serialized values are loaded. The four
    /// lastSkidmark indices start at -1 for "no active strip".
    /// </summary>
    public Car52()
    {
        ruedaRadio = 0.4f;
        dragMultiplier = new Vector3(1.5f, 1.5f, 1f);
        initialDragMultiplierX = 10f;
        velocidadMaxima = 80;
        numeroDeCambios = 6;
        anguloGiroBajaVel = 20;
        lastSkidmark0 = -1;
        lastSkidmark1 = -1;
        lastSkidmark2 = -1;
        lastSkidmark3 = -1;
        flipRot = 1;
        relativeVelocity = Vector3.zero;
    }

    static Car52()
    {
    }

    /// <summary>
    /// Mutes all audio. FixedUpdate raises the volume again once the black overlay has faded, in
    /// pantalla phase 1.
    /// </summary>
    public virtual void Awake()
    {
        AudioListener.volume = 0;
    }

    /// <summary>
    /// Resets race state, scales and hides the HUD, loads the level through defineNivel and picks
    /// the car body. Its order matters: defineNivel must precede crono = cronoNivel, and the
    /// coefficients must be computed before any element is sized.
    /// </summary>
    public virtual void Start()
    {
        d.posVolante = 0;
        d.posAcelerador = 0;
        // A d.juego of 3 matches none of FixedUpdate's physics branches, so the car gets no thrust
        // or drag until OnGUI sets it to 2.
        d.juego = 3;
        d.rivalLlego = false;
        tiempoVolcado = 1.5f;
        tiempoTurbos = 0;
        turboActivo = false;
        controlCLenta = false;
        aPasarPor = 0;
        vueltaCompleta = true;
        empujando = 0;
        GameObject.Find("boing1").renderer.enabled = false;
        GameObject.Find("boing2").renderer.enabled = false;
        vuelta = 0;
        // Provisional lap count. defineNivel, called further down, overrides it for levels 25 and
        // 30.
        if (d.nivel == 23)
        {
            totalVueltas = 1;
        }
        else
        {
            totalVueltas = 2;
        }
        audio.PlayOneShot(sonidoMoneda);
        GameObject.Find("llamaSencilla").renderer.enabled = false;
        GameObject.Find("llamaDoble1").renderer.enabled = false;
        GameObject.Find("llamaDoble2").renderer.enabled = false;
        GameObject.Find("llamaDoble3").renderer.enabled = false;
        GameObject.Find("llamaDoble4").renderer.enabled = false;
        GameObject.Find("letreroStart").renderer.enabled = true;
        GameObject.Find("letreroFinish").renderer.enabled = false;
        // Hides turbo decorations by d.turbo. At 1 both turbo1 and turbo2 are hidden, at 1.1 only
        // turbo2, at 1.2 only turbo1, and any other value keeps both.
        float num = d.turbo;
        if (d.turbo == 1f)
        {
            GameObject.Find("turbo1").SetActive(false);
            GameObject.Find("turbo2").SetActive(false);
        }
        else
        {
            if (d.turbo == 1.1f)
            {
                GameObject.Find("turbo2").SetActive(false);
            }
            else
            {
                if (d.turbo == 1.2f)
                {
                    GameObject.Find("turbo1").SetActive(false);
                }
            }
        }
        engineForceValues = new float[numeroDeCambios];
        velocidadesCambio = new float[numeroDeCambios];
        miVelocidadRelativa = 0;
        rmiVelocidadRelativa = 0;
        relativeVelocity = Vector3.zero;
        explosiones = 0;
        derrapaje = false;
        tiempoDerrapaje = 0;
        // coefH and coefV are width/1280 and height/720. For 1920×1080 both are 1.5; for 1024×768
        // they are 0.8 and about 1.067.
        float width = Screen.width * 1f;
        float height = Screen.height * 1f;
        coefH = (float) 1 + (width - 1280f) / 1280f;
        coefV = (float) 1 + (height - 720f) / 720f;
        // The fullscreen black overlay and the slow-motion mask are stretched with the unequal
        // coefficients so they cover the whole screen whatever its aspect.
        double num2 = 1280 * coefH;
        Rect pixelInset = GameObject.Find("fondoNegro").guiTexture.pixelInset;
        pixelInset.width = (float) num2;
        GameObject.Find("fondoNegro").guiTexture.pixelInset = pixelInset;
        float num3 = 720 * coefV;
        Rect pixelInset2 = GameObject.Find("fondoNegro").guiTexture.pixelInset;
        pixelInset2.height = num3;
        GameObject.Find("fondoNegro").guiTexture.pixelInset = pixelInset2;
        double num4 = 1280 * coefH;
        Rect pixelInset3 = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
        pixelInset3.width = (float) num4;
        GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = pixelInset3;
        float num5 = 720 * coefV;
        Rect pixelInset4 = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
        pixelInset4.height = num5;
        GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = pixelInset4;
        GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
        // Rounds both coefficients to two decimals, then sets both to the smaller, so the HUD
        // below keeps its proportions and fits the screen. For 1024×768, 0.8 and 1.07 both become
        // 0.8.
        coefH = Mathf.Round(coefH * 100f) / 100f;
        coefV = Mathf.Round(coefV * 100f) / 100f;
        if (coefH != coefV)
        {
            if (coefH < coefV)
            {
                coefV = coefH;
            }
            else
            {
                coefH = coefV;
            }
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
        // Moves the physics centre of mass to the centroDeMasa marker, which shapes how easily the
        // car rolls.
        rigidbody.centerOfMass = centroDeMasa.localPosition;
        // SetupCajaCambios replaces the six-slot array allocated above with its own seven values,
        // and SetUpSkidmarks finds the mark and smoke objects used later.
        SetupCajaCambios();
        SetUpSkidmarks();
        initialDragMultiplierX = dragMultiplier.x;
        GameObject.Find("luzFrenos1a").renderer.enabled = true;
        GameObject.Find("fondoNegro").guiTexture.enabled = true;
        // The overlay's alpha is set to 0 here. FixedUpdate rewrites it from transpa on its first
        // step.
        float num6 = 0;
        Color color = GameObject.Find("fondoNegro").guiTexture.color;
        color.a = num6;
        GameObject.Find("fondoNegro").guiTexture.color = color;
        // Sizes the message panel to 700×380 scaled and offsets it by half that size so its
        // position is its centre. It is then parked at x = posMensajes (1.5), off screen, ready to
        // slide in.
        double num7 = 700 * coefH;
        Rect pixelInset5 = GameObject.Find("baseMensajes").guiTexture.pixelInset;
        pixelInset5.width = (float) num7;
        GameObject.Find("baseMensajes").guiTexture.pixelInset = pixelInset5;
        double num8 = 380 * coefV;
        Rect pixelInset6 = GameObject.Find("baseMensajes").guiTexture.pixelInset;
        pixelInset6.height = (float) num8;
        GameObject.Find("baseMensajes").guiTexture.pixelInset = pixelInset6;
        double num9 = -350 * coefH;
        Rect pixelInset7 = GameObject.Find("baseMensajes").guiTexture.pixelInset;
        pixelInset7.x = (float) num9;
        GameObject.Find("baseMensajes").guiTexture.pixelInset = pixelInset7;
        double num10 = -190 * coefV;
        Rect pixelInset8 = GameObject.Find("baseMensajes").guiTexture.pixelInset;
        pixelInset8.y = (float) num10;
        GameObject.Find("baseMensajes").guiTexture.pixelInset = pixelInset8;
        Vector3 position = GameObject.Find("baseMensajes").transform.position;
        position.x = posMensajes;
        GameObject.Find("baseMensajes").transform.position = position;
        GameObject.Find("baseMensajes").guiTexture.enabled = true;
        // Pedal, reset, camera and menu buttons are made translucent and hidden. OnGUI shows them
        // when the panel leaves and the race starts.
        GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
        double num11 = 170 * coefH;
        Rect pixelInset9 = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
        pixelInset9.width = (float) num11;
        GameObject.Find("GUIacelerador").guiTexture.pixelInset = pixelInset9;
        double num12 = 260 * coefV;
        Rect pixelInset10 = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
        pixelInset10.height = (float) num12;
        GameObject.Find("GUIacelerador").guiTexture.pixelInset = pixelInset10;
        double num13 = -170 * coefH;
        Rect pixelInset11 = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
        pixelInset11.x = (float) num13;
        GameObject.Find("GUIacelerador").guiTexture.pixelInset = pixelInset11;
        GameObject.Find("GUIacelerador").guiTexture.enabled = false;
        GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
        double num14 = 170 * coefH;
        Rect pixelInset12 = GameObject.Find("GUIfreno").guiTexture.pixelInset;
        pixelInset12.width = (float) num14;
        GameObject.Find("GUIfreno").guiTexture.pixelInset = pixelInset12;
        double num15 = 260 * coefV;
        Rect pixelInset13 = GameObject.Find("GUIfreno").guiTexture.pixelInset;
        pixelInset13.height = (float) num15;
        GameObject.Find("GUIfreno").guiTexture.pixelInset = pixelInset13;
        GameObject.Find("GUIfreno").guiTexture.enabled = false;
        double num16 = 200 * coefH;
        Rect pixelInset14 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
        pixelInset14.width = (float) num16;
        GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = pixelInset14;
        double num17 = 200 * coefV;
        Rect pixelInset15 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
        pixelInset15.height = (float) num17;
        GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = pixelInset15;
        double num18 = -100 * coefH;
        Rect pixelInset16 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
        pixelInset16.x = (float) num18;
        GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = pixelInset16;
        double num19 = -200 * coefV;
        Rect pixelInset17 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
        pixelInset17.y = (float) num19;
        GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = pixelInset17;
        double num20 = 200 * coefH;
        Rect pixelInset18 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
        pixelInset18.width = (float) num20;
        GameObject.Find("GUIfinalBien").guiTexture.pixelInset = pixelInset18;
        double num21 = 200 * coefV;
        Rect pixelInset19 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
        pixelInset19.height = (float) num21;
        GameObject.Find("GUIfinalBien").guiTexture.pixelInset = pixelInset19;
        double num22 = -100 * coefV;
        Rect pixelInset20 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
        pixelInset20.x = (float) num22;
        GameObject.Find("GUIfinalBien").guiTexture.pixelInset = pixelInset20;
        double num23 = -100 * coefV;
        Rect pixelInset21 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
        pixelInset21.y = (float) num23;
        GameObject.Find("GUIfinalBien").guiTexture.pixelInset = pixelInset21;
        GameObject.Find("GUIfinalBien").guiTexture.enabled = false;
        double num24 = 200 * coefH;
        Rect pixelInset22 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
        pixelInset22.width = (float) num24;
        GameObject.Find("GUIfinalMal").guiTexture.pixelInset = pixelInset22;
        double num25 = 200 * coefV;
        Rect pixelInset23 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
        pixelInset23.height = (float) num25;
        GameObject.Find("GUIfinalMal").guiTexture.pixelInset = pixelInset23;
        double num26 = -100 * coefV;
        Rect pixelInset24 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
        pixelInset24.x = (float) num26;
        GameObject.Find("GUIfinalMal").guiTexture.pixelInset = pixelInset24;
        double num27 = -100 * coefV;
        Rect pixelInset25 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
        pixelInset25.y = (float) num27;
        GameObject.Find("GUIfinalMal").guiTexture.pixelInset = pixelInset25;
        GameObject.Find("GUIfinalMal").guiTexture.enabled = false;
        GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
        double num28 = 150 * coefH;
        Rect pixelInset26 = GameObject.Find("GUIreset").guiTexture.pixelInset;
        pixelInset26.width = (float) num28;
        GameObject.Find("GUIreset").guiTexture.pixelInset = pixelInset26;
        double num29 = 150 * coefV;
        Rect pixelInset27 = GameObject.Find("GUIreset").guiTexture.pixelInset;
        pixelInset27.height = (float) num29;
        GameObject.Find("GUIreset").guiTexture.pixelInset = pixelInset27;
        GameObject.Find("GUIreset").guiTexture.enabled = false;
        GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
        double num30 = 150 * coefH;
        Rect pixelInset28 = GameObject.Find("GUIcamara").guiTexture.pixelInset;
        pixelInset28.width = (float) num30;
        GameObject.Find("GUIcamara").guiTexture.pixelInset = pixelInset28;
        double num31 = 150 * coefV;
        Rect pixelInset29 = GameObject.Find("GUIcamara").guiTexture.pixelInset;
        pixelInset29.height = (float) num31;
        GameObject.Find("GUIcamara").guiTexture.pixelInset = pixelInset29;
        GameObject.Find("GUIcamara").guiTexture.enabled = false;
        GameObject.Find("GUImenu").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
        double num32 = 100 * coefH;
        Rect pixelInset30 = GameObject.Find("GUImenu").guiTexture.pixelInset;
        pixelInset30.width = (float) num32;
        GameObject.Find("GUImenu").guiTexture.pixelInset = pixelInset30;
        double num33 = 100 * coefV;
        Rect pixelInset31 = GameObject.Find("GUImenu").guiTexture.pixelInset;
        pixelInset31.height = (float) num33;
        GameObject.Find("GUImenu").guiTexture.pixelInset = pixelInset31;
        GameObject.Find("GUImenu").guiTexture.enabled = false;
        // Font sizes scale with coefH and round up. With coefH 1.5, 36 becomes 54.
        fSize = Mathf.CeilToInt(36 * coefH);
        GameObject.Find("mensaje1").guiText.fontSize = fSize;
        GameObject.Find("textResumen1").guiText.fontSize = fSize;
        GameObject.Find("textResumen1").guiText.enabled = false;
        GameObject.Find("textResumen2").guiText.fontSize = fSize;
        GameObject.Find("textResumen2").guiText.enabled = false;
        fSize = Mathf.CeilToInt(46 * coefH);
        GameObject.Find("salidaT").guiText.fontSize = fSize;
        // The lap label shows "-/-" until the first valid crossing of triggerSalida.
        GameObject.Find("salidaT").guiText.text = d.texto28 + "-/-";
        fSize = Mathf.CeilToInt(32 * coefH);
        GameObject.Find("mensaje2").guiText.fontSize = fSize;
        GameObject.Find("mensaje3").guiText.fontSize = fSize;
        // Must run before crono is copied from cronoNivel, because defineNivel is what sets
        // cronoNivel.
        defineNivel();
        crono = cronoNivel;
        fSize = Mathf.CeilToInt(60 * coefH);
        GameObject.Find("textTime").guiText.fontSize = fSize;
        GameObject.Find("textCoin").guiText.fontSize = fSize;
        GameObject.Find("textTime").guiText.text = crono.ToString();
        double num34 = 100 * coefH;
        Rect pixelInset32 = GameObject.Find("GUIcoin").guiTexture.pixelInset;
        pixelInset32.width = (float) num34;
        GameObject.Find("GUIcoin").guiTexture.pixelInset = pixelInset32;
        double num35 = 100 * coefV;
        Rect pixelInset33 = GameObject.Find("GUIcoin").guiTexture.pixelInset;
        pixelInset33.height = (float) num35;
        GameObject.Find("GUIcoin").guiTexture.pixelInset = pixelInset33;
        double num36 = 100 * coefH;
        Rect pixelInset34 = GameObject.Find("GUIreloj").guiTexture.pixelInset;
        pixelInset34.width = (float) num36;
        GameObject.Find("GUIreloj").guiTexture.pixelInset = pixelInset34;
        double num37 = 100 * coefV;
        Rect pixelInset35 = GameObject.Find("GUIreloj").guiTexture.pixelInset;
        pixelInset35.height = (float) num37;
        GameObject.Find("GUIreloj").guiTexture.pixelInset = pixelInset35;
        GameObject.Find("explosion").particleEmitter.emit = false;
        explotando = false;
        tiempoExplosion = 0;
        timeStars = 0;
        // Keeps one car body and destroys the others, according to d.coche.
        texturasCoche();
    }

    /// <summary>
    /// For d.coche 1 or 2, keeps carroceria1 and gives every MeshRenderer under it texturaF1 or
    /// texturaF2. For 3, keeps carroceria2; for 4, keeps carroceria3. Any other value keeps all
    /// three bodies.
    /// </summary>
    public virtual void texturasCoche()
    {
        int num = d.coche;
        if (d.coche == 1)
        {
            Destroy(carroceria2);
            Destroy(carroceria3);
            int i = 0;
            Component[] componentsInChildren = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
            int length = componentsInChildren.Length;
            for (; i < length; i++)
            {
                Renderer renderer = (Renderer) componentsInChildren[i];
                renderer.material.mainTexture = texturaF1;
            }
        }

        if (d.coche == 2)
        {
            Destroy(carroceria2);
            Destroy(carroceria3);
            int j = 0;
            Component[] componentsInChildren2 = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
            int length2 = componentsInChildren2.Length;
            for (; j < length2; j++)
            {
                Renderer renderer2 = (Renderer) componentsInChildren2[j];
                renderer2.material.mainTexture = texturaF2;
            }
        }

        if (d.coche == 3)
        {
            Destroy(carroceria1);
            Destroy(carroceria3);
        }

        if (d.coche == 4)
        {
            Destroy(carroceria1);
            Destroy(carroceria2);
        }
    }

    /// <summary>
    /// Animates the message panel in and out, advances the end-of-race tally, and draws the speed
    /// needle. Panel steps are per call rather than per second.
    /// </summary>
    public virtual void OnGUI()
    {
        float num;
        float num2;
        Vector3 position;
        float num3;
        Vector3 position2;
        // Slide-in once the intro fade has begun, moving 0.025 per call from 1.5 to 0.52 (about 40
        // calls). Arrival shows the texts, sets d.baseMensajes to 1, and sets d.juego to 2 so drag
        // and wheel visuals start before the race.
        if (d.baseMensajes == 0 && pantalla > 0)
        {
            posMensajes -= 0.025f;
            float num4 = posMensajes;
            position = GameObject.Find("baseMensajes").transform.position;
            position.x = num4;
            GameObject.Find("baseMensajes").transform.position = position;
            if (posMensajes <= 0.52f)
            {
                GameObject.Find("mensaje1").guiText.enabled = true;
                GameObject.Find("mensaje2").guiText.enabled = true;
                GameObject.Find("mensaje3").guiText.enabled = true;
                d.baseMensajes = 1;
                d.juego = 2;
            }
        }

        // Slide-out when d.baseMensajes reaches 2. At 0.05 per call the panel goes from 0.52 to
        // -0.6 in about 23 calls. Then the race starts: d.juego 1, the timer runs from now, and
        // the controls appear.
        if (d.baseMensajes == 2)
        {
            GameObject.Find("mensaje1").guiText.enabled = false;
            GameObject.Find("mensaje2").guiText.enabled = false;
            GameObject.Find("mensaje3").guiText.enabled = false;
            posMensajes -= 0.05f;
            float num5 = posMensajes;
            position2 = GameObject.Find("baseMensajes").transform.position;
            position2.x = num5;
            GameObject.Find("baseMensajes").transform.position = position2;
            if (posMensajes <= -0.6f)
            {
                GameObject.Find("baseMensajes").guiTexture.enabled = false;
                d.baseMensajes = 3;
                d.juego = 1;
                cronoFunciona = true;
                cronoAnterior = Time.time;
                finTiempo = false;
                GameObject.Find("GUImenu").guiTexture.enabled = true;
                GameObject.Find("GUIcamara").guiTexture.enabled = true;
                GameObject.Find("GUIreset").guiTexture.enabled = true;
                GameObject.Find("GUIacelerador").guiTexture.enabled = true;
                GameObject.Find("GUIfreno").guiTexture.enabled = true;
            }
        }

        // Values of 10 and above come from finalizaBien. A tally step runs whenever more than 0.3
        // has built up.
        if (d.baseMensajes > 9)
        {
            monedasTiempo += Time.deltaTime;
            if (monedasTiempo > 0.3f)
            {
                resultadosFinales();
                monedasTiempo = 0;
            }
        }

        // d.baseMensajes reaches 12 when resultadosFinales has paid out everything. salida then
        // loads the next scene.
        if (d.baseMensajes == 12)
        {
            StartCoroutine(salida());
        }

        // The needle is a 200×200 (scaled) texture at the top centre, rotated about its own
        // centre. The angle is 8 degrees per m/s, capped at 180, so 15 m/s gives 120 degrees.
        num = Screen.width * 0.5f - 100 * coefH;
        num2 = 0;
        float num6 = Mathf.Abs(miVelocidadRelativa * 8f);
        if (num6 > 180)
        {
            num6 = 180;
        }

        GUIUtility.RotateAroundPivot(num6, new Vector2((float) (num + 100 * coefH), (float) (num2 + 100 * coefV)));
        GUI.DrawTexture(new Rect(num, num2, (float) (200 * coefH), (float) (200 * coefV)), puntero);
    }

    /// <summary>
    /// Per physics step, it advances the intro fade, the end-of-race fade, slow motion, the
    /// countdown and the turbo timer. It then runs the driving physics for the current d.juego,
    /// checks for time-out, and reloads the scene if the car falls below y = -10.
    /// </summary>
    public virtual void FixedUpdate()
    {
        empujando += Time.deltaTime;
        Vector3 vector = default(Vector3);
        // While exploding, spins the car about its up axis by anguloRot, converted from radians to
        // degrees, each step for 0.5 s, then stops the particles.
        if (explotando)
        {
            tiempoExplosion += Time.deltaTime;
            vector = new Vector3(0, 1, 0) * (anguloRot * 57.29578f) * flipRot;
            transform.Rotate(vector);
            if (tiempoExplosion > 0.5f)
            {
                GameObject.Find("explosion").particleEmitter.emit = false;
                explotando = false;
            }
        }

        // Intro: fades the black overlay from 0.5 to 0, then raises the listener volume by 0.05
        // per step up to 1 (20 steps), then sets pantalla to 2 so neither branch runs again.
        if (pantalla < 2)
        {
            if (pantalla == 0)
            {
                if (transpa > 0)
                {
                    transpa -= 0.02f;
                    float num2 = transpa;
                    Color color = GameObject.Find("fondoNegro").guiTexture.color;
                    color.a = num2;
                    GameObject.Find("fondoNegro").guiTexture.color = color;
                }
                else
                {
                    transpa = 0;
                    GameObject.Find("fondoNegro").guiTexture.enabled = false;
                    pantalla = 1;
                    cronoAnterior = Time.time;
                }
            }

            if (pantalla == 1)
            {
                if (AudioListener.volume < 1f)
                {
                    AudioListener.volume += 0.05f;
                }
                else
                {
                    pantalla = 2;
                    AudioListener.volume = 1f;
                }
            }
        }

        // After the race ends (d.baseMensajes 8), lowers volume by 0.01 per step while sliding the
        // pedal buttons apart and hiding the others. At zero volume it moves to 9 and runs the
        // level's result check once.
        if (d.baseMensajes == 8 && !controlCLenta)
        {
            if (AudioListener.volume > 0)
            {
                AudioListener.volume -= 0.01f;
                float num3 = GameObject.Find("GUIacelerador").transform.position.x + 0.01f;
                Vector3 position = GameObject.Find("GUIacelerador").transform.position;
                position.x = num3;
                GameObject.Find("GUIacelerador").transform.position = position;
                float num4 = GameObject.Find("GUIfreno").transform.position.x - 0.01f;
                Vector3 position2 = GameObject.Find("GUIfreno").transform.position;
                position2.x = num4;
                GameObject.Find("GUIfreno").transform.position = position2;
                GameObject.Find("luzFrenos1a").renderer.enabled = true;
                GameObject.Find("GUImenu").guiTexture.enabled = false;
                GameObject.Find("GUIreset").guiTexture.enabled = false;
                GameObject.Find("GUIcamara").guiTexture.enabled = false;
            }
            else
            {
                d.baseMensajes = 9;
                pantalla = 2;
                AudioListener.volume = 0;
                GameObject.Find("luzFrenos1a").renderer.enabled = false;
                sound.Skid(false, 0);
                // Only levels 25 and 30 have a result check here. Other levels stop at
                // d.baseMensajes 9.
                int num5 = d.nivel;
                if (d.nivel == 25)
                {
                    finalizaNivel25();
                }
                else
                {
                    if (num5 == 30)
                    {
                        finalizaNivel30();
                    }
                }
            }
        }

        // Slow motion ends after 0.6 s of game time. At a time scale of 0.2 that is about 3 real
        // seconds, after which normal time and the controls return.
        if (controlCLenta)
        {
            camaraLenta += Time.deltaTime;
            if (camaraLenta > 0.6f)
            {
                GameObject.Find("GUIacelerador").guiTexture.enabled = true;
                GameObject.Find("GUIfreno").guiTexture.enabled = true;
                GameObject.Find("GUIreset").guiTexture.enabled = true;
                GameObject.Find("GUIcamara").guiTexture.enabled = true;
                GameObject.Find("GUImenu").guiTexture.enabled = true;
                Time.timeScale = 1f;
                Time.fixedDeltaTime = 0.03f * Time.timeScale;
                controlCLenta = false;
                GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
            }
        }

        // Time.time follows the time scale, so the countdown also slows during slow motion. The
        // last five seconds beep each tick, with a long beep at zero.
        if (cronoFunciona)
        {
            timeStars += Time.deltaTime;
            float num6 = Time.time;
            if (num6 > cronoAnterior + 1f)
            {
                crono--;
                GameObject.Find("textTime").guiText.text = crono.ToString();
                cronoAnterior = Time.time;
                if (crono < 6)
                {
                    if (crono == 0)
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

        // Turbo flames last 2.2 s after the ramp, and only when the car has a turbo level above 1.
        if (d.turbo > 1f && turboActivo)
        {
            tiempoTurbos += Time.deltaTime;
            if (tiempoTurbos > 2.2f)
            {
                desactivaTurbos();
            }
        }

        velAnterior = relativeVelocity.z;
        // Pre-race (panel on screen): only drag and wheel visuals, no engine force, so the car can
        // settle on its suspension.
        if (d.juego == 2)
        {
            relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
            miVelocidadRelativa = relativeVelocity.z;
            UpdateDrag();
            ActualizaModeloRuedas();
        }

        // Racing: read local velocity, check wheel contact, apply drag, update engine power, then
        // push only if some wheel is grounded.
        if (d.juego == 1)
        {
            relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
            miVelocidadRelativa = relativeVelocity.z;
            DeterminaConduccionGiro();
            UpdateDrag();
            CalculateEnginePower();
            if (puedoConducir)
            {
                AplicaEmpuje();
            }

            // Three seconds after derrapaje is set, the rear wheels get sideways stiffness 40000
            // again.
            if (derrapaje)
            {
                tiempoDerrapaje += Time.deltaTime;
                if (tiempoDerrapaje > 3)
                {
                    derrapaje = false;
                    tiempoDerrapaje = 0;
                    int num7 = 40000;
                    WheelFrictionCurve sidewaysFriction = ((WheelCollider) Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
                    sidewaysFriction.stiffness = num7;
                    ((WheelCollider) Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = sidewaysFriction;
                    int num8 = 40000;
                    WheelFrictionCurve sidewaysFriction2 = ((WheelCollider) Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
                    sidewaysFriction2.stiffness = num8;
                    ((WheelCollider) Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = sidewaysFriction2;
                }
            }
        }

        // Race over: holds the pedal at -1 and keeps braking while the car still rolls forward. It
        // tests the previous step's velocity before refreshing it.
        if (d.juego == 0)
        {
            d.posAcelerador = -1;
            if (relativeVelocity.z > 0)
            {
                AplicaEmpuje();
            }

            relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
            miVelocidadRelativa = relativeVelocity.z;
            UpdateDrag();
        }

        // A drop in forward speed of more than 6.5 m/s in a single step counts as a crash and
        // starts slow motion, unless the ramp fired within the last 0.5 s.
        if (d.juego == 1 && !controlCLenta)
        {
            VerificaVolcado();
            float num9 = rmiVelocidadRelativa - miVelocidadRelativa;
            if (num9 > 6.5f && empujando > 0.5f)
            {
                disparaCamaraLenta();
            }
        }

        ActualizaModeloRuedas();
        // Saving the speed here gives the crash check its previous-step value. A countdown below 1
        // ends the race as a time-out through d.baseMensajes 8.
        if (d.juego == 1)
        {
            rmiVelocidadRelativa = miVelocidadRelativa;
            if (crono < 1)
            {
                cronoFunciona = false;
                d.juego = 0;
                crono = 0;
                d.baseMensajes = 8;
                finTiempo = true;
            }
        }

        // Falling off the track reloads escena52 with d.estoyJugando set.
        if (transform.position.y < -10)
        {
            d.estoyJugando = true;
            sound.Skid(false, 0);
            Application.LoadLevel("escena52");
        }
    }

    /// <summary>
    /// Hides the controls, silences the skid, plays the crash sound and sets time to 0.2 speed.
    /// fixedDeltaTime is scaled with it (0.006) so physics still steps every 0.03 real seconds;
    /// FixedUpdate undoes both after 0.6 s of game time.
    /// </summary>
    public virtual void disparaCamaraLenta()
    {
        GameObject.Find("GUIacelerador").guiTexture.enabled = false;
        GameObject.Find("GUIfreno").guiTexture.enabled = false;
        GameObject.Find("GUIreset").guiTexture.enabled = false;
        GameObject.Find("GUIcamara").guiTexture.enabled = false;
        GameObject.Find("GUImenu").guiTexture.enabled = false;
        sound.Skid(false, 0);
        audio.PlayOneShot(explosion);
        Time.timeScale = 0.2f;
        Time.fixedDeltaTime = 0.03f * Time.timeScale;
        camaraLenta = 0;
        controlCLenta = true;
        GameObject.Find("mascaraMenuCL").guiTexture.enabled = true;
    }

    /// <summary>
    /// Dispatches on the entered trigger's name or tag. Each test is independent, so one trigger
    /// can match several blocks.
    /// </summary>
    public virtual void OnTriggerEnter(Collider disparador)
    {
        string name = null;
        string tag = null;
        name = disparador.gameObject.name;
        tag = disparador.gameObject.tag;
        // Finish: only after the last lap has been counted and way68 has re-armed vueltaCompleta.
        // This test comes before the lap increment, so the crossing that completes the count does
        // not also end the race.
        if (name == "triggerSalida" && vuelta == totalVueltas && vueltaCompleta)
        {
            audio.PlayOneShot(espectadores);
            cronoFunciona = false;
            d.juego = 0;
            d.baseMensajes = 8;
        }

        // Lap crossing: with 2 laps, the first crossing sets vuelta to 1 and the second to 2. The
        // third crossing then finishes, each valid crossing needing way68 in between. Each lap
        // adds 10 s and restarts the checkpoint sequence.
        if (name == "triggerSalida" && vuelta < totalVueltas && vueltaCompleta)
        {
            vuelta++;
            GameObject.Find("salidaT").guiText.text = d.texto28 + vuelta.ToString() + "/" + totalVueltas.ToString();
            vueltaCompleta = false;
            aPasarPor = 0;
            crono += 10;
            audio.PlayOneShot(fxMasTiempo);
        }

        // Random.Range with integer bounds returns 0 or 1, so the cue plays half the time.
        if (name == "way01")
        {
            int num = Mathf.FloorToInt((float) UnityEngine.Random.Range(0, 2));
            if (num == 1)
            {
                audio.PlayOneShot(fxInicio);
            }
        }

        if (name == "way09" || name == "way18" || name == "way49" || name == "way74")
        {
            audio.PlayOneShot(fxToma);
        }

        if (name == "way14" || name == "way29" || name == "way43" || name == "way64")
        {
            audio.PlayOneShot(fxMambo);
        }

        // Between way49 and way53 thrust uses a fixed multiplier of 2.3, and the level's own value
        // is restored afterwards.
        if (name == "way49")
        {
            rturbo = multiplicador;
            multiplicador = 2.3f;
        }

        if (name == "way53")
        {
            multiplicador = rturbo;
        }

        // way68 re-arms lap counting. On the final lap it swaps the Start sign for the Finish
        // sign.
        if (name == "way68")
        {
            vueltaCompleta = true;
            if (vuelta == totalVueltas)
            {
                GameObject.Find("letreroStart").renderer.enabled = false;
                GameObject.Find("letreroFinish").renderer.enabled = true;
            }
        }

        // Checkpoints 01–10 add 12 s each only in order: triggerMasTiempoNN counts only when
        // aPasarPor is NN−1. For example, with aPasarPor at 3 only 04 pays. 10 wraps back to 0,
        // and so does a lap crossing.
        if (name != null)
        {
            if (!(name == "triggerMasTiempo01"))
            {
                if (!(name == "triggerMasTiempo02"))
                {
                    if (!(name == "triggerMasTiempo03"))
                    {
                        if (!(name == "triggerMasTiempo04"))
                        {
                            if (!(name == "triggerMasTiempo05"))
                            {
                                if (!(name == "triggerMasTiempo06"))
                                {
                                    if (!(name == "triggerMasTiempo07"))
                                    {
                                        if (!(name == "triggerMasTiempo08"))
                                        {
                                            if (!(name == "triggerMasTiempo09"))
                                            {
                                                if (name == "triggerMasTiempo10")
                                                {
                                                    if (aPasarPor == 9)
                                                    {
                                                        aPasarPor = 0;
                                                        crono += 12;
                                                        audio.PlayOneShot(fxMasTiempo);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (aPasarPor == 8)
                                                {
                                                    aPasarPor = 9;
                                                    crono += 12;
                                                    audio.PlayOneShot(fxMasTiempo);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (aPasarPor == 7)
                                            {
                                                aPasarPor = 8;
                                                crono += 12;
                                                audio.PlayOneShot(fxMasTiempo);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (aPasarPor == 6)
                                        {
                                            aPasarPor = 7;
                                            crono += 12;
                                            audio.PlayOneShot(fxMasTiempo);
                                        }
                                    }
                                }
                                else
                                {
                                    if (aPasarPor == 5)
                                    {
                                        aPasarPor = 6;
                                        crono += 12;
                                        audio.PlayOneShot(fxMasTiempo);
                                    }
                                }
                            }
                            else
                            {
                                if (aPasarPor == 4)
                                {
                                    aPasarPor = 5;
                                    crono += 12;
                                    audio.PlayOneShot(fxMasTiempo);
                                }
                            }
                        }
                        else
                        {
                            if (aPasarPor == 3)
                            {
                                aPasarPor = 4;
                                crono += 12;
                                audio.PlayOneShot(fxMasTiempo);
                            }
                        }
                    }
                    else
                    {
                        if (aPasarPor == 2)
                        {
                            aPasarPor = 3;
                            crono += 12;
                            audio.PlayOneShot(fxMasTiempo);
                        }
                    }
                }
                else
                {
                    if (aPasarPor == 1)
                    {
                        aPasarPor = 2;
                        crono += 12;
                        audio.PlayOneShot(fxMasTiempo);
                    }
                }
            }
            else
            {
                if (aPasarPor == 0)
                {
                    aPasarPor = 1;
                    crono += 12;
                    audio.PlayOneShot(fxMasTiempo);
                }
            }
        }

        // The ramp gives a forward impulse of 50000 and resets empujando so the jump cannot
        // trigger slow motion. It plays the plain or turbo cheer depending on whether d.turbo is
        // below 1.1, then lights the flames.
        if (name == "rampa1")
        {
            rigidbody.AddForce(transform.forward * 50000, ForceMode.Impulse);
            empujando = 0;
            if (d.turbo < 1.1f)
            {
                audio.PlayOneShot(fxYupi);
            }
            else
            {
                audio.PlayOneShot(fxYupiTurbo);
            }

            activaTurbos();
        }

        // Any trigger entered more than 0.8 s after the last coin puts the pitch back to normal
        // before the coin logic runs.
        if (timeStars > 0.8f)
        {
            audio.pitch = 1f;
        }

        // Coin: spawns the star effect, removes the coin and counts it. Each coin within 0.8 s of
        // the previous one raises the pitch by 0.012, so three quick coins play at 1.0, 1.012 and
        // 1.024.
        if (tag == "moneda")
        {
            Transform original = (Transform) Instantiate(estrellitas, disparador.gameObject.transform.position, Quaternion.identity);
            Destroy(disparador.gameObject);
            if (timeStars > 0.8f)
            {
                timeStars = 0;
            }
            else
            {
                audio.pitch += 0.012f;
                timeStars = 0;
            }

            audio.PlayOneShot(sonidoMoneda);
            monedasContador++;
            GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
        }
    }

    /// <summary>
    /// Shows the flames for the current turbo level and restarts the 2.2 s flame timer. 1.1 shows
    /// the single flame, 1.2 the four doubles, and 1.3 to 1.5 all five.
    /// </summary>
    public virtual void activaTurbos()
    {
        turboActivo = true;
        float num = d.turbo;
        if (d.turbo == 1.1f)
        {
            GameObject.Find("llamaSencilla").renderer.enabled = true;
        }
        else
        {
            if (num == 1.2f)
            {
                GameObject.Find("llamaDoble1").renderer.enabled = true;
                GameObject.Find("llamaDoble2").renderer.enabled = true;
                GameObject.Find("llamaDoble3").renderer.enabled = true;
                GameObject.Find("llamaDoble4").renderer.enabled = true;
            }
            else
            {
                if (num == 1.3f)
                {
                    GameObject.Find("llamaSencilla").renderer.enabled = true;
                    GameObject.Find("llamaDoble1").renderer.enabled = true;
                    GameObject.Find("llamaDoble2").renderer.enabled = true;
                    GameObject.Find("llamaDoble3").renderer.enabled = true;
                    GameObject.Find("llamaDoble4").renderer.enabled = true;
                }
                else
                {
                    if (num == 1.4f)
                    {
                        GameObject.Find("llamaSencilla").renderer.enabled = true;
                        GameObject.Find("llamaDoble1").renderer.enabled = true;
                        GameObject.Find("llamaDoble2").renderer.enabled = true;
                        GameObject.Find("llamaDoble3").renderer.enabled = true;
                        GameObject.Find("llamaDoble4").renderer.enabled = true;
                    }
                    else
                    {
                        if (num == 1.5f)
                        {
                            GameObject.Find("llamaSencilla").renderer.enabled = true;
                            GameObject.Find("llamaDoble1").renderer.enabled = true;
                            GameObject.Find("llamaDoble2").renderer.enabled = true;
                            GameObject.Find("llamaDoble3").renderer.enabled = true;
                            GameObject.Find("llamaDoble4").renderer.enabled = true;
                        }
                    }
                }
            }
        }

        tiempoTurbos = 0;
    }

    /// <summary>
    /// Hides the same flame set that activaTurbos showed for this turbo level and clears
    /// turboActivo, so FixedUpdate stops counting.
    /// </summary>
    public virtual void desactivaTurbos()
    {
        turboActivo = false;
        float num = d.turbo;
        if (d.turbo == 1.1f)
        {
            GameObject.Find("llamaSencilla").renderer.enabled = false;
        }
        else
        {
            if (num == 1.2f)
            {
                GameObject.Find("llamaDoble1").renderer.enabled = false;
                GameObject.Find("llamaDoble2").renderer.enabled = false;
                GameObject.Find("llamaDoble3").renderer.enabled = false;
                GameObject.Find("llamaDoble4").renderer.enabled = false;
            }
            else
            {
                if (num == 1.3f)
                {
                    GameObject.Find("llamaSencilla").renderer.enabled = false;
                    GameObject.Find("llamaDoble1").renderer.enabled = false;
                    GameObject.Find("llamaDoble2").renderer.enabled = false;
                    GameObject.Find("llamaDoble3").renderer.enabled = false;
                    GameObject.Find("llamaDoble4").renderer.enabled = false;
                }
                else
                {
                    if (num == 1.4f)
                    {
                        GameObject.Find("llamaSencilla").renderer.enabled = false;
                        GameObject.Find("llamaDoble1").renderer.enabled = false;
                        GameObject.Find("llamaDoble2").renderer.enabled = false;
                        GameObject.Find("llamaDoble3").renderer.enabled = false;
                        GameObject.Find("llamaDoble4").renderer.enabled = false;
                    }
                    else
                    {
                        if (num == 1.5f)
                        {
                            GameObject.Find("llamaSencilla").renderer.enabled = false;
                            GameObject.Find("llamaDoble1").renderer.enabled = false;
                            GameObject.Find("llamaDoble2").renderer.enabled = false;
                            GameObject.Find("llamaDoble3").renderer.enabled = false;
                            GameObject.Find("llamaDoble4").renderer.enabled = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks level n as done in the d.nivelesHechos string of '0'/'1' flags, then unlocks one more
    /// level if fewer than two are left visible but not done. Both strings need at least 32
    /// characters, since positions up to 31 are read.
    /// </summary>
    public virtual void actualizaCadena(int n)
    {
        string text = null;
        int num = 0;
        int num2 = 0;
        int num3 = 0;
        text = d.nivelesHechos;
        text = text.Remove(n, 1);
        text = text.Insert(n, "1");
        d.nivelesHechos = text;
        text = d.nivelesVisibles;
        // Counts the set flags in positions 1–31 of each string. Position 0 is not counted.
        for (int i = 1; i < 32; i++)
        {
            num2 += UnityBuiltins.parseInt(d.nivelesHechos.Substring(i, 1));
            num3 += UnityBuiltins.parseInt(d.nivelesVisibles.Substring(i, 1));
        }

        num = num3 - num2;
        // Example: 27 visible and 26 done gives 1, so the first '0' in nivelesVisibles becomes
        // '1'. With two or more open levels, text still holds the unchanged visible string.
        if (num < 2)
        {
            int k;
            for (k = 0; k < 32; k++)
            {
                if (d.nivelesVisibles.Substring(k, 1) == "0")
                {
                    break;
                }
            }

            text = d.nivelesVisibles;
            text = text.Remove(k, 1);
            text = text.Insert(k, "1");
        }

        // Written back in every case, either unchanged or with one more level unlocked.
        d.nivelesVisibles = text;
    }

    /// <summary>
    /// Level 25: one lap against two rivals, won by crossing the line first with at least 40
    /// coins before the timer runs out. A rival arriving first loses whatever the coins.
    /// </summary>
    public virtual void finalizaNivel25()
    {
        // A rival reaching the line first loses regardless of coins or time. Every branch saves
        // the camera choice before showing its result.
        if (d.rivalLlego)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMal();
        }
        else
        {
            // A win needs 40 or more coins without a time-out. It moves d.nivel on, records the
            // level as done, and saves progress before showing the result. The three tests below
            // are mutually exclusive.
            if (monedasContador > 39 && finTiempo == false)
            {
                d.nivel = 26;
                actualizaCadena(25);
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

            if (monedasContador < 40 && finTiempo == false)
            {
                PlayerPrefs.SetInt("camara", d.camara);
                PlayerPrefs.Save();
                finalizaMal();
            }
        }
    }

    /// <summary>
    /// Level 30: two laps against three rivals, won by crossing the line first with at least 60
    /// coins before the timer runs out.
    /// </summary>
    public virtual void finalizaNivel30()
    {
        // Same structure as finalizaNivel25 with a 60-coin target. A win moves to level 31 and
        // marks level 30 done.
        if (d.rivalLlego)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMal();
        }
        else
        {
            if (monedasContador > 59 && finTiempo == false)
            {
                d.nivel = 31;
                actualizaCadena(30);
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

            if (monedasContador < 60 && finTiempo == false)
            {
                PlayerPrefs.SetInt("camara", d.camara);
                PlayerPrefs.Save();
                finalizaMal();
            }
        }
    }

    /// <summary>
    /// Shows the win panel centred on screen and credits the target coin count. It starts the
    /// surplus-coin and leftover-time tally by setting d.baseMensajes to 10, and the scene change
    /// waits for that tally.
    /// </summary>
    public virtual void finalizaBien()
    {
        GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalB;
        int n;
        float num = 0.5f;
        Vector3 position = GameObject.Find("baseMensajes").transform.position;
        position.x = num;
        GameObject.Find("baseMensajes").transform.position = position;
        float num2 = 0.58f;
        Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
        position2.y = num2;
        GameObject.Find("baseMensajes").transform.position = position2;
        GameObject.Find("baseMensajes").guiTexture.enabled = true;
        GameObject.Find("textResumen1").guiText.enabled = true;
        GameObject.Find("textResumen2").guiText.enabled = true;
        GameObject.Find("mensaje1").guiText.text = d.texto04;
        GameObject.Find("mensaje1").guiText.enabled = true;
        GameObject.Find("mensaje2").guiText.text = " ";
        GameObject.Find("mensaje2").guiText.enabled = false;
        GameObject.Find("mensaje3").guiText.text = d.texto05;
        GameObject.Find("mensaje3").guiText.enabled = true;
        // Only the target amount is credited now. textResumen2 shows the surplus (for example 43
        // coins against 40 shows 3), which resultadosFinales pays out afterwards.
        d.monedasAcumulado += monedasNivel;
        n = monedasContador - monedasNivel;
        GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
        GameObject.Find("textResumen2").guiText.text = n.ToString();
        ActualizaModeloRuedas();
        relativeVelocity = new Vector3(0, 0, 0);
        // Above 9, OnGUI starts calling resultadosFinales every 0.3 s.
        d.baseMensajes = 10;
        AudioListener.volume = 1f;
        int num3 = Mathf.FloorToInt((float) UnityEngine.Random.Range(0, 2));
        if (num3 == 1)
        {
            audio.PlayOneShot(finalbien);
        }
        else
        {
            audio.PlayOneShot(finalbien);
        }
    }

    /// <summary>
    /// Loss: credits every coin collected, saves the total at once and leaves for the next scene
    /// after 2.5 s, with no tally.
    /// </summary>
    public virtual void finalizaMal()
    {
        AudioListener.volume = 1f;
        int num = Mathf.FloorToInt((float) UnityEngine.Random.Range(0, 2));
        if (num == 1)
        {
            audio.PlayOneShot(finalmal);
        }
        else
        {
            audio.PlayOneShot(finalmal2);
        }

        GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
        float num2 = 0.5f;
        Vector3 position = GameObject.Find("baseMensajes").transform.position;
        position.x = num2;
        GameObject.Find("baseMensajes").transform.position = position;
        float num3 = 0.58f;
        Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
        position2.y = num3;
        GameObject.Find("baseMensajes").transform.position = position2;
        GameObject.Find("baseMensajes").guiTexture.enabled = true;
        GameObject.Find("mensaje1").guiText.text = d.texto06;
        GameObject.Find("mensaje1").guiText.enabled = true;
        GameObject.Find("mensaje2").guiText.text = " ";
        GameObject.Find("mensaje2").guiText.enabled = false;
        GameObject.Find("mensaje3").guiText.text = d.texto07;
        GameObject.Find("mensaje3").guiText.enabled = true;
        // Unlike a win, all collected coins are credited at face value and saved here.
        d.monedasAcumulado += monedasContador;
        GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
        GameObject.Find("textResumen1").guiText.enabled = true;
        PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
        PlayerPrefs.Save();
        ActualizaModeloRuedas();
        relativeVelocity = new Vector3(0, 0, 0);
        StartCoroutine(salida());
    }

    /// <summary>
    /// Same as finalizaMal, but also shows the time-out line in mensaje2.
    /// </summary>
    public virtual void finalizaMalTiempo()
    {
        AudioListener.volume = 1f;
        int num = Mathf.FloorToInt((float) UnityEngine.Random.Range(0, 2));
        if (num == 1)
        {
            audio.PlayOneShot(finalmal);
        }
        else
        {
            audio.PlayOneShot(finalmal2);
        }

        GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
        float num2 = 0.5f;
        Vector3 position = GameObject.Find("baseMensajes").transform.position;
        position.x = num2;
        GameObject.Find("baseMensajes").transform.position = position;
        float num3 = 0.58f;
        Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
        position2.y = num3;
        GameObject.Find("baseMensajes").transform.position = position2;
        GameObject.Find("baseMensajes").guiTexture.enabled = true;
        GameObject.Find("mensaje1").guiText.text = d.texto06;
        GameObject.Find("mensaje1").guiText.enabled = true;
        GameObject.Find("mensaje2").guiText.text = d.texto08;
        GameObject.Find("mensaje2").guiText.enabled = true;
        GameObject.Find("mensaje3").guiText.text = d.texto07;
        GameObject.Find("mensaje3").guiText.enabled = true;
        d.monedasAcumulado += monedasContador;
        GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
        GameObject.Find("textResumen1").guiText.enabled = true;
        PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
        PlayerPrefs.Save();
        ActualizaModeloRuedas();
        relativeVelocity = new Vector3(0, 0, 0);
        StartCoroutine(salida());
    }

    /// <summary>
    /// One step of the win tally per call. In stage 10 each surplus coin is worth 2; in stage 11
    /// each remaining second is worth 1; stage 12 saves the total. With 43 coins against 40 and 5 s
    /// left, it takes 7 calls and adds 11.
    /// </summary>
    public virtual void resultadosFinales()
    {
        int num = 0;
        if (d.baseMensajes == 10)
        {
            // Surplus is recomputed after each decrement and floored at 0. The stage switches to
            // 11 in the same call that pays the last surplus coin, or at once when there is none.
            num = monedasContador - monedasNivel;
            if (num > 0)
            {
                monedasContador--;
                num = monedasContador - monedasNivel;
                if (num < 0)
                {
                    num = 0;
                }

                d.monedasAcumulado += 2;
                audio.PlayOneShot(sonidoMoneda);
                GameObject.Find("textResumen2").guiText.text = num.ToString();
                GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
            }

            if (num < 1)
            {
                d.baseMensajes = 11;
            }
        }

        if (d.baseMensajes == 11)
        {
            // Runs in the same call that switched to stage 11. When crono drops below 1, the total
            // is saved and stage 12 lets OnGUI start the scene change.
            if (crono > 0)
            {
                crono--;
                d.monedasAcumulado++;
                audio.PlayOneShot(sonidoMoneda);
                GameObject.Find("textResumen2").guiText.text = crono.ToString();
                GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
            }

            if (crono < 1)
            {
                PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
                PlayerPrefs.Save();
                d.baseMensajes = 12;
            }
        }
    }

    /// <summary>
    /// Waits 2.5 s of scaled game time, then loads the "publicidad" scene.
    /// </summary>
    public virtual IEnumerator salida()
    {
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("publicidad");
    }

    /// <summary>
    /// Seven values, so marchaActual can reach 6. Gear 0 is limited to 0–100 and gear g to the band
    /// between entries g−1 and g. The last value, 280, normalises power.
    /// </summary>
    public virtual void SetupCajaCambios()
    {
        engineForceValues = new float[]{100f, 140f, 200f, 280f, 280f, 280f, 280f};
    }

    /// <summary>
    /// Only levels 25 and 30 are configured. Each sets the laps, a 10 s starting timer, the coin
    /// target, the thrust multiplier and the intro panel and texts, which stay hidden until the
    /// panel slides in.
    /// </summary>
    public virtual void defineNivel()
    {
        if (d.nivel == 25)
        {
            totalVueltas = 1;
            cronoNivel = 10;
            monedasNivel = 40;
            aAlcanzar = "/40";
            GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
            // Thrust scales with the turbo level. For example, d.turbo 1.2 gives normalMulti 1.92
            // and semiMulti 0.96.
            normalMulti = 1.6f * d.turbo;
            semiMulti = normalMulti / 2f;
            multiplicador = normalMulti;
            GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel29;
            GameObject.Find("mensaje1").guiText.text = d.texto26;
            GameObject.Find("mensaje1").guiText.enabled = false;
            GameObject.Find("mensaje2").guiText.text = d.texto21;
            GameObject.Find("mensaje2").guiText.enabled = false;
            GameObject.Find("mensaje3").guiText.text = d.texto03;
            GameObject.Find("mensaje3").guiText.enabled = false;
            // Level 25 removes Rival03 from the scene.
            Destroy(GameObject.Find("Rival03"));
        }

        if (d.nivel == 30)
        {
            totalVueltas = 2;
            cronoNivel = 10;
            monedasNivel = 60;
            aAlcanzar = "/60";
            GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
            normalMulti = 1.6f * d.turbo;
            semiMulti = normalMulti / 2f;
            multiplicador = normalMulti;
            GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel30;
            GameObject.Find("mensaje1").guiText.text = d.texto27;
            GameObject.Find("mensaje1").guiText.enabled = false;
            GameObject.Find("mensaje2").guiText.text = d.texto24;
            GameObject.Find("mensaje2").guiText.enabled = false;
            GameObject.Find("mensaje3").guiText.text = d.texto03;
            GameObject.Find("mensaje3").guiText.enabled = false;
        }
    }

    /// <summary>
    /// Growth rate of engine power as a function of normalised power. It falls from 10 at 0 to 1 at
    /// 1, then from 1 to 0.1 at 2, so power climbs fast at first and slowly near the top. For
    /// example, 0.5 gives 5.5.
    /// </summary>
    public virtual float EvaluateNormPower(float normPower)
    {
        if (normPower >= 1)
        {
            return 1.9f - normPower * 0.9f;
        }

        return 10 - normPower * 9;
    }

    public virtual void SetUpSkidmarks()
    {
        if ((bool) FindObjectOfType(typeof(Skidmarks)))
        {
            skidmarks = (Skidmarks) FindObjectOfType(typeof(Skidmarks));
            skidSmoke = (ParticleEmitter) skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
        }
        else
        {
            Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
        }

        skidmarkTime = new float[4];
        int i = 0;
        float[] array = skidmarkTime;
        int length = array.Length;
        for (; i < length; i++)
        {
            array[i] = 0;
        }
    }

    /// <summary>
    /// Turns currentEnginePower into a forward force scaled by mass, multiplicador and
    /// Time.deltaTime. Mathf.Sign returns 1 for 0, so a released pedal counts as forward.
    /// </summary>
    public virtual void AplicaEmpuje()
    {
        FuerzaAceleracion = 0;
        FuerzaFrenada = 0;
        // Pedal pointing the way the car moves accelerates with the current power. Pedal against
        // the motion brakes with the first gear limit (100) in the pedal's direction; for example,
        // pedal -1 while rolling forward pushes backwards.
        if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador))
        {
            FuerzaAceleracion = Mathf.Sign(d.posAcelerador) * currentEnginePower * rigidbody.mass * multiplicador;
        }
        else
        {
            FuerzaFrenada = Mathf.Sign(d.posAcelerador) * engineForceValues[0] * rigidbody.mass * multiplicador;
        }

        rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada));
    }

    /// <summary>
    /// Any grounded wheel lets the car be driven, and only the front pair (Rueda0, Rueda1) lets it
    /// steer. Both flags are rebuilt from scratch each call.
    /// </summary>
    public virtual void DeterminaConduccionGiro()
    {
        puedoConducir = false;
        puedoGirar = false;
        WheelCollider wheelCollider = null;
        wheelCollider = (WheelCollider) Rueda0.collider;
        if (wheelCollider.isGrounded)
        {
            puedoGirar = true;
            puedoConducir = true;
        }

        wheelCollider = (WheelCollider) Rueda1.collider;
        if (wheelCollider.isGrounded)
        {
            puedoGirar = true;
            puedoConducir = true;
        }

        wheelCollider = (WheelCollider) Rueda2.collider;
        if (wheelCollider.isGrounded)
        {
            puedoConducir = true;
        }

        wheelCollider = (WheelCollider) Rueda3.collider;
        if (wheelCollider.isGrounded)
        {
            puedoConducir = true;
        }

        // The "polvo" child sits at its normal height while on the ground and is moved 1000 units
        // down while airborne, so it is out of sight.
        if (puedoConducir)
        {
            int num = 0;
            Vector3 localPosition = transform.Find("polvo").transform.localPosition;
            localPosition.y = num;
            transform.Find("polvo").transform.localPosition = localPosition;
        }
        else
        {
            int num2 = -1000;
            Vector3 localPosition2 = transform.Find("polvo").transform.localPosition;
            localPosition2.y = num2;
            transform.Find("polvo").transform.localPosition = localPosition2;
        }
    }

    /// <summary>
    /// Ramps engine power up or down by about 100 per second, keeps it inside the current gear's
    /// band, and switches to engine braking when coasting forward.
    /// </summary>
    public virtual void CalculateEnginePower()
    {
        if (d.posAcelerador == 0)
        {
            currentEnginePower -= Time.deltaTime * 100;
        }
        else
        {
            if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador))
            {
                // Normalised power is power/280×2. For example, 140 gives 1.0, so
                // EvaluateNormPower returns 1 and power rises at 100 per second.
                normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 2;
                currentEnginePower += Time.deltaTime * 100 * EvaluateNormPower(normPower);
            }
            else
            {
                currentEnginePower -= Time.deltaTime * 100;
            }
        }

        // Clamps power to the gear's band, so shifting up raises the floor at once. In gear 2
        // power stays between 140 and 200.
        marchaActual = Mathf.Min(SoundController52.gear, engineForceValues.Length - 1);
        if (marchaActual == 0)
        {
            currentEnginePower = Mathf.Clamp(currentEnginePower, 0, engineForceValues[0]);
        }
        else
        {
            currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
        }

        // With no pedal and forward motion, power becomes −20×speed; 10 m/s gives −200. With
        // Mathf.Sign(0) as 1, AplicaEmpuje turns this into a backward force.
        if (d.posAcelerador == 0 && relativeVelocity.z > 0)
        {
            currentEnginePower = -20 * relativeVelocity.z;
        }
    }

    /// <summary>
    /// Applies drag opposite to the local velocity, quadratic in each axis and scaled by
    /// dragMultiplier, then converts it to world space and multiplies by mass and Time.deltaTime.
    /// </summary>
    public virtual void UpdateDrag()
    {
        Vector3 vector = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
        Vector3 vector2 = Vector3.Scale(dragMultiplier, vector);
        // Sideways drag is multiplied by velocidadMaxima / speed. At 20 m/s with the default 80
        // that is ×4, so sliding is damped harder at low speed.
        vector2.x = vector2.x * (velocidadMaxima / relativeVelocity.magnitude);
        // Below 5 m/s sideways, a linear −vx×drag term is used instead. For example, 3 m/s gives
        // −4.5 with the default 1.5.
        if (Mathf.Abs(relativeVelocity.x) < 5)
        {
            vector2.x = -relativeVelocity.x * dragMultiplier.x;
        }

        rigidbody.AddForce(transform.TransformDirection(vector2) * rigidbody.mass * Time.deltaTime);
    }

    /// <summary>
    /// Counts time while the car is rolled between 70 and 290 degrees (tipped more than 70 degrees
    /// either way). After tiempoVolcado seconds it puts the car upright facing the same way, lifts
    /// it one unit and zeroes its motion and engine power.
    /// </summary>
    public virtual void VerificaVolcado()
    {
        if (transform.localEulerAngles.z > 70 && transform.localEulerAngles.z < 290)
        {
            resetTimer += Time.deltaTime;
        }
        else
        {
            resetTimer = 0;
        }

        if (resetTimer > tiempoVolcado)
        {
            // LookRotation of the current forward vector keeps the heading but clears the roll.
            transform.rotation = Quaternion.LookRotation(transform.forward);
            transform.position = transform.position + Vector3.up;
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            resetTimer = 0;
            currentEnginePower = 0;
        }
    }

    /// <summary>
    /// Steers the wheel colliders and meshes, spins the meshes by speed, sets each mesh's height by
    /// raycast, and feeds rear contact data to the skid-mark code.
    /// </summary>
    public virtual void ActualizaModeloRuedas()
    {
        bloqueo = false;
        float num = 0;
        anguloDireccion = Rueda0.transform.localEulerAngles;
        // Steering shrinks linearly with speed, then is multiplied by 4. At 40 m/s the base is
        // 20−10 = 10, giving 40×posVolante; at standstill it is 80×posVolante.
        anguloDireccion.y = d.posVolante * (anguloGiroBajaVel - miVelocidadRelativa / velocidadMaxima * anguloGiroBajaVel);
        anguloDireccion.y = anguloDireccion.y * 4f;
        Rueda0.transform.localEulerAngles = anguloDireccion;
        Rueda1.transform.localEulerAngles = anguloDireccion;
        GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0, -anguloDireccion.y * 1.5f);
        float num2 = anguloDireccion.y * 1.5f;
        Vector3 localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
        localEulerAngles.y = num2;
        GameObject.Find("WheelFL.2").transform.localEulerAngles = localEulerAngles;
        GameObject.Find("WheelFR.2").transform.localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
        Vector3 vector = default(Vector3);
        // Spin per step in degrees is forward speed×1.9×Time.deltaTime, converted from radians.
        vector = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
        GameObject.Find("WheelFL.2").transform.Rotate(vector);
        GameObject.Find("WheelFR.2").transform.Rotate(vector);
        // Rolling forward faster than 3 m/s with the pedal at −1 locks the rear wheel meshes and
        // sets bloqueo, which forces skid marks.
        if (relativeVelocity.z > 3 && d.posAcelerador == -1)
        {
            bloqueo = true;
        }
        else
        {
            GameObject.Find("WheelRL.2").transform.Rotate(vector);
            GameObject.Find("WheelRR.2").transform.Rotate(vector);
        }

        // Each wheel casts down up to radius+0.05. The mesh offset is hit distance minus radius,
        // clamped to ±0.05, so a hit at 0.42 lowers the mesh 0.02. No hit leaves it fully dropped
        // at 0.05.
        float num3 = 0.05f;
        float num4 = 0;
        RaycastHit hitInfo = default(RaycastHit);
        wheel = (WheelCollider) Rueda0.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hitInfo, ruedaRadio + num3))
        {
            num4 = hitInfo.distance - ruedaRadio;
            if (num4 > num3)
            {
                num4 = num3;
            }

            if (num4 < -num3)
            {
                num4 = -num3;
            }
        }
        else
        {
            num4 = num3;
        }

        GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * num4;
        wheel = (WheelCollider) Rueda1.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hitInfo, ruedaRadio + num3))
        {
            num4 = hitInfo.distance - ruedaRadio;
            if (num4 > num3)
            {
                num4 = num3;
            }

            if (num4 < -num3)
            {
                num4 = -num3;
            }
        }
        else
        {
            num4 = num3;
        }

        GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + -wheel.transform.up * num4;
        wheel = (WheelCollider) Rueda2.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hitInfo, ruedaRadio + num3))
        {
            num4 = hitInfo.distance - ruedaRadio;
            if (num4 > num3)
            {
                num4 = num3;
            }

            if (num4 < -num3)
            {
                num4 = -num3;
            }

            // Rear wheels also record contact point, point velocity and that velocity in the
            // mesh's frame. huellas2 must run right after, because the RR block overwrites these
            // fields.
            wheelVelo = rigidbody.GetPointVelocity(hitInfo.point);
            groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
            contactoSuelo = hitInfo.point;
            huellas2(hitInfo);
        }
        else
        {
            // Losing ground contact ends the current skid strip and stops the skid sound.
            if (lastSkidmark2 != -1)
            {
                lastSkidmark2 = -1;
                sound.Skid(false, 0);
            }

            num4 = num3;
        }

        GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * num4;
        wheel = (WheelCollider) Rueda3.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hitInfo, ruedaRadio + num3))
        {
            num4 = hitInfo.distance - ruedaRadio;
            if (num4 > num3)
            {
                num4 = num3;
            }

            if (num4 < -num3)
            {
                num4 = -num3;
            }

            wheelVelo = rigidbody.GetPointVelocity(hitInfo.point);
            groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
            contactoSuelo = hitInfo.point;
            huellas3(hitInfo);
        }
        else
        {
            if (lastSkidmark3 != -1)
            {
                lastSkidmark3 = -1;
                sound.Skid(false, 0);
            }

            num4 = num3;
        }

        GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * num4;
    }

    /// <summary>
    /// Skid marks, smoke and skid sound for the rear-left wheel, updated about every 0.03 s while a
    /// strip is active. It reads groundSpeed, wheelVelo and contactoSuelo as just set by
    /// ActualizaModeloRuedas.
    /// </summary>
    public virtual void huellas2(RaycastHit hit)
    {
        // Between updates, only time is accumulated. A wheel with no active strip is handled at
        // once.
        if (skidmarkTime[2] < 0.03f && lastSkidmark2 != -1)
        {
            skidmarkTime[2] = skidmarkTime[2] + Time.deltaTime;
        }
        else
        {
            float num = ((skidmarkTime[2] != 0)
                             ? skidmarkTime[2]
                             : Time.deltaTime);
            skidmarkTime[2] = 0;
            velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
            // Full throttle below 2 m/s counts as wheelspin and forces a slip of 0.4, as do locked
            // brakes. Both are above the 0.39 threshold, so marks always appear, and the mesh is
            // turned 50 degrees to look spun.
            if (d.posAcelerador == 1 && relativeVelocity.z < 2)
            {
                velocidadDerrapeLateral = 0.4f;
                GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50);
            }

            if (bloqueo)
            {
                velocidadDerrapeLateral = 0.4f;
            }

            // Smoke is emitted only when a strip was already active, since it is spread from the
            // previous emit point.
            if (velocidadDerrapeLateral > 0.39f)
            {
                Vector3 vector = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
                if (lastSkidmark2 != -1)
                {
                    // Particle count follows a random rate r over the time since the last emit,
                    // ceil(now×r)−ceil(last×r)+1. With r 10, last 5.03 and now 5.09, that is one
                    // particle.
                    float num2 = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
                    float num3 = lastEmitTime2 * num2;
                    float num4 = Time.time * num2;
                    int num5 = Mathf.CeilToInt(num4) - Mathf.CeilToInt(num3);
                    int num6 = Mathf.CeilToInt(num3);
                    for (int i = 0; i <= num5; i++)
                    {
                        float num7 = Mathf.InverseLerp(num3, num4, num6 + i);
                        // Each particle is placed along the path from the last emit point to the
                        // contact, jittered by ±0.1, and tinted translucent grey. Its size is
                        // scaled by slip×0.1 clamped to 0.5–1, so slip 0.4 gives half size and 10
                        // or more gives full size.
                        skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, num7) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
                    }
                }

                lastEmitPosition2 = contactoSuelo;
                lastEmitTime2 = Time.time;
                // Passes the previous strip index and stores the one returned, so the next update
                // can continue the same strip.
                lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.1f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
                // Skid volume is slip×0.3 clamped to 0–1, so 0.4 plays at 0.12 and about 3.3 or
                // more at full volume.
                sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
            }
            else
            {
                lastSkidmark2 = -1;
                sound.Skid(false, 0);
            }
        }
    }

    /// <summary>
    /// Rear-right counterpart of huellas2, using slot 3, lastSkidmark3 and the WheelRR.2 mesh. It
    /// must run right after ActualizaModeloRuedas sets the contact fields for this wheel.
    /// </summary>
    public virtual void huellas3(RaycastHit hit)
    {
        if (skidmarkTime[3] < 0.03f && lastSkidmark3 != -1)
        {
            skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime;
        }
        else
        {
            float num = ((skidmarkTime[3] != 0)
                             ? skidmarkTime[3]
                             : Time.deltaTime);
            skidmarkTime[3] = 0;
            velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
            if (d.posAcelerador == 1 && relativeVelocity.z < 2)
            {
                velocidadDerrapeLateral = 0.4f;
                GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50);
            }

            if (bloqueo)
            {
                velocidadDerrapeLateral = 0.4f;
            }

            if (velocidadDerrapeLateral > 0.39f)
            {
                Vector3 vector = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
                if (lastSkidmark3 != -1)
                {
                    float num2 = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
                    float num3 = lastEmitTime3 * num2;
                    float num4 = Time.time * num2;
                    int num5 = Mathf.CeilToInt(num4) - Mathf.CeilToInt(num3);
                    int num6 = Mathf.CeilToInt(num3);
                    for (int i = 0; i <= num5; i++)
                    {
                        float num7 = Mathf.InverseLerp(num3, num4, num6 + i);
                        skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, num7) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
                    }
                }

                lastEmitPosition3 = contactoSuelo;
                lastEmitTime3 = Time.time;
                lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
                sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
            }
            else
            {
                lastSkidmark3 = -1;
                sound.Skid(false, 0);
            }
        }
    }

    /// <summary>
    /// Caches the SoundController52 on this object into sound, which the skid and end-of-race code
    /// call.
    /// </summary>
    public virtual void Main()
    {
        sound = (SoundController52) transform.GetComponent(typeof(SoundController52));
    }
}
