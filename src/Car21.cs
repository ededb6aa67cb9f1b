/*
 * Runs the player's car for one level of a racing scene, from the opening fade to the loading of
 * the next scene. Start scales every HUD element to the screen, lets defineNivel configure the
 * track, clock and coin target from d.nivel, and hides what the level does not use. FixedUpdate
 * branches on d.juego: at 2 it only measures velocity and applies drag; at 1 it drives (engine
 * power, thrust, steering visuals, roll-over reset, slow motion on hard impacts); at 0 it brakes
 * the car to a stop. OnTriggerEnter and OnCollisionEnter turn pickups, ramps, bombs, oil, time
 * bonuses, the finish line and rivals into state changes. The end of a level always passes through
 * d.baseMensajes = 8: FixedUpdate fades out and calls a finalizaNivel method, which picks an
 * ending. On a win, OnGUI drives resultadosFinales to tally the coins and remaining seconds before
 * salida loads "publicidad".
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public partial class Car21 : MonoBehaviour
{
    /// <summary>
    /// Track groups found by name in Start and switched off at once; defineNivel switches back on
    /// only the groups its level uses.
    /// </summary>
    private GameObject nivel13Objeto;

    private GameObject nivel15Objeto;

    private GameObject nivel16Objeto;

    private GameObject nivel17Objeto;

    /// <summary>
    /// Set by an oil patch. While true, FixedUpdate adds time to tiempoDerrapaje, and after 3 s it
    /// restores the rear wheels' sideways stiffness from 400 back to 40000.
    /// </summary>
    private bool derrapaje;

    private float tiempoDerrapaje;

    /// <summary>
    /// Static so other scripts can read it; Start resets it to 0, and each rival destroyed on level
    /// 25 adds one.
    /// </summary>
    [NonSerialized]
    public static int rivalesDestruidos;

    private float avance;

    private float rotacion;

    /// <summary>
    /// Set only when the clock runs out. The finalizaNivel methods read it to choose the time-out
    /// ending over the coin check.
    /// </summary>
    private bool finTiempo;

    private bool acelera;

    /// <summary>
    /// Visual wheel radius. Each suspension ray is cast ruedaRadio + 0.05 long, and the contact
    /// distance minus this radius is the wheel model's offset.
    /// </summary>
    private float ruedaRadio = 0.4f;

    private bool humo;

    /// <summary>
    /// The clock ticks only while this is true: from the end of the intro slide until the finish,
    /// the time-out or a bomb stop.
    /// </summary>
    private bool cronoFunciona;

    private float cronoNivel;

    /// <summary>
    /// Seconds left, counted down in whole steps. It starts at cronoNivel, time pickups raise it by
    /// 50 or 40, and the win tally converts what is left into coins.
    /// </summary>
    private float crono;

    private int reintento;

    private float velAnterior;

    /// <summary>
    /// Wheel gizmos that carry the WheelColliders. Rueda0 and Rueda1 are the front pair (they steer
    /// and set grass slowdown); Rueda2 and Rueda3 are the rear pair (they leave skidmarks and get
    /// oil friction).
    /// </summary>
    private GameObject Rueda0;

    private GameObject Rueda1;

    private GameObject Rueda2;

    private GameObject Rueda3;

    /// <summary>
    /// Per-axis scale of the quadratic drag in UpdateDrag. A lateral value of 1.5 against a forward
    /// value of 1 resists sideways sliding more than rolling.
    /// </summary>
    public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1f);

    private float initialDragMultiplierX = 10f;

    private WheelCollider wheel;

    public Transform centroDeMasa;

    /// <summary>
    /// Speed at which the steering angle reaches 0 in ActualizaModeloRuedas. It also scales lateral
    /// drag by velocidadMaxima / speed.
    /// </summary>
    public float velocidadMaxima = 80f;

    /// <summary>
    /// Sizes the arrays allocated in Start, but SetupCajaCambios then replaces engineForceValues
    /// with a fixed 5-entry table.
    /// </summary>
    private int numeroDeCambios = 6;

    /// <summary>
    /// Steering angle at standstill before the ×4 visual factor. It falls linearly to 0 at
    /// velocidadMaxima.
    /// </summary>
    public int anguloGiroBajaVel = 20;

    private int fSize;

    private float resetTimer;

    [NonSerialized]
    public static float tiempoVolcado;

    /// <summary>
    /// Power bands per gear: entry g is the ceiling of gear g and the floor of gear g + 1. Entry 0
    /// also sets the braking force in AplicaEmpuje.
    /// </summary>
    private float[] engineForceValues;

    private float[] velocidadesCambio;

    /// <summary>
    /// Current drive power. CalculateEnginePower ramps it and clamps it to the gear band, and
    /// AplicaEmpuje turns it into a force. A negative value while coasting acts as engine braking.
    /// </summary>
    public float currentEnginePower;

    private int marchaActual;

    /// <summary>
    /// Suffix shown after the coin count, such as "/25", so the counter reads "7/25". Rival kills
    /// rewrite the text without it.
    /// </summary>
    private string aAlcanzar;

    private Skidmarks skidmarks;

    private ParticleEmitter skidSmoke;

    /// <summary>
    /// Per-wheel seconds since the last skidmark segment. Only slots 2 and 3 are used, to limit
    /// segments to one per 0.03 s.
    /// </summary>
    private float[] skidmarkTime;

    /// <summary>
    /// Index of the open skidmark strip for each wheel, or -1 when no strip is open. It is passed
    /// back to AddSkidMark so that new segments join the previous one.
    /// </summary>
    private int lastSkidmark0 = -1;

    private int lastSkidmark1 = -1;

    private int lastSkidmark2 = -1;

    private int lastSkidmark3 = -1;

    /// <summary>
    /// Sideways slip speed of the rear wheel being processed, in m/s. It is forced to 0.4 for
    /// wheelspin or locked brakes; marks and smoke appear above 0.15.
    /// </summary>
    private float velocidadDerrapeLateral;

    /// <summary>
    /// Contact point and time of the last smoke emission for each wheel, so that the next burst can
    /// be spread along the path between the two points.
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
    /// Assigned only in Main. Every sound.Skid call depends on Main having run first.
    /// </summary>
    private SoundController21 sound;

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

    /// <summary>
    /// Spin applied on each physics step while a bomb explosion lasts: anguloRot is a random 0.3 to
    /// 0.6 rad. flipRot changes sign on each bomb, so consecutive bombs spin the car in opposite
    /// directions.
    /// </summary>
    private float anguloRot;

    private bool puedoGirar;

    private bool puedoConducir;

    private int flipRot = 1;

    /// <summary>
    /// Rigidbody velocity in the car's local axes: z is forward speed, x is sideways slip. It is
    /// refreshed in FixedUpdate before drag and thrust use it.
    /// </summary>
    public Vector3 relativeVelocity = Vector3.zero;

    public Texture puntero;

    [NonSerialized]
    public static float miVelocidadRelativa;

    private float rmiVelocidadRelativa;

    private float FuerzaAceleracion;

    private float FuerzaFrenada;

    private float accelerationTimer;

    private float normPower;

    private float anguloGiroAct;

    private float miRadioDeGiro;

    private Vector3 anguloDireccion;

    /// <summary>
    /// True when braking (pedal -1) above 3 m/s forward. The rear wheel models then stop spinning,
    /// and huellas2/3 treat the wheels as skidding.
    /// </summary>
    private bool bloqueo;

    private bool tocaSuelo;

    private float miGiro;

    /// <summary>
    /// Screen scale relative to a 1280×720 layout. After Start both hold the smaller of the two
    /// ratios, so HUD elements keep their aspect ratio.
    /// </summary>
    private float coefH;

    private float coefV;

    private Vector3 wheelVelo;

    private Vector3 groundSpeed;

    public Vector3 contactoSuelo;

    private float rinclinacion;

    private Transform posOriginal;

    private float inc;

    /// <summary>
    /// Thrust scale used by AplicaEmpuje: normalMulti on track and semiMulti (half) when both front
    /// wheels are on grass. defineNivel sets both from 1.6 × d.turbo.
    /// </summary>
    private float multiplicador;

    private float semiMulti;

    private float normalMulti;

    /// <summary>
    /// Opening sequence step: 0 fades the black overlay out, 1 raises the master volume, 2 means
    /// done. The end fade sets it back to 2.
    /// </summary>
    private int pantalla;

    private float transpa;

    /// <summary>
    /// Coins collected this run. monedasNivel is the level's target, and monedasTiempo paces the
    /// end tally at one step per 0.3 s.
    /// </summary>
    private int monedasContador;

    private int monedasNivel;

    private float monedasTiempo;

    /// <summary>
    /// Viewport x of the message panel. It starts at 1.5 (off screen to the right), slides to 0.52,
    /// then out past -0.6.
    /// </summary>
    private float posMensajes;

    public Transform estrellitas;

    public Transform humito;

    /// <summary>
    /// Seconds since the last coin; coins within 0.8 s of each other raise the pickup sound's
    /// pitch.
    /// </summary>
    private float timeStars;

    /// <summary>
    /// Bombs hit this run. The first hides one heart, and the second ends the level.
    /// </summary>
    private int explosiones;

    /// <summary>
    /// Time.time of the last clock tick; the next tick happens once a full second has passed.
    /// </summary>
    private float cronoAnterior;

    private float tiempoExplosion;

    private bool explotando;

    private float tiempoTurbos;

    private bool turboActivo;

    public Texture texturaNivel13;

    public Texture texturaNivel14;

    public Texture texturaNivel15;

    public Texture texturaNivel17;

    public Texture texturaFinalB;

    public Texture texturaFinalM;

    public Texture2D texturaF1;

    public Texture2D texturaF2;

    public GameObject carroceria1;

    public GameObject carroceria2;

    public GameObject carroceria3;

    /// <summary>
    /// Scaled seconds spent in slow motion. controlCLenta marks that slow motion is on; while it is
    /// set, the end fade waits and impact detection is skipped.
    /// </summary>
    private float camaraLenta;

    [NonSerialized]
    public static bool controlCLenta;

    /// <summary>
    /// Seconds since the last ramp impulse. A speed drop only triggers slow motion once this
    /// exceeds 0.5 s.
    /// </summary>
    private float empujando;

    public virtual void Awake()
    {
        // Starts silent so that the fade-in in FixedUpdate can raise the volume from 0 to 1.
        AudioListener.volume = 0f;
    }

    public virtual void Start()
    {
        // Resets the shared control and race flags, so that nothing carries over from a previous
        // run or a reload.
        d.posVolante = 0;
        d.posAcelerador = 0;
        d.juego = 3;
        d.rivalLlego = false;
        tiempoVolcado = 1.5f;
        tiempoTurbos = 0f;
        turboActivo = false;
        controlCLenta = false;
        rivalesDestruidos = 0;
        empujando = 0f;
        GameObject.Find("boing1").GetComponent<Renderer>().enabled = false;
        GameObject.Find("boing2").GetComponent<Renderer>().enabled = false;
        GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
        nivel13Objeto = GameObject.Find("NIVEL13");
        nivel15Objeto = GameObject.Find("NIVEL15");
        nivel16Objeto = GameObject.Find("NIVEL16");
        nivel17Objeto = GameObject.Find("NIVEL17");
        nivel13Objeto.SetActive(false);
        nivel15Objeto.SetActive(false);
        nivel16Objeto.SetActive(false);
        nivel17Objeto.SetActive(false);
        GameObject.Find("llamaSencilla").GetComponent<Renderer>().enabled = false;
        GameObject.Find("llamaDoble1").GetComponent<Renderer>().enabled = false;
        GameObject.Find("llamaDoble2").GetComponent<Renderer>().enabled = false;
        GameObject.Find("llamaDoble3").GetComponent<Renderer>().enabled = false;
        GameObject.Find("llamaDoble4").GetComponent<Renderer>().enabled = false;
        // Shows the turbo models that match d.turbo: 1 hides both, 1.1 hides turbo2, 1.2 hides
        // turbo1, and any other value keeps both. Exact float comparison means d.turbo must hold
        // these literal values.
        float num = d.turbo;
        if (num == 1f)
        {
            GameObject.Find("turbo1").SetActive(false);
            GameObject.Find("turbo2").SetActive(false);
        }
        else if (num == 1.1f)
        {
            GameObject.Find("turbo2").SetActive(false);
        }
        else if (num == 1.2f)
        {
            GameObject.Find("turbo1").SetActive(false);
        }
        engineForceValues = new float[numeroDeCambios];
        velocidadesCambio = new float[numeroDeCambios];
        miVelocidadRelativa = 0f;
        rmiVelocidadRelativa = 0f;
        relativeVelocity = Vector3.zero;
        explosiones = 0;
        derrapaje = false;
        tiempoDerrapaje = 0f;
        float num2 = (float)Screen.width * 1f;
        float num3 = (float)Screen.height * 1f;
        // Ratio to a 1280×720 reference: 1920×1080 gives coefH = 1 + 640/1280 = 1.5 and coefV =
        // 1.5. A 1024×768 screen gives 0.8 and about 1.0667.
        coefH = 1f + (num2 - 1280f) / 1280f;
        coefV = 1f + (num3 - 720f) / 720f;
        float num4 = 1280f * coefH;
        // The black overlay and the slow-motion mask are sized here with the unequal ratios so
        // that they cover the whole screen. Everything sized later uses the equalized ratio.
        Rect pixelInset = GameObject.Find("fondoNegro").GetComponent<GUITexture>().pixelInset;
        pixelInset.width = num4;
        GameObject.Find("fondoNegro").GetComponent<GUITexture>().pixelInset = pixelInset;
        float num5 = 720f * coefV;
        Rect pixelInset2 = GameObject.Find("fondoNegro").GetComponent<GUITexture>().pixelInset;
        pixelInset2.height = num5;
        GameObject.Find("fondoNegro").GetComponent<GUITexture>().pixelInset = pixelInset2;
        float num6 = 1280f * coefH;
        Rect pixelInset3 = GameObject.Find("mascaraMenuCL").GetComponent<GUITexture>().pixelInset;
        pixelInset3.width = num6;
        GameObject.Find("mascaraMenuCL").GetComponent<GUITexture>().pixelInset = pixelInset3;
        float num7 = 720f * coefV;
        Rect pixelInset4 = GameObject.Find("mascaraMenuCL").GetComponent<GUITexture>().pixelInset;
        pixelInset4.height = num7;
        GameObject.Find("mascaraMenuCL").GetComponent<GUITexture>().pixelInset = pixelInset4;
        GameObject.Find("mascaraMenuCL").GetComponent<GUITexture>().enabled = false;
        // Rounds to two decimals, then both take the smaller value. With 1024×768, 0.8 and 1.07
        // become 0.8 and 0.8, so square icons stay square and fit the narrower axis.
        coefH = Mathf.Round(coefH * 100f) / 100f;
        coefV = Mathf.Round(coefV * 100f) / 100f;
        if (coefH != coefV)
        {
            if (coefH >= coefV)
            {
                coefH = coefV;
            }
            else
            {
                coefV = coefH;
            }
        }
        rotacion = 0f;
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
        // Uses the centroDeMasa marker as the Rigidbody's center of mass, which affects how easily
        // the car rolls over.
        GetComponent<Rigidbody>().centerOfMass = centroDeMasa.localPosition;
        // Must run after the arrays are allocated above, because it replaces engineForceValues
        // with the 5-entry gear table.
        SetupCajaCambios();
        SetUpSkidmarks();
        initialDragMultiplierX = dragMultiplier.x;
        GameObject.Find("luzFrenos1a").GetComponent<Renderer>().enabled = true;
        GameObject.Find("fondoNegro").GetComponent<GUITexture>().enabled = true;
        // Alpha 0 is overwritten on the first physics step, which sets it from transpa (0.5 -
        // 0.02).
        float a = 0f;
        Color color = GameObject.Find("fondoNegro").GetComponent<GUITexture>().color;
        color.a = a;
        GameObject.Find("fondoNegro").GetComponent<GUITexture>().color = color;
        float num8 = 700f * coefH;
        Rect pixelInset5 = GameObject.Find("baseMensajes").GetComponent<GUITexture>().pixelInset;
        pixelInset5.width = num8;
        GameObject.Find("baseMensajes").GetComponent<GUITexture>().pixelInset = pixelInset5;
        float num9 = 380f * coefV;
        Rect pixelInset6 = GameObject.Find("baseMensajes").GetComponent<GUITexture>().pixelInset;
        pixelInset6.height = num9;
        GameObject.Find("baseMensajes").GetComponent<GUITexture>().pixelInset = pixelInset6;
        float num10 = -350f * coefH;
        Rect pixelInset7 = GameObject.Find("baseMensajes").GetComponent<GUITexture>().pixelInset;
        pixelInset7.x = num10;
        GameObject.Find("baseMensajes").GetComponent<GUITexture>().pixelInset = pixelInset7;
        float num11 = -190f * coefV;
        Rect pixelInset8 = GameObject.Find("baseMensajes").GetComponent<GUITexture>().pixelInset;
        pixelInset8.y = num11;
        GameObject.Find("baseMensajes").GetComponent<GUITexture>().pixelInset = pixelInset8;
        // GUITexture transforms use viewport coordinates, so x = 1.5 parks the panel off the right
        // edge until OnGUI slides it in.
        float x = posMensajes;
        Vector3 position = GameObject.Find("baseMensajes").transform.position;
        position.x = x;
        GameObject.Find("baseMensajes").transform.position = position;
        GameObject.Find("baseMensajes").GetComponent<GUITexture>().enabled = true;
        GameObject.Find("GUIacelerador").GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
        float num12 = 170f * coefH;
        Rect pixelInset9 = GameObject.Find("GUIacelerador").GetComponent<GUITexture>().pixelInset;
        pixelInset9.width = num12;
        GameObject.Find("GUIacelerador").GetComponent<GUITexture>().pixelInset = pixelInset9;
        float num13 = 260f * coefV;
        Rect pixelInset10 = GameObject.Find("GUIacelerador").GetComponent<GUITexture>().pixelInset;
        pixelInset10.height = num13;
        GameObject.Find("GUIacelerador").GetComponent<GUITexture>().pixelInset = pixelInset10;
        float num14 = -170f * coefH;
        Rect pixelInset11 = GameObject.Find("GUIacelerador").GetComponent<GUITexture>().pixelInset;
        pixelInset11.x = num14;
        GameObject.Find("GUIacelerador").GetComponent<GUITexture>().pixelInset = pixelInset11;
        GameObject.Find("GUIacelerador").GetComponent<GUITexture>().enabled = false;
        GameObject.Find("GUIfreno").GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
        float num15 = 170f * coefH;
        Rect pixelInset12 = GameObject.Find("GUIfreno").GetComponent<GUITexture>().pixelInset;
        pixelInset12.width = num15;
        GameObject.Find("GUIfreno").GetComponent<GUITexture>().pixelInset = pixelInset12;
        float num16 = 260f * coefV;
        Rect pixelInset13 = GameObject.Find("GUIfreno").GetComponent<GUITexture>().pixelInset;
        pixelInset13.height = num16;
        GameObject.Find("GUIfreno").GetComponent<GUITexture>().pixelInset = pixelInset13;
        GameObject.Find("GUIfreno").GetComponent<GUITexture>().enabled = false;
        float num17 = 200f * coefH;
        Rect pixelInset14 = GameObject.Find("GUIvelocimetro").GetComponent<GUITexture>().pixelInset;
        pixelInset14.width = num17;
        GameObject.Find("GUIvelocimetro").GetComponent<GUITexture>().pixelInset = pixelInset14;
        float num18 = 200f * coefV;
        Rect pixelInset15 = GameObject.Find("GUIvelocimetro").GetComponent<GUITexture>().pixelInset;
        pixelInset15.height = num18;
        GameObject.Find("GUIvelocimetro").GetComponent<GUITexture>().pixelInset = pixelInset15;
        float num19 = -100f * coefH;
        Rect pixelInset16 = GameObject.Find("GUIvelocimetro").GetComponent<GUITexture>().pixelInset;
        pixelInset16.x = num19;
        GameObject.Find("GUIvelocimetro").GetComponent<GUITexture>().pixelInset = pixelInset16;
        float num20 = -200f * coefV;
        Rect pixelInset17 = GameObject.Find("GUIvelocimetro").GetComponent<GUITexture>().pixelInset;
        pixelInset17.y = num20;
        GameObject.Find("GUIvelocimetro").GetComponent<GUITexture>().pixelInset = pixelInset17;
        float num21 = 200f * coefH;
        Rect pixelInset18 = GameObject.Find("GUIfinalBien").GetComponent<GUITexture>().pixelInset;
        pixelInset18.width = num21;
        GameObject.Find("GUIfinalBien").GetComponent<GUITexture>().pixelInset = pixelInset18;
        float num22 = 200f * coefV;
        Rect pixelInset19 = GameObject.Find("GUIfinalBien").GetComponent<GUITexture>().pixelInset;
        pixelInset19.height = num22;
        GameObject.Find("GUIfinalBien").GetComponent<GUITexture>().pixelInset = pixelInset19;
        float num23 = -100f * coefV;
        Rect pixelInset20 = GameObject.Find("GUIfinalBien").GetComponent<GUITexture>().pixelInset;
        pixelInset20.x = num23;
        GameObject.Find("GUIfinalBien").GetComponent<GUITexture>().pixelInset = pixelInset20;
        float num24 = -100f * coefV;
        Rect pixelInset21 = GameObject.Find("GUIfinalBien").GetComponent<GUITexture>().pixelInset;
        pixelInset21.y = num24;
        GameObject.Find("GUIfinalBien").GetComponent<GUITexture>().pixelInset = pixelInset21;
        GameObject.Find("GUIfinalBien").GetComponent<GUITexture>().enabled = false;
        float num25 = 200f * coefH;
        Rect pixelInset22 = GameObject.Find("GUIfinalMal").GetComponent<GUITexture>().pixelInset;
        pixelInset22.width = num25;
        GameObject.Find("GUIfinalMal").GetComponent<GUITexture>().pixelInset = pixelInset22;
        float num26 = 200f * coefV;
        Rect pixelInset23 = GameObject.Find("GUIfinalMal").GetComponent<GUITexture>().pixelInset;
        pixelInset23.height = num26;
        GameObject.Find("GUIfinalMal").GetComponent<GUITexture>().pixelInset = pixelInset23;
        float num27 = -100f * coefV;
        Rect pixelInset24 = GameObject.Find("GUIfinalMal").GetComponent<GUITexture>().pixelInset;
        pixelInset24.x = num27;
        GameObject.Find("GUIfinalMal").GetComponent<GUITexture>().pixelInset = pixelInset24;
        float num28 = -100f * coefV;
        Rect pixelInset25 = GameObject.Find("GUIfinalMal").GetComponent<GUITexture>().pixelInset;
        pixelInset25.y = num28;
        GameObject.Find("GUIfinalMal").GetComponent<GUITexture>().pixelInset = pixelInset25;
        GameObject.Find("GUIfinalMal").GetComponent<GUITexture>().enabled = false;
        float num29 = 50f * coefH;
        Rect pixelInset26 = GameObject.Find("corazon1").GetComponent<GUITexture>().pixelInset;
        pixelInset26.width = num29;
        GameObject.Find("corazon1").GetComponent<GUITexture>().pixelInset = pixelInset26;
        float num30 = 50f * coefV;
        Rect pixelInset27 = GameObject.Find("corazon1").GetComponent<GUITexture>().pixelInset;
        pixelInset27.height = num30;
        GameObject.Find("corazon1").GetComponent<GUITexture>().pixelInset = pixelInset27;
        GameObject.Find("corazon1").GetComponent<GUITexture>().enabled = true;
        float num31 = 50f * coefH;
        Rect pixelInset28 = GameObject.Find("corazon2").GetComponent<GUITexture>().pixelInset;
        pixelInset28.width = num31;
        GameObject.Find("corazon2").GetComponent<GUITexture>().pixelInset = pixelInset28;
        float num32 = 50f * coefV;
        Rect pixelInset29 = GameObject.Find("corazon2").GetComponent<GUITexture>().pixelInset;
        pixelInset29.height = num32;
        GameObject.Find("corazon2").GetComponent<GUITexture>().pixelInset = pixelInset29;
        GameObject.Find("corazon2").GetComponent<GUITexture>().enabled = true;
        float num33 = 100f * coefH;
        Rect pixelInset30 = GameObject.Find("iconoR1").GetComponent<GUITexture>().pixelInset;
        pixelInset30.width = num33;
        GameObject.Find("iconoR1").GetComponent<GUITexture>().pixelInset = pixelInset30;
        float num34 = 50f * coefV;
        Rect pixelInset31 = GameObject.Find("iconoR1").GetComponent<GUITexture>().pixelInset;
        pixelInset31.height = num34;
        GameObject.Find("iconoR1").GetComponent<GUITexture>().pixelInset = pixelInset31;
        GameObject.Find("iconoR1").GetComponent<GUITexture>().enabled = true;
        float num35 = 100f * coefH;
        Rect pixelInset32 = GameObject.Find("iconoR2").GetComponent<GUITexture>().pixelInset;
        pixelInset32.width = num35;
        GameObject.Find("iconoR2").GetComponent<GUITexture>().pixelInset = pixelInset32;
        float num36 = 50f * coefV;
        Rect pixelInset33 = GameObject.Find("iconoR2").GetComponent<GUITexture>().pixelInset;
        pixelInset33.height = num36;
        GameObject.Find("iconoR2").GetComponent<GUITexture>().pixelInset = pixelInset33;
        GameObject.Find("iconoR2").GetComponent<GUITexture>().enabled = true;
        float num37 = 100f * coefH;
        Rect pixelInset34 = GameObject.Find("iconoR3").GetComponent<GUITexture>().pixelInset;
        pixelInset34.width = num37;
        GameObject.Find("iconoR3").GetComponent<GUITexture>().pixelInset = pixelInset34;
        float num38 = 50f * coefV;
        Rect pixelInset35 = GameObject.Find("iconoR3").GetComponent<GUITexture>().pixelInset;
        pixelInset35.height = num38;
        GameObject.Find("iconoR3").GetComponent<GUITexture>().pixelInset = pixelInset35;
        GameObject.Find("iconoR3").GetComponent<GUITexture>().enabled = true;
        GameObject.Find("GUIreset").GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
        float num39 = 150f * coefH;
        Rect pixelInset36 = GameObject.Find("GUIreset").GetComponent<GUITexture>().pixelInset;
        pixelInset36.width = num39;
        GameObject.Find("GUIreset").GetComponent<GUITexture>().pixelInset = pixelInset36;
        float num40 = 150f * coefV;
        Rect pixelInset37 = GameObject.Find("GUIreset").GetComponent<GUITexture>().pixelInset;
        pixelInset37.height = num40;
        GameObject.Find("GUIreset").GetComponent<GUITexture>().pixelInset = pixelInset37;
        GameObject.Find("GUIreset").GetComponent<GUITexture>().enabled = false;
        GameObject.Find("GUIcamara").GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
        float num41 = 150f * coefH;
        Rect pixelInset38 = GameObject.Find("GUIcamara").GetComponent<GUITexture>().pixelInset;
        pixelInset38.width = num41;
        GameObject.Find("GUIcamara").GetComponent<GUITexture>().pixelInset = pixelInset38;
        float num42 = 150f * coefV;
        Rect pixelInset39 = GameObject.Find("GUIcamara").GetComponent<GUITexture>().pixelInset;
        pixelInset39.height = num42;
        GameObject.Find("GUIcamara").GetComponent<GUITexture>().pixelInset = pixelInset39;
        GameObject.Find("GUIcamara").GetComponent<GUITexture>().enabled = false;
        GameObject.Find("GUImenu").GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
        float num43 = 100f * coefH;
        Rect pixelInset40 = GameObject.Find("GUImenu").GetComponent<GUITexture>().pixelInset;
        pixelInset40.width = num43;
        GameObject.Find("GUImenu").GetComponent<GUITexture>().pixelInset = pixelInset40;
        float num44 = 100f * coefV;
        Rect pixelInset41 = GameObject.Find("GUImenu").GetComponent<GUITexture>().pixelInset;
        pixelInset41.height = num44;
        GameObject.Find("GUImenu").GetComponent<GUITexture>().pixelInset = pixelInset41;
        GameObject.Find("GUImenu").GetComponent<GUITexture>().enabled = false;
        // Font sizes scale with the equalized ratio and round up: 36 × 1.5 = 54 on a 1920×1080
        // screen.
        fSize = Mathf.CeilToInt(36f * coefH);
        GameObject.Find("mensaje1").GetComponent<GUIText>().fontSize = fSize;
        GameObject.Find("textResumen1").GetComponent<GUIText>().fontSize = fSize;
        GameObject.Find("textResumen1").GetComponent<GUIText>().enabled = false;
        GameObject.Find("textResumen2").GetComponent<GUIText>().fontSize = fSize;
        GameObject.Find("textResumen2").GetComponent<GUIText>().enabled = false;
        fSize = Mathf.CeilToInt(32f * coefH);
        GameObject.Find("mensaje2").GetComponent<GUIText>().fontSize = fSize;
        GameObject.Find("mensaje3").GetComponent<GUIText>().fontSize = fSize;
        // defineNivel must come before crono is copied, because it sets cronoNivel, the coin text
        // and the intro panel. A level it does not handle leaves cronoNivel at 0.
        defineNivel();
        crono = cronoNivel;
        fSize = Mathf.CeilToInt(60f * coefH);
        GameObject.Find("textTime").GetComponent<GUIText>().fontSize = fSize;
        GameObject.Find("textCoin").GetComponent<GUIText>().fontSize = fSize;
        GameObject.Find("textTime").GetComponent<GUIText>().text = crono.ToString();
        float num45 = 100f * coefH;
        Rect pixelInset42 = GameObject.Find("GUIcoin").GetComponent<GUITexture>().pixelInset;
        pixelInset42.width = num45;
        GameObject.Find("GUIcoin").GetComponent<GUITexture>().pixelInset = pixelInset42;
        float num46 = 100f * coefV;
        Rect pixelInset43 = GameObject.Find("GUIcoin").GetComponent<GUITexture>().pixelInset;
        pixelInset43.height = num46;
        GameObject.Find("GUIcoin").GetComponent<GUITexture>().pixelInset = pixelInset43;
        float num47 = 100f * coefH;
        Rect pixelInset44 = GameObject.Find("GUIreloj").GetComponent<GUITexture>().pixelInset;
        pixelInset44.width = num47;
        GameObject.Find("GUIreloj").GetComponent<GUITexture>().pixelInset = pixelInset44;
        float num48 = 100f * coefV;
        Rect pixelInset45 = GameObject.Find("GUIreloj").GetComponent<GUITexture>().pixelInset;
        pixelInset45.height = num48;
        GameObject.Find("GUIreloj").GetComponent<GUITexture>().pixelInset = pixelInset45;
        GameObject.Find("explosion").GetComponent<ParticleEmitter>().emit = false;
        explotando = false;
        tiempoExplosion = 0f;
        timeStars = 0f;
        // Runs last, so that the chosen body is set up after the HUD and level objects.
        texturasCoche();
    }

    public virtual void texturasCoche()
    {
        // d.coche selects the body: 1 and 2 keep carroceria1 and re-texture each of its
        // MeshRenderers with texturaF1 or texturaF2, 3 keeps carroceria2, and 4 keeps carroceria3.
        // Any other value destroys nothing. Reading .material gives each renderer its own material
        // instance, so the shared asset is not changed.
        int num = d.coche;
        if (num == 1)
        {
            UnityEngine.Object.Destroy(carroceria2);
            UnityEngine.Object.Destroy(carroceria3);
            Component[] componentsInChildren = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
            int num2 = 0;
            Component[] array = componentsInChildren;
            int num3 = array.Length;
            while (num2 < num3)
            {
                ((Renderer)array[num2]).material.mainTexture = texturaF1;
                num2++;
            }
        }
        if (num == 2)
        {
            UnityEngine.Object.Destroy(carroceria2);
            UnityEngine.Object.Destroy(carroceria3);
            Component[] componentsInChildren2 = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
            int num4 = 0;
            Component[] array = componentsInChildren2;
            int num5 = array.Length;
            while (num4 < num5)
            {
                ((Renderer)array[num4]).material.mainTexture = texturaF2;
                num4++;
            }
        }
        if (num == 3)
        {
            UnityEngine.Object.Destroy(carroceria1);
            UnityEngine.Object.Destroy(carroceria3);
        }
        if (num == 4)
        {
            UnityEngine.Object.Destroy(carroceria1);
            UnityEngine.Object.Destroy(carroceria2);
        }
    }

    public virtual void OnGUI()
    {
        // Slides the intro panel left by 0.025 per OnGUI call, from 1.5 to 0.52, which takes 40
        // calls. OnGUI can run more than once per frame, so the speed depends on GUI events rather
        // than time. On arrival the texts appear and d.juego becomes 2.
        if (d.baseMensajes == 0 && pantalla > 0)
        {
            posMensajes -= 0.025f;
            float x = posMensajes;
            Vector3 position = GameObject.Find("baseMensajes").transform.position;
            position.x = x;
            GameObject.Find("baseMensajes").transform.position = position;
            if (posMensajes <= 0.52f)
            {
                GameObject.Find("mensaje1").GetComponent<GUIText>().enabled = true;
                GameObject.Find("mensaje2").GetComponent<GUIText>().enabled = true;
                GameObject.Find("mensaje3").GetComponent<GUIText>().enabled = true;
                d.baseMensajes = 1;
                d.juego = 2;
            }
        }
        // Exit slide at 0.05 per call, from about 0.52 to -0.6 (23 calls). It then starts the
        // race: d.juego = 1, the clock starts from the current time, and the on-screen buttons
        // appear.
        if (d.baseMensajes == 2)
        {
            GameObject.Find("mensaje1").GetComponent<GUIText>().enabled = false;
            GameObject.Find("mensaje2").GetComponent<GUIText>().enabled = false;
            GameObject.Find("mensaje3").GetComponent<GUIText>().enabled = false;
            posMensajes -= 0.05f;
            float x2 = posMensajes;
            Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
            position2.x = x2;
            GameObject.Find("baseMensajes").transform.position = position2;
            if (posMensajes <= -0.6f)
            {
                GameObject.Find("baseMensajes").GetComponent<GUITexture>().enabled = false;
                d.baseMensajes = 3;
                d.juego = 1;
                cronoFunciona = true;
                cronoAnterior = Time.time;
                finTiempo = false;
                GameObject.Find("GUImenu").GetComponent<GUITexture>().enabled = true;
                GameObject.Find("GUIcamara").GetComponent<GUITexture>().enabled = true;
                GameObject.Find("GUIreset").GetComponent<GUITexture>().enabled = true;
                GameObject.Find("GUIacelerador").GetComponent<GUITexture>().enabled = true;
                GameObject.Find("GUIfreno").GetComponent<GUITexture>().enabled = true;
            }
        }
        // Stages 10 and 11 are the win tally. One resultadosFinales step runs each time 0.3 s of
        // frame time has added up, so the coins count up at a visible pace.
        if (d.baseMensajes > 9)
        {
            monedasTiempo += Time.deltaTime;
            if (monedasTiempo > 0.3f)
            {
                resultadosFinales();
                monedasTiempo = 0f;
            }
        }
        // Stage 12 is reached when the tally is saved; salida then loads the next scene after 2.5
        // s.
        if (d.baseMensajes == 12)
        {
            StartCoroutine(salida());
        }
        // Speedometer needle: the texture rotates about the center of its 200×200 scaled square by
        // 5° per m/s, capped at 180°. At 20 m/s the needle turns 100°; from 36 m/s it stays at
        // 180°. RotateAroundPivot changes the GUI matrix for the rest of the call, so the draw
        // stays last.
        float a = (float)Screen.width * 0.5f - 100f * coefH;
        float y = 0f;
        float num = Mathf.Abs(miVelocidadRelativa * 5f);
        if (num > 180f)
        {
            num = 180f;
        }
        GUIUtility.RotateAroundPivot(num, new Vector2(a + 100f * coefH, y + 100f * coefV));
        GUI.DrawTexture(new Rect(a, y, 200f * coefH, 200f * coefV), puntero);
    }

    public virtual void FixedUpdate()
    {
        // Counts up on every step; the ramp triggers reset it to 0.
        empujando += Time.deltaTime;
        // Spins the car about its vertical axis on each step for 0.5 s after a bomb: 0.3 to 0.6
        // rad, converted to degrees (about 17° to 34° per step), with the direction set by
        // flipRot.
        if (explotando)
        {
            tiempoExplosion += Time.deltaTime;
            Vector3 eulers = new Vector3(0f, 1f, 0f) * (anguloRot * 57.29578f) * (float)flipRot;
            base.transform.Rotate(eulers);
            if (tiempoExplosion > 0.5f)
            {
                GameObject.Find("explosion").GetComponent<ParticleEmitter>().emit = false;
                explotando = false;
            }
        }
        // Opening sequence: the overlay alpha drops 0.02 per step from 0.5 (25 steps), then the
        // master volume rises 0.05 per step up to 1. cronoAnterior is reset when the fade ends, so
        // the time spent fading does not count as a clock tick.
        if (pantalla < 2)
        {
            if (pantalla == 0)
            {
                if (transpa > 0f)
                {
                    transpa -= 0.02f;
                    float a = transpa;
                    Color color = GameObject.Find("fondoNegro").GetComponent<GUITexture>().color;
                    color.a = a;
                    GameObject.Find("fondoNegro").GetComponent<GUITexture>().color = color;
                }
                else
                {
                    transpa = 0f;
                    GameObject.Find("fondoNegro").GetComponent<GUITexture>().enabled = false;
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
        // End fade. It waits for slow motion to end, then lowers the volume by 0.01 per step
        // (about 100 steps) while the pedal buttons slide 0.01 apart per step and the other
        // buttons hide.
        if (d.baseMensajes == 8 && !controlCLenta)
        {
            if (AudioListener.volume > 0f)
            {
                AudioListener.volume -= 0.01f;
                float x = GameObject.Find("GUIacelerador").transform.position.x + 0.01f;
                Vector3 position = GameObject.Find("GUIacelerador").transform.position;
                position.x = x;
                GameObject.Find("GUIacelerador").transform.position = position;
                float x2 = GameObject.Find("GUIfreno").transform.position.x - 0.01f;
                Vector3 position2 = GameObject.Find("GUIfreno").transform.position;
                position2.x = x2;
                GameObject.Find("GUIfreno").transform.position = position2;
                GameObject.Find("luzFrenos1a").GetComponent<Renderer>().enabled = true;
                GameObject.Find("GUImenu").GetComponent<GUITexture>().enabled = false;
                GameObject.Find("GUIreset").GetComponent<GUITexture>().enabled = false;
                GameObject.Find("GUIcamara").GetComponent<GUITexture>().enabled = false;
            }
            else
            {
                // At silence, stage 9 stops the fade from repeating. The ending is then chosen by
                // the level: only levels 5, 11, 17 and 22 have a finalizaNivel method, and other
                // levels stop here.
                d.baseMensajes = 9;
                pantalla = 2;
                AudioListener.volume = 0f;
                GameObject.Find("luzFrenos1a").GetComponent<Renderer>().enabled = false;
                sound.Skid(false, 0f);
                int num = d.nivel;
                if (num == 5)
                {
                    finalizaNivel05();
                }
                else if (num == 11)
                {
                    finalizaNivel11();
                }
                else if (num == 17)
                {
                    finalizaNivel17();
                }
                else if (num == 22)
                {
                    finalizaNivel22();
                }
            }
        }
        // Inside FixedUpdate, Time.deltaTime equals the scaled fixed step, so 0.4 s here takes 2
        // real seconds at timeScale 0.2. After that, time and buttons return to normal.
        if (controlCLenta)
        {
            camaraLenta += Time.deltaTime;
            if (camaraLenta > 0.4f)
            {
                GameObject.Find("GUIacelerador").GetComponent<GUITexture>().enabled = true;
                GameObject.Find("GUIfreno").GetComponent<GUITexture>().enabled = true;
                GameObject.Find("GUIreset").GetComponent<GUITexture>().enabled = true;
                GameObject.Find("GUIcamara").GetComponent<GUITexture>().enabled = true;
                GameObject.Find("GUImenu").GetComponent<GUITexture>().enabled = true;
                Time.timeScale = 1f;
                // Scaling the fixed step with timeScale keeps physics at one step per 0.03 real
                // seconds: 0.03 × 0.2 = 0.006 during slow motion.
                Time.fixedDeltaTime = 0.03f * Time.timeScale;
                controlCLenta = false;
                GameObject.Find("mascaraMenuCL").GetComponent<GUITexture>().enabled = false;
            }
        }
        // At most one clock tick per step, each at least one second after the previous one. The
        // last five seconds beep: bip at 5 to 1, and biplong at 0.
        if (cronoFunciona)
        {
            timeStars += Time.deltaTime;
            if (Time.time > cronoAnterior + 1f)
            {
                crono--;
                GameObject.Find("textTime").GetComponent<GUIText>().text = crono.ToString();
                cronoAnterior = Time.time;
                if (crono < 6)
                {
                    if (crono == 0)
                    {
                        GetComponent<AudioSource>().PlayOneShot(biplong);
                    }
                    else
                    {
                        GetComponent<AudioSource>().PlayOneShot(bip);
                    }
                }
            }
        }
        // Turbo flames shown by activaTurbos go out 2.2 s after the last ramp or boost trigger.
        // With no turbo (d.turbo 1) this never runs.
        if (d.turbo > 1f && turboActivo)
        {
            tiempoTurbos += Time.deltaTime;
            if (tiempoTurbos > 2.2f)
            {
                desactivaTurbos();
            }
        }
        velAnterior = relativeVelocity.z;
        // With d.juego at 2 (panel on screen), only drag and wheel visuals run, with no thrust, so
        // the car stays where it stands.
        if (d.juego == 2)
        {
            relativeVelocity = base.transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
            miVelocidadRelativa = relativeVelocity.z;
            UpdateDrag();
            ActualizaModeloRuedas();
        }
        // Normal driving. DeterminaConduccionGiro runs first so that puedoConducir is current
        // before thrust: with no wheel grounded, the car gets no thrust in the air.
        if (d.juego == 1)
        {
            relativeVelocity = base.transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
            miVelocidadRelativa = relativeVelocity.z;
            DeterminaConduccionGiro();
            UpdateDrag();
            CalculateEnginePower();
            if (puedoConducir)
            {
                AplicaEmpuje();
            }
            // Oil lasts 3 s from the first patch. A second patch while sliding does not reset
            // tiempoDerrapaje, so it does not extend the slide.
            if (derrapaje)
            {
                tiempoDerrapaje += Time.deltaTime;
                if (tiempoDerrapaje > 3f)
                {
                    derrapaje = false;
                    tiempoDerrapaje = 0f;
                    // Restores normal rear grip. The friction curve is a struct, so it must be
                    // copied, changed and assigned back for the change to take effect.
                    int stiffness = 40000;
                    WheelFrictionCurve sidewaysFriction = ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
                    sidewaysFriction.stiffness = stiffness;
                    ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = sidewaysFriction;
                    int stiffness2 = 40000;
                    WheelFrictionCurve sidewaysFriction2 = ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
                    sidewaysFriction2.stiffness = stiffness2;
                    ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = sidewaysFriction2;
                }
            }
        }
        // After the race ends, the pedal is held at -1. While the previous step's forward speed is
        // positive, AplicaEmpuje therefore takes its braking branch and slows the car to a stop.
        if (d.juego == 0)
        {
            d.posAcelerador = -1;
            if (relativeVelocity.z > 0f)
            {
                AplicaEmpuje();
            }
            relativeVelocity = base.transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
            miVelocidadRelativa = relativeVelocity.z;
            UpdateDrag();
        }
        // Impact detection: a forward speed drop of more than 7.5 m/s between two driving steps,
        // such as 20 to 11 m/s (a drop of 9), starts slow motion, but only if the last ramp push
        // was over 0.5 s ago.
        if (!controlCLenta && d.juego == 1)
        {
            VerificaVolcado();
            float num2 = default(float);
            num2 = rmiVelocidadRelativa - miVelocidadRelativa;
            if (num2 > 7.5f && empujando > 0.5f)
            {
                disparaCamaraLenta();
            }
        }
        ActualizaModeloRuedas();
        // The clock running below 1 ends the race as a time-out: stage 8 starts the end fade, and
        // finTiempo selects the time-out ending.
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
        // Falling below y = -30 reloads the scene and sets d.estoyJugando before the reload.
        if (base.transform.position.y < -30f)
        {
            d.estoyJugando = true;
            sound.Skid(false, 0f);
            Application.LoadLevel("escena21");
        }
    }

    /// <summary>
    /// Starts a short slow motion on a hard impact: buttons and skid sound off, an explosion clip,
    /// time at 0.2 with the fixed step scaled to match, and the mask shown. FixedUpdate undoes all
    /// of it after 0.4 scaled seconds.
    /// </summary>
    public virtual void disparaCamaraLenta()
    {
        GameObject.Find("GUIacelerador").GetComponent<GUITexture>().enabled = false;
        GameObject.Find("GUIfreno").GetComponent<GUITexture>().enabled = false;
        GameObject.Find("GUIreset").GetComponent<GUITexture>().enabled = false;
        GameObject.Find("GUIcamara").GetComponent<GUITexture>().enabled = false;
        GameObject.Find("GUImenu").GetComponent<GUITexture>().enabled = false;
        sound.Skid(false, 0f);
        GetComponent<AudioSource>().PlayOneShot(explosion);
        Time.timeScale = 0.2f;
        Time.fixedDeltaTime = 0.03f * Time.timeScale;
        camaraLenta = 0f;
        controlCLenta = true;
        GameObject.Find("mascaraMenuCL").GetComponent<GUITexture>().enabled = true;
    }

    public virtual void OnTriggerEnter(Collider disparador)
    {
        string name = null;
        string tag = null;
        name = disparador.gameObject.name;
        tag = disparador.gameObject.tag;
        // Crossing the finish stops the clock and d.juego and sets stage 8. The trigger is
        // destroyed first, so a second contact cannot restart the ending.
        if (name == "triggerLlegada")
        {
            Destroy(GameObject.Find("triggerLlegada"));
            GetComponent<AudioSource>().PlayOneShot(espectadores);
            cronoFunciona = false;
            d.juego = 0;
            // Slow motion is ended here, at normal speed with the mask hidden, so the end fade, which
            // waits for it, can proceed.
            controlCLenta = false;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.03f * Time.timeScale;
            GameObject.Find("mascaraMenuCL").GetComponent<GUITexture>().enabled = false;
            d.baseMensajes = 8;
        }
        // Passing this waypoint plays fxInicio half the time; Random.Range(0, 2) on ints returns 0
        // or 1.
        if (name == "way01")
        {
            int num3 = UnityEngine.Random.Range(0, 2);
            if (num3 == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(fxInicio);
            }
        }
        // Time pickups add 50 or 40 seconds and are destroyed, so each one counts once.
        if (name == "triggerMasTiempo1")
        {
            crono += 50;
            UnityEngine.Object.Destroy(disparador.gameObject);
            GetComponent<AudioSource>().PlayOneShot(fxMasTiempo);
        }
        if (name == "triggerMasTiempo2")
        {
            crono += 40;
            UnityEngine.Object.Destroy(disparador.gameObject);
            GetComponent<AudioSource>().PlayOneShot(fxMasTiempo);
        }
        // Ramps launch the car with a forward impulse (50000, or 30000 for rampa3) and reset
        // empujando, so the landing does not count as a crash. The voice clip is chosen by d.turbo
        // below or from 1.1.
        if (name == "rampa1")
        {
            GetComponent<Rigidbody>().AddForce(base.transform.forward * 50000f, ForceMode.Impulse);
            empujando = 0f;
            if (d.turbo < 1.1f)
            {
                GetComponent<AudioSource>().PlayOneShot(fxYupi);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(fxYupiTurbo);
            }
            activaTurbos();
        }
        if (name == "rampa2")
        {
            GetComponent<Rigidbody>().AddForce(base.transform.forward * 50000f, ForceMode.Impulse);
            empujando = 0f;
            int num = UnityEngine.Random.Range(0, 2);
            if (num == 1)
            {
                if (d.turbo < 1.1f)
                {
                    GetComponent<AudioSource>().PlayOneShot(fxOuLargo);
                }
                else
                {
                    GetComponent<AudioSource>().PlayOneShot(fxOuLargoTurbo);
                }
            }
            else if (d.turbo < 1.1f)
            {
                GetComponent<AudioSource>().PlayOneShot(fxNana);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(fxNanaTurbo);
            }
            activaTurbos();
        }
        if (name == "rampa3")
        {
            GetComponent<Rigidbody>().AddForce(base.transform.forward * 30000f, ForceMode.Impulse);
            empujando = 0f;
            int num2 = UnityEngine.Random.Range(0, 2);
            if (num2 == 1)
            {
                if (d.turbo < 1.1f)
                {
                    GetComponent<AudioSource>().PlayOneShot(fxOuLargo);
                }
                else
                {
                    GetComponent<AudioSource>().PlayOneShot(fxOuLargoTurbo);
                }
            }
            else if (d.turbo < 1.1f)
            {
                GetComponent<AudioSource>().PlayOneShot(fxNana);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(fxNanaTurbo);
            }
            activaTurbos();
        }
        // The coin pitch resets to 1 on any trigger entry once more than 0.8 s have passed since
        // the last coin.
        if (timeStars > 0.8f)
        {
            GetComponent<AudioSource>().pitch = 1f;
        }
        // Coins in quick succession (each within 0.8 s) raise the pitch by 0.012 each: the third
        // coin of a chain plays at 1.024. The counter text reads, for example, "7/25".
        if (tag == "moneda")
        {
            UnityEngine.Object.Instantiate(estrellitas, disparador.gameObject.transform.position, Quaternion.identity);
            UnityEngine.Object.Destroy(disparador.gameObject);
            if (timeStars > 0.8f)
            {
                timeStars = 0f;
            }
            else
            {
                GetComponent<AudioSource>().pitch += 0.012f;
                timeStars = 0f;
            }
            GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
            monedasContador++;
            GameObject.Find("textCoin").GetComponent<GUIText>().text = monedasContador + aAlcanzar;
        }
        // The first bomb hides corazon1 and spins the car. The second also hides corazon2 and ends
        // the race with stage 8; finalizaNivel17 and finalizaNivel22 then treat explosiones > 1 as
        // a loss.
        if (tag == "bomba")
        {
            explosiones++;
            explotando = true;
            flipRot *= -1;
            GameObject.Find("corazon1").GetComponent<GUITexture>().enabled = false;
            tiempoExplosion = 0f;
            anguloRot = UnityEngine.Random.Range(0.3f, 0.6f);
            GetComponent<AudioSource>().PlayOneShot(explosionSound);
            GameObject.Find("explosion").GetComponent<ParticleEmitter>().emit = true;
            UnityEngine.Object.Destroy(disparador.gameObject);
            if (explosiones > 1)
            {
                d.juego = 0;
                d.baseMensajes = 8;
                GameObject.Find("corazon2").GetComponent<GUITexture>().enabled = false;
            }
        }
        // Oil drops the rear wheels' sideways stiffness from 40000 to 400, so the rear slides out
        // until FixedUpdate restores it after 3 s.
        if (tag == "aceite")
        {
            derrapaje = true;
            GetComponent<AudioSource>().PlayOneShot(fxAceite);
            int stiffness = 400;
            WheelFrictionCurve sidewaysFriction = ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
            sidewaysFriction.stiffness = stiffness;
            ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = sidewaysFriction;
            int stiffness2 = 400;
            WheelFrictionCurve sidewaysFriction2 = ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
            sidewaysFriction2.stiffness = stiffness2;
            ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = sidewaysFriction2;
        }
        // From way45 the car gets 5 s before a roll-over reset and a fixed 3.8 thrust scale
        // whatever the turbo level. semiMulti is left as defineNivel set it, so grass still gives
        // the old half value.
        if (name == "way45")
        {
            tiempoVolcado = 5f;
            normalMulti = 3.8f;
            if (d.turbo < 1.1f)
            {
                GetComponent<AudioSource>().PlayOneShot(fxSubidon);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(fxSubidonTurbo);
            }
            activaTurbos();
        }
        // way51 and way52 restore the standard values: a 1.5 s roll-over delay and 1.6 × d.turbo
        // thrust.
        if (name == "way51" || name == "way52")
        {
            tiempoVolcado = 1.5f;
            normalMulti = 1.6f * d.turbo;
        }
        // A trigger under the track catches a fall before the y < -30 check and reloads the scene
        // the same way.
        if (name == "triggerInferior")
        {
            d.estoyJugando = true;
            sound.Skid(false, 0f);
            Application.LoadLevel("escena21");
        }
    }

    /// <summary>
    /// Shows the flames that match d.turbo: 1.1 shows the single flame, 1.2 the four doubles, and
    /// 1.3 to 1.5 all five. Any other value shows none, but turboActivo is still set and the 2.2 s
    /// timer restarts.
    /// </summary>
    public virtual void activaTurbos()
    {
        turboActivo = true;
        float num = d.turbo;
        if (num == 1.1f)
        {
            GameObject.Find("llamaSencilla").GetComponent<Renderer>().enabled = true;
        }
        else if (num == 1.2f)
        {
            GameObject.Find("llamaDoble1").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble2").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble3").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble4").GetComponent<Renderer>().enabled = true;
        }
        else if (num == 1.3f)
        {
            GameObject.Find("llamaSencilla").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble1").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble2").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble3").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble4").GetComponent<Renderer>().enabled = true;
        }
        else if (num == 1.4f)
        {
            GameObject.Find("llamaSencilla").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble1").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble2").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble3").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble4").GetComponent<Renderer>().enabled = true;
        }
        else if (num == 1.5f)
        {
            GameObject.Find("llamaSencilla").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble1").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble2").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble3").GetComponent<Renderer>().enabled = true;
            GameObject.Find("llamaDoble4").GetComponent<Renderer>().enabled = true;
        }
        tiempoTurbos = 0f;
    }

    /// <summary>
    /// Hides the same flames that activaTurbos shows for the same d.turbo value; FixedUpdate calls
    /// it 2.2 s after the flames appear.
    /// </summary>
    public virtual void desactivaTurbos()
    {
        turboActivo = false;
        float num = d.turbo;
        if (num == 1.1f)
        {
            GameObject.Find("llamaSencilla").GetComponent<Renderer>().enabled = false;
        }
        else if (num == 1.2f)
        {
            GameObject.Find("llamaDoble1").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble2").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble3").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble4").GetComponent<Renderer>().enabled = false;
        }
        else if (num == 1.3f)
        {
            GameObject.Find("llamaSencilla").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble1").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble2").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble3").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble4").GetComponent<Renderer>().enabled = false;
        }
        else if (num == 1.4f)
        {
            GameObject.Find("llamaSencilla").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble1").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble2").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble3").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble4").GetComponent<Renderer>().enabled = false;
        }
        else if (num == 1.5f)
        {
            GameObject.Find("llamaSencilla").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble1").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble2").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble3").GetComponent<Renderer>().enabled = false;
            GameObject.Find("llamaDoble4").GetComponent<Renderer>().enabled = false;
        }
    }

    public virtual void OnCollisionEnter(Collision colisionador)
    {
        string name = null;
        name = colisionador.gameObject.name;
        // Only on level 25, and only for objects whose name starts with "Riv". Substring(0, 3)
        // throws for names shorter than three characters, so on that level every object the car
        // hits needs a name of at least three characters.
        if (d.nivel == 25 && name.Substring(0, 3) == "Riv")
        {
            int num = UnityEngine.Random.Range(0, 3);
            if (num < 3)
            {
                GetComponent<AudioSource>().PlayOneShot(fxToma);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(fxMambo);
            }
            string text = name;
            // Each of the three rivals is handled the same way: its waypoint follower is disabled,
            // the kill is counted, the object is destroyed, its icon is hidden, two star bursts
            // appear at its position, and it is worth 5 coins. Destroy takes effect at the end of
            // the frame, so the position read after it is still valid.
            if (!(text == "Rival01"))
            {
                if (!(text == "Rival02"))
                {
                    if (text == "Rival03")
                    {
                        ((wayPoints21)colisionador.gameObject.GetComponent(typeof(wayPoints21))).enabled = false;
                        rivalesDestruidos++;
                        UnityEngine.Object.Destroy(colisionador.gameObject);
                        GameObject.Find("iconoR3").GetComponent<GUITexture>().enabled = false;
                        UnityEngine.Object.Instantiate(estrellitas, colisionador.gameObject.transform.position, Quaternion.identity);
                        UnityEngine.Object.Instantiate(estrellitas, colisionador.gameObject.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
                        monedasContador += 5;
                        // The count is rewritten without the aAlcanzar suffix, so after a rival
                        // kill the text shows only the number.
                        GameObject.Find("textCoin").GetComponent<GUIText>().text = monedasContador.ToString();
                    }
                }
                else
                {
                    ((wayPoints21)colisionador.gameObject.GetComponent(typeof(wayPoints21))).enabled = false;
                    rivalesDestruidos++;
                    UnityEngine.Object.Destroy(colisionador.gameObject);
                    GameObject.Find("iconoR2").GetComponent<GUITexture>().enabled = false;
                    UnityEngine.Object.Instantiate(estrellitas, colisionador.gameObject.transform.position, Quaternion.identity);
                    UnityEngine.Object.Instantiate(estrellitas, colisionador.gameObject.transform.position, Quaternion.identity);
                    GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
                    monedasContador += 5;
                    GameObject.Find("textCoin").GetComponent<GUIText>().text = monedasContador.ToString();
                }
            }
            else
            {
                ((wayPoints21)colisionador.gameObject.GetComponent(typeof(wayPoints21))).enabled = false;
                rivalesDestruidos++;
                UnityEngine.Object.Destroy(colisionador.gameObject);
                GameObject.Find("iconoR1").GetComponent<GUITexture>().enabled = false;
                UnityEngine.Object.Instantiate(estrellitas, colisionador.gameObject.transform.position, Quaternion.identity);
                UnityEngine.Object.Instantiate(estrellitas, colisionador.gameObject.transform.position, Quaternion.identity);
                GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
                monedasContador += 5;
                GameObject.Find("textCoin").GetComponent<GUIText>().text = monedasContador.ToString();
            }
        }
    }

    /// <summary>
    /// Marks level n as done by setting character n of d.nivelesHechos to '1'. Both strings are
    /// read as one digit per level, so they need at least 30 characters.
    /// </summary>
    public virtual void actualizaCadena(int n)
    {
        string text = null;
        int num = default(int);
        int num2 = default(int);
        int num3 = default(int);
        text = d.nivelesHechos;
        text = text.Remove(n, 1);
        text = text.Insert(n, "1");
        d.nivelesHechos = text;
        // Sums indexes 1 to 29 (index 0 is skipped) of the done and visible strings. If fewer than
        // 2 visible levels remain unfinished, the next level is unlocked. Example: 6 visible and 5
        // done gives 1, so one more level opens.
        for (int i = 1; i < 30; i++)
        {
            num2 += UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesHechos.Substring(i, 1));
            num3 += UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesVisibles.Substring(i, 1));
        }
        num = num3 - num2;
        if (num < 2)
        {
            int num4 = default(int);
            // Finds the first '0' in d.nivelesVisibles, starting at index 0, and turns it to '1'.
            // This makes at most one new level visible per win.
            while (num4 < 30 && !(d.nivelesVisibles.Substring(num4, 1) == "0"))
            {
                num4++;
            }
            text = d.nivelesVisibles;
            text = text.Remove(num4, 1);
            text = text.Insert(num4, "1");
            d.nivelesVisibles = text;
        }
    }

    public virtual void finalizaNivel05()
    {
        // Level 5 is the time trial: 25 coins at the finish before the 80 s run out. It has no
        // rivals and no bombs. The three conditions are exclusive, so exactly one ending runs.
        if (monedasContador > 24 && !finTiempo)
        {
            // d.nivel stays on the level played, because resultadosFinales reads it during the
            // tally that finalizaBien starts.
            d.nivel = 5;
            actualizaCadena(5);
            // Progress is saved at once, so the win survives leaving the scene during the tally.
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.SetString("hechos", d.nivelesHechos);
            PlayerPrefs.SetString("visibles", d.nivelesVisibles);
            PlayerPrefs.Save();
            finalizaBien();
        }
        // The time-out branch also saves only the camera setting. finalizaMalTiempo saves the
        // coins itself.
        if (finTiempo)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMalTiempo();
        }
        // Ending before the time runs out with fewer than 25 coins, for example at the finish
        // line, is a loss without the time-out line.
        if (monedasContador < 25 && !finTiempo)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMal();
        }
    }

    public virtual void finalizaNivel11()
    {
        // Level 11 is a race against Rival01 with 25 coins to collect. The rival reaching the
        // finish first loses the level whatever the coins or the clock say.
        if (d.rivalLlego)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMal();
        }
        else
        {
            if (monedasContador > 24 && !finTiempo)
            {
                // Setting d.nivel here makes resultadosFinales take the level-11 path, which
                // removes one coin per tally step.
                d.nivel = 11;
                actualizaCadena(11);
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
            if (monedasContador < 25 && !finTiempo)
            {
                PlayerPrefs.SetInt("camara", d.camara);
                PlayerPrefs.Save();
                finalizaMal();
            }
        }
    }

    public virtual void finalizaNivel17()
    {
        // Level 17 races Rival01 and Rival02 for 40 coins, with bombs on the track. The second
        // bomb already ends the race from OnTriggerEnter, and it loses like a rival arriving
        // first.
        if (d.rivalLlego)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMal();
        }
        else
        {
            if (monedasContador > 39 && explosiones < 2 && !finTiempo)
            {
                // With d.nivel at 17, resultadosFinales removes two coins per tally step (still
                // adding 2 per step), so the surplus over 40 counts down twice as fast.
                d.nivel = 17;
                actualizaCadena(17);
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
            // Ending with fewer than 40 coins or after a second bomb loses. The second bomb alone
            // reaches here through stage 8 even with enough coins.
            if ((monedasContador < 40 || explosiones > 1) && !finTiempo)
            {
                PlayerPrefs.SetInt("camara", d.camara);
                PlayerPrefs.Save();
                finalizaMal();
            }
        }
    }

    public virtual void finalizaNivel22()
    {
        // Level 22 is the race by sections against all three rivals: 40 coins and no second bomb,
        // with only 60 s that the time pickups stretch.
        if (d.rivalLlego)
        {
            PlayerPrefs.SetInt("camara", d.camara);
            PlayerPrefs.Save();
            finalizaMal();
        }
        else
        {
            if (monedasContador > 39 && explosiones < 2 && !finTiempo)
            {
                // The win is recorded at index 22 of the progress strings, the same index as the
                // level number.
                d.nivel = 22;
                actualizaCadena(22);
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
            // The same loss rule as level 17: under 40 coins or two bombs, while time still
            // remained.
            if ((monedasContador < 40 || explosiones > 1) && !finTiempo)
            {
                PlayerPrefs.SetInt("camara", d.camara);
                PlayerPrefs.Save();
                finalizaMal();
            }
        }
    }

    /// <summary>
    /// Win screen: the panel is centered at viewport (0.5, 0.58) with the win texture, and both
    /// summary texts are shown. The coin target is banked at once, and only the surplus is left for
    /// the tally.
    /// </summary>
    public virtual void finalizaBien()
    {
        GameObject.Find("baseMensajes").GetComponent<GUITexture>().texture = texturaFinalB;
        float x = 0.5f;
        Vector3 position = GameObject.Find("baseMensajes").transform.position;
        position.x = x;
        GameObject.Find("baseMensajes").transform.position = position;
        float y = 0.58f;
        Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
        position2.y = y;
        GameObject.Find("baseMensajes").transform.position = position2;
        GameObject.Find("baseMensajes").GetComponent<GUITexture>().enabled = true;
        GameObject.Find("textResumen1").GetComponent<GUIText>().enabled = true;
        GameObject.Find("textResumen2").GetComponent<GUIText>().enabled = true;
        GameObject.Find("mensaje1").GetComponent<GUIText>().text = d.texto04;
        GameObject.Find("mensaje1").GetComponent<GUIText>().enabled = true;
        GameObject.Find("mensaje2").GetComponent<GUIText>().text = " ";
        GameObject.Find("mensaje2").GetComponent<GUIText>().enabled = false;
        GameObject.Find("mensaje3").GetComponent<GUIText>().text = d.texto05;
        GameObject.Find("mensaje3").GetComponent<GUIText>().enabled = true;
        // Example: 31 coins on level 5 banks 25 now and shows 6 in textResumen2. resultadosFinales
        // then pays out the 6 surplus coins and the remaining seconds.
        d.monedasAcumulado += monedasNivel;
        int num = monedasContador - monedasNivel;
        GameObject.Find("textResumen1").GetComponent<GUIText>().text = d.monedasAcumulado.ToString();
        GameObject.Find("textResumen2").GetComponent<GUIText>().text = num.ToString();
        ActualizaModeloRuedas();
        relativeVelocity = new Vector3(0f, 0f, 0f);
        // Stage 10 starts the tally from OnGUI. Coins are saved to PlayerPrefs when the tally
        // ends, not here.
        d.baseMensajes = 10;
        AudioListener.volume = 1f;
        int num2 = UnityEngine.Random.Range(0, 2);
        if (num2 == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(finalbien);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(finalbien);
        }
    }

    /// <summary>
    /// Loss screen: mensaje2 is hidden. Every coin collected is banked and saved at once, and
    /// salida leaves after 2.5 s with no tally.
    /// </summary>
    public virtual void finalizaMal()
    {
        AudioListener.volume = 1f;
        int num = UnityEngine.Random.Range(0, 2);
        if (num == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(finalmal);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(finalmal2);
        }
        GameObject.Find("baseMensajes").GetComponent<GUITexture>().texture = texturaFinalM;
        float x = 0.5f;
        Vector3 position = GameObject.Find("baseMensajes").transform.position;
        position.x = x;
        GameObject.Find("baseMensajes").transform.position = position;
        float y = 0.58f;
        Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
        position2.y = y;
        GameObject.Find("baseMensajes").transform.position = position2;
        GameObject.Find("baseMensajes").GetComponent<GUITexture>().enabled = true;
        GameObject.Find("mensaje1").GetComponent<GUIText>().text = d.texto06;
        GameObject.Find("mensaje1").GetComponent<GUIText>().enabled = true;
        GameObject.Find("mensaje2").GetComponent<GUIText>().text = " ";
        GameObject.Find("mensaje2").GetComponent<GUIText>().enabled = false;
        GameObject.Find("mensaje3").GetComponent<GUIText>().text = d.texto07;
        GameObject.Find("mensaje3").GetComponent<GUIText>().enabled = true;
        d.monedasAcumulado += monedasContador;
        GameObject.Find("textResumen1").GetComponent<GUIText>().text = d.monedasAcumulado.ToString();
        GameObject.Find("textResumen1").GetComponent<GUIText>().enabled = true;
        PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
        PlayerPrefs.Save();
        ActualizaModeloRuedas();
        relativeVelocity = new Vector3(0f, 0f, 0f);
        StartCoroutine(salida());
    }

    /// <summary>
    /// Same as finalizaMal except that mensaje2 shows d.texto08 as the extra time-out line.
    /// </summary>
    public virtual void finalizaMalTiempo()
    {
        AudioListener.volume = 1f;
        int num = UnityEngine.Random.Range(0, 2);
        if (num == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(finalmal);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(finalmal2);
        }
        GameObject.Find("baseMensajes").GetComponent<GUITexture>().texture = texturaFinalM;
        float x = 0.5f;
        Vector3 position = GameObject.Find("baseMensajes").transform.position;
        position.x = x;
        GameObject.Find("baseMensajes").transform.position = position;
        float y = 0.58f;
        Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
        position2.y = y;
        GameObject.Find("baseMensajes").transform.position = position2;
        GameObject.Find("baseMensajes").GetComponent<GUITexture>().enabled = true;
        GameObject.Find("mensaje1").GetComponent<GUIText>().text = d.texto06;
        GameObject.Find("mensaje1").GetComponent<GUIText>().enabled = true;
        GameObject.Find("mensaje2").GetComponent<GUIText>().text = d.texto08;
        GameObject.Find("mensaje2").GetComponent<GUIText>().enabled = true;
        GameObject.Find("mensaje3").GetComponent<GUIText>().text = d.texto07;
        GameObject.Find("mensaje3").GetComponent<GUIText>().enabled = true;
        d.monedasAcumulado += monedasContador;
        GameObject.Find("textResumen1").GetComponent<GUIText>().text = d.monedasAcumulado.ToString();
        GameObject.Find("textResumen1").GetComponent<GUIText>().enabled = true;
        PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
        PlayerPrefs.Save();
        ActualizaModeloRuedas();
        relativeVelocity = new Vector3(0f, 0f, 0f);
        StartCoroutine(salida());
    }

    /// <summary>
    /// One tally step per call, paced by OnGUI every 0.3 s. At stage 10 each step removes one
    /// surplus coin (two on level 17) and adds 2 to the bank. Example: level 17 with 43 coins goes
    /// 41 (surplus 1), then 39 (surplus clamped to 0), banking 4 in two steps.
    /// </summary>
    public virtual void resultadosFinales()
    {
        int num = default(int);
        if (d.baseMensajes == 10)
        {
            num = monedasContador - monedasNivel;
            if (num > 0)
            {
                monedasContador--;
                if (d.nivel == 17)
                {
                    monedasContador--;
                }
                num = monedasContador - monedasNivel;
                if (num < 0)
                {
                    num = 0;
                }
                d.monedasAcumulado += 2;
                GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
                GameObject.Find("textResumen2").GetComponent<GUIText>().text = num.ToString();
                GameObject.Find("textResumen1").GetComponent<GUIText>().text = d.monedasAcumulado.ToString();
            }
            // When no surplus is left, the stage moves to 11. The stage-11 block below runs in the
            // same call, because the checks are sequential ifs.
            if (num < 1)
            {
                d.baseMensajes = 11;
            }
        }
        // Each remaining second becomes 1 banked coin per step: 12 seconds left takes 12 steps
        // (3.6 s) and banks 12. At 0 the total is saved and stage 12 tells OnGUI to leave.
        if (d.baseMensajes == 11)
        {
            if (crono > 0)
            {
                crono--;
                d.monedasAcumulado++;
                GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
                GameObject.Find("textResumen2").GetComponent<GUIText>().text = crono.ToString();
                GameObject.Find("textResumen1").GetComponent<GUIText>().text = d.monedasAcumulado.ToString();
            }
            if (crono < 1)
            {
                PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
                PlayerPrefs.Save();
                d.baseMensajes = 12;
            }
        }
    }

    public virtual IEnumerator salida()
    {
        // WaitForSeconds uses scaled time, so the delay stretches if timeScale is below 1.
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("publicidad");
    }

    public virtual void SetupCajaCambios()
    {
        // Gear bands: gear 0 runs 0 to 100, gear 1 100 to 140, gear 2 140 to 200, and gears 3 and
        // 4 pin power at 200. Entry 0 (100) is also the braking force.
        engineForceValues = new float[5] { 100f, 140f, 200f, 200f, 200f };
    }

    /// <summary>
    /// Sets up the level named by d.nivel: clock, coin target, counter text, thrust scale 1.6 ×
    /// d.turbo (with half for grass), finish line placement, track groups, intro panel and texts
    /// (hidden until the slide-in ends), and which rivals and HUD icons remain. For any other level
    /// none of these fields is set.
    /// </summary>
    public virtual void defineNivel()
    {
        if (d.nivel == 5)
        {
            cronoNivel = 80f;
            monedasNivel = 25;
            aAlcanzar = "/25";
            GameObject.Find("textCoin").GetComponent<GUIText>().text = monedasContador + aAlcanzar;
            // Example: d.turbo 1.2 gives normalMulti 1.92 and semiMulti 0.96.
            normalMulti = 1.6f * d.turbo;
            semiMulti = normalMulti / 2f;
            multiplicador = normalMulti;
            GameObject.Find("META").transform.position = new Vector3(65.2f, 0.03f, -214f);
            GameObject.Find("META").transform.eulerAngles = new Vector3(0f, 195f, 0f);
            nivel13Objeto.SetActive(true);
            GameObject.Find("baseMensajes").GetComponent<GUITexture>().texture = texturaNivel13;
            GameObject.Find("mensaje1").GetComponent<GUIText>().text = d.texto16;
            GameObject.Find("mensaje1").GetComponent<GUIText>().enabled = false;
            GameObject.Find("mensaje2").GetComponent<GUIText>().text = d.texto09;
            GameObject.Find("mensaje2").GetComponent<GUIText>().enabled = false;
            GameObject.Find("mensaje3").GetComponent<GUIText>().text = d.texto03;
            GameObject.Find("mensaje3").GetComponent<GUIText>().enabled = false;
            // Level 5 has no rivals or bombs, so all three rivals and every heart and rival icon
            // are removed.
            UnityEngine.Object.Destroy(GameObject.Find("Rival01"));
            UnityEngine.Object.Destroy(GameObject.Find("Rival02"));
            UnityEngine.Object.Destroy(GameObject.Find("Rival03"));
            GameObject.Find("corazon1").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("corazon2").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("iconoR1").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("iconoR2").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("iconoR3").GetComponent<GUITexture>().enabled = false;
        }
        if (d.nivel == 11)
        {
            cronoNivel = 80f;
            monedasNivel = 25;
            aAlcanzar = "/25";
            GameObject.Find("textCoin").GetComponent<GUIText>().text = monedasContador + aAlcanzar;
            normalMulti = 1.6f * d.turbo;
            semiMulti = normalMulti / 2f;
            multiplicador = normalMulti;
            GameObject.Find("META").transform.position = new Vector3(65.2f, 0.03f, -214f);
            GameObject.Find("META").transform.eulerAngles = new Vector3(0f, 195f, 0f);
            nivel13Objeto.SetActive(true);
            GameObject.Find("baseMensajes").GetComponent<GUITexture>().texture = texturaNivel14;
            GameObject.Find("mensaje1").GetComponent<GUIText>().text = d.texto17;
            GameObject.Find("mensaje1").GetComponent<GUIText>().enabled = false;
            GameObject.Find("mensaje2").GetComponent<GUIText>().text = d.texto20;
            GameObject.Find("mensaje2").GetComponent<GUIText>().enabled = false;
            GameObject.Find("mensaje3").GetComponent<GUIText>().text = d.texto03;
            GameObject.Find("mensaje3").GetComponent<GUIText>().enabled = false;
            // Level 11 keeps Rival01 only and hides the hearts and icons.
            UnityEngine.Object.Destroy(GameObject.Find("Rival02"));
            UnityEngine.Object.Destroy(GameObject.Find("Rival03"));
            GameObject.Find("corazon1").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("corazon2").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("iconoR1").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("iconoR2").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("iconoR3").GetComponent<GUITexture>().enabled = false;
        }
        if (d.nivel == 17)
        {
            cronoNivel = 150f;
            monedasNivel = 40;
            aAlcanzar = "/40";
            GameObject.Find("textCoin").GetComponent<GUIText>().text = monedasContador + aAlcanzar;
            normalMulti = 1.6f * d.turbo;
            semiMulti = normalMulti / 2f;
            multiplicador = normalMulti;
            GameObject.Find("META").transform.position = new Vector3(-41.84f, 0.03f, -174f);
            GameObject.Find("META").transform.eulerAngles = new Vector3(0f, 25.8f, 0f);
            nivel13Objeto.SetActive(true);
            nivel15Objeto.SetActive(true);
            GameObject.Find("baseMensajes").GetComponent<GUITexture>().texture = texturaNivel15;
            GameObject.Find("mensaje1").GetComponent<GUIText>().text = d.texto17;
            GameObject.Find("mensaje1").GetComponent<GUIText>().enabled = false;
            GameObject.Find("mensaje2").GetComponent<GUIText>().text = d.texto21;
            GameObject.Find("mensaje2").GetComponent<GUIText>().enabled = false;
            GameObject.Find("mensaje3").GetComponent<GUIText>().text = d.texto03;
            GameObject.Find("mensaje3").GetComponent<GUIText>().enabled = false;
            // Level 17 keeps Rival01 and Rival02 and leaves the hearts visible for its bombs.
            UnityEngine.Object.Destroy(GameObject.Find("Rival03"));
            GameObject.Find("iconoR1").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("iconoR2").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("iconoR3").GetComponent<GUITexture>().enabled = false;
        }
        if (d.nivel == 22)
        {
            cronoNivel = 60f;
            monedasNivel = 40;
            aAlcanzar = "/40";
            GameObject.Find("textCoin").GetComponent<GUIText>().text = monedasContador + aAlcanzar;
            normalMulti = 1.6f * d.turbo;
            semiMulti = normalMulti / 2f;
            multiplicador = normalMulti;
            GameObject.Find("META").transform.position = new Vector3(-41.84f, 0.03f, -174f);
            GameObject.Find("META").transform.eulerAngles = new Vector3(0f, 25.8f, 0f);
            nivel13Objeto.SetActive(true);
            nivel15Objeto.SetActive(true);
            nivel16Objeto.SetActive(true);
            GameObject.Find("baseMensajes").GetComponent<GUITexture>().texture = texturaNivel15;
            GameObject.Find("mensaje1").GetComponent<GUIText>().text = d.texto18;
            GameObject.Find("mensaje1").GetComponent<GUIText>().enabled = false;
            GameObject.Find("mensaje2").GetComponent<GUIText>().text = d.texto21;
            GameObject.Find("mensaje2").GetComponent<GUIText>().enabled = false;
            GameObject.Find("mensaje3").GetComponent<GUIText>().text = d.texto03;
            GameObject.Find("mensaje3").GetComponent<GUIText>().enabled = false;
            // Level 22 keeps all three rivals and the hearts, and adds the NIVEL16 group to the
            // track.
            GameObject.Find("iconoR1").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("iconoR2").GetComponent<GUITexture>().enabled = false;
            GameObject.Find("iconoR3").GetComponent<GUITexture>().enabled = false;
        }
    }

    /// <summary>
    /// Acceleration factor for the power ramp: 10 - 9x below 1 and 1.9 - 0.9x from 1, which meet at
    /// 1 when x = 1. Power 50 gives x = 0.5 and a factor of 5.5; power 150 gives x = 1.5 and a
    /// factor of 0.55. Low power therefore climbs fast and high power slowly.
    /// </summary>
    public virtual float EvaluateNormPower(float normPower)
    {
        return (!(normPower < 1f)) ? (1.9f - normPower * 0.9f) : (10f - normPower * 9f);
    }

    public virtual void SetUpSkidmarks()
    {
        // Without a Skidmarks object only a log message is written, and skidmarks and skidSmoke
        // stay unset.
        if ((bool)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks)))
        {
            skidmarks = (Skidmarks)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
            skidSmoke = (ParticleEmitter)((Component)skidmarks).GetComponentInChildren(typeof(ParticleEmitter));
        }
        else
        {
            Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
        }
        skidmarkTime = new float[4];
        int num = 0;
        float[] array = skidmarkTime;
        int num2 = array.Length;
        while (num < num2)
        {
            array[num] = 0f;
            num++;
        }
    }

    public virtual void AplicaEmpuje()
    {
        FuerzaAceleracion = 0f;
        FuerzaFrenada = 0f;
        // Same sign for forward speed and pedal drives with currentEnginePower; opposite signs
        // brake with entry 0. Mathf.Sign(0) is 1, so a released pedal while rolling forward takes
        // the drive branch, where CalculateEnginePower has set a negative (engine braking) power.
        if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador))
        {
            FuerzaAceleracion = Mathf.Sign(d.posAcelerador) * currentEnginePower * GetComponent<Rigidbody>().mass * multiplicador;
        }
        else
        {
            FuerzaFrenada = Mathf.Sign(d.posAcelerador) * engineForceValues[0] * GetComponent<Rigidbody>().mass * multiplicador;
        }
        // Force along the car's forward axis, scaled by the step time. Power × mass ×
        // multiplicador makes acceleration independent of the Rigidbody's mass.
        GetComponent<Rigidbody>().AddForce(base.transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada));
    }

    public virtual void DeterminaConduccionGiro()
    {
        // Either front wheel on the ground allows steering and thrust; a rear wheel alone allows
        // only thrust. The cast requires that the first Collider on each gizmo is its
        // WheelCollider.
        puedoConducir = false;
        puedoGirar = false;
        WheelCollider wheelCollider = null;
        wheelCollider = (WheelCollider)Rueda0.GetComponent<Collider>();
        if (wheelCollider.isGrounded)
        {
            puedoGirar = true;
            puedoConducir = true;
        }
        wheelCollider = (WheelCollider)Rueda1.GetComponent<Collider>();
        if (wheelCollider.isGrounded)
        {
            puedoGirar = true;
            puedoConducir = true;
        }
        wheelCollider = (WheelCollider)Rueda2.GetComponent<Collider>();
        if (wheelCollider.isGrounded)
        {
            puedoConducir = true;
        }
        wheelCollider = (WheelCollider)Rueda3.GetComponent<Collider>();
        if (wheelCollider.isGrounded)
        {
            puedoConducir = true;
        }
    }

    public virtual void CalculateEnginePower()
    {
        // A released pedal or a pedal against the direction of travel drains power at 100 per
        // second. A pedal matching the direction of travel raises it by 100 × EvaluateNormPower
        // per second.
        if (d.posAcelerador == 0)
        {
            currentEnginePower -= Time.deltaTime * 100f;
        }
        else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador))
        {
            // The ceiling is the last table entry (200), so power 100 gives normPower 1.0 and a
            // ramp factor of 1.
            normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 2f;
            currentEnginePower += Time.deltaTime * 100f * EvaluateNormPower(normPower);
        }
        else
        {
            currentEnginePower -= Time.deltaTime * 100f;
        }
        // The gear comes from the sound controller's static gear and is capped at the last table
        // index (4).
        marchaActual = Mathf.Min(SoundController21.gear, engineForceValues.Length - 1);
        if (marchaActual == 0)
        {
            currentEnginePower = Mathf.Clamp(currentEnginePower, 0f, engineForceValues[0]);
        }
        else
        {
            // Each gear clamps power between the previous entry and its own entry. Gear 1 gives
            // 100..140 and gear 2 gives 140..200. The gear is held within the table (5 entries),
            // so the top gears use its last entry.
            currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
        }
        // Runs after the clamp, so coasting forward overrides the gear band with engine braking of
        // -20 × speed: at 10 m/s the power is -200.
        if (d.posAcelerador == 0 && relativeVelocity.z > 0f)
        {
            currentEnginePower = -20f * relativeVelocity.z;
        }
    }

    public virtual void UpdateDrag()
    {
        // Drag grows with the square of speed on each local axis and always opposes motion: at v =
        // (2, 0, 20) the z component is -400 × 1 before scaling by mass and step time.
        Vector3 vector = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
        Vector3 vector2 = Vector3.Scale(dragMultiplier, vector);
        // Lateral drag scaled by velocidadMaxima / speed: it is stronger at low speed and weaker
        // near top speed.
        vector2.x *= velocidadMaxima / relativeVelocity.magnitude;
        // Below 5 m/s of sideways speed the drag switches to linear, -vx × 1.5. This also replaces
        // the division above when the car is at rest, since x is then 0.
        if (Mathf.Abs(relativeVelocity.x) < 5f)
        {
            vector2.x = (0f - relativeVelocity.x) * dragMultiplier.x;
        }
        GetComponent<Rigidbody>().AddForce(base.transform.TransformDirection(vector2) * GetComponent<Rigidbody>().mass * Time.deltaTime);
    }

    public virtual void VerificaVolcado()
    {
        // Local roll between 70° and 290° counts as tipped over; resetTimer counts continuous time
        // in that range and restarts once the car rolls back.
        if (base.transform.localEulerAngles.z > 70f && base.transform.localEulerAngles.z < 290f)
        {
            resetTimer += Time.deltaTime;
        }
        else
        {
            resetTimer = 0f;
        }
        if (resetTimer > tiempoVolcado)
        {
            // The reset keeps the heading, clears the roll and pitch against world up, lifts the
            // car 1 m, stops all motion and zeroes the engine power so it does not launch forward.
            base.transform.rotation = Quaternion.LookRotation(base.transform.forward);
            base.transform.position += Vector3.up;
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            resetTimer = 0f;
            currentEnginePower = 0f;
        }
    }

    public virtual void ActualizaModeloRuedas()
    {
        bloqueo = false;
        float y = default(float);
        anguloDireccion = Rueda0.transform.localEulerAngles;
        // The steering angle falls linearly with speed, then is multiplied by 4. For posVolante 1:
        // 20° (80° shown) at rest, 10° (40°) at 40 m/s, 0° at 80 m/s.
        anguloDireccion.y = (float)d.posVolante * ((float)anguloGiroBajaVel - miVelocidadRelativa / velocidadMaxima * (float)anguloGiroBajaVel);
        anguloDireccion.y *= 4f;
        Rueda0.transform.localEulerAngles = anguloDireccion;
        Rueda1.transform.localEulerAngles = anguloDireccion;
        // Turns the object named "cubo" the opposite way, by 1.5 times the angle. The front wheel
        // models take +1.5 times the same angle.
        GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0f, (0f - anguloDireccion.y) * 1.5f);
        float y2 = anguloDireccion.y * 1.5f;
        Vector3 localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
        localEulerAngles.y = y2;
        GameObject.Find("WheelFL.2").transform.localEulerAngles = localEulerAngles;
        GameObject.Find("WheelFR.2").transform.localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
        Vector3 eulers = default(Vector3);
        // Rolls the wheel models by forward speed × 1.9 rad per second, converted to degrees by
        // 57.29578.
        eulers = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
        GameObject.Find("WheelFL.2").transform.Rotate(eulers);
        GameObject.Find("WheelFR.2").transform.Rotate(eulers);
        // Braking above 3 m/s forward locks the rear wheel models; bloqueo then forces skidmarks
        // in huellas2 and huellas3.
        if (relativeVelocity.z > 3f && d.posAcelerador == -1)
        {
            bloqueo = true;
        }
        else
        {
            GameObject.Find("WheelRL.2").transform.Rotate(eulers);
            GameObject.Find("WheelRR.2").transform.Rotate(eulers);
        }
        // Suspension look: each wheel model sits ray distance minus radius below its collider,
        // clamped to ±0.05. A hit at 0.42 gives 0.02, and no hit within 0.45 drops the wheel the
        // full 0.05.
        float num = 0.05f;
        y = 0f;
        RaycastHit hitInfo = default(RaycastHit);
        int num2 = 0;
        wheel = (WheelCollider)Rueda0.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hitInfo, ruedaRadio + num))
        {
            y = hitInfo.distance - ruedaRadio;
            if (y > num)
            {
                y = num;
            }
            if (y < 0f - num)
            {
                y = 0f - num;
            }
            if (((Component)hitInfo.transform).gameObject.name == "cesped")
            {
                num2++;
            }
        }
        else
        {
            y = num;
        }
        GameObject.Find("WheelFL.2").transform.position = ((Component)wheel).transform.position + -((Component)wheel).transform.up * y;
        wheel = (WheelCollider)Rueda1.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hitInfo, ruedaRadio + num))
        {
            y = hitInfo.distance - ruedaRadio;
            if (y > num)
            {
                y = num;
            }
            if (y < 0f - num)
            {
                y = 0f - num;
            }
            if (((Component)hitInfo.transform).gameObject.name == "cesped")
            {
                num2++;
            }
        }
        else
        {
            y = num;
        }
        GameObject.Find("WheelFR.2").transform.position = ((Component)wheel).transform.position + -((Component)wheel).transform.up * y;
        // Drive power halves only when both front rays land on an object named "cesped"; one wheel
        // on grass keeps full power.
        if (num2 == 2)
        {
            multiplicador = semiMulti;
        }
        else
        {
            multiplicador = normalMulti;
        }
        wheel = (WheelCollider)Rueda2.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hitInfo, ruedaRadio + num))
        {
            y = hitInfo.distance - ruedaRadio;
            if (y > num)
            {
                y = num;
            }
            if (y < 0f - num)
            {
                y = 0f - num;
            }
            // Ground-point velocity in the rear wheel model's axes; its x (sideways slip) feeds
            // huellas2 and huellas3.
            wheelVelo = GetComponent<Rigidbody>().GetPointVelocity(hitInfo.point);
            groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
            contactoSuelo = hitInfo.point;
            huellas2(hitInfo);
        }
        else
        {
            // A rear wheel leaving the ground closes its skidmark strip and stops the skid sound,
            // so the next mark starts a new strip.
            if (lastSkidmark2 != -1)
            {
                lastSkidmark2 = -1;
                sound.Skid(false, 0f);
            }
            y = num;
        }
        GameObject.Find("WheelRL.2").transform.position = ((Component)wheel).transform.position + -((Component)wheel).transform.up * y;
        wheel = (WheelCollider)Rueda3.GetComponent(typeof(WheelCollider));
        if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hitInfo, ruedaRadio + num))
        {
            y = hitInfo.distance - ruedaRadio;
            if (y > num)
            {
                y = num;
            }
            if (y < 0f - num)
            {
                y = 0f - num;
            }
            wheelVelo = GetComponent<Rigidbody>().GetPointVelocity(hitInfo.point);
            groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
            contactoSuelo = hitInfo.point;
            huellas3(hitInfo);
        }
        else
        {
            if (lastSkidmark3 != -1)
            {
                lastSkidmark3 = -1;
                sound.Skid(false, 0f);
            }
            y = num;
        }
        GameObject.Find("WheelRR.2").transform.position = ((Component)wheel).transform.position + -((Component)wheel).transform.up * y;
    }

    public virtual void huellas2(RaycastHit hit)
    {
        // Skidmark segments are limited to one per 0.03 s while a strip is open: earlier calls
        // only add their step time and return.
        if (skidmarkTime[2] < 0.03f && lastSkidmark2 != -1)
        {
            skidmarkTime[2] = skidmarkTime[2] + Time.deltaTime;
            return;
        }
        float num = (skidmarkTime[2] == 0f) ? Time.deltaTime : skidmarkTime[2];
        skidmarkTime[2] = 0f;
        velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
        // Full throttle below 2 m/s counts as wheelspin: slip is set to 0.4, and the left rear
        // model turns an extra 50° per call to look spinning.
        if (d.posAcelerador == 1 && relativeVelocity.z < 2f)
        {
            velocidadDerrapeLateral = 0.4f;
            GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50f);
        }
        if (bloqueo)
        {
            velocidadDerrapeLateral = 0.4f;
        }
        // At or below 0.15 m/s of slip no mark is left, and the strip and skid sound stop.
        if (!(velocidadDerrapeLateral > 0.15f))
        {
            lastSkidmark2 = -1;
            sound.Skid(false, 0f);
            return;
        }
        Vector3 vector = base.transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
        // On an open strip, smoke is spread between the last and current contact at a random rate
        // r per second. The loop emits ceil(now × r) - ceil(last × r) + 1 puffs. Example: r = 20,
        // last 10.00 s, now 10.03 s gives 201 - 200 + 1 = 2 puffs.
        if (lastSkidmark2 != -1)
        {
            float num2 = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
            float num3 = lastEmitTime2 * num2;
            float num4 = Time.time * num2;
            int num5 = Mathf.CeilToInt(num4) - Mathf.CeilToInt(num3);
            int num6 = Mathf.CeilToInt(num3);
            for (int i = 0; i <= num5; i++)
            {
                float t = Mathf.InverseLerp(num3, num4, num6 + i);
                // Puff size scales with slip × 0.1, clamped to 0.5 to 1: slip 3 gives 0.5, slip 7
                // gives 0.7.
                skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, t) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
            }
        }
        else
        {
            // A new strip starts with a single, more opaque puff (alpha 0.5 instead of 0.2) at the
            // contact point.
            skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
        lastEmitPosition2 = contactoSuelo;
        lastEmitTime2 = Time.time;
        // The previous index is passed so that the new segment joins the strip. The returned index
        // is kept for the next call, and skid volume is slip × 0.3 clamped to 1 (slip 2 gives
        // 0.6).
        lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0f, 0.1f, 0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
        sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
    }

    /// <summary>
    /// Same as huellas2 for the right rear wheel, with slot 3 and its own emit fields. It shares
    /// velocidadDerrapeLateral, groundSpeed, wheelVelo and the one skid sound, so a gripping right
    /// wheel switches the sound off even when the left one slides.
    /// </summary>
    public virtual void huellas3(RaycastHit hit)
    {
        if (skidmarkTime[3] < 0.03f && lastSkidmark3 != -1)
        {
            skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime;
            return;
        }
        float num = (skidmarkTime[3] == 0f) ? Time.deltaTime : skidmarkTime[3];
        skidmarkTime[3] = 0f;
        velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
        if (d.posAcelerador == 1 && relativeVelocity.z < 2f)
        {
            velocidadDerrapeLateral = 0.4f;
            // Same wheelspin look as huellas2, applied to the right rear model.
            GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50f);
        }
        if (bloqueo)
        {
            velocidadDerrapeLateral = 0.4f;
        }
        if (!(velocidadDerrapeLateral > 0.15f))
        {
            lastSkidmark3 = -1;
            sound.Skid(false, 0f);
            return;
        }
        Vector3 vector = base.transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
        if (lastSkidmark3 != -1)
        {
            float num2 = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
            float num3 = lastEmitTime3 * num2;
            float num4 = Time.time * num2;
            int num5 = Mathf.CeilToInt(num4) - Mathf.CeilToInt(num3);
            int num6 = Mathf.CeilToInt(num3);
            for (int i = 0; i <= num5; i++)
            {
                float t = Mathf.InverseLerp(num3, num4, num6 + i);
                skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, t) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
            }
        }
        else
        {
            skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
        lastEmitPosition3 = contactoSuelo;
        lastEmitTime3 = Time.time;
        // Lifted only 0.01 above the contact point, while huellas2 lifts 0.1.
        lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0f, 0.01f, 0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
        sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
    }

    public virtual void Main()
    {
        // The sound controller must be a component on the car's own transform.
        sound = (SoundController21)((Component)base.transform).GetComponent(typeof(SoundController21));
    }
}
