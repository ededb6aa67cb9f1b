/*
 * Drives the player's car in this scene, set up here for levels 15 and 28. Start sizes the HUD to
 * the screen, picks the body model and level layout, and resets the shared d fields. OnGUI then
 * slides the message panel in; once d.baseMensajes reaches 2 it slides the panel out, sets d.juego
 * to 1 and starts the countdown. While d.juego is 1, each physics step reads d.posAcelerador and
 * d.posVolante, updates engine power, drag and thrust, and animates the wheels and skidmarks,
 * while OnTriggerEnter reacts to coins, bombs, oil, ramps and time bonuses. Reaching the finish, a
 * second bomb or the clock hitting zero sets d.baseMensajes to 8, which fades the audio out and
 * calls the level's ending; a win then tallies leftover coins and seconds through
 * resultadosFinales before salida loads the publicidad scene.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class Car22 : MonoBehaviour {
  /// <summary>
  /// Level roots stored in Start while they are still active, so defineNivel can switch them back
  /// on later even though GameObject.Find only returns active objects.
  /// </summary>
  private GameObject nivel18Objeto;
  private GameObject nivel19Objeto;
  private GameObject nivel20Objeto;
  /// <summary>
  /// Set by an oil trigger; while true, the rear wheels keep low sideways stiffness and
  /// tiempoDerrapaje counts up to 3 s before the stiffness is restored.
  /// </summary>
  private bool derrapaje;
  private float tiempoDerrapaje;
  private float avance;
  private float rotacion;
  /// <summary>
  /// True only when the countdown reached zero; the level endings use it to choose the time-out
  /// loss over the other outcomes.
  /// </summary>
  private bool finTiempo;
  private bool acelera;
  private float ruedaRadio;
  private bool humo;
  private bool cronoFunciona;
  private float cronoNivel;
  /// <summary>
  /// Remaining seconds shown in textTime. It starts at cronoNivel, drops by one each second while
  /// cronoFunciona is set, rises with time bonuses, and is turned into coins after a win.
  /// </summary>
  private float crono;
  private int reintento;
  private float velAnterior;
  private GameObject Rueda0;
  private GameObject Rueda1;
  private GameObject Rueda2;
  private GameObject Rueda3;
  /// <summary>
  /// Per-axis factors for the quadratic drag in UpdateDrag; x damps sideways sliding and z damps
  /// forward motion.
  /// </summary>
  public Vector3 dragMultiplier;
  private float initialDragMultiplierX;
  private WheelCollider wheel;
  public Transform centroDeMasa;
  /// <summary>
  /// Speed at which the steering angle in ActualizaModeloRuedas falls to zero; UpdateDrag also
  /// scales the sideways drag by it.
  /// </summary>
  public float velocidadMaxima;
  private int numeroDeCambios;
  public int anguloGiroBajaVel;
  private int fSize;
  private float resetTimer;
  /// <summary>
  /// Gear power bands filled by SetupCajaCambios; the first entry also serves as the braking force
  /// in AplicaEmpuje.
  /// </summary>
  private float[] engineForceValues;
  private float[] velocidadesCambio;
  /// <summary>
  /// Current engine output per unit of mass. CalculateEnginePower keeps it inside the current
  /// gear's band, and it goes negative while coasting forward.
  /// </summary>
  public float currentEnginePower;
  private int marchaActual;
  private string aAlcanzar;
  private Skidmarks skidmarks;
  private ParticleEmitter skidSmoke;
  /// <summary>
  /// Seconds since each wheel's last skidmark update; only indices 2 and 3 (the rear wheels) are
  /// used, by huellas2 and huellas3.
  /// </summary>
  private float[] skidmarkTime;
  /// <summary>
  /// Index of each wheel's current skidmark chain; -1 means there is no chain, so the next mark
  /// starts a new trail.
  /// </summary>
  private int lastSkidmark0;
  private int lastSkidmark1;
  private int lastSkidmark2;
  private int lastSkidmark3;
  private float velocidadDerrapeLateral;
  /// <summary>
  /// Position and time of each wheel's last smoke emission, used to spread smoke along the path
  /// travelled between two updates.
  /// </summary>
  private Vector3 lastEmitPosition0;
  private float lastEmitTime0;
  private Vector3 lastEmitPosition1;
  private float lastEmitTime1;
  private Vector3 lastEmitPosition2;
  private float lastEmitTime2;
  private Vector3 lastEmitPosition3;
  private float lastEmitTime3;
  private SoundController22 sound;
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
  /// <summary>
  /// Set on each driving step by DeterminaConduccionGiro, from which wheel colliders touch the
  /// ground.
  /// </summary>
  private bool puedoGirar;
  private bool puedoConducir;
  /// <summary>
  /// Spin direction for the bomb rotation; it flips on every bomb, so successive hits spin the car
  /// opposite ways.
  /// </summary>
  private int flipRot;
  public Vector3 relativeVelocity;
  public Texture puntero;
  /// <summary>
  /// Forward speed along the car's local z axis in units/s, refreshed each physics step. OnGUI
  /// turns it into the needle angle, and ActualizaModeloRuedas uses it to reduce steering.
  /// </summary>
  [NonSerialized]
  public static float miVelocidadRelativa;
  /// <summary>
  /// Forward speed from the previous driving step, compared with the current speed to detect a
  /// sudden stop.
  /// </summary>
  private float rmiVelocidadRelativa;
  private float FuerzaAceleracion;
  private float FuerzaFrenada;
  private float accelerationTimer;
  private float normPower;
  private float anguloGiroAct;
  private float miRadioDeGiro;
  private Vector3 anguloDireccion;
  private bool bloqueo;
  private bool tocaSuelo;
  private float miGiro;
  /// <summary>
  /// Screen scale relative to a 1280x720 layout. After Start, both hold the smaller of the two
  /// ratios, so HUD elements keep their proportions.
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
  /// Power factor used in AplicaEmpuje. Each step it is set either to normalMulti or to its half,
  /// semiMulti, depending on whether both front wheels stand on "cesped".
  /// </summary>
  private float multiplicador;
  private float semiMulti;
  private float normalMulti;
  /// <summary>
  /// Intro stage: 0 fades out the black overlay, 1 raises the volume, and 2 means the intro is
  /// done.
  /// </summary>
  private int pantalla;
  /// <summary>
  /// Alpha of the black overlay during the intro fade.
  /// </summary>
  private float transpa;
  /// <summary>
  /// Coins picked up in this run, compared with monedasNivel, the number the level requires.
  /// </summary>
  private int monedasContador;
  private int monedasNivel;
  /// <summary>
  /// Frame time accumulated between score-tally ticks after a win.
  /// </summary>
  private float monedasTiempo;
  /// <summary>
  /// Viewport x of the message panel; it starts off screen at 1.5 and OnGUI slides it left.
  /// </summary>
  private float posMensajes;
  public Transform estrellitas;
  public Transform humito;
  /// <summary>
  /// Time since the last coin, counted only while the clock runs; coins picked up within 0.8 s of
  /// each other raise the pickup pitch.
  /// </summary>
  private float timeStars;
  /// <summary>
  /// Bomb hits so far; the second hit ends the run, and finalizaNivel28 counts it as a loss.
  /// </summary>
  private int explosiones;
  /// <summary>
  /// Time of the last countdown tick.
  /// </summary>
  private float cronoAnterior;
  private float tiempoExplosion;
  private bool explotando;
  /// <summary>
  /// Seconds the car must stay rolled over before VerificaVolcado resets it: 1.5 by default, 5
  /// after the "way45" trigger.
  /// </summary>
  [NonSerialized]
  public static float tiempoVolcado;
  /// <summary>
  /// Time since activaTurbos last lit the flames, which go out after 2.2 s.
  /// </summary>
  private float tiempoTurbos;
  private bool turboActivo;
  public Texture texturaNivel18;
  public Texture texturaNivel19;
  public Texture texturaNivel20;
  public Texture texturaFinalB;
  public Texture texturaFinalM;
  public Texture2D texturaF1;
  public Texture2D texturaF2;
  public GameObject carroceria1;
  public GameObject carroceria2;
  public GameObject carroceria3;
  private float camaraLenta;
  /// <summary>
  /// True during the slow-motion effect started by disparaCamaraLenta. It blocks the end-of-run
  /// fade and the crash check until FixedUpdate ends the effect.
  /// </summary>
  [NonSerialized]
  public static bool controlCLenta;
  /// <summary>
  /// Time since the last ramp impulse; the crash check ignores speed drops within 0.5 s of it.
  /// </summary>
  private float empujando;
  /// <summary>
  /// Defaults set before the inspector values and Start. Each lastSkidmark starts at -1 so each
  /// wheel's first mark opens a new chain.
  /// </summary>
  public Car22() {
    ruedaRadio = 0.4f;
    dragMultiplier = new Vector3(1.5f, 1.5f, 1f);
    initialDragMultiplierX = 10f;
    velocidadMaxima = 100;
    numeroDeCambios = 6;
    anguloGiroBajaVel = 20;
    lastSkidmark0 = -1;
    lastSkidmark1 = -1;
    lastSkidmark2 = -1;
    lastSkidmark3 = -1;
    flipRot = 1;
    relativeVelocity = Vector3.zero;
  }
  public virtual void Awake() {
    // Starts silent; after the overlay fade, FixedUpdate raises the listener volume by 0.05 per
    // step, taking about 20 steps to reach 1.
    AudioListener.volume = 0f;
  }
  public virtual void Start() {
    // Resets the shared d input and state values for a new run. A d.juego of 3 matches none of the
    // FixedUpdate branches, so the car is not driven until OnGUI moves it to 2 and then 1.
    d.posVolante = 0;
    d.posAcelerador = 0;
    d.juego = 3;
    d.rivalLlego = false;
    tiempoVolcado = 1.5f;
    tiempoTurbos = 0f;
    turboActivo = false;
    controlCLenta = false;
    empujando = 0f;
    GameObject.Find("boing1").renderer.enabled = false;
    GameObject.Find("boing2").renderer.enabled = false;
    audio.PlayOneShot(sonidoMoneda);
    // Find only returns active objects, so the level roots are stored before being deactivated;
    // defineNivel switches the needed ones back on.
    nivel18Objeto = GameObject.Find("NIVEL18");
    nivel19Objeto = GameObject.Find("NIVEL19");
    nivel20Objeto = GameObject.Find("NIVEL20");
    nivel18Objeto.SetActive(false);
    nivel19Objeto.SetActive(false);
    nivel20Objeto.SetActive(false);
    // Sized by numeroDeCambios here; SetupCajaCambios below replaces engineForceValues with its
    // own table.
    engineForceValues = new float[numeroDeCambios];
    velocidadesCambio = new float[numeroDeCambios];
    miVelocidadRelativa = 0f;
    rmiVelocidadRelativa = 0f;
    relativeVelocity = Vector3.zero;
    explosiones = 0;
    derrapaje = false;
    tiempoDerrapaje = 0f;
    // coefH and coefV are the screen's ratios to 1280x720: at 1920x1080 they are 1 + 640/1280 =
    // 1.5 and 1 + 360/720 = 1.5.
    float num = (float)Screen.width * 1f;
    float num2 = (float)Screen.height * 1f;
    coefH = 1f + (num - 1280f) / 1280f;
    coefV = 1f + (num2 - 720f) / 720f;
    float num5 = (float)1280 * coefH;
    // The full-screen overlay and the slow-motion mask are sized with the separate ratios before
    // these are equalised, so they cover the whole screen at any aspect ratio.
    Rect pixelInset = GameObject.Find("fondoNegro").guiTexture.pixelInset;
    pixelInset.width = num5;
    GameObject.Find("fondoNegro").guiTexture.pixelInset = pixelInset;
    float height = (float)720 * coefV;
    Rect pixelInset2 = GameObject.Find("fondoNegro").guiTexture.pixelInset;
    pixelInset2.height = height;
    GameObject.Find("fondoNegro").guiTexture.pixelInset = pixelInset2;
    num5 = (float)1280 * coefH;
    pixelInset = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
    pixelInset.width = num5;
    GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = pixelInset;
    height = (float)720 * coefV;
    pixelInset2 = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
    pixelInset2.height = height;
    GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = pixelInset2;
    // Both ratios are rounded to two decimals and then set to the smaller one. At 1024x768, coefH
    // is 0.8 and coefV 1.07, so coefV becomes 0.8 and every widget below scales uniformly.
    coefH = Mathf.Round(coefH * 100f) / 100f;
    coefV = Mathf.Round(coefV * 100f) / 100f;
    if (coefH == coefV) {
    } else if (!(coefH >= coefV)) {
      coefV = coefH;
    } else {
      coefH = coefV;
    }
    GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
    rotacion = 0f;
    pantalla = 0;
    transpa = 0.5f;
    monedasContador = 0;
    d.baseMensajes = 0;
    posMensajes = 1.5f;
    GameObject.Find("llamaSencilla").renderer.enabled = false;
    GameObject.Find("llamaDoble1").renderer.enabled = false;
    GameObject.Find("llamaDoble2").renderer.enabled = false;
    GameObject.Find("llamaDoble3").renderer.enabled = false;
    GameObject.Find("llamaDoble4").renderer.enabled = false;
    float num6;
    // Shows the turbo models by d.turbo: 1 hides both, 1.1 keeps only turbo1, 1.2 keeps only
    // turbo2, and any other value leaves both. The float equality needs d.turbo to hold these
    // exact literals.
    if ((num6 = d.turbo) == 1f) {
      GameObject.Find("turbo1").SetActive(false);
      GameObject.Find("turbo2").SetActive(false);
    } else if (num6 == 1.1f) {
      GameObject.Find("turbo2").SetActive(false);
    } else if (num6 == 1.2f) {
      GameObject.Find("turbo1").SetActive(false);
    }
    accelerationTimer = Time.time;
    Rueda0 = GameObject.Find("gizmoRueda0");
    Rueda1 = GameObject.Find("gizmoRueda1");
    Rueda2 = GameObject.Find("gizmoRueda2");
    Rueda3 = GameObject.Find("gizmoRueda3");
    // centroDeMasa must be assigned in the inspector; its local position becomes the rigidbody's
    // centre of mass.
    rigidbody.centerOfMass = centroDeMasa.localPosition;
    SetupCajaCambios();
    SetUpSkidmarks();
    // Overrides the constructor default with the sideways drag factor set in the inspector.
    initialDragMultiplierX = dragMultiplier.x;
    GameObject.Find("luzFrenos1a").renderer.enabled = true;
    GameObject.Find("fondoNegro").guiTexture.enabled = true;
    // The overlay is enabled but at alpha 0 here; the first intro step sets its alpha from
    // transpa, which starts at 0.5.
    float num7 = 0f;
    Color color = GameObject.Find("fondoNegro").guiTexture.color;
    color.a = num7;
    GameObject.Find("fondoNegro").guiTexture.color = color;
    // The message panel is 700x380 scaled, and its inset is offset by half its size so it is
    // centred on its transform position.
    num5 = 700f * coefH;
    Rect pixelInset3 = GameObject.Find("baseMensajes").guiTexture.pixelInset;
    pixelInset3.width = num5;
    GameObject.Find("baseMensajes").guiTexture.pixelInset = pixelInset3;
    height = 380f * coefV;
    pixelInset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
    pixelInset.height = height;
    GameObject.Find("baseMensajes").guiTexture.pixelInset = pixelInset;
    num5 = -350f * coefH;
    pixelInset2 = GameObject.Find("baseMensajes").guiTexture.pixelInset;
    pixelInset2.x = num5;
    GameObject.Find("baseMensajes").guiTexture.pixelInset = pixelInset2;
    height = -190f * coefV;
    pixelInset3 = GameObject.Find("baseMensajes").guiTexture.pixelInset;
    pixelInset3.y = height;
    GameObject.Find("baseMensajes").guiTexture.pixelInset = pixelInset3;
    // Places the panel at viewport x 1.5, off the right edge, ready for OnGUI to slide it in.
    float num8 = posMensajes;
    Vector3 position = GameObject.Find("baseMensajes").transform.position;
    position.x = num8;
    GameObject.Find("baseMensajes").transform.position = position;
    GameObject.Find("baseMensajes").guiTexture.enabled = true;
    // The touch controls are sized and tinted here but stay hidden until the intro panel has left
    // the screen.
    GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
    num5 = 170f * coefH;
    pixelInset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
    pixelInset.width = num5;
    GameObject.Find("GUIacelerador").guiTexture.pixelInset = pixelInset;
    height = 260f * coefV;
    pixelInset2 = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
    pixelInset2.height = height;
    GameObject.Find("GUIacelerador").guiTexture.pixelInset = pixelInset2;
    num5 = -170f * coefH;
    pixelInset3 = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
    pixelInset3.x = num5;
    GameObject.Find("GUIacelerador").guiTexture.pixelInset = pixelInset3;
    GameObject.Find("GUIacelerador").guiTexture.enabled = false;
    GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
    num5 = 170f * coefH;
    pixelInset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
    pixelInset.width = num5;
    GameObject.Find("GUIfreno").guiTexture.pixelInset = pixelInset;
    height = 260f * coefV;
    pixelInset2 = GameObject.Find("GUIfreno").guiTexture.pixelInset;
    pixelInset2.height = height;
    GameObject.Find("GUIfreno").guiTexture.pixelInset = pixelInset2;
    GameObject.Find("GUIfreno").guiTexture.enabled = false;
    num5 = 200f * coefH;
    pixelInset3 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
    pixelInset3.width = num5;
    GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = pixelInset3;
    height = 200f * coefV;
    pixelInset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
    pixelInset.height = height;
    GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = pixelInset;
    num5 = -100f * coefH;
    pixelInset2 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
    pixelInset2.x = num5;
    GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = pixelInset2;
    height = -200f * coefV;
    pixelInset3 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
    pixelInset3.y = height;
    GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = pixelInset3;
    num5 = 200f * coefH;
    pixelInset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
    pixelInset.width = num5;
    GameObject.Find("GUIfinalBien").guiTexture.pixelInset = pixelInset;
    height = 200f * coefV;
    pixelInset2 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
    pixelInset2.height = height;
    GameObject.Find("GUIfinalBien").guiTexture.pixelInset = pixelInset2;
    num5 = -100f * coefV;
    pixelInset3 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
    pixelInset3.x = num5;
    GameObject.Find("GUIfinalBien").guiTexture.pixelInset = pixelInset3;
    num5 = -100f * coefV;
    pixelInset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
    pixelInset.y = num5;
    GameObject.Find("GUIfinalBien").guiTexture.pixelInset = pixelInset;
    GameObject.Find("GUIfinalBien").guiTexture.enabled = false;
    num5 = 200f * coefH;
    pixelInset2 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
    pixelInset2.width = num5;
    GameObject.Find("GUIfinalMal").guiTexture.pixelInset = pixelInset2;
    height = 200f * coefV;
    pixelInset3 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
    pixelInset3.height = height;
    GameObject.Find("GUIfinalMal").guiTexture.pixelInset = pixelInset3;
    num5 = -100f * coefV;
    pixelInset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
    pixelInset.x = num5;
    GameObject.Find("GUIfinalMal").guiTexture.pixelInset = pixelInset;
    height = -100f * coefV;
    pixelInset2 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
    pixelInset2.y = height;
    GameObject.Find("GUIfinalMal").guiTexture.pixelInset = pixelInset2;
    GameObject.Find("GUIfinalMal").guiTexture.enabled = false;
    num5 = 50f * coefH;
    pixelInset3 = GameObject.Find("corazon1").guiTexture.pixelInset;
    pixelInset3.width = num5;
    GameObject.Find("corazon1").guiTexture.pixelInset = pixelInset3;
    height = 50f * coefV;
    pixelInset = GameObject.Find("corazon1").guiTexture.pixelInset;
    pixelInset.height = height;
    GameObject.Find("corazon1").guiTexture.pixelInset = pixelInset;
    GameObject.Find("corazon1").guiTexture.enabled = true;
    num5 = 50f * coefH;
    pixelInset2 = GameObject.Find("corazon2").guiTexture.pixelInset;
    pixelInset2.width = num5;
    GameObject.Find("corazon2").guiTexture.pixelInset = pixelInset2;
    height = 50f * coefV;
    pixelInset3 = GameObject.Find("corazon2").guiTexture.pixelInset;
    pixelInset3.height = height;
    GameObject.Find("corazon2").guiTexture.pixelInset = pixelInset3;
    GameObject.Find("corazon2").guiTexture.enabled = true;
    GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
    num5 = 150f * coefH;
    pixelInset = GameObject.Find("GUIreset").guiTexture.pixelInset;
    pixelInset.width = num5;
    GameObject.Find("GUIreset").guiTexture.pixelInset = pixelInset;
    height = 150f * coefV;
    pixelInset2 = GameObject.Find("GUIreset").guiTexture.pixelInset;
    pixelInset2.height = height;
    GameObject.Find("GUIreset").guiTexture.pixelInset = pixelInset2;
    GameObject.Find("GUIreset").guiTexture.enabled = false;
    GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
    num5 = 150f * coefH;
    pixelInset3 = GameObject.Find("GUIcamara").guiTexture.pixelInset;
    pixelInset3.width = num5;
    GameObject.Find("GUIcamara").guiTexture.pixelInset = pixelInset3;
    height = 150f * coefV;
    pixelInset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
    pixelInset.height = height;
    GameObject.Find("GUIcamara").guiTexture.pixelInset = pixelInset;
    GameObject.Find("GUIcamara").guiTexture.enabled = false;
    GameObject.Find("GUImenu").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
    num5 = 100f * coefH;
    pixelInset2 = GameObject.Find("GUImenu").guiTexture.pixelInset;
    pixelInset2.width = num5;
    GameObject.Find("GUImenu").guiTexture.pixelInset = pixelInset2;
    height = 100f * coefV;
    pixelInset3 = GameObject.Find("GUImenu").guiTexture.pixelInset;
    pixelInset3.height = height;
    GameObject.Find("GUImenu").guiTexture.pixelInset = pixelInset3;
    GameObject.Find("GUImenu").guiTexture.enabled = false;
    // Font sizes scale with coefH and round up: 36 at a coefH of 0.8 gives 28.8, so 29.
    fSize = Mathf.CeilToInt(36f * coefH);
    GameObject.Find("mensaje1").guiText.fontSize = fSize;
    GameObject.Find("textResumen1").guiText.fontSize = fSize;
    GameObject.Find("textResumen1").guiText.enabled = false;
    GameObject.Find("textResumen2").guiText.fontSize = fSize;
    GameObject.Find("textResumen2").guiText.enabled = false;
    fSize = Mathf.CeilToInt(32f * coefH);
    GameObject.Find("mensaje2").guiText.fontSize = fSize;
    GameObject.Find("mensaje3").guiText.fontSize = fSize;
    // defineNivel must run after the level roots are stored and before crono is read, because it
    // sets cronoNivel.
    defineNivel();
    crono = cronoNivel;
    fSize = Mathf.CeilToInt(60f * coefH);
    GameObject.Find("textTime").guiText.fontSize = fSize;
    GameObject.Find("textCoin").guiText.fontSize = fSize;
    GameObject.Find("textTime").guiText.text = crono.ToString();
    num5 = 100f * coefH;
    pixelInset = GameObject.Find("GUIcoin").guiTexture.pixelInset;
    pixelInset.width = num5;
    GameObject.Find("GUIcoin").guiTexture.pixelInset = pixelInset;
    height = 100f * coefV;
    pixelInset2 = GameObject.Find("GUIcoin").guiTexture.pixelInset;
    pixelInset2.height = height;
    GameObject.Find("GUIcoin").guiTexture.pixelInset = pixelInset2;
    num5 = 100f * coefH;
    pixelInset3 = GameObject.Find("GUIreloj").guiTexture.pixelInset;
    pixelInset3.width = num5;
    GameObject.Find("GUIreloj").guiTexture.pixelInset = pixelInset3;
    height = 100f * coefV;
    pixelInset = GameObject.Find("GUIreloj").guiTexture.pixelInset;
    pixelInset.height = height;
    GameObject.Find("GUIreloj").guiTexture.pixelInset = pixelInset;
    // The explosion particles stay off until a bomb trigger turns them on.
    GameObject.Find("explosion").particleEmitter.emit = false;
    explotando = false;
    tiempoExplosion = 0f;
    timeStars = 0f;
    texturasCoche();
  }
  public virtual void texturasCoche() {
    // Keeps one body model by d.coche and destroys the others. Values 1 and 2 keep carroceria1 and
    // give every MeshRenderer under it texturaF1 or texturaF2; 3 keeps carroceria2 and 4 keeps
    // carroceria3. Any other value keeps all three.
    int num = d.coche;
    int num2;
    int num3;
    Component[] componentsInChildren;
    if (num == 1) {
      UnityEngine.Object.Destroy(carroceria2);
      UnityEngine.Object.Destroy(carroceria3);
      componentsInChildren = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
      num2 = 0;
      Component[] array = componentsInChildren;
      // Renderer.material gives each renderer its own material instance, so the shared material
      // asset is left unchanged.
      for (num3 = ((Array)array).Length; num2 < num3; num2++) {
        ((Renderer)array[num2]).material.mainTexture = texturaF1;
      }
    }
    if (num == 2) {
      UnityEngine.Object.Destroy(carroceria2);
      UnityEngine.Object.Destroy(carroceria3);
      componentsInChildren = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
      num2 = 0;
      Component[] array = componentsInChildren;
      for (num3 = ((Array)array).Length; num2 < num3; num2++) {
        ((Renderer)array[num2]).material.mainTexture = texturaF2;
      }
    }
    if (num == 3) {
      UnityEngine.Object.Destroy(carroceria1);
      UnityEngine.Object.Destroy(carroceria3);
    }
    if (num == 4) {
      UnityEngine.Object.Destroy(carroceria1);
      UnityEngine.Object.Destroy(carroceria2);
    }
  }
  public virtual void OnGUI() {
    // Slide-in step of the intro panel; OnGUI can run several times per frame, so the speed is per
    // GUI event. From 1.5, the panel needs about 40 steps of 0.025 to reach 0.52. There the three
    // texts appear and d.juego becomes 2, which lets physics settle the car without driving.
    if (d.baseMensajes == 0 && pantalla > 0) {
      posMensajes -= 0.025f;
      float num = posMensajes;
      Vector3 position = GameObject.Find("baseMensajes").transform.position;
      position.x = num;
      GameObject.Find("baseMensajes").transform.position = position;
      if (!(posMensajes > 0.52f)) {
        GameObject.Find("mensaje1").guiText.enabled = true;
        GameObject.Find("mensaje2").guiText.enabled = true;
        GameObject.Find("mensaje3").guiText.enabled = true;
        d.baseMensajes = 1;
        d.juego = 2;
      }
    }
    // Slide-out once d.baseMensajes is 2. After about 23 steps of 0.05 the panel passes -0.6; it
    // is then hidden, the countdown starts from the current time and the touch controls appear,
    // with d.juego set to 1.
    if (d.baseMensajes == 2) {
      GameObject.Find("mensaje1").guiText.enabled = false;
      GameObject.Find("mensaje2").guiText.enabled = false;
      GameObject.Find("mensaje3").guiText.enabled = false;
      posMensajes -= 0.05f;
      float num = posMensajes;
      Vector3 position = GameObject.Find("baseMensajes").transform.position;
      position.x = num;
      GameObject.Find("baseMensajes").transform.position = position;
      if (!(posMensajes > -0.6f)) {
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
    // After a win (stages 10 and 11), resultadosFinales ticks every 0.3 s of accumulated frame
    // time, turning surplus coins and remaining seconds into score.
    if (d.baseMensajes > 9) {
      monedasTiempo += Time.deltaTime;
      if (!(monedasTiempo <= 0.3f)) {
        resultadosFinales();
        monedasTiempo = 0f;
      }
    }
    // resultadosFinales sets stage 12 after saving; salida then loads the "publicidad" scene after
    // 2.5 s.
    if (d.baseMensajes == 12) {
      StartCoroutine_Auto(salida());
    }
    // Speed needle: a 200x200 texture centred horizontally at the top, rotated about its centre by
    // five degrees per unit/s and capped at 180. At 20 units/s it turns 100 degrees; at 36 or more
    // it makes the full half-turn.
    float num2 = (float)Screen.width * 0.5f - 100f * coefH;
    float num3 = 0f;
    float num4 = Mathf.Abs(miVelocidadRelativa * 5f);
    if (!(num4 <= 180f)) {
      num4 = 180f;
    }
    GUIUtility.RotateAroundPivot(num4, new Vector2(num2 + 100f * coefH, num3 + 100f * coefV));
    GUI.DrawTexture(new Rect(num2, num3, 200f * coefH, 200f * coefV), puntero);
  }
  public virtual void FixedUpdate() {
    // Runs every physics step. Timers here add Time.deltaTime, which inside FixedUpdate equals the
    // fixed step, so they follow scaled game time and slow down during slow motion.
    empujando += Time.deltaTime;
    // Bomb spin: anguloRot is in radians (0.3 to 0.6) and is converted to degrees, so the car yaws
    // about 17 to 34 degrees per step for 0.5 s.
    if (explotando) {
      tiempoExplosion += Time.deltaTime;
      Vector3 vector = new Vector3(0f, 1f, 0f) * (anguloRot * 57.29578f) * (float)flipRot;
      transform.Rotate(vector);
      if (!(tiempoExplosion <= 0.5f)) {
        GameObject.Find("explosion").particleEmitter.emit = false;
        explotando = false;
      }
    }
    // Intro: the overlay alpha falls by 0.02 per step, about 25 steps from 0.5. The overlay is
    // then hidden, and stage 1 raises the volume.
    if (pantalla < 2) {
      if (pantalla == 0) {
        if (!(transpa <= 0f)) {
          transpa -= 0.02f;
          float num = transpa;
          Color color = GameObject.Find("fondoNegro").guiTexture.color;
          color.a = num;
          GameObject.Find("fondoNegro").guiTexture.color = color;
        } else {
          transpa = 0f;
          GameObject.Find("fondoNegro").guiTexture.enabled = false;
          pantalla = 1;
          cronoAnterior = Time.time;
        }
      }
      if (pantalla == 1) {
        if (!(AudioListener.volume >= 1f)) {
          AudioListener.volume += 0.05f;
        } else {
          pantalla = 2;
          AudioListener.volume = 1f;
        }
      }
    }
    // End of run (d.baseMensajes 8, not in slow motion): the volume drops by 0.01 per step, about
    // 100 steps from full, while the pedal buttons slide off the sides and the menu buttons hide.
    // At zero volume the stage moves to 9 and the level's ending is chosen; levels other than 15
    // and 28 get none here.
    if (d.baseMensajes == 8 && !controlCLenta) {
      if (!(AudioListener.volume <= 0f)) {
        AudioListener.volume -= 0.01f;
        float x = GameObject.Find("GUIacelerador").transform.position.x + 0.01f;
        Vector3 position = GameObject.Find("GUIacelerador").transform.position;
        position.x = x;
        GameObject.Find("GUIacelerador").transform.position = position;
        float x2 = GameObject.Find("GUIfreno").transform.position.x - 0.01f;
        Vector3 position2 = GameObject.Find("GUIfreno").transform.position;
        position2.x = x2;
        GameObject.Find("GUIfreno").transform.position = position2;
        GameObject.Find("luzFrenos1a").renderer.enabled = true;
        GameObject.Find("GUImenu").guiTexture.enabled = false;
        GameObject.Find("GUIreset").guiTexture.enabled = false;
        GameObject.Find("GUIcamara").guiTexture.enabled = false;
      } else {
        d.baseMensajes = 9;
        pantalla = 2;
        AudioListener.volume = 0f;
        GameObject.Find("luzFrenos1a").renderer.enabled = false;
        sound.Skid(false, 0f);
        int nivel;
        if ((nivel = d.nivel) == 15) {
          finalizaNivel15();
        } else if (nivel == 28) {
          finalizaNivel28();
        }
      }
    }
    // Slow motion lasts 0.4 s of scaled time, which at a timeScale of 0.2 is 2 real seconds; then
    // the controls return and the fixed step goes back to 0.03 s.
    if (controlCLenta) {
      camaraLenta += Time.deltaTime;
      if (!(camaraLenta <= 0.4f)) {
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
    // Countdown: one tick per second measured on Time.time, so it follows timeScale. Each tick
    // below 6 beeps, with the long beep at 0.
    if (cronoFunciona) {
      timeStars += Time.deltaTime;
      if (!(Time.time <= cronoAnterior + 1f)) {
        crono--;
        GameObject.Find("textTime").guiText.text = crono.ToString();
        cronoAnterior = Time.time;
        if (!(crono >= 6)) {
          if (crono == 0) {
            audio.PlayOneShot(biplong);
          } else {
            audio.PlayOneShot(bip);
          }
        }
      }
    }
    // Flames lit by activaTurbos go out 2.2 s later, but only when d.turbo is above 1.
    if (!(d.turbo <= 1f) && turboActivo) {
      tiempoTurbos += Time.deltaTime;
      if (!(tiempoTurbos <= 2.2f)) {
        desactivaTurbos();
      }
    }
    velAnterior = relativeVelocity.z;
    // d.juego 2 (intro): the car is not driven, but drag and the wheel visuals keep running.
    if (d.juego == 2) {
      relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
      miVelocidadRelativa = relativeVelocity.z;
      UpdateDrag();
      ActualizaModeloRuedas();
    }
    // d.juego 1 (driving): grounding is checked first so AplicaEmpuje only pushes while a wheel
    // touches the ground. CalculateEnginePower must run before the push to set currentEnginePower.
    if (d.juego == 1) {
      relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
      miVelocidadRelativa = relativeVelocity.z;
      DeterminaConduccionGiro();
      UpdateDrag();
      CalculateEnginePower();
      if (puedoConducir) {
        AplicaEmpuje();
      }
      // Oil effect: after 3 s the rear wheels get their sideways stiffness back at 40000, up from
      // the 400 set by the oil trigger.
      if (derrapaje) {
        tiempoDerrapaje += Time.deltaTime;
        if (!(tiempoDerrapaje <= 3f)) {
          derrapaje = false;
          tiempoDerrapaje = 0f;
          int num = 40000;
          WheelFrictionCurve wheelFrictionCurve = ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
          wheelFrictionCurve.stiffness = num;
          ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = wheelFrictionCurve;
          num = 40000;
          WheelFrictionCurve wheelFrictionCurve2 = ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
          wheelFrictionCurve2.stiffness = num;
          ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = wheelFrictionCurve2;
        }
      }
    }
    // d.juego 0 (finished): the pedal is forced to -1, and AplicaEmpuje brakes only while the car
    // still rolls forward, so it stops without reversing. relativeVelocity here is from the
    // previous step, since it is refreshed after the push.
    if (d.juego == 0) {
      d.posAcelerador = -1;
      if (!(relativeVelocity.z <= 0f)) {
        AplicaEmpuje();
      }
      relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
      miVelocidadRelativa = relativeVelocity.z;
      UpdateDrag();
    }
    // Crash check: a drop in forward speed above 7.5 in one step, e.g. 25 to 15, triggers slow
    // motion, unless a ramp impulse was applied in the last 0.5 s.
    if (d.juego == 1 && !controlCLenta) {
      VerificaVolcado();
      float num = 0f;
      num = rmiVelocidadRelativa - miVelocidadRelativa;
      if (!(num <= 7.5f) && !(empujando <= 0.5f)) {
        disparaCamaraLenta();
      }
    }
    // Runs in every d.juego state, so the wheels keep turning and skidmarks keep drawing after the
    // run ends.
    ActualizaModeloRuedas();
    // rmiVelocidadRelativa is updated after the crash check, so that check always sees the
    // previous step's speed. When crono drops below 1 the run ends as a time-out: stage 8 starts
    // the fade, and finTiempo selects the time-out ending.
    if (d.juego == 1) {
      rmiVelocidadRelativa = miVelocidadRelativa;
      if (!(crono >= 1)) {
        cronoFunciona = false;
        d.juego = 0;
        crono = 0;
        d.baseMensajes = 8;
        finTiempo = true;
      }
    }
    // Falling below y = -30 stops the skid sound and reloads the scene with d.estoyJugando set.
    if (!(transform.position.y >= -30f)) {
      d.estoyJugando = true;
      sound.Skid(false, 0f);
      Application.LoadLevel("escena22");
    }
  }
  public virtual void disparaCamaraLenta() {
    // Hides the touch controls, plays the crash clip and slows time to 0.2, with a matching fixed
    // step of 0.006 s so physics stays smooth. FixedUpdate restores both after 0.4 s of scaled
    // time.
    GameObject.Find("GUIacelerador").guiTexture.enabled = false;
    GameObject.Find("GUIfreno").guiTexture.enabled = false;
    GameObject.Find("GUIreset").guiTexture.enabled = false;
    GameObject.Find("GUIcamara").guiTexture.enabled = false;
    GameObject.Find("GUImenu").guiTexture.enabled = false;
    sound.Skid(false, 0f);
    audio.PlayOneShot(explosion);
    Time.timeScale = 0.2f;
    Time.fixedDeltaTime = 0.03f * Time.timeScale;
    camaraLenta = 0f;
    controlCLenta = true;
    GameObject.Find("mascaraMenuCL").guiTexture.enabled = true;
  }
  public virtual void OnTriggerEnter(Collider disparador) {
    // Dispatches on the name or tag of the trigger entered. The checks are independent ifs, so
    // each trigger is tested against every case.
    string name = null;
    string tag = null;
    name = disparador.gameObject.name;
    tag = disparador.gameObject.tag;
    // Finish line: the trigger is destroyed so it fires once, the clock stops, and stage 8 starts
    // the fade and the ending.
    if (name == "triggerLlegada") {
      UnityEngine.Object.Destroy(GameObject.Find("triggerLlegada"));
      audio.PlayOneShot(espectadores);
      cronoFunciona = false;
      d.juego = 0;
      d.baseMensajes = 8;
    }
    // Time bonuses add 50 or 40 seconds and are destroyed so each counts once.
    if (name == "triggerMasTiempo1") {
      crono += 50;
      UnityEngine.Object.Destroy(disparador.gameObject);
      audio.PlayOneShot(fxMasTiempo);
    }
    if (name == "triggerMasTiempo2") {
      crono += 40;
      UnityEngine.Object.Destroy(disparador.gameObject);
      audio.PlayOneShot(fxMasTiempo);
    }
    // Random.Range with int arguments returns 0 or 1, so the clip plays half the time.
    if (name == "way01" && Mathf.FloorToInt(UnityEngine.Random.Range(0, 2)) == 1) {
      audio.PlayOneShot(fxInicio);
    }
    // Resets the pitch when more than 0.8 s passed since the last coin, before the coin branch
    // raises it. Three coins, each within 0.8 s of the one before, play at 1, 1.012 and 1.024.
    if (!(timeStars <= 0.8f)) {
      audio.pitch = 1f;
    }
    if (tag == "moneda") {
      UnityEngine.Object.Instantiate(estrellitas, disparador.gameObject.transform.position, Quaternion.identity);
      UnityEngine.Object.Destroy(disparador.gameObject);
      if (!(timeStars <= 0.8f)) {
        timeStars = 0f;
      } else {
        audio.pitch += 0.012f;
        timeStars = 0f;
      }
      audio.PlayOneShot(sonidoMoneda);
      // The coin text shows the count against aAlcanzar, e.g. "12/25".
      monedasContador++;
      GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(monedasContador.ToString(), aAlcanzar);
    }
    // Ramps push the car forward with an impulse, a velocity change of 50000 divided by the mass
    // (30000 for rampa3). They reset empujando so the landing does not trigger slow motion. The
    // clip set depends on whether d.turbo reaches 1.1.
    if (name == "rampa1") {
      rigidbody.AddForce(transform.forward * 50000f, ForceMode.Impulse);
      empujando = 0f;
      if (!(d.turbo >= 1.1f)) {
        audio.PlayOneShot(fxYupi);
      } else {
        audio.PlayOneShot(fxYupiTurbo);
      }
      activaTurbos();
    }
    int num = 0;
    if (name == "rampa2") {
      rigidbody.AddForce(transform.forward * 50000f, ForceMode.Impulse);
      empujando = 0f;
      num = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
      if (num == 1) {
        if (!(d.turbo >= 1.1f)) {
          audio.PlayOneShot(fxOuLargo);
        } else {
          audio.PlayOneShot(fxOuLargoTurbo);
        }
      } else if (!(d.turbo >= 1.1f)) {
        audio.PlayOneShot(fxNana);
      } else {
        audio.PlayOneShot(fxNanaTurbo);
      }
      activaTurbos();
    }
    if (name == "rampa3") {
      rigidbody.AddForce(transform.forward * 30000f, ForceMode.Impulse);
      empujando = 0f;
      num = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
      if (num == 1) {
        if (!(d.turbo >= 1.1f)) {
          audio.PlayOneShot(fxOuLargo);
        } else {
          audio.PlayOneShot(fxOuLargoTurbo);
        }
      } else if (!(d.turbo >= 1.1f)) {
        audio.PlayOneShot(fxNana);
      } else {
        audio.PlayOneShot(fxNanaTurbo);
      }
      activaTurbos();
    }
    // Bomb: the first hit hides one heart and spins the car for 0.5 s. The second hit also ends
    // the run with stage 8 and hides the other heart.
    if (tag == "bomba") {
      explosiones++;
      explotando = true;
      flipRot *= -1;
      GameObject.Find("corazon1").guiTexture.enabled = false;
      tiempoExplosion = 0f;
      anguloRot = UnityEngine.Random.Range(0.3f, 0.6f);
      audio.PlayOneShot(explosionSound);
      GameObject.Find("explosion").particleEmitter.emit = true;
      UnityEngine.Object.Destroy(disparador.gameObject);
      if (explosiones > 1) {
        d.juego = 0;
        d.baseMensajes = 8;
        GameObject.Find("corazon2").guiTexture.enabled = false;
      }
    }
    // Oil cuts the rear wheels' sideways stiffness to 400 so the back end slides; FixedUpdate
    // restores it after 3 s.
    if (tag == "aceite") {
      derrapaje = true;
      audio.PlayOneShot(fxAceite);
      num = 400;
      WheelFrictionCurve wheelFrictionCurve = ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
      wheelFrictionCurve.stiffness = num;
      ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = wheelFrictionCurve;
      num = 400;
      WheelFrictionCurve wheelFrictionCurve2 = ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
      wheelFrictionCurve2.stiffness = num;
      ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = wheelFrictionCurve2;
    }
    // way45 raises the power factor to a fixed 3.8 and lets the car stay rolled over for 5 s.
    // way51 and way52 return both to the level values, with power again 1.6 times d.turbo.
    // multiplicador picks up the new factor on the next ActualizaModeloRuedas call.
    if (name == "way45") {
      tiempoVolcado = 5f;
      normalMulti = 3.8f;
      if (!(d.turbo >= 1.1f)) {
        audio.PlayOneShot(fxSubidon);
      } else {
        audio.PlayOneShot(fxSubidonTurbo);
      }
      activaTurbos();
    }
    if (name == "way51" || name == "way52") {
      tiempoVolcado = 1.5f;
      normalMulti = 1.6f * d.turbo;
    }
    // A trigger below the track reloads the scene, as the fall check in FixedUpdate does.
    if (name == "triggerInferior") {
      d.estoyJugando = true;
      sound.Skid(false, 0f);
      Application.LoadLevel("escena22");
    }
  }
  public virtual void activaTurbos() {
    // Shows flames by d.turbo: 1.1 lights the single flame, 1.2 the four double ones, and 1.3 to
    // 1.5 all five. tiempoTurbos restarts, so each new boost gets a full 2.2 s.
    turboActivo = true;
    float num;
    if ((num = d.turbo) == 1.1f) {
      GameObject.Find("llamaSencilla").renderer.enabled = true;
    } else if (num == 1.2f) {
      GameObject.Find("llamaDoble1").renderer.enabled = true;
      GameObject.Find("llamaDoble2").renderer.enabled = true;
      GameObject.Find("llamaDoble3").renderer.enabled = true;
      GameObject.Find("llamaDoble4").renderer.enabled = true;
    } else if (num == 1.3f) {
      GameObject.Find("llamaSencilla").renderer.enabled = true;
      GameObject.Find("llamaDoble1").renderer.enabled = true;
      GameObject.Find("llamaDoble2").renderer.enabled = true;
      GameObject.Find("llamaDoble3").renderer.enabled = true;
      GameObject.Find("llamaDoble4").renderer.enabled = true;
    } else if (num == 1.4f) {
      GameObject.Find("llamaSencilla").renderer.enabled = true;
      GameObject.Find("llamaDoble1").renderer.enabled = true;
      GameObject.Find("llamaDoble2").renderer.enabled = true;
      GameObject.Find("llamaDoble3").renderer.enabled = true;
      GameObject.Find("llamaDoble4").renderer.enabled = true;
    } else if (num == 1.5f) {
      GameObject.Find("llamaSencilla").renderer.enabled = true;
      GameObject.Find("llamaDoble1").renderer.enabled = true;
      GameObject.Find("llamaDoble2").renderer.enabled = true;
      GameObject.Find("llamaDoble3").renderer.enabled = true;
      GameObject.Find("llamaDoble4").renderer.enabled = true;
    }
    tiempoTurbos = 0f;
  }
  public virtual void desactivaTurbos() {
    // Hides the same flames that activaTurbos showed for the current d.turbo.
    turboActivo = false;
    float num;
    if ((num = d.turbo) == 1.1f) {
      GameObject.Find("llamaSencilla").renderer.enabled = false;
    } else if (num == 1.2f) {
      GameObject.Find("llamaDoble1").renderer.enabled = false;
      GameObject.Find("llamaDoble2").renderer.enabled = false;
      GameObject.Find("llamaDoble3").renderer.enabled = false;
      GameObject.Find("llamaDoble4").renderer.enabled = false;
    } else if (num == 1.3f) {
      GameObject.Find("llamaSencilla").renderer.enabled = false;
      GameObject.Find("llamaDoble1").renderer.enabled = false;
      GameObject.Find("llamaDoble2").renderer.enabled = false;
      GameObject.Find("llamaDoble3").renderer.enabled = false;
      GameObject.Find("llamaDoble4").renderer.enabled = false;
    } else if (num == 1.4f) {
      GameObject.Find("llamaSencilla").renderer.enabled = false;
      GameObject.Find("llamaDoble1").renderer.enabled = false;
      GameObject.Find("llamaDoble2").renderer.enabled = false;
      GameObject.Find("llamaDoble3").renderer.enabled = false;
      GameObject.Find("llamaDoble4").renderer.enabled = false;
    } else if (num == 1.5f) {
      GameObject.Find("llamaSencilla").renderer.enabled = false;
      GameObject.Find("llamaDoble1").renderer.enabled = false;
      GameObject.Find("llamaDoble2").renderer.enabled = false;
      GameObject.Find("llamaDoble3").renderer.enabled = false;
      GameObject.Find("llamaDoble4").renderer.enabled = false;
    }
  }
  public virtual void actualizaCadena(int n) {
    // d.nivelesHechos and d.nivelesVisibles are strings of '0' and '1' characters, one per level,
    // at least 30 long. Level n is marked done, then the flags at indices 1 to 29 of each string
    // are summed.
    string text = null;
    int num = 0;
    int num2 = 0;
    int num3 = 0;
    text = d.nivelesHechos;
    text = text.Remove(n, 1);
    text = text.Insert(n, "1");
    d.nivelesHechos = text;
    for (int i = 1; i < 30; i++) {
      num2 += UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesHechos.Substring(i, 1));
      num3 += UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesVisibles.Substring(i, 1));
    }
    // If fewer than two visible levels are still undone, the first '0' in d.nivelesVisibles
    // becomes '1'. With 17 visible and 16 done the difference is 1, so the next level is unlocked.
    num = num3 - num2;
    if (num < 2) {
      int num4 = 0;
      while (num4 < 30 && !(d.nivelesVisibles.Substring(num4, 1) == "0")) {
        num4++;
      }
      text = d.nivelesVisibles;
      text = text.Remove(num4, 1);
      text = text.Insert(num4, "1");
      d.nivelesVisibles = text;
    }
  }
  /// <summary>
  /// Level 15 (trial, no rivals, no hearts) is won with the 25 coins of defineNivel before the
  /// clock runs out. The three cases are exclusive, so exactly one ending runs.
  /// </summary>
  public virtual void finalizaNivel15() {
    if (!(monedasContador < monedasNivel) && !finTiempo) {
      d.nivel = 16;
      actualizaCadena(15);
      // Progress and camera are saved at once, so a win survives leaving the scene straight away.
      PlayerPrefs.SetInt("camara", d.camara);
      PlayerPrefs.SetString("hechos", d.nivelesHechos);
      PlayerPrefs.SetString("visibles", d.nivelesVisibles);
      PlayerPrefs.Save();
      finalizaBien();
    }
    // A time-out saves only the camera choice, so no level progress is recorded.
    if (finTiempo) {
      PlayerPrefs.SetInt("camara", d.camara);
      PlayerPrefs.Save();
      finalizaMalTiempo();
    }
    if (monedasContador < monedasNivel && !finTiempo) {
      PlayerPrefs.SetInt("camara", d.camara);
      PlayerPrefs.Save();
      finalizaMal();
    }
  }
  /// <summary>
  /// Level 28 (two rivals, two hearts) is won by crossing the line before the rivals with the 40
  /// coins of defineNivel. A rival that arrived first or a second bomb loses whatever the coins;
  /// the clock running out shows the time-out loss.
  /// </summary>
  public virtual void finalizaNivel28() {
    if (finTiempo) {
      PlayerPrefs.SetInt("camara", d.camara);
      PlayerPrefs.Save();
      finalizaMalTiempo();
    } else if (d.rivalLlego || explosiones > 1 || monedasContador < monedasNivel) {
      PlayerPrefs.SetInt("camara", d.camara);
      PlayerPrefs.Save();
      finalizaMal();
    } else {
      d.nivel = 29;
      actualizaCadena(28);
      PlayerPrefs.SetInt("camara", d.camara);
      PlayerPrefs.SetString("hechos", d.nivelesHechos);
      PlayerPrefs.SetString("visibles", d.nivelesVisibles);
      PlayerPrefs.Save();
      finalizaBien();
    }
  }
  public virtual void finalizaBien() {
    // Win panel: texturaFinalB at viewport (0.5, 0.58) with texto04 and texto05. The level's
    // required coins go straight into d.monedasAcumulado, and textResumen2 shows the surplus for
    // resultadosFinales to convert.
    GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalB;
    float x = 0.5f;
    Vector3 position = GameObject.Find("baseMensajes").transform.position;
    position.x = x;
    GameObject.Find("baseMensajes").transform.position = position;
    float y = 0.58f;
    Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
    position2.y = y;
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
    d.monedasAcumulado += monedasNivel;
    int num = monedasContador - monedasNivel;
    GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
    GameObject.Find("textResumen2").guiText.text = num.ToString();
    ActualizaModeloRuedas();
    relativeVelocity = new Vector3(0f, 0f, 0f);
    // Stage 10 makes OnGUI call resultadosFinales every 0.3 s; the accumulated coins are saved
    // only when that tally finishes.
    d.baseMensajes = 10;
    AudioListener.volume = 1f;
    int num2 = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
    if (num2 == 1) {
      audio.PlayOneShot(finalbien);
    } else {
      audio.PlayOneShot(finalbien);
    }
  }
  public virtual void finalizaMal() {
    // Loss: one of two clips at random, the loss panel with texto06 and texto07, and every
    // collected coin added to the total and saved at once. salida leaves after 2.5 s;
    // d.baseMensajes stays at 9, so no tally runs.
    AudioListener.volume = 1f;
    int num = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
    if (num == 1) {
      audio.PlayOneShot(finalmal);
    } else {
      audio.PlayOneShot(finalmal2);
    }
    GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
    float x = 0.5f;
    Vector3 position = GameObject.Find("baseMensajes").transform.position;
    position.x = x;
    GameObject.Find("baseMensajes").transform.position = position;
    float y = 0.58f;
    Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
    position2.y = y;
    GameObject.Find("baseMensajes").transform.position = position2;
    GameObject.Find("baseMensajes").guiTexture.enabled = true;
    GameObject.Find("mensaje1").guiText.text = d.texto06;
    GameObject.Find("mensaje1").guiText.enabled = true;
    GameObject.Find("mensaje2").guiText.text = " ";
    GameObject.Find("mensaje2").guiText.enabled = false;
    GameObject.Find("mensaje3").guiText.text = d.texto07;
    GameObject.Find("mensaje3").guiText.enabled = true;
    d.monedasAcumulado += monedasContador;
    GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
    GameObject.Find("textResumen1").guiText.enabled = true;
    PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
    PlayerPrefs.Save();
    ActualizaModeloRuedas();
    relativeVelocity = new Vector3(0f, 0f, 0f);
    StartCoroutine_Auto(salida());
  }
  public virtual void finalizaMalTiempo() {
    // Same as finalizaMal, but also shows texto08 on the middle line.
    AudioListener.volume = 1f;
    int num = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
    if (num == 1) {
      audio.PlayOneShot(finalmal);
    } else {
      audio.PlayOneShot(finalmal2);
    }
    GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
    float x = 0.5f;
    Vector3 position = GameObject.Find("baseMensajes").transform.position;
    position.x = x;
    GameObject.Find("baseMensajes").transform.position = position;
    float y = 0.58f;
    Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
    position2.y = y;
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
    relativeVelocity = new Vector3(0f, 0f, 0f);
    StartCoroutine_Auto(salida());
  }
  public virtual void resultadosFinales() {
    // Stage 10: each tick removes one surplus coin (two on level 20), clamps the shown surplus at
    // 0, and adds 2 to the total. With 28 coins on level 15 the surplus goes 3, 2, 1, 0 over three
    // ticks for 6 coins, then stage 11 starts in the same call.
    if (d.baseMensajes == 10) {
      int num = monedasContador - monedasNivel;
      if (num > 0) {
        monedasContador--;
        if (d.nivel == 20) {
          monedasContador--;
        }
        num = monedasContador - monedasNivel;
        if (num < 0) {
          num = 0;
        }
        d.monedasAcumulado += 2;
        audio.PlayOneShot(sonidoMoneda);
        GameObject.Find("textResumen2").guiText.text = num.ToString();
        GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
      }
      if (num < 1) {
        d.baseMensajes = 11;
      }
    }
    // Stage 11: each tick turns one remaining second into one coin, so 12 seconds left take 12
    // ticks, about 3.6 s. When none remain, the total is saved and stage 12 lets OnGUI start
    // salida.
    if (d.baseMensajes == 11 && !(crono <= 0)) {
      crono--;
      d.monedasAcumulado++;
      audio.PlayOneShot(sonidoMoneda);
      GameObject.Find("textResumen2").guiText.text = crono.ToString();
      GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
    }
    if (d.baseMensajes == 11 && !(crono >= 1)) {
      PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
      PlayerPrefs.Save();
      d.baseMensajes = 12;
    }
  }
  public virtual IEnumerator salida() {
    // WaitForSeconds uses scaled time, so the wait stretches if timeScale is below 1.
    yield return new WaitForSeconds(2.5f);
    Application.LoadLevel("publicidad");
  }
  /// <summary>
  /// Only five values, even though numeroDeCambios is 6. The last entry (200) is the top power used
  /// in normPower; CalculateEnginePower holds SoundController22.gear within the table, so the
  /// top gears use that last entry.
  /// </summary>
  public virtual void SetupCajaCambios() {
    engineForceValues = new float[5] { 100f, 140f, 200f, 200f, 200f };
  }
  public virtual void defineNivel() {
    // Level 15: 80 s and 25 coins, no rivals or hearts, only the NIVEL18 layout, and the goal
    // moved and turned. The power factor is 1.6 times d.turbo, e.g. 1.92 at 1.2, halved to 0.96 on
    // grass. The texts stay hidden until OnGUI's panel arrives.
    if (d.nivel == 15) {
      cronoNivel = 80f;
      monedasNivel = 25;
      aAlcanzar = "/25";
      GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(monedasContador.ToString(), aAlcanzar);
      normalMulti = 1.6f * d.turbo;
      semiMulti = normalMulti / 2f;
      multiplicador = normalMulti;
      nivel18Objeto.SetActive(true);
      GameObject.Find("META").transform.position = new Vector3(65.2f, 0.03f, -214f);
      GameObject.Find("META").transform.eulerAngles = new Vector3(0f, 195f, 0f);
      GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel18;
      GameObject.Find("mensaje1").guiText.text = d.texto16;
      GameObject.Find("mensaje1").guiText.enabled = false;
      GameObject.Find("mensaje2").guiText.text = d.texto09;
      GameObject.Find("mensaje2").guiText.enabled = false;
      GameObject.Find("mensaje3").guiText.text = d.texto03;
      GameObject.Find("mensaje3").guiText.enabled = false;
      UnityEngine.Object.Destroy(GameObject.Find("Rival01"));
      UnityEngine.Object.Destroy(GameObject.Find("Rival02"));
      UnityEngine.Object.Destroy(GameObject.Find("Rival03"));
      GameObject.Find("corazon1").guiTexture.enabled = false;
      GameObject.Find("corazon2").guiTexture.enabled = false;
    }
    // Level 28: 60 s and 40 coins with NIVEL18 and NIVEL19 active, two rivals kept (Rival03
    // removed) and both hearts left as Start showed them.
    if (d.nivel == 28) {
      cronoNivel = 60f;
      monedasNivel = 40;
      aAlcanzar = "/40";
      GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(monedasContador.ToString(), aAlcanzar);
      normalMulti = 1.6f * d.turbo;
      semiMulti = normalMulti / 2f;
      multiplicador = normalMulti;
      nivel18Objeto.SetActive(true);
      nivel19Objeto.SetActive(true);
      GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel19;
      GameObject.Find("mensaje1").guiText.text = d.texto18;
      GameObject.Find("mensaje1").guiText.enabled = false;
      GameObject.Find("mensaje2").guiText.text = d.texto21;
      GameObject.Find("mensaje2").guiText.enabled = false;
      GameObject.Find("mensaje3").guiText.text = d.texto03;
      GameObject.Find("mensaje3").guiText.enabled = false;
      UnityEngine.Object.Destroy(GameObject.Find("Rival03"));
    }
  }
  public virtual float EvaluateNormPower(float normPower) {
    // Growth factor for engine power: 10 - 9n below 1 and 1.9 - 0.9n from 1, both giving 1 at n =
    // 1. With a top entry of 200, power 0 grows at 1000 per second, 100 at 100 per second and 200
    // at 10 per second.
    return (normPower >= 1f) ? (1.9f - normPower * 0.9f) : (10f - normPower * 9f);
  }
  public virtual void SetUpSkidmarks() {
    // Uses the first Skidmarks object in the scene and the particle emitter under it for tyre
    // smoke; without one it only logs, and skidmarks stays null.
    if (UnityEngine.Object.FindObjectOfType(typeof(Skidmarks))) {
      skidmarks = (Skidmarks)(object)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
      skidSmoke = (ParticleEmitter)(object)((Component)skidmarks).GetComponentInChildren(typeof(ParticleEmitter));
    } else {
      Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
    }
    skidmarkTime = new float[4];
    int num = 0;
    float[] array = skidmarkTime;
    int num2 = ((Array)array).Length;
    while (num < num2) {
      array[num] = 0f;
      num++;
    }
  }
  public virtual void AplicaEmpuje() {
    FuerzaAceleracion = 0f;
    FuerzaFrenada = 0f;
    // When the pedal sign matches the direction of travel, the engine pushes with
    // currentEnginePower; otherwise it brakes toward the pedal with the first table entry (100).
    // Mathf.Sign returns 1 for 0, so reverse from standstill brakes first. Coasting forward with
    // pedal 0 takes the engine branch with the negative coasting power: at 10 units/s that is
    // -200.
    if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador)) {
      FuerzaAceleracion = Mathf.Sign(d.posAcelerador) * currentEnginePower * rigidbody.mass * multiplicador;
    } else {
      FuerzaFrenada = Mathf.Sign(d.posAcelerador) * engineForceValues[0] * rigidbody.mass * multiplicador;
    }
    // The force is scaled by mass, so the car's mass does not change the resulting acceleration,
    // and by Time.deltaTime, so it is a per-second rate.
    rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada));
  }
  public virtual void DeterminaConduccionGiro() {
    // Any wheel on the ground allows driving; only the front wheels Rueda0 and Rueda1 allow
    // steering.
    puedoConducir = false;
    puedoGirar = false;
    WheelCollider wheelCollider = (WheelCollider)(object)Rueda0.collider;
    if (wheelCollider.isGrounded) {
      puedoGirar = true;
      puedoConducir = true;
    }
    wheelCollider = (WheelCollider)(object)Rueda1.collider;
    if (wheelCollider.isGrounded) {
      puedoGirar = true;
      puedoConducir = true;
    }
    wheelCollider = (WheelCollider)(object)Rueda2.collider;
    if (wheelCollider.isGrounded) {
      puedoConducir = true;
    }
    wheelCollider = (WheelCollider)(object)Rueda3.collider;
    if (wheelCollider.isGrounded) {
      puedoConducir = true;
    }
  }
  public virtual void CalculateEnginePower() {
    // Power falls by 100 per second off the pedal or against the direction of travel. Otherwise it
    // rises by 100 per second times EvaluateNormPower, where normPower is power divided by the top
    // entry, times two.
    if (d.posAcelerador == 0) {
      currentEnginePower -= Time.deltaTime * 100f;
    } else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador)) {
      normPower = currentEnginePower / engineForceValues[((Array)engineForceValues).Length - 1] * 2f;
      currentEnginePower += Time.deltaTime * 100f * EvaluateNormPower(normPower);
    } else {
      currentEnginePower -= Time.deltaTime * 100f;
    }
    // The gear comes from SoundController22.gear, capped at the last table index. Power is then
    // held within that gear's band: gear 0 between 0 and 100, 1 between 100 and 140, 2 between 140
    // and 200, and 3 or 4 fixed at 200.
    marchaActual = Mathf.Min(SoundController22.gear, engineForceValues.Length - 1);
    if (marchaActual == 0) {
      currentEnginePower = Mathf.Clamp(currentEnginePower, 0f, engineForceValues[0]);
    } else {
      currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
    }
    // Coasting forward replaces the clamp with engine braking of -20 times the forward speed, e.g.
    // -200 at 10 units/s.
    if (d.posAcelerador == 0 && !(relativeVelocity.z <= 0f)) {
      currentEnginePower = -20f * relativeVelocity.z;
    }
  }
  public virtual void UpdateDrag() {
    // Drag opposes each local axis with v·|v|, scaled per axis by dragMultiplier, so it grows with
    // the square of speed.
    Vector3 vector = new Vector3(0f - relativeVelocity.x * Mathf.Abs(relativeVelocity.x), 0f - relativeVelocity.y * Mathf.Abs(relativeVelocity.y), 0f - relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
    Vector3 vector2 = Vector3.Scale(dragMultiplier, vector);
    // Sideways drag also grows as total speed falls: with velocidadMaxima at 100 and a speed of 20
    // it is multiplied by 5. Below 5 units/s of sideways slip it becomes linear, -vx times
    // dragMultiplier.x.
    vector2.x *= velocidadMaxima / relativeVelocity.magnitude;
    if (!(Mathf.Abs(relativeVelocity.x) >= 5f)) {
      vector2.x = 0f - relativeVelocity.x * dragMultiplier.x;
    }
    // Converted back to world space and scaled by mass and step, so it acts as an acceleration.
    rigidbody.AddForce(transform.TransformDirection(vector2) * rigidbody.mass * Time.deltaTime);
  }
  public virtual void CambioDeMarchas() {
  }
  public virtual void VerificaVolcado() {
    // The car counts as rolled over when its local z angle is between 70 and 290 degrees, i.e.
    // tilted more than 70 either way; the timer resets as soon as it rights itself.
    if (!(transform.localEulerAngles.z <= 70f) && !(transform.localEulerAngles.z >= 290f)) {
      resetTimer += Time.deltaTime;
    } else {
      resetTimer = 0f;
    }
    // After tiempoVolcado seconds, the car is turned upright keeping its heading (LookRotation
    // uses world up), raised 1 unit and stopped, and its engine power is reset.
    if (!(resetTimer <= tiempoVolcado)) {
      transform.rotation = Quaternion.LookRotation(transform.forward);
      transform.position = transform.position + Vector3.up;
      rigidbody.velocity = Vector3.zero;
      rigidbody.angularVelocity = Vector3.zero;
      resetTimer = 0f;
      currentEnginePower = 0f;
    }
  }
  public virtual void ActualizaModeloRuedas() {
    // Steers the front colliders and animates the visible wheels, then raycasts under each wheel
    // to place its model, picks the grass power factor, and passes the rear wheels to the skidmark
    // code.
    bloqueo = false;
    float num = 0f;
    int num2 = 0;
    RaycastHit hitInfo = default(RaycastHit);
    anguloDireccion = Rueda0.transform.localEulerAngles;
    // The steering angle shrinks with speed: d.posVolante times (20 - v/100·20), times 4. At 50
    // units/s and full lock that is 10 × 4 = 40 degrees; at rest it is 80. The "cubo" object and
    // the visible front wheels turn by 1.5 times this angle.
    anguloDireccion.y = d.posVolante * ((float)anguloGiroBajaVel - miVelocidadRelativa / velocidadMaxima * (float)anguloGiroBajaVel);
    anguloDireccion.y *= 4f;
    Rueda0.transform.localEulerAngles = anguloDireccion;
    Rueda1.transform.localEulerAngles = anguloDireccion;
    GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0f, 0f - anguloDireccion.y * 1.5f);
    float y2 = anguloDireccion.y * 1.5f;
    Vector3 vector2 = GameObject.Find("WheelFL.2").transform.localEulerAngles;
    vector2.y = y2;
    GameObject.Find("WheelFL.2").transform.localEulerAngles = vector2;
    GameObject.Find("WheelFR.2").transform.localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
    Vector3 vector = new Vector3();
    // Spin per step in degrees: forward speed × 1.9 × step × 57.29578. At 10 units/s and a 0.03 s
    // step that is about 32.7 degrees.
    vector = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
    GameObject.Find("WheelFL.2").transform.Rotate(vector);
    GameObject.Find("WheelFR.2").transform.Rotate(vector);
    // Braking above 3 units/s locks the rear wheels: their models stop spinning, and bloqueo makes
    // huellas2 and huellas3 draw skid marks.
    if (!(relativeVelocity.z <= 3f) && d.posAcelerador == -1) {
      bloqueo = true;
    } else {
      GameObject.Find("WheelRL.2").transform.Rotate(vector);
      GameObject.Find("WheelRR.2").transform.Rotate(vector);
    }
    // Each ray reaches 0.05 beyond the radius. The model moves along the wheel's down axis by the
    // gap beyond 0.4, clamped to ±0.05, and by 0.05 when nothing is hit; a hit at 0.42 gives 0.02.
    float num3 = 0.05f;
    num = 0f;
    hitInfo = default(RaycastHit);
    num2 = 0;
    wheel = (WheelCollider)(object)Rueda0.GetComponent(typeof(WheelCollider));
    if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hitInfo, ruedaRadio + num3)) {
      num = hitInfo.distance - ruedaRadio;
      if (!(num <= num3)) {
        num = num3;
      }
      if (!(num >= 0f - num3)) {
        num = 0f - num3;
      }
      if (((Component)hitInfo.transform).gameObject.name == "cesped") {
        num2++;
      }
    } else {
      num = num3;
    }
    GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * num;
    wheel = (WheelCollider)(object)Rueda1.GetComponent(typeof(WheelCollider));
    if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hitInfo, ruedaRadio + num3)) {
      num = hitInfo.distance - ruedaRadio;
      if (!(num <= num3)) {
        num = num3;
      }
      if (!(num >= 0f - num3)) {
        num = 0f - num3;
      }
      if (((Component)hitInfo.transform).gameObject.name == "cesped") {
        num2++;
      }
    } else {
      num = num3;
    }
    GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + -wheel.transform.up * num;
    // Both front wheels must be on "cesped" to halve the power factor; one wheel on grass is not
    // enough.
    if (num2 == 2) {
      multiplicador = semiMulti;
    } else {
      multiplicador = normalMulti;
    }
    wheel = (WheelCollider)(object)Rueda2.GetComponent(typeof(WheelCollider));
    if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hitInfo, ruedaRadio + num3)) {
      num = hitInfo.distance - ruedaRadio;
      if (!(num <= num3)) {
        num = num3;
      }
      if (!(num >= 0f - num3)) {
        num = 0f - num3;
      }
      // contactoSuelo, wheelVelo and groundSpeed are shared fields, set here just before huellas2
      // and again before huellas3. Those methods read the fields instead of the hit argument, so
      // each call must follow its own assignments.
      wheelVelo = rigidbody.GetPointVelocity(hitInfo.point);
      groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
      contactoSuelo = hitInfo.point;
      huellas2(hitInfo);
    } else {
      // A rear wheel off the ground ends its skid chain and stops the skid sound.
      if (lastSkidmark2 != -1) {
        lastSkidmark2 = -1;
        sound.Skid(false, 0f);
      }
      num = num3;
    }
    GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * num;
    wheel = (WheelCollider)(object)Rueda3.GetComponent(typeof(WheelCollider));
    if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hitInfo, ruedaRadio + num3)) {
      num = hitInfo.distance - ruedaRadio;
      if (!(num <= num3)) {
        num = num3;
      }
      if (!(num >= 0f - num3)) {
        num = 0f - num3;
      }
      wheelVelo = rigidbody.GetPointVelocity(hitInfo.point);
      groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
      contactoSuelo = hitInfo.point;
      huellas3(hitInfo);
    } else {
      if (lastSkidmark3 != -1) {
        lastSkidmark3 = -1;
        sound.Skid(false, 0f);
      }
      num = num3;
    }
    GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * num;
  }
  public virtual void huellas2(RaycastHit hit) {
    // Updates at most every 0.03 s per wheel, except that a wheel with no active chain updates
    // every step; between updates, skidmarkTime[2] accumulates.
    if (skidmarkTime[2] >= 0.03f || lastSkidmark2 == -1) {
      float num = ((!(skidmarkTime[2] == 0f)) ? skidmarkTime[2] : Time.deltaTime);
      skidmarkTime[2] = 0f;
      // Slip is the sideways speed of the contact point in the wheel model's frame. Wheelspin
      // (pedal 1 below 2 units/s) and locked wheels force a slip of 0.4, and wheelspin also spins
      // the model 50 degrees.
      velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
      if (d.posAcelerador == 1 && !(relativeVelocity.z >= 2f)) {
        velocidadDerrapeLateral = 0.4f;
        GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50f);
      }
      if (bloqueo) {
        velocidadDerrapeLateral = 0.4f;
      }
      // Above a slip of 0.15 the wheel smokes, leaves a mark, and plays the skid sound at slip ×
      // 0.3 clamped to 1, e.g. 0.6 at a slip of 2.
      if (!(velocidadDerrapeLateral <= 0.15f)) {
        Vector3 vector = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
        if (lastSkidmark2 != -1) {
          // Smoke is spread from the last emission to now at a random rate. With rate 10, last
          // emission at 1.23 s and now 1.51 s, ceil(15.1) - ceil(12.3) = 3, so four particles are
          // emitted at the points for 13 to 16; InverseLerp clamps the last to the current
          // contact.
          float num2 = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
          float num3 = lastEmitTime2 * num2;
          float num4 = Time.time * num2;
          int num5 = Mathf.CeilToInt(num4) - Mathf.CeilToInt(num3);
          int num6 = Mathf.CeilToInt(num3);
          for (int i = 0; i <= num5; i++) {
            float t = Mathf.InverseLerp(num3, num4, num6 + i);
            // Each particle is jittered by up to 0.1 on each axis, drifts with the emitter
            // velocity plus 5% of the wheel velocity, and has its size scaled by slip × 0.1
            // clamped to 0.5–1.
            skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, t) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
          }
        } else {
          skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
        lastEmitPosition2 = contactoSuelo;
        lastEmitTime2 = Time.time;
        // AddSkidMark continues the chain given by lastSkidmark2 and returns the new index, so
        // consecutive marks join into one trail; this mark is raised 0.1 above the contact point.
        lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0f, 0.1f, 0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
        sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
      } else {
        // Below the threshold the chain is cut, so the next skid starts a separate trail.
        lastSkidmark2 = -1;
        sound.Skid(false, 0f);
      }
    } else {
      skidmarkTime[2] = skidmarkTime[2] + Time.deltaTime;
    }
  }
  public virtual void huellas3(RaycastHit hit) {
    // Same as huellas2 for the right rear wheel, with its own timer, chain, emission state and
    // WheelRR.2 model; its mark is raised only 0.01.
    if (skidmarkTime[3] >= 0.03f || lastSkidmark3 == -1) {
      float num = ((!(skidmarkTime[3] == 0f)) ? skidmarkTime[3] : Time.deltaTime);
      skidmarkTime[3] = 0f;
      velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
      if (d.posAcelerador == 1 && !(relativeVelocity.z >= 2f)) {
        velocidadDerrapeLateral = 0.4f;
        GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50f);
      }
      if (bloqueo) {
        velocidadDerrapeLateral = 0.4f;
      }
      if (!(velocidadDerrapeLateral <= 0.15f)) {
        Vector3 vector = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
        if (lastSkidmark3 != -1) {
          float num2 = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
          float num3 = lastEmitTime3 * num2;
          float num4 = Time.time * num2;
          int num5 = Mathf.CeilToInt(num4) - Mathf.CeilToInt(num3);
          int num6 = Mathf.CeilToInt(num3);
          for (int i = 0; i <= num5; i++) {
            float t = Mathf.InverseLerp(num3, num4, num6 + i);
            skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, t) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
          }
        } else {
          skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
        lastEmitPosition3 = contactoSuelo;
        lastEmitTime3 = Time.time;
        lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0f, 0.01f, 0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
        sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
      } else {
        lastSkidmark3 = -1;
        sound.Skid(false, 0f);
      }
    } else {
      skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime;
    }
  }
  public virtual void Main() {
    // Caches the SoundController22 on this object; sound must be set before the first skid update
    // or end-of-run step, since both call sound.Skid.
    sound = (SoundController22)(object)((Component)transform).GetComponent(typeof(SoundController22));
  }
}
