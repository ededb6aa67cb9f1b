/*
 * Runs the player's car in a timed lap race and the screens around it. Start scales the HUD to the
 * screen, applies the per-level settings and keeps one car body. FixedUpdate then drives a
 * fade-in, a one-second countdown clock and the phase in d.juego, which picks the physics steps
 * run each step. Engine force, drag, steering and wheel meshes come from the car's velocity in its
 * own frame and from the inputs d.posAcelerador and d.posVolante. OnTriggerEnter counts laps
 * through an ordered chain of checkpoints, adds time and handles coins, bombs, oil and ramps.
 * d.baseMensajes orders the message panel, from slide-in to the end-of-race coin tally and the
 * scene change.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public partial class Car60 : MonoBehaviour
{
	/// <summary>
	/// True while oil has softened the rear wheels' sideways grip; FixedUpdate restores the grip
	/// once tiempoDerrapaje passes 3 seconds.
	/// </summary>
	private bool derrapaje;

	private float tiempoDerrapaje;

	/// <summary>
	/// Laps required: 1 on levels 10 and 20, 3 otherwise. Set in Start and again in defineNivel.
	/// </summary>
	private int totalVueltas;

	/// <summary>
	/// Laps started. Crossing triggerSalida with no checkpoint chain in progress increments it, so
	/// leaving the grid counts as lap 1.
	/// </summary>
	private int vuelta;

	private float avance;

	private float rotacion;

	/// <summary>
	/// Set when the clock runs out; the finalizaNivel methods use it to pick the time-out ending.
	/// </summary>
	private bool finTiempo;

	private bool acelera;

	/// <summary>
	/// Wheel radius; sets both the suspension raycast length and the vertical offset of the wheel
	/// meshes.
	/// </summary>
	private float ruedaRadio;

	private bool humo;

	/// <summary>
	/// Gates the one-second countdown. Turned on when the start panel slides out and off at the
	/// finish or at time-out.
	/// </summary>
	private bool cronoFunciona;

	private float cronoNivel;

	/// <summary>
	/// Seconds remaining. It starts at cronoNivel, loses 1 per second of game time and gains 15 per
	/// checkpoint. After a win the tally turns what is left into coins.
	/// </summary>
	private float crono;

	private int reintento;

	private float velAnterior;

	/// <summary>
	/// Wheel collider objects. 0 and 1 are the front pair and decide whether the car can steer. 2
	/// and 3 are the rear pair, and they carry skid marks, oil grip changes and lock-up.
	/// </summary>
	private GameObject Rueda0;

	private GameObject Rueda1;

	private GameObject Rueda2;

	private GameObject Rueda3;

	/// <summary>
	/// Per-axis scale for the quadratic drag in UpdateDrag (x sideways, y vertical, z forward).
	/// </summary>
	private Vector3 dragMultiplier;

	private float initialDragMultiplierX;

	private WheelCollider wheel;

	public Transform centroDeMasa;

	/// <summary>
	/// Speed used twice: it scales the sideways drag and it is the speed at which the steering
	/// angle shrinks to zero.
	/// </summary>
	public float velocidadMaxima;

	private int numeroDeCambios;

	/// <summary>
	/// Steering half-angle at zero speed, before ActualizaModeloRuedas multiplies it by 4.
	/// </summary>
	private int anguloGiroBajaVel;

	private int fSize;

	/// <summary>
	/// Seconds the car has spent rolled past 70 degrees; it is reset whenever the car is upright.
	/// </summary>
	private float resetTimer;

	/// <summary>
	/// Seconds the car may stay rolled over before VerificaVolcado puts it upright.
	/// </summary>
	[NonSerialized]
	public static float tiempoVolcado;

	/// <summary>
	/// Upper power limit for each gear, replaced by SetupCajaCambios. Index 0 also sets the braking
	/// force in AplicaEmpuje.
	/// </summary>
	private float[] engineForceValues;

	private float[] velocidadesCambio;

	/// <summary>
	/// Engine power, grown or decayed each step by CalculateEnginePower and clamped to the current
	/// gear's band.
	/// </summary>
	private float currentEnginePower;

	/// <summary>
	/// Gear index taken from SoundController60.gear, capped at the last entry of engineForceValues.
	/// </summary>
	private int marchaActual;

	/// <summary>
	/// Suffix such as "/40" appended to the coin counter text.
	/// </summary>
	private string aAlcanzar;

	private Skidmarks skidmarks;

	private ParticleEmitter skidSmoke;

	/// <summary>
	/// Per-wheel timers that limit skid sampling to once every 0.03 s while a mark is open (only
	/// entries 2 and 3 are used).
	/// </summary>
	private float[] skidmarkTime;

	/// <summary>
	/// Value returned by the last AddSkidMark call for this wheel and passed back on the next one;
	/// -1 means no mark is open.
	/// </summary>
	private int lastSkidmark0;

	private int lastSkidmark1;

	private int lastSkidmark2;

	private int lastSkidmark3;

	/// <summary>
	/// Sideways slip of the rear wheel being handled. It is shared by huellas2 and huellas3, and
	/// each overwrites it before use.
	/// </summary>
	private float velocidadDerrapeLateral;

	/// <summary>
	/// Last smoke emission point and time per wheel, so the next burst can fill the gap between
	/// frames.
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
	/// Set in Main; every Skid call in this class goes through it.
	/// </summary>
	private SoundController60 sound;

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
	/// Spin per physics step while exploding, in radians. It is converted to degrees when applied.
	/// </summary>
	private float anguloRot;

	private bool puedoGirar;

	private bool puedoConducir;

	/// <summary>
	/// Spin direction, flipped on every bomb so consecutive hits spin opposite ways.
	/// </summary>
	private int flipRot;

	/// <summary>
	/// Rigidbody velocity in the car's local frame: z is forward speed and x is sideways slip.
	/// </summary>
	private Vector3 relativeVelocity;

	public Texture puntero;

	[NonSerialized]
	public static float miVelocidadRelativa;

	/// <summary>
	/// Forward speed from the previous driving step. It is compared with the current speed to
	/// detect a crash.
	/// </summary>
	private float rmiVelocidadRelativa;

	private float FuerzaAceleracion;

	private float FuerzaFrenada;

	private float accelerationTimer;

	private float normPower;

	private float anguloGiroAct;

	private float miRadioDeGiro;

	/// <summary>
	/// Local euler angles applied to the front wheel colliders; only y is recomputed.
	/// </summary>
	public Vector3 anguloDireccion;

	/// <summary>
	/// True when the rear wheels are treated as locked (braking at over 3 units/s). It forces skid
	/// marks and stops the rear mesh spin.
	/// </summary>
	private bool bloqueo;

	private bool tocaSuelo;

	private float miGiro;

	/// <summary>
	/// Screen scale factors relative to 1280x720. Start equalises them to the smaller one so HUD
	/// elements keep their shape.
	/// </summary>
	private float coefH;

	private float coefV;

	/// <summary>
	/// Velocity of the rigidbody at the rear wheel contact, and that velocity in the wheel mesh's
	/// frame; x of the latter is the slip.
	/// </summary>
	private Vector3 wheelVelo;

	private Vector3 groundSpeed;

	private Vector3 contactoSuelo;

	private float rinclinacion;

	private Transform posOriginal;

	private float inc;

	/// <summary>
	/// Scale applied to engine and brake force. defineNivel sets it to normalMulti; the way
	/// triggers drop it to 0.1.
	/// </summary>
	private float multiplicador;

	private float semiMulti;

	private float normalMulti;

	/// <summary>
	/// Intro stage: 0 fades out the black screen, 1 ramps the audio up, 2 done.
	/// </summary>
	private int pantalla;

	private float transpa;

	/// <summary>
	/// Coins collected. On a win the tally counts it down to monedasNivel.
	/// </summary>
	private int monedasContador;

	/// <summary>
	/// Coin target for the level; it is also the amount credited at once on a win.
	/// </summary>
	private int monedasNivel;

	/// <summary>
	/// Time gathered between tally ticks in OnGUI; a tick fires after 0.3 s.
	/// </summary>
	private float monedasTiempo;

	/// <summary>
	/// Viewport x of the message panel. It starts at 1.5 (off-screen right) and slides left.
	/// </summary>
	private float posMensajes;

	public Transform estrellitas;

	public Transform humito;

	/// <summary>
	/// Seconds since the last coin while the clock runs. It decides whether a coin raises the
	/// pitch.
	/// </summary>
	private float timeStars;

	private int explosiones;

	/// <summary>
	/// Time of the last clock tick; each tick fires one second after it.
	/// </summary>
	private float cronoAnterior;

	private float tiempoExplosion;

	/// <summary>
	/// True for 0.5 s after a bomb, while FixedUpdate spins the car and the explosion emitter runs.
	/// </summary>
	private bool explotando;

	/// <summary>
	/// Seconds since the flames were shown; past 2.2 they are hidden.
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
	/// Time since slow motion began, measured in scaled time.
	/// </summary>
	private float camaraLenta;

	[NonSerialized]
	public static bool controlCLenta;

	private float rturbo;

	/// <summary>
	/// Checkpoint chain state. -1 means no lap in progress, and 0 to 4 means that many more
	/// triggers are needed. Only the next trigger in order advances it.
	/// </summary>
	private int aPasarPor;

	/// <summary>
	/// Set when triggerMasTiempo05 closes the chain; the finish only counts with it set.
	/// </summary>
	private bool vueltaCompleta;

	/// <summary>
	/// Seconds since the last ramp impulse. The crash check ignores speed drops until it passes
	/// 0.5.
	/// </summary>
	private float empujando;

	public Car60()
	{
		// Field defaults. Public fields such as velocidadMaxima may be overwritten by serialized
		// inspector values.
		this.ruedaRadio = 0.4f;
		this.dragMultiplier = new Vector3(1.5f, 1.5f, 1f);
		// Overwritten in Start with dragMultiplier.x.
		this.initialDragMultiplierX = 10f;
		this.velocidadMaxima = 80;
		this.numeroDeCambios = 6;
		this.anguloGiroBajaVel = 20;
		// -1 marks that no skid mark is open on any wheel.
		this.lastSkidmark0 = -1;
		this.lastSkidmark1 = -1;
		this.lastSkidmark2 = -1;
		this.lastSkidmark3 = -1;
		this.flipRot = 1;
		this.relativeVelocity = Vector3.zero;
	}

	public virtual void Awake()
	{
		// The scene starts silent; FixedUpdate raises the volume once the black screen has faded.
		AudioListener.volume = 0;
	}

	public virtual void Start()
	{
		// Phase 3 matches none of FixedUpdate's phase branches, so the car gets no engine or drag
		// until OnGUI sets phase 2.
		d.posVolante = 0;
		d.posAcelerador = 0;
		d.juego = 3;
		d.rivalLlego = false;
		Car60.tiempoVolcado = 1.5f;
		this.tiempoTurbos = 0;
		this.turboActivo = false;
		Car60.controlCLenta = false;
		this.aPasarPor = -1;
		this.vueltaCompleta = false;
		this.empujando = 0;
		GameObject.Find("boing1").renderer.enabled = false;
		GameObject.Find("boing2").renderer.enabled = false;
		this.vuelta = 0;
		// Non-short-circuit | on two bools gives the same result as ||. defineNivel repeats this
		// choice.
		if ((d.nivel == 10) | (d.nivel == 20))
		{
			this.totalVueltas = 1;
		}
		else
		{
			this.totalVueltas = 3;
		}

		this.audio.PlayOneShot(this.sonidoMoneda);
		GameObject.Find("llamaSencilla").renderer.enabled = false;
		GameObject.Find("llamaDoble1").renderer.enabled = false;
		GameObject.Find("llamaDoble2").renderer.enabled = false;
		GameObject.Find("llamaDoble3").renderer.enabled = false;
		GameObject.Find("llamaDoble4").renderer.enabled = false;
		GameObject.Find("letreroStart").renderer.enabled = true;
		GameObject.Find("letreroFinish").renderer.enabled = false;
		GameObject.Find("masTiempoSalida").renderer.enabled = false;
		// Exact float comparisons: only the literal values 1, 1.1 and 1.2 hide objects. 1 hides
		// both turbo objects, 1.1 hides turbo2, 1.2 hides turbo1, and any other value leaves both
		// visible.
		float turbo = d.turbo;
		if (turbo == 1f)
		{
			GameObject.Find("turbo1").SetActive(false);
			GameObject.Find("turbo2").SetActive(false);
		}
		else
		{
			if (turbo == 1.1f)
			{
				GameObject.Find("turbo2").SetActive(false);
			}
			else
			{
				if (turbo == 1.2f)
				{
					GameObject.Find("turbo1").SetActive(false);
				}
			}
		}

		// SetupCajaCambios replaces engineForceValues with its own 7-entry array.
		this.engineForceValues = new float[this.numeroDeCambios];
		this.velocidadesCambio = new float[this.numeroDeCambios];
		Car60.miVelocidadRelativa = 0;
		this.rmiVelocidadRelativa = 0;
		this.relativeVelocity = Vector3.zero;
		this.explosiones = 0;
		this.derrapaje = false;
		this.tiempoDerrapaje = 0;
		// Scale against 1280x720. Example: 1920x1080 gives coefH = 1 + 640/1280 = 1.5 and coefV =
		// 1 + 360/720 = 1.5. 1024x768 gives 0.8 and about 1.067.
		float ancho = 1f * Screen.width;
		float alto = 1f * Screen.height;
		this.coefH = 1 + (ancho - 1280f) / 1280f;
		this.coefV = 1 + (alto - 720f) / 720f;
		// The two full-screen overlays get separate horizontal and vertical factors so they cover
		// the whole screen. Everything sized later uses the equalised factor.
		Rect inset = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		inset.width = 1280 * this.coefH;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		inset.height = 720 * this.coefV;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		inset.width = 1280 * this.coefH;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = inset;
		inset = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		inset.height = 720 * this.coefV;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = inset;
		GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
		// Rounds to two decimals, then both take the smaller. At 1024x768, 0.8 and 1.07 both
		// become 0.8, so a 200x200 element stays square at 160x160.
		this.coefH = Mathf.Round(this.coefH * 100f) / 100f;
		this.coefV = Mathf.Round(this.coefV * 100f) / 100f;
		if (this.coefH != this.coefV)
		{
			if (this.coefH < this.coefV)
			{
				this.coefV = this.coefH;
			}
			else
			{
				this.coefH = this.coefV;
			}
		}

		this.rotacion = 0;
		this.pantalla = 0;
		this.transpa = 0.5f;
		this.monedasContador = 0;
		d.baseMensajes = 0;
		// 1.5 places the panel off-screen right; OnGUI slides it in.
		this.posMensajes = 1.5f;
		this.accelerationTimer = Time.time;
		this.Rueda0 = GameObject.Find("gizmoRueda0");
		this.Rueda1 = GameObject.Find("gizmoRueda1");
		this.Rueda2 = GameObject.Find("gizmoRueda2");
		this.Rueda3 = GameObject.Find("gizmoRueda3");
		// Moves the rigidbody's centre of mass to the marker object. This changes how easily the
		// car rolls.
		this.rigidbody.centerOfMass = this.centroDeMasa.localPosition;
		this.SetupCajaCambios();
		this.SetUpSkidmarks();
		this.initialDragMultiplierX = this.dragMultiplier.x;
		GameObject.Find("luzFrenos1a").renderer.enabled = true;
		// The overlay starts enabled at alpha 0. The first FixedUpdate sets alpha from transpa,
		// which then fades from 0.5.
		GameObject.Find("fondoNegro").guiTexture.enabled = true;
		Color color = GameObject.Find("fondoNegro").guiTexture.color;
		color.a = 0;
		GameObject.Find("fondoNegro").guiTexture.color = color;
		// 700x380 panel centred on its position by the negative half-size offsets.
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.width = 700 * this.coefH;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.height = 380 * this.coefV;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.x = -350 * this.coefH;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.y = -190 * this.coefV;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.x = this.posMensajes;
		GameObject.Find("baseMensajes").transform.position = posicion;
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		// Touch controls are drawn half-bright and mostly transparent. They stay hidden until the
		// start panel slides out.
		GameObject.Find("GUIacelerador").guiTexture.color = new Color(1 * 0.5f, 1 * 0.5f, 1 * 0.5f, 1 * 0.2f);
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.width = 170 * this.coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.height = 260 * this.coefV;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.x = -170 * this.coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.color = new Color(1 * 0.5f, 1 * 0.5f, 1 * 0.5f, 1 * 0.2f);
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.width = 170 * this.coefH;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.height = 260 * this.coefV;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.width = 200 * this.coefH;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.height = 200 * this.coefV;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.x = -100 * this.coefH;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.y = -200 * this.coefV;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		inset.width = 200 * this.coefH;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		inset.height = 200 * this.coefV;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		// coefH and coefV are equal by now, so using coefV for x gives the same result.
		inset.x = -100 * this.coefV;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		inset.y = -100 * this.coefV;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfinalBien").guiTexture.enabled = false;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.width = 200 * this.coefH;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.height = 200 * this.coefV;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.x = -100 * this.coefV;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.y = -100 * this.coefV;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfinalMal").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.color = new Color(1 * 0.5f, 1 * 0.5f, 1 * 0.5f, 1 * 0.25f);
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.width = 150 * this.coefH;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.height = 150 * this.coefV;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIcamara").guiTexture.color = new Color(1 * 0.5f, 1 * 0.5f, 1 * 0.5f, 1 * 0.25f);
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.width = 150 * this.coefH;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.height = 150 * this.coefV;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		GameObject.Find("GUImenu").guiTexture.color = new Color(1 * 0.5f, 1 * 0.5f, 1 * 0.5f, 1 * 0.25f);
		inset = GameObject.Find("GUImenu").guiTexture.pixelInset;
		inset.width = 100 * this.coefH;
		GameObject.Find("GUImenu").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUImenu").guiTexture.pixelInset;
		inset.height = 100 * this.coefV;
		GameObject.Find("GUImenu").guiTexture.pixelInset = inset;
		GameObject.Find("GUImenu").guiTexture.enabled = false;
		// Font sizes scale with the screen and round up: 36 at coefH 1.5 gives 54.
		this.fSize = Mathf.CeilToInt(36 * this.coefH);
		GameObject.Find("mensaje1").guiText.fontSize = this.fSize;
		GameObject.Find("textResumen1").guiText.fontSize = this.fSize;
		GameObject.Find("textResumen1").guiText.enabled = false;
		GameObject.Find("textResumen2").guiText.fontSize = this.fSize;
		GameObject.Find("textResumen2").guiText.enabled = false;
		this.fSize = Mathf.CeilToInt(46 * this.coefH);
		GameObject.Find("salidaT").guiText.fontSize = this.fSize;
		GameObject.Find("salidaT").guiText.text = RuntimeServices.op_Addition(d.texto28, "-/-");
		this.fSize = Mathf.CeilToInt(32 * this.coefH);
		GameObject.Find("mensaje2").guiText.fontSize = this.fSize;
		GameObject.Find("mensaje3").guiText.fontSize = this.fSize;
		// defineNivel must run before crono is seeded, since it sets cronoNivel.
		this.defineNivel();
		this.crono = this.cronoNivel;
		this.fSize = Mathf.CeilToInt(60 * this.coefH);
		GameObject.Find("textTime").guiText.fontSize = this.fSize;
		GameObject.Find("textCoin").guiText.fontSize = this.fSize;
		GameObject.Find("textTime").guiText.text = this.crono.ToString();
		inset = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		inset.width = 100 * this.coefH;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		inset.height = 100 * this.coefV;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		inset.width = 100 * this.coefH;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		inset.height = 100 * this.coefV;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = inset;
		GameObject.Find("explosion").particleEmitter.emit = false;
		this.explotando = false;
		this.tiempoExplosion = 0;
		this.timeStars = 0;
		this.texturasCoche();
	}

	public virtual void texturasCoche()
	{
		// Keeps one body and destroys the others. Values 1 and 2 keep carroceria1 and differ only
		// in texture, 3 keeps carroceria2 and 4 keeps carroceria3. Any other value keeps all
		// three.
		int opt = d.coche;
		if (opt == 1)
		{
			UnityEngine.Object.Destroy(this.carroceria2);
			UnityEngine.Object.Destroy(this.carroceria3);
			// The object is found by name, so the scene object must be called carroceria1. Each
			// renderer's material is replaced with its own instance before the texture is set.
			Component[] renderers = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
			for (int i = 0; i < renderers.Length; i++)
			{
				((Renderer)renderers[i]).material.mainTexture = this.texturaF1;
			}
		}

		if (opt == 2)
		{
			UnityEngine.Object.Destroy(this.carroceria2);
			UnityEngine.Object.Destroy(this.carroceria3);
			Component[] renderers = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
			for (int i = 0; i < renderers.Length; i++)
			{
				((Renderer)renderers[i]).material.mainTexture = this.texturaF2;
			}
		}

		if (opt == 3)
		{
			UnityEngine.Object.Destroy(this.carroceria1);
			UnityEngine.Object.Destroy(this.carroceria3);
		}

		if (opt == 4)
		{
			UnityEngine.Object.Destroy(this.carroceria1);
			UnityEngine.Object.Destroy(this.carroceria2);
		}
	}

	public virtual void OnGUI()
	{
		// OnGUI can run more than once per frame, so the slide speed per second depends on how
		// many GUI events arrive. From 1.5 at 0.025 per call, the panel stops after 40 calls at x
		// ≤ 0.52. The race then enters phase 2: the car settles but cannot be driven.
		if ((d.baseMensajes == 0) & (this.pantalla > 0))
		{
			this.posMensajes -= 0.025f;
			Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
			posicion.x = this.posMensajes;
			GameObject.Find("baseMensajes").transform.position = posicion;
			if (!(this.posMensajes > 0.52f))
			{
				GameObject.Find("mensaje1").guiText.enabled = true;
				GameObject.Find("mensaje2").guiText.enabled = true;
				GameObject.Find("mensaje3").guiText.enabled = true;
				d.baseMensajes = 1;
				d.juego = 2;
			}
		}

		// Runs when d.baseMensajes equals 2, a value nothing in this class assigns. The panel
		// moves at 0.05 per call from 0.52 and is gone after 23 calls. Phase 1 then starts
		// driving, the clock and the controls.
		if (d.baseMensajes == 2)
		{
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.enabled = false;
			this.posMensajes -= 0.05f;
			Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
			posicion.x = this.posMensajes;
			GameObject.Find("baseMensajes").transform.position = posicion;
			if (!(this.posMensajes > -0.6f))
			{
				GameObject.Find("baseMensajes").guiTexture.enabled = false;
				d.baseMensajes = 3;
				Debug.Log("mensajes 3 y juego =1");
				d.juego = 1;
				this.cronoFunciona = true;
				this.cronoAnterior = Time.time;
				this.finTiempo = false;
				GameObject.Find("GUImenu").guiTexture.enabled = true;
				GameObject.Find("GUIcamara").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
			}
		}

		// Values 10 and 11 are the end-of-race tally stages. A tally step runs each time more than
		// 0.3 s of frame time has gathered. The value 12 also passes this test, but
		// resultadosFinales does nothing for it.
		if (d.baseMensajes > 9)
		{
			this.monedasTiempo += Time.deltaTime;
			if (!(this.monedasTiempo <= 0.3f))
			{
				this.resultadosFinales();
				this.monedasTiempo = 0;
			}
		}

		if (d.baseMensajes == 12)
		{
			// While d.baseMensajes stays 12, every OnGUI call starts another salida coroutine.
			this.StartCoroutine_Auto(this.salida());
		}

		float posX = Screen.width * 0.5f - 100 * this.coefH;
		float posY = 0;
		// The needle turns 8 degrees per unit of forward speed and stops at 180. Example: speed 15
		// gives 120 degrees; reversing turns it the same way, since the value is absolute.
		float rot = Mathf.Abs(Car60.miVelocidadRelativa * 8f);
		if (!(rot <= 180))
		{
			rot = 180;
		}

		// Rotates the GUI matrix about the dial's centre. Only draws made after this call in this
		// OnGUI pass are affected.
		GUIUtility.RotateAroundPivot(rot, new Vector2(posX + 100 * this.coefH, posY + 100 * this.coefV));
		GUI.DrawTexture(new Rect(posX, posY, 200 * this.coefH, 200 * this.coefV), this.puntero);
	}

	public virtual void FixedUpdate()
	{
		this.empujando += Time.deltaTime;
		Vector3 a;
		// Spins the car about its up axis by anguloRot, converted to degrees each step (0.3 rad is
		// about 17.2°). The spin stops 0.5 s after the hit.
		if (this.explotando)
		{
			this.tiempoExplosion += Time.deltaTime;
			a = Vector3.up * (this.anguloRot * Mathf.Rad2Deg) * this.flipRot;
			this.transform.Rotate(a);
			if (!(this.tiempoExplosion <= 0.5f))
			{
				GameObject.Find("explosion").particleEmitter.emit = false;
				this.explotando = false;
			}
		}

		if (pantalla < 2)
		{
			if (pantalla == 0)
			{
				// The alpha drops 0.02 per step from 0.5, so the black screen is gone after 25
				// steps. Then the volume rises 0.05 per step and reaches 1 after 20 more.
				if (!(this.transpa <= 0))
				{
					this.transpa -= 0.02f;
					Color color = GameObject.Find("fondoNegro").guiTexture.color;
					color.a = this.transpa;
					GameObject.Find("fondoNegro").guiTexture.color = color;
				}
				else
				{
					this.transpa = 0;
					GameObject.Find("fondoNegro").guiTexture.enabled = false;
					this.pantalla = 1;
					this.cronoAnterior = Time.time;
				}
			}

			if (this.pantalla == 1)
			{
				if (!(AudioListener.volume >= 1f))
				{
					AudioListener.volume += 0.05f;
				}
				else
				{
					this.pantalla = 2;
					AudioListener.volume = 1f;
				}
			}
		}

		// Stage 8 is set at the finish or at time-out. Audio fades 0.01 per step, about 100 steps,
		// while the pedals slide off both sides. Only then does the level ending run. A level
		// other than 10, 20, 27 or 31 gets no ending.
		if ((d.baseMensajes == 8) & (!Car60.controlCLenta))
		{
			if (!(AudioListener.volume <= 0))
			{
				AudioListener.volume -= 0.01f;
				Vector3 posAcelerador = GameObject.Find("GUIacelerador").transform.position;
				posAcelerador.x = GameObject.Find("GUIacelerador").transform.position.x + 0.01f;
				GameObject.Find("GUIacelerador").transform.position = posAcelerador;
				Vector3 posFreno = GameObject.Find("GUIfreno").transform.position;
				posFreno.x = GameObject.Find("GUIfreno").transform.position.x - 0.01f;
				GameObject.Find("GUIfreno").transform.position = posFreno;
				GameObject.Find("luzFrenos1a").renderer.enabled = true;
				GameObject.Find("GUImenu").guiTexture.enabled = false;
				GameObject.Find("GUIreset").guiTexture.enabled = false;
				GameObject.Find("GUIcamara").guiTexture.enabled = false;
			}
			else
			{
				d.baseMensajes = 9;
				this.pantalla = 2;
				AudioListener.volume = 0;
				GameObject.Find("luzFrenos1a").renderer.enabled = false;
				this.sound.Skid(false, 0);
				int r = d.nivel;
				if (r == 10)
				{
					this.finalizaNivel10();
				}
				else
				{
					if (r == 27)
					{
						this.finalizaNivel27();
					}
					else
					{
						if (r == 20)
						{
							this.finalizaNivel20();
						}
						else
						{
							if (r == 31)
							{
								this.finalizaNivel31();
							}
						}
					}
				}
			}
		}

		// Time.deltaTime is scaled here, so at timeScale 0.2 the 0.6 s limit is about 3 real
		// seconds of slow motion.
		if (Car60.controlCLenta)
		{
			this.camaraLenta += Time.deltaTime;
			if (!(this.camaraLenta <= 0.6f))
			{
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIcamara").guiTexture.enabled = true;
				GameObject.Find("GUImenu").guiTexture.enabled = true;
				Time.timeScale = 1f;
				// The physics step goes back to 0.03 s.
				Time.fixedDeltaTime = 0.03f * Time.timeScale;
				Car60.controlCLenta = false;
				GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
			}
		}

		if (this.cronoFunciona)
		{
			this.timeStars += Time.deltaTime;
			// Time.time is scaled time, so slow motion stretches each clock tick too. A short beep
			// plays at 5 to 1 seconds left and a long one at 0.
			if (!(Time.time <= this.cronoAnterior + 1f))
			{
				this.crono -= 1;
				GameObject.Find("textTime").guiText.text = this.crono.ToString();
				this.cronoAnterior = Time.time;
				if (!(this.crono >= 6))
				{
					if (this.crono == 0)
					{
						this.audio.PlayOneShot(this.biplong);
					}
					else
					{
						this.audio.PlayOneShot(this.bip);
					}
				}
			}
		}

		// Flames only time out when a turbo level above 1 is set; activaTurbos shows them for 2.2
		// s.
		if ((!(d.turbo <= 1f)) & this.turboActivo)
		{
			this.tiempoTurbos += Time.deltaTime;
			if (!(this.tiempoTurbos <= 2.2f))
			{
				this.desactivaTurbos();
			}
		}

		this.velAnterior = this.relativeVelocity.z;
		// Phase 2 (panel on screen): drag and wheel meshes update, but there is no engine force or
		// steering check.
		if (d.juego == 2)
		{
			this.relativeVelocity = this.transform.InverseTransformDirection(this.rigidbody.velocity);
			Car60.miVelocidadRelativa = this.relativeVelocity.z;
			this.UpdateDrag();
			this.ActualizaModeloRuedas();
		}

		// Phase 1, normal driving. The local velocity is refreshed first because the drag, engine
		// power and wheel code all read it.
		if (d.juego == 1)
		{
			this.relativeVelocity = this.transform.InverseTransformDirection(this.rigidbody.velocity);
			Car60.miVelocidadRelativa = this.relativeVelocity.z;
			this.DeterminaConduccionGiro();
			this.UpdateDrag();
			this.CalculateEnginePower();
			if (this.puedoConducir)
			{
				this.AplicaEmpuje();
			}

			// Oil lasts 3 s from the first patch. The timer is not reset by further patches, so
			// they do not extend it. Grip then returns to 40000 from 400.
			if (this.derrapaje)
			{
				this.tiempoDerrapaje += Time.deltaTime;
				if (!(this.tiempoDerrapaje <= 3))
				{
					this.derrapaje = false;
					this.tiempoDerrapaje = 0;
					WheelFrictionCurve friccion2 = ((WheelCollider)this.Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					friccion2.stiffness = 40000;
					((WheelCollider)this.Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccion2;
					WheelFrictionCurve friccion3 = ((WheelCollider)this.Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					friccion3.stiffness = 40000;
					((WheelCollider)this.Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccion3;
				}
			}
		}

		// Phase 0 (race over) holds full reverse input. While the car still moves forward,
		// AplicaEmpuje therefore brakes it with first-gear force. The push uses the previous
		// step's velocity, because the velocity is refreshed only afterwards.
		if (d.juego == 0)
		{
			d.posAcelerador = -1;
			if (!(this.relativeVelocity.z <= 0))
			{
				this.AplicaEmpuje();
			}

			this.relativeVelocity = this.transform.InverseTransformDirection(this.rigidbody.velocity);
			Car60.miVelocidadRelativa = this.relativeVelocity.z;
			this.UpdateDrag();
		}

		// A forward speed drop above 7 in one step counts as a crash and triggers slow motion.
		// Example: 25 to 17 is a drop of 8. Drops within 0.5 s of a ramp impulse are ignored.
		if ((d.juego == 1) & (!Car60.controlCLenta))
		{
			this.VerificaVolcado();
			float perdidaVelocidad = this.rmiVelocidadRelativa - Car60.miVelocidadRelativa;
			if (!(perdidaVelocidad <= 7f) & (!(this.empujando <= 0.5f)))
			{
				this.disparaCamaraLenta();
			}
		}

		// Runs in every phase so the wheel meshes and skid marks follow the car.
		this.ActualizaModeloRuedas();
		if (d.juego == 1)
		{
			// Stored only while driving, so the crash check compares consecutive driving steps.
			this.rmiVelocidadRelativa = Car60.miVelocidadRelativa;
		}

		if (d.juego == 1)
		{
			// The clock tick earlier in this step can bring crono to 0. The race then ends as a
			// time-out.
			if (!(this.crono >= 1))
			{
				this.cronoFunciona = false;
				d.juego = 0;
				this.crono = 0;
				d.baseMensajes = 8;
				this.finTiempo = true;
			}
		}

		// Falling below y = -10 reloads the scene and restarts the race.
		if (!(this.transform.position.y >= -10))
		{
			d.estoyJugando = true;
			this.sound.Skid(false, 0);
			Application.LoadLevel("escena60");
		}
	}

	public virtual void disparaCamaraLenta()
	{
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		GameObject.Find("GUImenu").guiTexture.enabled = false;
		this.sound.Skid(false, 0);
		this.audio.PlayOneShot(this.explosion);
		// The physics step shrinks with the time scale: 0.03 × 0.2 = 0.006 s of game time. Physics
		// then still runs about 33 steps per real second.
		Time.timeScale = 0.2f;
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		this.camaraLenta = 0;
		Car60.controlCLenta = true;
		GameObject.Find("mascaraMenuCL").guiTexture.enabled = true;
	}

	public virtual void OnTriggerEnter(Collider disparador)
	{
		string nombreDisparador = null;
		string etiqueta = null;
		nombreDisparador = disparador.gameObject.name;
		etiqueta = disparador.gameObject.tag;
		// A lap starts only while a lap remains and no checkpoint chain is open. Each lap adds 15
		// s here and 15 s at each of the five checkpoints, 90 s in all.
		if ((nombreDisparador == "triggerSalida") & (this.vuelta < this.totalVueltas) & (this.aPasarPor == -1))
		{
			this.vuelta += 1;
			GameObject.Find("salidaT").guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(d.texto28, this.vuelta.ToString()), "/"), this.totalVueltas.ToString());
			this.vueltaCompleta = false;
			this.aPasarPor = 0;
			this.crono += 15;
			this.audio.PlayOneShot(this.fxMasTiempo);
			GameObject.Find("letreroStart").renderer.enabled = false;
			GameObject.Find("masTiempoSalida").renderer.enabled = true;
		}

		// The finish counts only when the last lap has started and its checkpoint chain is closed.
		// On that crossing the lap check above fails, since vuelta equals totalVueltas.
		if ((nombreDisparador == "triggerSalida") & (this.vuelta == this.totalVueltas) & (this.vueltaCompleta))
		{
			this.audio.PlayOneShot(this.espectadores);
			this.cronoFunciona = false;
			d.juego = 0;
			d.baseMensajes = 8;
		}

		if (nombreDisparador == "vay01")
		{
			this.audio.PlayOneShot(this.fxInicio);
		}

		if (nombreDisparador == "vay09" | nombreDisparador == "vay18")
		{
			this.audio.PlayOneShot(this.fxToma);
		}

		if (nombreDisparador == "vay21")
		{
			this.audio.PlayOneShot(this.fxMambo);
		}

		// Checkpoints must be hit in the order 01 to 05. A trigger out of order is ignored and
		// gives no time. The fifth closes the lap and, on the last lap, swaps the sign to finish.
		string nombreControl = nombreDisparador;
		if (nombreControl == "triggerMasTiempo01")
		{
			if (this.aPasarPor == 0)
			{
				this.aPasarPor = 1;
				this.crono += 15;
				this.audio.PlayOneShot(this.fxMasTiempo);
			}
		}
		else
		{
			if (nombreControl == "triggerMasTiempo02")
			{
				if (this.aPasarPor == 1)
				{
					this.aPasarPor = 2;
					this.crono += 15;
					this.audio.PlayOneShot(this.fxMasTiempo);
				}
			}
			else
			{
				if (nombreControl == "triggerMasTiempo03")
				{
					if (this.aPasarPor == 2)
					{
						this.aPasarPor = 3;
						this.crono += 15;
						this.audio.PlayOneShot(this.fxMasTiempo);
					}
				}
				else
				{
					if (nombreControl == "triggerMasTiempo04")
					{
						if (this.aPasarPor == 3)
						{
							this.aPasarPor = 4;
							this.crono += 15;
							this.audio.PlayOneShot(this.fxMasTiempo);
						}
					}
					else
					{
						if (nombreControl == "triggerMasTiempo05")
						{
							if (this.aPasarPor == 4)
							{
								this.aPasarPor = -1;
								this.crono += 15;
								this.audio.PlayOneShot(this.fxMasTiempo);
								this.vueltaCompleta = true;
								if (this.vuelta == this.totalVueltas)
								{
									GameObject.Find("letreroStart").renderer.enabled = false;
									GameObject.Find("masTiempoSalida").renderer.enabled = false;
									GameObject.Find("letreroFinish").renderer.enabled = true;
								}
							}
						}
					}
				}
			}
		}

		// Each of these triggers resets crono to 3 s and cuts force to 0.1. Example: normalMulti
		// 1.6 leaves a sixteenth of the force. Nothing in this class restores multiplicador, and
		// the clock runs out about 3 s later.
		string nombreWay = nombreDisparador;
		if (nombreWay == "way14")
		{
			this.crono -= this.crono;
			this.crono += 3;
			this.multiplicador = 0.1f;
		}
		else
		{
			if (nombreWay == "way19")
			{
				this.crono -= this.crono;
				this.crono += 3;
				this.multiplicador = 0.1f;
			}
			else
			{
				if (nombreWay == "way34")
				{
					this.crono -= this.crono;
					this.crono += 3;
					this.multiplicador = 0.1f;
				}
				else
				{
					if (nombreWay == "way38")
					{
						this.crono -= this.crono;
						this.crono += 3;
						this.multiplicador = 0.1f;
					}
					else
					{
						if (nombreWay == "way54")
						{
							this.crono -= this.crono;
							this.crono += 3;
							this.multiplicador = 0.1f;
						}
						else
						{
							if (nombreWay == "way59")
							{
								this.crono -= this.crono;
								this.crono += 3;
								this.multiplicador = 0.1f;
							}
						}
					}
				}
			}
		}

		if (nombreDisparador == "rampa1")
		{
			// A one-off 50000 impulse forward. Clearing empujando keeps the crash check off for
			// the next 0.5 s.
			this.rigidbody.AddForce(this.transform.forward * 50000, ForceMode.Impulse);
			this.empujando = 0;
			if (!(d.turbo >= 1.1f))
			{
				this.audio.PlayOneShot(this.fxYupi);
			}
			else
			{
				this.audio.PlayOneShot(this.fxYupiTurbo);
			}

			this.activaTurbos();
		}

		// Any trigger more than 0.8 s after the last coin resets the pitch raised by a coin
		// streak.
		if (!(this.timeStars <= 0.8f))
		{
			this.audio.pitch = 1f;
		}

		if (etiqueta == "moneda")
		{
			UnityEngine.Object.Instantiate(this.estrellitas, disparador.gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(disparador.gameObject);
			// Coins taken within 0.8 s of each other raise the pitch 0.012 each. Ten in a row
			// reach 1.12.
			if (!(this.timeStars <= 0.8f))
			{
				this.timeStars = 0;
			}
			else
			{
				this.audio.pitch += 0.012f;
				this.timeStars = 0;
			}

			this.audio.PlayOneShot(this.sonidoMoneda);
			this.monedasContador += 1;
			GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(this.monedasContador.ToString(), this.aAlcanzar);
		}

		if (etiqueta == "bomba")
		{
			this.explosiones += 1;
			this.explotando = true;
			// Each bomb spins the car 0.3 to 0.6 rad per step for 0.5 s, turning the opposite way
			// to the previous bomb.
			this.flipRot *= -1;
			this.tiempoExplosion = 0;
			this.anguloRot = UnityEngine.Random.Range(0.3f, 0.6f);
			this.audio.PlayOneShot(this.explosionSound);
			GameObject.Find("explosion").particleEmitter.emit = true;
			UnityEngine.Object.Destroy(disparador.gameObject);
		}

		if (etiqueta == "aceite")
		{
			this.derrapaje = true;
			this.audio.PlayOneShot(this.fxAceite);
			WheelFrictionCurve friccion2 = ((WheelCollider)this.Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
			// Rear sideways stiffness drops from 40000 to 400, so the back slides until
			// FixedUpdate restores it.
			friccion2.stiffness = 400;
			((WheelCollider)this.Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccion2;
			WheelFrictionCurve friccion3 = ((WheelCollider)this.Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
			friccion3.stiffness = 400;
			((WheelCollider)this.Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccion3;
		}
	}

	public virtual void activaTurbos()
	{
		// Flames shown by turbo value: 1.1 the single flame, 1.2 the four doubles, and 1.3 to 1.5
		// all five. Other values show none. Clearing tiempoTurbos restarts the 2.2 s display.
		this.turboActivo = true;
		float e = d.turbo;
		if (e == 1.1f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = true;
		}
		else
		{
			if (e == 1.2f)
			{
				GameObject.Find("llamaDoble1").renderer.enabled = true;
				GameObject.Find("llamaDoble2").renderer.enabled = true;
				GameObject.Find("llamaDoble3").renderer.enabled = true;
				GameObject.Find("llamaDoble4").renderer.enabled = true;
			}
			else
			{
				if (e == 1.3f)
				{
					GameObject.Find("llamaSencilla").renderer.enabled = true;
					GameObject.Find("llamaDoble1").renderer.enabled = true;
					GameObject.Find("llamaDoble2").renderer.enabled = true;
					GameObject.Find("llamaDoble3").renderer.enabled = true;
					GameObject.Find("llamaDoble4").renderer.enabled = true;
				}
				else
				{
					if (e == 1.4f)
					{
						GameObject.Find("llamaSencilla").renderer.enabled = true;
						GameObject.Find("llamaDoble1").renderer.enabled = true;
						GameObject.Find("llamaDoble2").renderer.enabled = true;
						GameObject.Find("llamaDoble3").renderer.enabled = true;
						GameObject.Find("llamaDoble4").renderer.enabled = true;
					}
					else
					{
						if (e == 1.5f)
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

		this.tiempoTurbos = 0;
	}

	public virtual void desactivaTurbos()
	{
		// Hides the same flames activaTurbos showed for the same turbo value.
		this.turboActivo = false;
		float e = d.turbo;
		if (e == 1.1f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = false;
		}
		else
		{
			if (e == 1.2f)
			{
				GameObject.Find("llamaDoble1").renderer.enabled = false;
				GameObject.Find("llamaDoble2").renderer.enabled = false;
				GameObject.Find("llamaDoble3").renderer.enabled = false;
				GameObject.Find("llamaDoble4").renderer.enabled = false;
			}
			else
			{
				if (e == 1.3f)
				{
					GameObject.Find("llamaSencilla").renderer.enabled = false;
					GameObject.Find("llamaDoble1").renderer.enabled = false;
					GameObject.Find("llamaDoble2").renderer.enabled = false;
					GameObject.Find("llamaDoble3").renderer.enabled = false;
					GameObject.Find("llamaDoble4").renderer.enabled = false;
				}
				else
				{
					if (e == 1.4f)
					{
						GameObject.Find("llamaSencilla").renderer.enabled = false;
						GameObject.Find("llamaDoble1").renderer.enabled = false;
						GameObject.Find("llamaDoble2").renderer.enabled = false;
						GameObject.Find("llamaDoble3").renderer.enabled = false;
						GameObject.Find("llamaDoble4").renderer.enabled = false;
					}
					else
					{
						if (e == 1.5f)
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

	public virtual void actualizaCadena(int n)
	{
		string cadena = null;
		int restantes;
		restantes = default(int);
		int sumaHechos;
		sumaHechos = default(int);
		int sumaVisibles;
		sumaVisibles = default(int);
		// Marks level n as done by writing '1' at index n. The string must be longer than n.
		cadena = d.nivelesHechos;
		cadena = cadena.Remove(n, 1);
		cadena = cadena.Insert(n, "1");
		d.nivelesHechos = cadena;
		cadena = d.nivelesVisibles;
		// Counts the '1' digits at indices 1 to 31 of both strings, so both must be at least 32
		// characters long. Index 0 is not counted.
		for (int i = 1; i < 32; i++)
		{
			sumaHechos += UnityBuiltins.parseInt(d.nivelesHechos.Substring(i, 1));
			sumaVisibles += UnityBuiltins.parseInt(d.nivelesVisibles.Substring(i, 1));
		}

		restantes = sumaVisibles - sumaHechos;
		// When fewer than 2 visible levels remain undone, the first '0' in the visible string
		// becomes '1'. That search starts at index 0. Example: 12 visible and 11 done gives 1, so
		// one more level is unlocked.
		if (restantes < 2)
		{
			int posicion;
			posicion = default(int);
			// This search assumes that a '0' exists within the first 32 characters. Otherwise
			// posicion ends at 32.
			for (; posicion < 32; posicion++)
			{
				if (d.nivelesVisibles.Substring(posicion, 1) == "0")
				{
					break;
				}
			}

			cadena = d.nivelesVisibles;
			cadena = cadena.Remove(posicion, 1);
			cadena = cadena.Insert(posicion, "1");
		}

		// Without an unlock, cadena still holds the unchanged visible string, so this write
		// changes nothing.
		d.nivelesVisibles = cadena;
	}

	//CALCULOS FINAL NIVEL 10
	public virtual void finalizaNivel10()
	{
		// The race only ends on the finish crossing after the last lap or when the clock runs
		// out. It is won if the rival (Rival01) has not arrived first and at least 40 coins
		// were taken. The three conditions are exclusive, so exactly one ending runs.
		if ((d.rivalLlego == false) & (this.monedasContador > 39) & (this.finTiempo == false))
		{
			d.nivel = 11;
			// Marks level 10 done, may unlock another, then saves both strings so progress
			// survives a restart. The coin total is saved only when the tally finishes.
			this.actualizaCadena(10);
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.SetString("hechos", d.nivelesHechos);
			PlayerPrefs.SetString("visibles", d.nivelesVisibles);
			PlayerPrefs.Save();
			this.finalizaBien();
		}

		if (this.finTiempo)
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			this.finalizaMalTiempo();
		}

		if (((d.rivalLlego) | (this.monedasContador < 40)) & (this.finTiempo == false))
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			this.finalizaMal();
		}
	}

	//CALCULOS FINAL NIVEL 20
	public virtual void finalizaNivel20()
	{
		// The race only ends on the finish crossing after the last lap or when the clock runs
		// out. It is won if the rival (Rival01) has not arrived first and at least 40 coins
		// were taken. The three conditions are exclusive, so exactly one ending runs.
		if ((d.rivalLlego == false) & (this.monedasContador > 39) & (this.finTiempo == false))
		{
			d.nivel = 21;
			// Same progress update as level 10, marking index 20.
			this.actualizaCadena(20);
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.SetString("hechos", d.nivelesHechos);
			PlayerPrefs.SetString("visibles", d.nivelesVisibles);
			PlayerPrefs.Save();
			this.finalizaBien();
		}

		if (this.finTiempo)
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			this.finalizaMalTiempo();
		}

		if (((d.rivalLlego) | (this.monedasContador < 40)) & (this.finTiempo == false))
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			this.finalizaMal();
		}
	}

	//CALCULOS FINAL NIVEL 27
	public virtual void finalizaNivel27()
	{
		// The race only ends on the finish crossing after the last lap or when the clock runs
		// out. It is won if the rival (Rival01) has not arrived first and at least 80 coins
		// were taken. The three conditions are exclusive, so exactly one ending runs.
		if ((d.rivalLlego == false) & (this.monedasContador > 79) & (this.finTiempo == false))
		{
			d.nivel = 28;
			// Same progress update, marking index 27, with the 80-coin target.
			this.actualizaCadena(27);
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.SetString("hechos", d.nivelesHechos);
			PlayerPrefs.SetString("visibles", d.nivelesVisibles);
			PlayerPrefs.Save();
			this.finalizaBien();
		}

		if (this.finTiempo)
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			this.finalizaMalTiempo();
		}

		if (((d.rivalLlego) | (this.monedasContador < 80)) & (this.finTiempo == false))
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			this.finalizaMal();
		}
	}

	//CALCULOS FINAL NIVEL 31
	public virtual void finalizaNivel31()
	{
		// The race only ends on the finish crossing after the last lap or when the clock runs
		// out. It is won if the rival (Rival01) has not arrived first and at least 80 coins
		// were taken. The three conditions are exclusive, so exactly one ending runs.
		if ((d.rivalLlego == false) & (this.monedasContador > 79) & (this.finTiempo == false))
		{
			d.nivel = 32;
			// Same progress update, marking index 31.
			this.actualizaCadena(31);
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.SetString("hechos", d.nivelesHechos);
			PlayerPrefs.SetString("visibles", d.nivelesVisibles);
			PlayerPrefs.Save();
			this.finalizaBien();
		}

		if (this.finTiempo)
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			this.finalizaMalTiempo();
		}

		if (((d.rivalLlego) | (this.monedasContador < 80)) & (this.finTiempo == false))
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			this.finalizaMal();
		}
	}

	public virtual void finalizaBien()
	{
		GameObject.Find("baseMensajes").guiTexture.texture = this.texturaFinalB;
		Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.x = 0.5f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.y = 0.58f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		GameObject.Find("textResumen1").guiText.enabled = true;
		GameObject.Find("textResumen2").guiText.enabled = true;
		GameObject.Find("mensaje1").guiText.text = d.texto04;
		GameObject.Find("mensaje1").guiText.enabled = true;
		GameObject.Find("mensaje2").guiText.text = " ";
		GameObject.Find("mensaje2").guiText.enabled = false;
		GameObject.Find("mensaje3").guiText.text = d.texto05;
		GameObject.Find("mensaje3").guiText.enabled = true;
		// Only the target count is credited here. The coins above it are shown in textResumen2 and
		// tallied later at 2 each. Example: 52 coins with a target of 40 credits 40 now and leaves
		// 12.
		d.monedasAcumulado += this.monedasNivel;
		int diferencia = this.monedasContador - this.monedasNivel;
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen2").guiText.text = diferencia.ToString();
		this.ActualizaModeloRuedas();
		this.relativeVelocity = new Vector3(0, 0, 0);
		// Stage 10 makes OnGUI start the tally.
		d.baseMensajes = 10;
		AudioListener.volume = 1f;
		int aleamusica = Mathf.FloorToInt((float)UnityEngine.Random.Range(0, 2));
		if (aleamusica == 1)
		{
			this.audio.PlayOneShot(this.finalbien);
		}
		else
		{
			this.audio.PlayOneShot(this.finalbien);
		}
	}

	public virtual void finalizaMal()
	{
		AudioListener.volume = 1f;
		// Random.Range with int bounds excludes the upper one, so this picks 0 or 1.
		int aleamusic = Mathf.FloorToInt((float)UnityEngine.Random.Range(0, 2));
		if (aleamusic == 1)
		{
			this.audio.PlayOneShot(this.finalmal);
		}
		else
		{
			this.audio.PlayOneShot(this.finalmal2);
		}

		GameObject.Find("baseMensajes").guiTexture.texture = this.texturaFinalM;
		Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.x = 0.5f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.y = 0.58f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		GameObject.Find("mensaje1").guiText.text = d.texto06;
		GameObject.Find("mensaje1").guiText.enabled = true;
		GameObject.Find("mensaje2").guiText.text = " ";
		GameObject.Find("mensaje2").guiText.enabled = false;
		GameObject.Find("mensaje3").guiText.text = d.texto07;
		GameObject.Find("mensaje3").guiText.enabled = true;
		// A loss credits every coin at 1 each, saves at once and leaves after 2.5 s with no tally.
		d.monedasAcumulado += this.monedasContador;
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen1").guiText.enabled = true;
		PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
		PlayerPrefs.Save();
		this.ActualizaModeloRuedas();
		this.relativeVelocity = new Vector3(0, 0, 0);
		this.StartCoroutine_Auto(this.salida());
	}

	public virtual void finalizaMalTiempo()
	{
		AudioListener.volume = 1f;
		int aleatmus = Mathf.FloorToInt((float)UnityEngine.Random.Range(0, 2));
		if (aleatmus == 1)
		{
			this.audio.PlayOneShot(this.finalmal);
		}
		else
		{
			this.audio.PlayOneShot(this.finalmal2);
		}

		GameObject.Find("baseMensajes").guiTexture.texture = this.texturaFinalM;
		Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.x = 0.5f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.y = 0.58f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		GameObject.Find("mensaje1").guiText.text = d.texto06;
		GameObject.Find("mensaje1").guiText.enabled = true;
		// Differs from finalizaMal only by this extra line, texto08, in the middle slot.
		GameObject.Find("mensaje2").guiText.text = d.texto08;
		GameObject.Find("mensaje2").guiText.enabled = true;
		GameObject.Find("mensaje3").guiText.text = d.texto07;
		GameObject.Find("mensaje3").guiText.enabled = true;
		d.monedasAcumulado += this.monedasContador;
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen1").guiText.enabled = true;
		PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
		PlayerPrefs.Save();
		this.ActualizaModeloRuedas();
		this.relativeVelocity = new Vector3(0, 0, 0);
		this.StartCoroutine_Auto(this.salida());
	}

	public virtual void resultadosFinales()
	{
		int diferencia;
		diferencia = default(int);
		// Each call moves one extra coin: the counter drops 1 and 2 are credited. At 0 extra,
		// stage 11 begins in the same call.
		if (d.baseMensajes == 10)
		{
			diferencia = this.monedasContador - this.monedasNivel;
			if (!(diferencia <= 0))
			{
				this.monedasContador -= 1;
				diferencia = this.monedasContador - this.monedasNivel;
				if (!(diferencia >= 0))
				{
					diferencia = 0;
				}

				d.monedasAcumulado += 2;
				this.audio.PlayOneShot(this.sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text = diferencia.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}

			if (diferencia < 1)
			{
				d.baseMensajes = 11;
			}
		}

		// Each call turns one remaining second into one coin. crono only changes by whole numbers,
		// so it reaches exactly 0. Example: 12 extra coins and 20 s left take 32 calls, about 9.6
		// s, and add 24 + 20. The total is then saved and stage 12 starts.
		if (d.baseMensajes == 11)
		{
			if (!(this.crono <= 0))
			{
				this.crono -= 1;
				d.monedasAcumulado += 1;
				this.audio.PlayOneShot(this.sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text = this.crono.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}

			if (!(this.crono >= 1))
			{
				PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
				PlayerPrefs.Save();
				d.baseMensajes = 12;
			}
		}
	}

	public virtual IEnumerator salida()
	{
		// Waits in scaled time before loading the next scene.
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel("publicidad");
	}

	public virtual void SetupCajaCambios()
	{
		// Gear power bands: gear 0 is 0–100, 1 is 100–140, 2 is 140–200 and 3 is 200–280. Higher
		// gears stay at 280. The last value, 280, also normalises engine growth.
		this.engineForceValues = new float[] { 100f, 140f, 200f, 280f, 280f, 280f, 280f };
	}

	public virtual void defineNivel()
	{
		// Levels 10 and 20: one lap, 25 s to start, a 40-coin target, and Rival03 removed. Other
		// levels set nothing here, so cronoNivel and multiplicador keep their default 0.
		if ((d.nivel == 10) | (d.nivel == 20))
		{
			this.totalVueltas = 1;
			this.cronoNivel = 25;
			this.monedasNivel = 40;
			this.aAlcanzar = "/40";
			GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(this.monedasContador.ToString(), this.aAlcanzar);
			GameObject.Find("salidaT").guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(d.texto28, "1/"), this.totalVueltas.ToString());
			// Force scale grows with the turbo: turbo 1.2 gives 1.6 × 1.2 = 1.92.
			this.normalMulti = 1.6f * d.turbo;
			this.semiMulti = this.normalMulti / 2f;
			this.multiplicador = this.normalMulti;
			GameObject.Find("baseMensajes").guiTexture.texture = this.texturaNivel29;
			GameObject.Find("mensaje1").guiText.text = d.texto26;
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto21;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03;
			GameObject.Find("mensaje3").guiText.enabled = false;
			UnityEngine.Object.Destroy(GameObject.Find("Rival03"));
		}

		if ((d.nivel == 27) | (d.nivel == 31))
		{
			// Levels 27 and 31: three laps, only 10 s to start (checkpoints supply the rest), and
			// an 80-coin target.
			this.totalVueltas = 3;
			this.cronoNivel = 10;
			this.monedasNivel = 80;
			this.aAlcanzar = "/80";
			GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(this.monedasContador.ToString(), this.aAlcanzar);
			GameObject.Find("salidaT").guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(d.texto28, "1/"), this.totalVueltas.ToString());
			this.normalMulti = 1.6f * d.turbo;
			this.semiMulti = this.normalMulti / 2f;
			this.multiplicador = this.normalMulti;
			GameObject.Find("baseMensajes").guiTexture.texture = this.texturaNivel30;
			GameObject.Find("mensaje1").guiText.text = d.texto44;
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto25;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03;
			GameObject.Find("mensaje3").guiText.enabled = false;
		}
	}

	public virtual float EvaluateNormPower(float normPower)
	{
		// Growth factor for engine power, continuous at 1. Below 1 it is 10 − 9n, so 10 at n = 0
		// and 5.5 at n = 0.5. From 1 it is 1.9 − 0.9n, so 1 at n = 1 and 0.1 at n = 2. Power
		// therefore climbs fast when low and slowly near the top.
		return normPower >= 1 ? 1.9f - normPower * 0.9f : 10 - normPower * 9;
	}

	public virtual void SetUpSkidmarks()
	{
		// Marks and smoke need a Skidmarks object in the scene. The smoke comes from its first
		// child ParticleEmitter.
		if ((bool)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks)))
		{
			this.skidmarks = (Skidmarks)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
			this.skidSmoke = (ParticleEmitter)skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
		}
		else
		{
			Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}

		this.skidmarkTime = new float[4];
		for (int skid1 = 0; skid1 < this.skidmarkTime.Length; skid1++)
		{
			this.skidmarkTime[skid1] = 0;
		}
	}

	public virtual void AplicaEmpuje()
	{
		this.FuerzaAceleracion = 0;
		this.FuerzaFrenada = 0;
		// Mathf.Sign returns 1 for 0, so a car at rest with any forward input accelerates. If
		// input and motion point opposite ways, the car brakes with first-gear force in the
		// input's direction.
		if (Mathf.Sign(this.relativeVelocity.z) == Mathf.Sign(d.posAcelerador))
		{
			// With no input while rolling forward, the signs match and CalculateEnginePower has
			// made the power negative, so this becomes engine braking. Example: speed 10 gives
			// power −200.
			this.FuerzaAceleracion = Mathf.Sign(d.posAcelerador) * this.currentEnginePower * this.rigidbody.mass * this.multiplicador;
		}
		else
		{
			this.FuerzaFrenada = Mathf.Sign(d.posAcelerador) * this.engineForceValues[0] * this.rigidbody.mass * this.multiplicador;
		}

		// The force is multiplied by the step time and pushes along the car's forward axis only.
		this.rigidbody.AddForce(this.transform.forward * Time.deltaTime * (this.FuerzaAceleracion + this.FuerzaFrenada));
	}

	public virtual void DeterminaConduccionGiro()
	{
		// Driving needs any wheel on the ground; the steer flag needs a front wheel.
		this.puedoConducir = false;
		this.puedoGirar = false;
		WheelCollider wheelCollider = null;
		wheelCollider = (WheelCollider)this.Rueda0.collider;
		if (wheelCollider.isGrounded)
		{
			this.puedoGirar = true;
			this.puedoConducir = true;
		}

		wheelCollider = (WheelCollider)this.Rueda1.collider;
		if (wheelCollider.isGrounded)
		{
			this.puedoGirar = true;
			this.puedoConducir = true;
		}

		wheelCollider = (WheelCollider)this.Rueda2.collider;
		if (wheelCollider.isGrounded)
		{
			this.puedoConducir = true;
		}

		wheelCollider = (WheelCollider)this.Rueda3.collider;
		if (wheelCollider.isGrounded)
		{
			this.puedoConducir = true;
		}
	}

	public virtual void CalculateEnginePower()
	{
		// With no input, or input against the motion, power decays 100 per second. Otherwise it
		// grows by 100 per second times the EvaluateNormPower factor. Example: power 70 gives n =
		// 70/280 × 2 = 0.5, so growth is 550 per second.
		if (d.posAcelerador == 0)
		{
			this.currentEnginePower -= Time.deltaTime * 100;
		}
		else
		{
			if (Mathf.Sign(this.relativeVelocity.z) == Mathf.Sign(d.posAcelerador))
			{
				this.normPower = this.currentEnginePower / this.engineForceValues[this.engineForceValues.Length - 1] * 2;
				this.currentEnginePower += Time.deltaTime * 100 * this.EvaluateNormPower(this.normPower);
			}
			else
			{
				this.currentEnginePower -= Time.deltaTime * 100;
			}
		}

		this.marchaActual = Mathf.Min(SoundController60.gear, this.engineForceValues.Length - 1);
		if (this.marchaActual == 0)
		{
			this.currentEnginePower = Mathf.Clamp(this.currentEnginePower, 0, this.engineForceValues[0]);
		}
		else
		{
			// The gear comes from the sound controller. Power is held inside that gear's band, so
			// in gear 2 it stays between 140 and 200.
			this.currentEnginePower = Mathf.Clamp(this.currentEnginePower, this.engineForceValues[this.marchaActual - 1], this.engineForceValues[this.marchaActual]);
		}

		// Coasting forward overrides the clamp with −20 times the forward speed, which
		// AplicaEmpuje turns into engine braking.
		if ((d.posAcelerador == 0) & (!(this.relativeVelocity.z <= 0)))
		{
			this.currentEnginePower = -20f * this.relativeVelocity.z;
		}
	}

	public virtual void UpdateDrag()
	{
		// Quadratic drag opposing each local axis: −v·|v| scaled by dragMultiplier.
		Vector3 force = new Vector3(-this.relativeVelocity.x * Mathf.Abs(this.relativeVelocity.x), -this.relativeVelocity.y * Mathf.Abs(this.relativeVelocity.y), -this.relativeVelocity.z * Mathf.Abs(this.relativeVelocity.z));
		Vector3 dodrag = Vector3.Scale(this.dragMultiplier, force);
		// Sideways drag is further scaled by maximum speed over current speed, so it grows as the
		// car slows. Example: slip 6 at speed 20 gives −36 × 1.5 × 80/20 = −216. At zero speed the
		// division gives a non-finite value, which the low-slip branch below replaces.
		dodrag.x = dodrag.x * (this.velocidadMaxima / this.relativeVelocity.magnitude);
		// Below 5 of slip, sideways drag becomes linear: slip 2 gives −3.
		if (!(Mathf.Abs(this.relativeVelocity.x) >= 5))
		{
			dodrag.x = -this.relativeVelocity.x * this.dragMultiplier.x;
		}

		// Converted to world space and multiplied by mass, so the effect does not depend on mass.
		this.rigidbody.AddForce(this.transform.TransformDirection(dodrag) * this.rigidbody.mass * Time.deltaTime);
	}

	public virtual void VerificaVolcado()
	{
		// localEulerAngles.z runs from 0 to 360, so this range means rolled more than 70 degrees
		// either way.
		if ((this.transform.localEulerAngles.z > 70) && (this.transform.localEulerAngles.z < 290))
		{
			this.resetTimer += Time.deltaTime;
		}
		else
		{
			this.resetTimer = 0;
		}

		if (!(this.resetTimer <= Car60.tiempoVolcado))
		{
			// Keeps the heading, levels the car, lifts it one unit and stops it, then clears the
			// engine power.
			this.transform.rotation = Quaternion.LookRotation(this.transform.forward);
			this.transform.position = this.transform.position + Vector3.up;
			this.rigidbody.velocity = Vector3.zero;
			this.rigidbody.angularVelocity = Vector3.zero;
			this.resetTimer = 0;
			this.currentEnginePower = 0;
		}
	}

	public virtual void ActualizaModeloRuedas()
	{
		this.bloqueo = false;
		this.anguloDireccion = this.Rueda0.transform.localEulerAngles;
		// Steering shrinks linearly with forward speed. With full input it is 80° at rest and 40°
		// at speed 40. It reaches zero at velocidadMaxima and changes sign above it.
		this.anguloDireccion.y = d.posVolante * (this.anguloGiroBajaVel - Car60.miVelocidadRelativa / this.velocidadMaxima * this.anguloGiroBajaVel);
		this.anguloDireccion.y = this.anguloDireccion.y * 4f;
		this.Rueda0.transform.localEulerAngles = this.anguloDireccion;
		this.Rueda1.transform.localEulerAngles = this.anguloDireccion;
		GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0, -this.anguloDireccion.y * 1.5f);
		Vector3 anguloRueda = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		anguloRueda.y = this.anguloDireccion.y * 1.5f;
		GameObject.Find("WheelFL.2").transform.localEulerAngles = anguloRueda;
		GameObject.Find("WheelFR.2").transform.localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		Vector3 flDelta;
		flDelta = default(Vector3);
		// Spin per step in degrees: forward speed × 1.9 × step time × 57.29578 (radians to
		// degrees). Speed 10 at 0.03 s gives about 32.7°.
		flDelta = Vector3.right * (this.relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
		GameObject.Find("WheelFL.2").transform.Rotate(flDelta);
		GameObject.Find("WheelFR.2").transform.Rotate(flDelta);
		// Braking above 3 units/s locks the rear: their meshes stop spinning and huellas forces a
		// skid.
		if ((!(this.relativeVelocity.z <= 3)) & (d.posAcelerador == -1))
		{
			this.bloqueo = true;
		}
		else
		{
			GameObject.Find("WheelRL.2").transform.Rotate(flDelta);
			GameObject.Find("WheelRR.2").transform.Rotate(flDelta);
		}

		float holgura = 0.05f;
		float posy = 0;
		RaycastHit hit;
		hit = default(RaycastHit);
		this.wheel = (WheelCollider)this.Rueda0.GetComponent(typeof(WheelCollider));
		// Simple suspension visual. A ray of radius plus 0.05 measures the gap; its distance minus
		// the radius, clamped to ±0.05, moves the mesh down. Example: a hit at 0.42 gives 0.02.
		// With no hit the wheel hangs the full 0.05.
		if (Physics.Raycast(this.Rueda0.transform.position, -this.Rueda0.transform.up, out hit, this.ruedaRadio + holgura))
		{
			posy = hit.distance - this.ruedaRadio;
			if (!(posy <= holgura))
			{
				posy = holgura;
			}

			if (!(posy >= -holgura))
			{
				posy = -holgura;
			}
		}
		else
		{
			posy = holgura;
		}

		GameObject.Find("WheelFL.2").transform.position = this.wheel.transform.position + (-this.wheel.transform.up) * posy;
		this.wheel = (WheelCollider)this.Rueda1.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(this.Rueda1.transform.position, -this.Rueda1.transform.up, out hit, this.ruedaRadio + holgura))
		{
			posy = hit.distance - this.ruedaRadio;
			if (!(posy <= holgura))
			{
				posy = holgura;
			}

			if (!(posy >= -holgura))
			{
				posy = -holgura;
			}
		}
		else
		{
			posy = holgura;
		}

		GameObject.Find("WheelFR.2").transform.position = this.wheel.transform.position + (-this.wheel.transform.up) * posy;
		this.wheel = (WheelCollider)this.Rueda2.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(this.Rueda2.transform.position, -this.Rueda2.transform.up, out hit, this.ruedaRadio + holgura))
		{
			posy = hit.distance - this.ruedaRadio;
			if (!(posy <= holgura))
			{
				posy = holgura;
			}

			if (!(posy >= -holgura))
			{
				posy = -holgura;
			}

			// Rear wheels also sample the contact point's velocity in the wheel mesh's frame. Its
			// x is the slip used for skid marks.
			this.wheelVelo = this.rigidbody.GetPointVelocity(hit.point);
			this.groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(this.wheelVelo);
			this.contactoSuelo = hit.point;
			this.huellas2(hit);
		}
		else
		{
			// A rear wheel in the air closes its open mark and stops the skid sound.
			if (this.lastSkidmark2 != -1)
			{
				this.lastSkidmark2 = -1;
				this.sound.Skid(false, 0);
			}

			posy = holgura;
		}

		GameObject.Find("WheelRL.2").transform.position = this.wheel.transform.position + (-this.wheel.transform.up) * posy;
		this.wheel = (WheelCollider)this.Rueda3.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(this.Rueda3.transform.position, -this.Rueda3.transform.up, out hit, this.ruedaRadio + holgura))
		{
			posy = hit.distance - this.ruedaRadio;
			if (!(posy <= holgura))
			{
				posy = holgura;
			}

			if (!(posy >= -holgura))
			{
				posy = -holgura;
			}

			this.wheelVelo = this.rigidbody.GetPointVelocity(hit.point);
			this.groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(this.wheelVelo);
			this.contactoSuelo = hit.point;
			this.huellas3(hit);
		}
		else
		{
			if (this.lastSkidmark3 != -1)
			{
				this.lastSkidmark3 = -1;
				this.sound.Skid(false, 0);
			}

			posy = holgura;
		}

		GameObject.Find("WheelRR.2").transform.position = this.wheel.transform.position + (-this.wheel.transform.up) * posy;
	}

	public virtual void huellas2(RaycastHit hit)
	{
		// While a mark is open, sampling waits until 0.03 s have gathered. With no mark open every
		// step samples.
		if ((!(this.skidmarkTime[2] >= 0.03f)) & (this.lastSkidmark2 != -1))
		{
			this.skidmarkTime[2] = this.skidmarkTime[2] + Time.deltaTime;
		}
		else
		{
			this.skidmarkTime[2] = 0;
			this.velocidadDerrapeLateral = Mathf.Abs(this.groundSpeed.x);
			// Full throttle below speed 2 counts as wheelspin: the slip is forced to 0.4, just
			// over the threshold, and the mesh jumps 50°.
			if ((d.posAcelerador == 1) & (!(this.relativeVelocity.z >= 2)))
			{
				this.velocidadDerrapeLateral = 0.4f;
				GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50);
			}

			if (this.bloqueo)
			{
				this.velocidadDerrapeLateral = 0.4f;
			}

			// A mark is made when slip exceeds 0.39.
			if (!(Convert.ToBoolean(Convert.ToInt32(this.velocidadDerrapeLateral <= 0.39f))))
			{
				Vector3 emitirVelocity = this.transform.TransformDirection(this.skidSmoke.localVelocity) + this.skidSmoke.worldVelocity;
				if (this.lastSkidmark2 != -1)
				{
					float rate = UnityEngine.Random.Range(this.skidSmoke.minEmission, this.skidSmoke.maxEmission);
					float lastEmitFrame = this.lastEmitTime2 * rate;
					float curEmitFrame = Time.time * rate;
					// The smoke count covers the emission-rate ticks between the last emission
					// time and now. Positions are interpolated along the path. Example: rate 20,
					// last 1.00 s, now 1.03 s gives ceil(20.6) − ceil(20) = 1, so the loop emits 2
					// particles at amounts 0 and 1.
					int emitCount = Mathf.CeilToInt(curEmitFrame) - Mathf.CeilToInt(lastEmitFrame);
					int emitBase = Mathf.CeilToInt(lastEmitFrame);
					for (int i = 0; i <= emitCount; i++)
					{
						float amount = Mathf.InverseLerp(lastEmitFrame, curEmitFrame, emitBase + i);
						// Particle size scales with slip, clamped to 0.5–1: slip 8 gives 0.8, and
						// any slip under 5 gives 0.5.
						this.skidSmoke.Emit(Vector3.Lerp(this.lastEmitPosition2, this.contactoSuelo, amount) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), emitirVelocity + this.wheelVelo * 0.05f, UnityEngine.Random.Range(this.skidSmoke.minSize, this.skidSmoke.maxSize) * Mathf.Clamp(this.velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(this.skidSmoke.minEnergy, this.skidSmoke.maxEnergy), new Color(1 * 0.5f, 1 * 0.5f, 1 * 0.5f, 1 * 0.2f));
					}
				}

				this.lastEmitPosition2 = this.contactoSuelo;
				this.lastEmitTime2 = Time.time;
				// The returned value is kept and passed back next time, so consecutive samples
				// continue the same mark.
				this.lastSkidmark2 = this.skidmarks.AddSkidMark(this.contactoSuelo + new Vector3(0, 0.1f, 0), Vector3.up, this.velocidadDerrapeLateral, this.lastSkidmark2);
				// Skid volume is 0.3 × slip, capped at 1: slip 2 gives 0.6.
				this.sound.Skid(true, Mathf.Clamp01(this.velocidadDerrapeLateral * 0.3f));
			}
			else
			{
				this.lastSkidmark2 = -1;
				this.sound.Skid(false, 0);
			}
		}
	}

	public virtual void huellas3(RaycastHit hit)
	{
		// Same sampling as huellas2 for the other rear wheel. The mark here is raised 0.01 rather
		// than 0.1.
		if ((!(this.skidmarkTime[3] >= 0.03f)) & (this.lastSkidmark3 != -1))
		{
			this.skidmarkTime[3] = this.skidmarkTime[3] + Time.deltaTime;
		}
		else
		{
			this.skidmarkTime[3] = 0;
			this.velocidadDerrapeLateral = Mathf.Abs(this.groundSpeed.x);
			if ((d.posAcelerador == 1) & (!(this.relativeVelocity.z >= 2)))
			{
				this.velocidadDerrapeLateral = 0.4f;
				GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50);
			}

			if (this.bloqueo)
			{
				this.velocidadDerrapeLateral = 0.4f;
			}

			if (!(Convert.ToBoolean(Convert.ToInt32(this.velocidadDerrapeLateral <= 0.39f))))
			{
				Vector3 emitirVelocity = this.transform.TransformDirection(this.skidSmoke.localVelocity) + this.skidSmoke.worldVelocity;
				if (this.lastSkidmark3 != -1)
				{
					float rate = UnityEngine.Random.Range(this.skidSmoke.minEmission, this.skidSmoke.maxEmission);
					float lastEmitFrame = this.lastEmitTime3 * rate;
					float curEmitFrame = Time.time * rate;
					int emitCount = Mathf.CeilToInt(curEmitFrame) - Mathf.CeilToInt(lastEmitFrame);
					int emitBase = Mathf.CeilToInt(lastEmitFrame);
					for (int i = 0; i <= emitCount; i++)
					{
						float amount = Mathf.InverseLerp(lastEmitFrame, curEmitFrame, emitBase + i);
						this.skidSmoke.Emit(Vector3.Lerp(this.lastEmitPosition3, this.contactoSuelo, amount) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), emitirVelocity + this.wheelVelo * 0.05f, UnityEngine.Random.Range(this.skidSmoke.minSize, this.skidSmoke.maxSize) * Mathf.Clamp(this.velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(this.skidSmoke.minEnergy, this.skidSmoke.maxEnergy), new Color(1 * 0.5f, 1 * 0.5f, 1 * 0.5f, 1 * 0.2f));
					}
				}

				this.lastEmitPosition3 = this.contactoSuelo;
				this.lastEmitTime3 = Time.time;
				this.lastSkidmark3 = this.skidmarks.AddSkidMark(this.contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, this.velocidadDerrapeLateral, this.lastSkidmark3);
				this.sound.Skid(true, Mathf.Clamp01(this.velocidadDerrapeLateral * 0.3f));
			}
			else
			{
				this.lastSkidmark3 = -1;
				this.sound.Skid(false, 0);
			}
		}
	}

	public virtual void Main()
	{
		// Every Skid call elsewhere depends on this lookup finding SoundController60 on the same
		// object.
		this.sound = (SoundController60)this.transform.GetComponent(typeof(SoundController60));
	}
}
