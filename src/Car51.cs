/*
 * Drives a player car in a timed lap race with pickups, and runs the race's screen flow from the
 * opening fade to the final tally and scene exit. Start scales the GUI elements to the screen,
 * sets up the level and keeps one car body. After that, FixedUpdate applies engine, braking and
 * drag forces, rollover recovery, the countdown and slow motion, and OnGUI slides the message
 * panel and draws the speedometer needle. OnTriggerEnter handles laps, bonus-time checkpoints, a
 * ramp boost and objects tagged "moneda". The integer states d.juego and d.baseMensajes decide
 * which branches of FixedUpdate, OnGUI and the finish methods run.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[Serializable]
public partial class Car51 : MonoBehaviour
{
	/// <summary>
	/// Set only through its timer: while true, FixedUpdate counts tiempoDerrapaje, and after 3 s it
	/// clears the flag and sets the rear wheels' sideways stiffness back to 40000.
	/// </summary>
	private bool derrapaje;

	private float tiempoDerrapaje;

	/// <summary>
	/// Number of start-line crossings before the finish; Start sets it from d.nivel, then
	/// defineNivel overrides it for levels 13 and 19.
	/// </summary>
	private int totalVueltas;

	/// <summary>
	/// Laps counted so far; the first crossing of triggerSalida at race start raises it from 0 to
	/// 1.
	/// </summary>
	private int vuelta;

	private float avance;

	private float rotacion;

	private bool finTiempo;

	private bool acelera;

	/// <summary>
	/// Wheel radius used by the ground raycasts in ActualizaModeloRuedas; each ray is cast
	/// ruedaRadio plus a 0.05 margin long.
	/// </summary>
	private float ruedaRadio = 0.4f;

	private bool humo;

	private bool cronoFunciona;

	/// <summary>
	/// Starting seconds set by defineNivel; Start copies it into crono only after defineNivel has
	/// run.
	/// </summary>
	private float cronoNivel;

	/// <summary>
	/// Seconds left on the countdown; checkpoints and laps add to it, and resultadosFinales later
	/// turns what is left into coins.
	/// </summary>
	private float crono;

	private int reintento;

	private float velAnterior;

	/// <summary>
	/// Rueda0 and Rueda1 are the front wheel objects that steer; all four carry the WheelColliders
	/// checked for ground contact.
	/// </summary>
	private GameObject Rueda0;

	private GameObject Rueda1;

	private GameObject Rueda2;

	private GameObject Rueda3;

	/// <summary>
	/// Per-axis weights for the quadratic drag in UpdateDrag; Start copies x into
	/// initialDragMultiplierX.
	/// </summary>
	public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1f);

	private float initialDragMultiplierX = 10f;

	private WheelCollider wheel;

	public Transform centroDeMasa;

	/// <summary>
	/// Speed at which the steering angle in ActualizaModeloRuedas falls to zero; UpdateDrag also
	/// uses it to scale sideways drag.
	/// </summary>
	public float velocidadMaxima = 80;

	private int numeroDeCambios = 6;

	public int anguloGiroBajaVel = 20;

	private int fSize;

	private float resetTimer;

	[NonSerialized]
	public static float tiempoVolcado;

	/// <summary>
	/// Power bands per gear, filled by SetupCajaCambios; CalculateEnginePower clamps power between
	/// neighbouring entries.
	/// </summary>
	private float[] engineForceValues;

	private float[] velocidadesCambio;

	/// <summary>
	/// Engine power that AplicaEmpuje multiplies by mass and multiplicador; it is negative while
	/// coasting forward with no pedal.
	/// </summary>
	public float currentEnginePower;

	private int marchaActual;

	/// <summary>
	/// Suffix shown after the pickup count, such as "/40", set by defineNivel.
	/// </summary>
	private string aAlcanzar;

	private Skidmarks skidmarks;

	private ParticleEmitter skidSmoke;

	/// <summary>
	/// Per-wheel time since the last skid sample; only entries 2 and 3 are used, by huellas2 and
	/// huellas3.
	/// </summary>
	private float[] skidmarkTime;

	/// <summary>
	/// Index returned by the last AddSkidMark call for each wheel; -1 means no mark is in progress,
	/// so the next call starts a new one.
	/// </summary>
	private int lastSkidmark0 = -1;

	private int lastSkidmark1 = -1;

	private int lastSkidmark2 = -1;

	private int lastSkidmark3 = -1;

	private float velocidadDerrapeLateral;

	/// <summary>
	/// Ground point and time of the last smoke emission for a wheel, used to spread new particles
	/// between then and now.
	/// </summary>
	private Vector3 lastEmitPosition0;

	private float lastEmitTime0;

	private Vector3 lastEmitPosition1;

	private float lastEmitTime1;

	private Vector3 lastEmitPosition2;

	private float lastEmitTime2;

	private Vector3 lastEmitPosition3;

	private float lastEmitTime3;

	private SoundController51 sound;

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

	private bool puedoConducir;

	private int flipRot = 1;

	/// <summary>
	/// Rigidbody velocity in the car's local axes, refreshed each FixedUpdate; z is forward speed
	/// and x is sideways slide.
	/// </summary>
	public Vector3 relativeVelocity = Vector3.zero;

	public Texture puntero;

	[NonSerialized]
	public static float miVelocidadRelativa;

	/// <summary>
	/// Forward speed from the previous racing step; FixedUpdate compares it with the current speed
	/// to detect a sudden stop.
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
	/// Screen width and height relative to 1280x720; GUI sizes and font sizes are multiplied by
	/// them.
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
	/// Thrust factor in AplicaEmpuje: normalMulti by default, raised to 2.2 between triggers way49
	/// and way53.
	/// </summary>
	private float multiplicador;

	private float semiMulti;

	private float normalMulti;

	/// <summary>
	/// Intro stage: 0 fades the black overlay, 1 raises the volume, 2 is done; OnGUI waits for it
	/// to be above 0 before sliding the panel in.
	/// </summary>
	private int pantalla;

	private float transpa;

	private int monedasContador;

	private int monedasNivel;

	/// <summary>
	/// Time OnGUI adds up between resultadosFinales calls in the tally states.
	/// </summary>
	private float monedasTiempo;

	/// <summary>
	/// Horizontal screen position of the message panel, moved by OnGUI in the slide-in and
	/// slide-out states.
	/// </summary>
	private float posMensajes;

	public Transform estrellitas;

	public Transform humito;

	/// <summary>
	/// Time since the last pickup while the countdown runs; within 0.8 s, each new pickup raises
	/// the sound pitch.
	/// </summary>
	private float timeStars;

	private int explosiones;

	private float cronoAnterior;

	private float tiempoExplosion;

	private bool explotando;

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
	/// Time spent in slow motion; it is counted with the scaled delta time, so 0.6 equals 3 real
	/// seconds at timeScale 0.2.
	/// </summary>
	private float camaraLenta;

	[NonSerialized]
	public static bool controlCLenta;

	/// <summary>
	/// Value of multiplicador saved at way49 and put back at way53.
	/// </summary>
	private float rturbo;

	/// <summary>
	/// Index of the next bonus-time checkpoint that counts; checkpoints hit out of order or a
	/// second time give nothing.
	/// </summary>
	private int aPasarPor;

	/// <summary>
	/// Starts true so the first start-line crossing counts; after each crossing it stays false
	/// until way68 is reached.
	/// </summary>
	private bool vueltaCompleta;
	/// <summary>
	/// Time since the last ramp boost; the slow-motion trigger waits until it is over 0.5 s.
	/// </summary>
	private float empujando;

	public virtual void Awake()
	{
		// Starts the scene silent; FixedUpdate raises the volume once the black overlay has faded.
		AudioListener.volume = 0f;
	}

	public virtual void Start()
	{
		// Resets the shared inputs and state: d.juego 3 matches no branch in FixedUpdate, so the
		// car is not driven until OnGUI moves it to 2.
		d.posVolante = 0;
		d.posAcelerador = 0;
		d.juego = 3;
		d.rivalLlego = false;
		tiempoVolcado = 1.5f;
		tiempoTurbos = 0f;
		turboActivo = false;
		controlCLenta = false;
		aPasarPor = 0;
		vueltaCompleta = true;
		empujando = 0f;
		GameObject.Find("boing1").renderer.enabled = false;
		GameObject.Find("boing2").renderer.enabled = false;
		vuelta = 0;
		// Only a default; defineNivel sets the lap count again for levels 13 and 19.
		if (d.nivel == 12)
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
		// Hides the turbo models that do not match d.turbo: 1 hides both, 1.1 hides turbo2 and 1.2
		// hides turbo1; any other value keeps both.
		float turbo = d.turbo;
		if (turbo == 1f)
		{
			GameObject.Find("turbo1").SetActive(false);
			GameObject.Find("turbo2").SetActive(false);
		}
		else if (turbo == 1.1f)
		{
			GameObject.Find("turbo2").SetActive(false);
		}
		else if (turbo == 1.2f)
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
		// Scale factors against a 1280x720 layout; for example, 1920x1080 gives coefH = 1 +
		// 640/1280 = 1.5 and coefV = 1 + 360/720 = 1.5.
		float anchoPantalla = Screen.width * 1f;
		float altoPantalla = Screen.height * 1f;
		coefH = 1 + (anchoPantalla - 1280f) / 1280f;
		coefV = 1 + (altoPantalla - 720f) / 720f;
		// The two full-screen overlays are sized before the factors are made equal, so they still
		// fill the whole screen when the aspect ratio differs.
		Rect inset = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		inset.width = 1280 * coefH;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		inset.height = 720 * coefV;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		inset.width = 1280 * coefH;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = inset;
		inset = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		inset.height = 720 * coefV;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = inset;
		GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
		// Rounds both factors to two decimals, then sets both to the smaller one so later widgets
		// keep their shape; at 1280x800, coefH 1 and coefV 1.11 both become 1.
		coefH = Mathf.Round(coefH * 100f) / 100f;
		coefV = Mathf.Round(coefV * 100f) / 100f;
		if (coefH == coefV)
		{
		}
		else if (!(coefH >= coefV))
		{
			coefV = coefH;
		}
		else
		{
			coefH = coefV;
		}
		rotacion = 0f;
		pantalla = 0;
		transpa = 0.5f;
		// Must be zeroed before defineNivel, which writes the pickup count into textCoin.
		monedasContador = 0;
		d.baseMensajes = 0;
		posMensajes = 1.5f;
		// The two setup calls fill engineForceValues and skidmarkTime, which FixedUpdate reads on
		// its first racing step.
		accelerationTimer = Time.time;
		Rueda0 = GameObject.Find("gizmoRueda0");
		Rueda1 = GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");
		// Moves the rigidbody's centre of mass to the assigned marker, which changes how easily
		// the car tips over.
		rigidbody.centerOfMass = centroDeMasa.localPosition;
		SetupCajaCambios();
		SetUpSkidmarks();
		initialDragMultiplierX = dragMultiplier.x;
		GameObject.Find("luzFrenos1a").renderer.enabled = true;
		GameObject.Find("fondoNegro").guiTexture.enabled = true;
		// The overlay's alpha starts at 0; the fade in FixedUpdate writes transpa into it from its
		// first step on.
		Color color = GameObject.Find("fondoNegro").guiTexture.color;
		color.a = 0f;
		GameObject.Find("fondoNegro").guiTexture.color = color;
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.width = 700 * coefH;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.height = 380 * coefV;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.x = -350 * coefH;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.y = -190 * coefV;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		// Places the panel at x 1.5 in viewport units, off screen to the right, where OnGUI starts
		// sliding it in.
		Vector3 position = GameObject.Find("baseMensajes").transform.position;
		position.x = posMensajes;
		GameObject.Find("baseMensajes").transform.position = position;
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.width = 170 * coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.height = 260 * coefV;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.x = -170 * coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.width = 170 * coefH;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.height = 260 * coefV;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.width = 200 * coefH;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.height = 200 * coefV;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.x = -100 * coefH;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.y = -200 * coefV;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		inset.width = 200 * coefH;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		inset.height = 200 * coefV;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		inset.x = -100 * coefV;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		inset.y = -100 * coefV;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfinalBien").guiTexture.enabled = false;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.width = 200 * coefH;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.height = 200 * coefV;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.x = -100 * coefV;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.y = -100 * coefV;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfinalMal").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.width = 150 * coefH;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.height = 150 * coefV;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.width = 150 * coefH;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.height = 150 * coefV;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		GameObject.Find("GUImenu").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		inset = GameObject.Find("GUImenu").guiTexture.pixelInset;
		inset.width = 100 * coefH;
		GameObject.Find("GUImenu").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUImenu").guiTexture.pixelInset;
		inset.height = 100 * coefV;
		GameObject.Find("GUImenu").guiTexture.pixelInset = inset;
		GameObject.Find("GUImenu").guiTexture.enabled = false;
		// Font sizes scale with coefH and are rounded up; with coefH 1.5, 36 becomes 54.
		fSize = Mathf.CeilToInt(36 * coefH);
		GameObject.Find("mensaje1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.enabled = false;
		GameObject.Find("textResumen2").guiText.fontSize = fSize;
		GameObject.Find("textResumen2").guiText.enabled = false;
		fSize = Mathf.CeilToInt(46 * coefH);
		GameObject.Find("salidaT").guiText.fontSize = fSize;
		GameObject.Find("salidaT").guiText.text = d.texto28 + "-/-";
		fSize = Mathf.CeilToInt(32 * coefH);
		GameObject.Find("mensaje2").guiText.fontSize = fSize;
		GameObject.Find("mensaje3").guiText.fontSize = fSize;
		// defineNivel must run before crono is set, because it supplies cronoNivel.
		defineNivel();
		crono = cronoNivel;
		fSize = Mathf.CeilToInt(60 * coefH);
		GameObject.Find("textTime").guiText.fontSize = fSize;
		GameObject.Find("textCoin").guiText.fontSize = fSize;
		GameObject.Find("textTime").guiText.text = crono.ToString();
		inset = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		inset.width = 100 * coefH;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		inset.height = 100 * coefV;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		inset.width = 100 * coefH;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		inset.height = 100 * coefV;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = inset;
		GameObject.Find("explosion").particleEmitter.emit = false;
		explotando = false;
		tiempoExplosion = 0f;
		timeStars = 0f;
		texturasCoche();
	}

	/// <summary>
	/// Keeps one of the three body objects according to d.coche: 1 and 2 keep the first body and
	/// give it texturaF1 or texturaF2, 3 keeps the second and 4 the third; any other value keeps
	/// all three.
	/// </summary>
	public virtual void texturasCoche()
	{
		int coche = d.coche;
		if (coche == 1)
		{
			UnityEngine.Object.Destroy(carroceria2);
			UnityEngine.Object.Destroy(carroceria3);
			Component[] renderers = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
			for (int i = 0; i < renderers.Length; i++)
			{
				((Renderer)renderers[i]).material.mainTexture = texturaF1;
			}
		}
		if (coche == 2)
		{
			UnityEngine.Object.Destroy(carroceria2);
			UnityEngine.Object.Destroy(carroceria3);
			Component[] renderers2 = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
			for (int j = 0; j < renderers2.Length; j++)
			{
				((Renderer)renderers2[j]).material.mainTexture = texturaF2;
			}
		}
		if (coche == 3)
		{
			UnityEngine.Object.Destroy(carroceria1);
			UnityEngine.Object.Destroy(carroceria3);
		}
		if (coche == 4)
		{
			UnityEngine.Object.Destroy(carroceria1);
			UnityEngine.Object.Destroy(carroceria2);
		}
	}

	public virtual void OnGUI()
	{
		// Message panel states in d.baseMensajes: 0 slides in, 1 is shown, 2 slides out,
		// 3 is racing, 8–9 are finishing, 10–11 count rewards and 12 exits. The slides step once
		// per OnGUI call.
		if (d.baseMensajes == 0 && pantalla > 0)
		{
			// Moves the panel 0.025 per call from 1.5 until it reaches 0.52 or less, which takes
			// 40 calls, then shows the texts and sets d.juego to 2.
			posMensajes -= 0.025f;
			Vector3 position = GameObject.Find("baseMensajes").transform.position;
			position.x = posMensajes;
			GameObject.Find("baseMensajes").transform.position = position;
			if (!(posMensajes > 0.52f))
			{
				GameObject.Find("mensaje1").guiText.enabled = true;
				GameObject.Find("mensaje2").guiText.enabled = true;
				GameObject.Find("mensaje3").guiText.enabled = true;
				d.baseMensajes = 1;
				d.juego = 2;
			}
		}
		if (d.baseMensajes == 2)
		{
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.enabled = false;
			// Moves twice as fast, down to -0.6, then hides the panel, starts the countdown from
			// now and shows the on-screen controls.
			posMensajes -= 0.05f;
			Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
			position2.x = posMensajes;
			GameObject.Find("baseMensajes").transform.position = position2;
			if (!(posMensajes > -0.6f))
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
		// States 10 and 11: resultadosFinales runs once for each 0.3 of delta time added up here.
		if (d.baseMensajes > 9)
		{
			monedasTiempo += Time.deltaTime;
			if (!(monedasTiempo <= 0.3f))
			{
				resultadosFinales();
				monedasTiempo = 0f;
			}
		}
		if (d.baseMensajes == 12)
		{
			StartCoroutine(salida());
		}

		// The needle turns 8 degrees per unit of forward speed, up to 180; at speed 10 it turns 80
		// degrees, and from 22.5 on it stays at 180. It pivots on the centre of a 200x200
		// rectangle at the top middle of the screen.
		float punteroX = Screen.width * 0.5f - 100 * coefH;
		float punteroY = 0f;
		float angle = Mathf.Abs(miVelocidadRelativa * 8f);
		if (!(angle <= 180f))
		{
			angle = 180f;
		}
		GUIUtility.RotateAroundPivot(angle, new Vector2(punteroX + 100 * coefH, punteroY + 100 * coefV));
		GUI.DrawTexture(new Rect(punteroX, punteroY, 200 * coefH, 200 * coefV), puntero);
	}

	public virtual void FixedUpdate()
	{
		// Counts the time since the last ramp boost; rampa1 sets it back to 0.
		empujando += Time.deltaTime;
		Vector3 giro = default(Vector3);
		// While this flag is set, the car spins around its up axis each step, anguloRot converted
		// from radians to degrees and signed by flipRot; after 0.5 s the emitter stops and the
		// flag clears.
		if (explotando)
		{
			tiempoExplosion += Time.deltaTime;
			giro = new Vector3(0f, 1f, 0f) * (anguloRot * 57.29578f) * flipRot;
			transform.Rotate(giro);
			if (!(tiempoExplosion <= 0.5f))
			{
				GameObject.Find("explosion").particleEmitter.emit = false;
				explotando = false;
			}
		}
		if (pantalla < 2)
		{
			if (pantalla == 0)
			{
				// Lowers the overlay alpha by 0.02 per step, about 25 steps from 0.5, then raises
				// the volume 0.05 per step, 20 steps up to 1.
				if (!(transpa <= 0f))
				{
					transpa -= 0.02f;
					Color color = GameObject.Find("fondoNegro").guiTexture.color;
					color.a = transpa;
					GameObject.Find("fondoNegro").guiTexture.color = color;
				}
				else
				{
					transpa = 0f;
					GameObject.Find("fondoNegro").guiTexture.enabled = false;
					pantalla = 1;
					cronoAnterior = Time.time;
				}
			}
			if (pantalla == 1)
			{
				if (!(AudioListener.volume >= 1f))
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
		// Finish sequence: lowers the volume by 0.01 per step, about 100 steps from 1, while the
		// two pedal buttons slide apart; at silence it moves to state 9 and runs the ending for
		// the current level. Only levels 13 and 19 have an ending here.
		if (d.baseMensajes == 8 && !controlCLenta)
		{
			if (!(AudioListener.volume <= 0f))
			{
				AudioListener.volume -= 0.01f;
				Vector3 position = GameObject.Find("GUIacelerador").transform.position;
				position.x = GameObject.Find("GUIacelerador").transform.position.x + 0.01f;
				GameObject.Find("GUIacelerador").transform.position = position;
				Vector3 position2 = GameObject.Find("GUIfreno").transform.position;
				position2.x = GameObject.Find("GUIfreno").transform.position.x - 0.01f;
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
				AudioListener.volume = 0f;
				GameObject.Find("luzFrenos1a").renderer.enabled = false;
				sound.Skid(false, 0f);
				int nivel = d.nivel;
				if (nivel == 13)
				{
					finalizaNivel13();
				}
				else if (nivel == 19)
				{
					finalizaNivel19();
				}
			}
		}
		if (controlCLenta)
		{
			// Time.deltaTime is already scaled here, so the 0.6 limit ends slow motion after about
			// 3 real seconds.
			camaraLenta += Time.deltaTime;
			if (!(camaraLenta <= 0.6f))
			{
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIcamara").guiTexture.enabled = true;
				GameObject.Find("GUImenu").guiTexture.enabled = true;
				Time.timeScale = 1f;
				// Keeps fixedDeltaTime in proportion to timeScale, so physics runs the same number
				// of steps per real second in slow motion and at normal speed.
				Time.fixedDeltaTime = 0.03f * Time.timeScale;
				controlCLenta = false;
				GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
			}
		}
		if (cronoFunciona)
		{
			timeStars += Time.deltaTime;
			// One second per tick, measured from cronoAnterior; ticks below 6 beep, and the tick
			// that reaches 0 plays the long beep.
			if (!(Time.time <= cronoAnterior + 1f))
			{
				crono--;
				GameObject.Find("textTime").guiText.text = crono.ToString();
				cronoAnterior = Time.time;
				if (!(crono >= 6))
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
		// Turbo flames stay on for 2.2 s after activaTurbos.
		if (!(d.turbo <= 1f) && turboActivo)
		{
			tiempoTurbos += Time.deltaTime;
			if (!(tiempoTurbos <= 2.2f))
			{
				desactivaTurbos();
			}
		}
		// Driving states in d.juego: 2 is the intro (physics only), 1 is racing, 0 is
		// after the finish. In state 0 the pedal is forced to brake until the car stops.
		velAnterior = relativeVelocity.z;
		if (d.juego == 2)
		{
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
			UpdateDrag();
			ActualizaModeloRuedas();
		}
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
			if (derrapaje)
			{
				tiempoDerrapaje += Time.deltaTime;
				if (!(tiempoDerrapaje <= 3f))
				{
					derrapaje = false;
					tiempoDerrapaje = 0f;
					WheelFrictionCurve friccionLateral = ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					friccionLateral.stiffness = 40000f;
					((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccionLateral;
					WheelFrictionCurve friccionLateral2 = ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					friccionLateral2.stiffness = 40000f;
					((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccionLateral2;
				}
			}
		}
		// After the finish the pedal is forced to -1, and AplicaEmpuje brakes only while forward
		// speed is positive, so the car stops without reversing.
		if (d.juego == 0)
		{
			d.posAcelerador = -1;
			if (!(relativeVelocity.z <= 0f))
			{
				AplicaEmpuje();
			}
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
			UpdateDrag();
		}
		if (d.juego == 1 && !controlCLenta)
		{
			VerificaVolcado();
			// A drop of more than 7 in forward speed since the last racing step counts as a crash
			// and starts slow motion, unless a ramp boost happened less than 0.5 s ago.
			float perdidaVelocidad = rmiVelocidadRelativa - miVelocidadRelativa;
			if (!(perdidaVelocidad <= 7f) && !(empujando <= 0.5f))
			{
				disparaCamaraLenta();
			}
		}
		ActualizaModeloRuedas();
		if (d.juego == 1)
		{
			// Stores this step's speed for the next comparison, then ends the race when the timer
			// is below 1 and marks that time ran out, which picks the time-out ending.
			rmiVelocidadRelativa = miVelocidadRelativa;
			if (!(crono >= 1))
			{
				cronoFunciona = false;
				d.juego = 0;
				crono = 0;
				d.baseMensajes = 8;
				finTiempo = true;
			}
		}
		// Falling below y -10 reloads scene "escena51" and stops the skid sound first.
		if (!(transform.position.y >= -10f))
		{
			d.estoyJugando = true;
			sound.Skid(false, 0f);
			Application.LoadLevel("escena51");
		}
	}

	/// <summary>
	/// Hides the controls and slows the game to 0.2; FixedUpdate restores the controls, the time
	/// scale and the overlay once camaraLenta passes 0.6.
	/// </summary>
	public virtual void disparaCamaraLenta()
	{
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

	public virtual void OnTriggerEnter(Collider disparador)
	{
		string nombreTrigger = null;
		string etiqueta = null;
		nombreTrigger = disparador.gameObject.name;
		etiqueta = disparador.gameObject.tag;
		// The finish check comes before the lap count, so one crossing either ends the race or
		// counts a lap, never both. With two laps, crossings one and two raise vuelta to 1 and 2
		// (each after passing way68), and the third ends the race.
		if (nombreTrigger == "triggerSalida" && vuelta == totalVueltas && vueltaCompleta)
		{
			audio.PlayOneShot(espectadores);
			cronoFunciona = false;
			d.juego = 0;
			d.baseMensajes = 8;
		}
		if (nombreTrigger == "triggerSalida" && vuelta < totalVueltas && vueltaCompleta)
		{
			vuelta++;
			// Adds 10 s per lap and resets the checkpoint chain so its bonuses can be collected
			// again.
			GameObject.Find("salidaT").guiText.text = d.texto28 + vuelta + "/" + totalVueltas;
			vueltaCompleta = false;
			aPasarPor = 0;
			crono += 10;
			audio.PlayOneShot(fxMasTiempo);
		}
		if (nombreTrigger == "way01")
		{
			int azar = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
			if (azar == 1)
			{
				audio.PlayOneShot(fxInicio);
			}
		}
		if (nombreTrigger == "way09" || nombreTrigger == "way18" || nombreTrigger == "way49")
		{
			audio.PlayOneShot(fxToma);
		}
		if (nombreTrigger == "way14" || nombreTrigger == "way29" || nombreTrigger == "way43" || nombreTrigger == "way64")
		{
			audio.PlayOneShot(fxMambo);
		}
		// Saves the current thrust factor and sets 2.2 until way53 puts the saved value back.
		if (nombreTrigger == "way49")
		{
			rturbo = multiplicador;
			multiplicador = 2.2f;
		}
		if (nombreTrigger == "way53")
		{
			multiplicador = rturbo;
		}
		// Passing way68 is what lets the next start-line crossing count; on the last lap it also
		// swaps the Start sign for Finish.
		if (nombreTrigger == "way68")
		{
			vueltaCompleta = true;
			if (vuelta == totalVueltas)
			{
				GameObject.Find("letreroStart").renderer.enabled = false;
				GameObject.Find("letreroFinish").renderer.enabled = true;
			}
		}
		// Ten checkpoints that must be passed in order: each gives 12 s only if aPasarPor equals
		// its position minus one, and the tenth sets it back to 0.
		if (nombreTrigger == "triggerMasTiempo01")
		{
			if (aPasarPor == 0)
			{
				aPasarPor = 1;
				crono += 12;
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		else if (nombreTrigger == "triggerMasTiempo02")
		{
			if (aPasarPor == 1)
			{
				aPasarPor = 2;
				crono += 12;
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		else if (nombreTrigger == "triggerMasTiempo03")
		{
			if (aPasarPor == 2)
			{
				aPasarPor = 3;
				crono += 12;
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		else if (nombreTrigger == "triggerMasTiempo04")
		{
			if (aPasarPor == 3)
			{
				aPasarPor = 4;
				crono += 12;
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		else if (nombreTrigger == "triggerMasTiempo05")
		{
			if (aPasarPor == 4)
			{
				aPasarPor = 5;
				crono += 12;
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		else if (nombreTrigger == "triggerMasTiempo06")
		{
			if (aPasarPor == 5)
			{
				aPasarPor = 6;
				crono += 12;
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		else if (nombreTrigger == "triggerMasTiempo07")
		{
			if (aPasarPor == 6)
			{
				aPasarPor = 7;
				crono += 12;
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		else if (nombreTrigger == "triggerMasTiempo08")
		{
			if (aPasarPor == 7)
			{
				aPasarPor = 8;
				crono += 12;
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		else if (nombreTrigger == "triggerMasTiempo09")
		{
			if (aPasarPor == 8)
			{
				aPasarPor = 9;
				crono += 12;
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		else if (nombreTrigger == "triggerMasTiempo10")
		{
			if (aPasarPor == 9)
			{
				aPasarPor = 0;
				crono += 12;
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		if (nombreTrigger == "rampa1")
		{
			// Forward impulse of 50000; empujando is reset so the speed change around the boost
			// does not start slow motion.
			rigidbody.AddForce(transform.forward * 50000f, ForceMode.Impulse);
			empujando = 0f;
			if (!(d.turbo >= 1.1f))
			{
				audio.PlayOneShot(fxYupi);
			}
			else
			{
				audio.PlayOneShot(fxYupiTurbo);
			}
			activaTurbos();
		}
		// Any trigger reset the pitch to 1 after a gap of more than 0.8 s since the last pickup.
		if (!(timeStars <= 0.8f))
		{
			audio.pitch = 1f;
		}
		// Pickups: spawns estrellitas at the pickup, destroys it and counts it. Pickups less than
		// 0.8 s apart raise the pitch by 0.012 each, so five in a row reach 1.048.
		if (etiqueta == "moneda")
		{
			UnityEngine.Object.Instantiate(estrellitas, disparador.gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(disparador.gameObject);
			if (!(timeStars <= 0.8f))
			{
				timeStars = 0f;
			}
			else
			{
				audio.pitch = audio.pitch + 0.012f;
				timeStars = 0f;
			}
			audio.PlayOneShot(sonidoMoneda);
			monedasContador++;
			GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(monedasContador.ToString(), aAlcanzar);
		}
	}

	/// <summary>
	/// Shows the flames for d.turbo: 1.1 shows the single flame, 1.2 the four double ones and 1.3
	/// to 1.5 all five; the timer starts again from 0.
	/// </summary>
	public virtual void activaTurbos()
	{
		turboActivo = true;
		float turbo = d.turbo;
		if (turbo == 1.1f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = true;
		}
		else if (turbo == 1.2f)
		{
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		else if (turbo == 1.3f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = true;
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		else if (turbo == 1.4f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = true;
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		else if (turbo == 1.5f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = true;
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		tiempoTurbos = 0f;
	}

	/// <summary>
	/// Hides the same flames that activaTurbos showed for the current d.turbo.
	/// </summary>
	public virtual void desactivaTurbos()
	{
		turboActivo = false;
		float turbo = d.turbo;
		if (turbo == 1.1f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = false;
		}
		else if (turbo == 1.2f)
		{
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
		else if (turbo == 1.3f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = false;
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
		else if (turbo == 1.4f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = false;
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
		else if (turbo == 1.5f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = false;
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
	}

	/// <summary>
	/// Marks character n of d.nivelesHechos as "1", then counts "1"s at indices 1 to 31 of both
	/// strings. If fewer than two more are visible than done, it sets the first "0" in
	/// d.nivelesVisibles to "1". For example, 14 visible and 13 done gives 1, so one more becomes
	/// visible. Both strings need at least 32 characters.
	/// </summary>
	public virtual void actualizaCadena(int n)
	{
		string cadena = null;
		int diferencia = 0;
		int hechos = 0;
		int visibles = 0;
		cadena = d.nivelesHechos;
		cadena = cadena.Remove(n, 1);
		cadena = cadena.Insert(n, "1");
		d.nivelesHechos = cadena;
		cadena = d.nivelesVisibles;
		for (int i = 1; i < 32; i++)
		{
			// Index 0 is left out of the count.
			hechos += UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesHechos.Substring(i, 1));
			visibles += UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesVisibles.Substring(i, 1));
		}
		diferencia = visibles - hechos;
		if (diferencia < 2)
		{
			int primeraOculta = 0;
			for (; primeraOculta < 32; primeraOculta++)
			{
				if (d.nivelesVisibles.Substring(primeraOculta, 1) == "0")
				{
					break;
				}
			}
			
			cadena = d.nivelesVisibles;
			cadena = cadena.Remove(primeraOculta, 1);
			cadena = cadena.Insert(primeraOculta, "1");
			
		}
		// When nothing is revealed, cadena still holds the unchanged visible string, so this
		// writes back the same value.
		d.nivelesVisibles = cadena;
	}

	//CALCULOS FINAL NIVEL 13
	public virtual void finalizaNivel13()
	{
		// Level 13 is one lap by sections: the rival crossing first loses it. Otherwise it is won
		// with at least 40 coins before the timer runs out, and exactly one ending runs.
		if (d.rivalLlego)
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			finalizaMal();
		}
		else
		{
			if (monedasContador > 39 && !finTiempo)
			{
				// The level number moves on before character 13 is marked; progress strings are
				// saved only on a win.
				d.nivel = 14;
				actualizaCadena(13);
				PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
				PlayerPrefs.SetString("hechos", d.nivelesHechos);
				PlayerPrefs.SetString("visibles", d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			}
			if (finTiempo)
			{
				PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
				PlayerPrefs.Save();
				finalizaMalTiempo();
			}
			if (monedasContador < 40 && !finTiempo)
			{
				PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
				PlayerPrefs.Save();
				finalizaMal();
			}
		}
	}

	//CALCULOS FINAL NIVEL 19
	public virtual void finalizaNivel19()
	{
		// Level 19 is the same race over two laps, won with at least 60 coins.
		if (d.rivalLlego)
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			finalizaMal();
		}
		else
		{
			if (monedasContador > 59 && !finTiempo)
			{
				d.nivel = 20;
				actualizaCadena(19);
				PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
				PlayerPrefs.SetString("hechos", d.nivelesHechos);
				PlayerPrefs.SetString("visibles", d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			}
			if (finTiempo)
			{
				PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
				PlayerPrefs.Save();
				finalizaMalTiempo();
			}
			if (monedasContador < 60 && !finTiempo)
			{
				PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
				PlayerPrefs.Save();
				finalizaMal();
			}
		}
	}

	/// <summary>
	/// Win screen: adds the level's pickup quota to the total right away and shows the extra
	/// pickups; state 10 then lets resultadosFinales count the extras and the remaining time.
	/// </summary>
	public virtual void finalizaBien()
	{
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalB;
		int monedasExtra = 0;
		Vector3 position = GameObject.Find("baseMensajes").transform.position;
		position.x = 0.5f;
		GameObject.Find("baseMensajes").transform.position = position;
		Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
		position2.y = 0.58f;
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
		// Example: 45 collected against a quota of 40 shows 5 extra.
		monedasExtra = monedasContador - monedasNivel;
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen2").guiText.text = monedasExtra.ToString();
		ActualizaModeloRuedas();
		relativeVelocity = new Vector3(0f, 0f, 0f);
		d.baseMensajes = 10;
		AudioListener.volume = 1f;
		int azar = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
		if (azar == 1)
		{
			audio.PlayOneShot(finalbien);
		}
		else
		{
			audio.PlayOneShot(finalbien);
		}
	}

	/// <summary>
	/// Loss screen: adds every pickup collected to the total, saves it and leaves for the next
	/// scene after 2.5 s.
	/// </summary>
	public virtual void finalizaMal()
	{
		AudioListener.volume = 1f;
		int azar = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
		if (azar == 1)
		{
			audio.PlayOneShot(finalmal);
		}
		else
		{
			audio.PlayOneShot(finalmal2);
		}
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
		Vector3 position = GameObject.Find("baseMensajes").transform.position;
		position.x = 0.5f;
		GameObject.Find("baseMensajes").transform.position = position;
		Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
		position2.y = 0.58f;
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
		StartCoroutine(salida());
	}

	/// <summary>
	/// Same as finalizaMal, plus the second message line with d.texto08.
	/// </summary>
	public virtual void finalizaMalTiempo()
	{
		AudioListener.volume = 1f;
		int azar = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
		if (azar == 1)
		{
			audio.PlayOneShot(finalmal);
		}
		else
		{
			audio.PlayOneShot(finalmal2);
		}
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
		Vector3 position = GameObject.Find("baseMensajes").transform.position;
		position.x = 0.5f;
		GameObject.Find("baseMensajes").transform.position = position;
		Vector3 position2 = GameObject.Find("baseMensajes").transform.position;
		position2.y = 0.58f;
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
		StartCoroutine(salida());
	}

	/// <summary>
	/// Runs once per tick in the tally: state 10 turns one extra pickup into 2 total per tick, and
	/// state 11 turns one remaining second into 1. For example, 5 extras and 7 seconds take 12
	/// ticks and add 17, then the total is saved and state 12 starts the exit.
	/// </summary>
	public virtual void resultadosFinales()
	{
		int monedasExtra = 0;
		if (d.baseMensajes == 10)
		{
			monedasExtra = monedasContador - monedasNivel;
			if (monedasExtra > 0)
			{
				monedasContador--;
				monedasExtra = monedasContador - monedasNivel;
				if (monedasExtra < 0)
				{
					monedasExtra = 0;
				}
				d.monedasAcumulado += 2;
				audio.PlayOneShot(sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text = monedasExtra.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}
			// Checked in the same call, so the last extra and the first second can both be counted
			// in one tick.
			if (monedasExtra < 1)
			{
				d.baseMensajes = 11;
			}
		}
		if (d.baseMensajes == 11)
		{
			if (!(crono <= 0))
			{
				crono--;
				d.monedasAcumulado++;
				audio.PlayOneShot(sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text = crono.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}
			if (!(crono >= 1))
			{
				PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
				PlayerPrefs.Save();
				d.baseMensajes = 12;
			}
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time; after the wait, scene "publicidad" loads.
	/// </summary>
	public virtual IEnumerator salida()
	{
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel("publicidad");
	}

	public virtual void SetupCajaCambios()
	{
		// Seven power levels; the last, 280, is also the top value that CalculateEnginePower uses
		// to normalise power.
		engineForceValues = new float[]
		{
			100f,
			140f,
			200f,
			280f,
			280f,
			280f,
			280f
		};
	}

	/// <summary>
	/// Level 13: one lap, 10 s, quota 40; level 19: two laps, 10 s, quota 60. Both set thrust to
	/// 1.6 times d.turbo, for example 1.92 at turbo 1.2, and semiMulti to half of that; level 13
	/// also removes Rival03.
	/// </summary>
	public virtual void defineNivel()
	{
		if (d.nivel == 13)
		{
			totalVueltas = 1;
			cronoNivel = 10f;
			monedasNivel = 40;
			aAlcanzar = "/40";
			GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(monedasContador.ToString(), aAlcanzar);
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
			UnityEngine.Object.Destroy(GameObject.Find("Rival03"));
		}
		if (d.nivel == 19)
		{
			totalVueltas = 2;
			cronoNivel = 10f;
			monedasNivel = 60;
			aAlcanzar = "/60";
			GameObject.Find("textCoin").guiText.text = RuntimeServices.op_Addition(monedasContador.ToString(), aAlcanzar);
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
	/// Growth rate of engine power: below 1 it is 10 - 9n, so 0 gives 10 and 0.5 gives 5.5; from 1
	/// up it is 1.9 - 0.9n, so 1 gives 1 and 2 gives 0.1.
	/// </summary>
	public virtual float EvaluateNormPower(float normPower)
	{
		return (!(normPower >= 1f)) ? (10f - normPower * 9f) : (1.9f - normPower * 0.9f);
	}

	public virtual void SetUpSkidmarks()
	{
		// Takes the first Skidmarks object in the scene and the particle emitter under it for skid
		// smoke; if there is none, it only logs a message.
		if (UnityEngine.Object.FindObjectOfType(typeof(Skidmarks)))
		{
			skidmarks = (Skidmarks)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
			skidSmoke = (ParticleEmitter)skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
		}
		else
		{
			UnityEngine.Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}
		skidmarkTime = new float[4];
		for (int i = 0; i < skidmarkTime.Length; i++)
		{
			skidmarkTime[i] = 0f;
		}
	}

	public virtual void AplicaEmpuje()
	{
		FuerzaAceleracion = 0f;
		FuerzaFrenada = 0f;
		// Mathf.Sign returns 1 for 0, so a released pedal counts as forward. Moving forward with
		// no pedal, the negative coasting power from CalculateEnginePower then pulls the car back.
		if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador))
		{
			FuerzaAceleracion = Mathf.Sign(d.posAcelerador) * currentEnginePower * rigidbody.mass * multiplicador;
		}
		else
		{
			// Pedal against the direction of travel brakes with the first gear value: moving
			// forward with pedal -1 gives -100 times mass times multiplicador.
			FuerzaFrenada = Mathf.Sign(d.posAcelerador) * engineForceValues[0] * rigidbody.mass * multiplicador;
		}
		rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada));
	}

	/// <summary>
	/// Either front wheel on the ground allows steering and driving; a rear wheel only allows
	/// driving. When no wheel touches, the dust object is moved 1000 units down, out of view.
	/// </summary>
	public virtual void DeterminaConduccionGiro()
	{
		puedoConducir = false;
		puedoGirar = false;
		WheelCollider wheelCollider = null;
		wheelCollider = (WheelCollider)Rueda0.collider;
		if (wheelCollider.isGrounded)
		{
			puedoGirar = true;
			puedoConducir = true;
		}
		wheelCollider = (WheelCollider)Rueda1.collider;
		if (wheelCollider.isGrounded)
		{
			puedoGirar = true;
			puedoConducir = true;
		}
		wheelCollider = (WheelCollider)Rueda2.collider;
		if (wheelCollider.isGrounded)
		{
			puedoConducir = true;
		}
		wheelCollider = (WheelCollider)Rueda3.collider;
		if (wheelCollider.isGrounded)
		{
			puedoConducir = true;
		}
		if (puedoConducir)
		{
			Vector3 localPosition = transform.Find("polvo").localPosition;
			localPosition.y = 0f;
			transform.Find("polvo").localPosition = localPosition;
			return;
		}
		Vector3 localPosition2 = transform.Find("polvo").localPosition;
		localPosition2.y = -1000f;
		transform.Find("polvo").localPosition = localPosition2;
	}

	public virtual void CalculateEnginePower()
	{
		if (d.posAcelerador == 0)
		{
			currentEnginePower -= Time.deltaTime * 100;
		}
		else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador))
		{
			// Example: power 140 gives normPower 140/280*2 = 1, so power grows by 100 per second.
			normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 2;
			currentEnginePower += Time.deltaTime * 100 * EvaluateNormPower(normPower);
		}
		else
		{
			currentEnginePower -= Time.deltaTime * 100;
		}
		// The gear comes from SoundController51.gear, limited to the last array index. Gear 0
		// clamps power to 0–100, and gear 2 to 140–200.
		marchaActual = Mathf.Min(SoundController51.gear, engineForceValues.Length - 1);
		if (marchaActual == 0)
		{
			currentEnginePower = Mathf.Clamp(currentEnginePower, 0f, engineForceValues[0]);
		}
		else
		{
			currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
		}
		// Coasting forward replaces the clamped value with -20 times forward speed, so speed 10
		// gives -200 for engine braking.
		if (d.posAcelerador == 0 && !(relativeVelocity.z <= 0f))
		{
			currentEnginePower = -20f * relativeVelocity.z;
		}
	}

	public virtual void UpdateDrag()
	{
		// Drag is quadratic per axis, -v·|v|, weighted by dragMultiplier. Sideways drag is scaled
		// by velocidadMaxima over the current speed. Under 5 sideways it becomes linear: for x = 2
		// the force is -2 × 1.5 = -3.
		Vector3 vector = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
		Vector3 vector2 = Vector3.Scale(dragMultiplier, vector);
		vector2.x = vector2.x * (velocidadMaxima / relativeVelocity.magnitude);
		if (!(Mathf.Abs(relativeVelocity.x) >= 5f))
		{
			vector2.x = (0f - relativeVelocity.x) * dragMultiplier.x;
		}
		rigidbody.AddForce(transform.TransformDirection(vector2) * rigidbody.mass * Time.deltaTime);
	}

	public virtual void VerificaVolcado()
	{
		// Counts the time the roll angle stays between 70 and 290 degrees. After tiempoVolcado
		// seconds, it sets the car level along its current heading, lifts it 1 unit and zeroes its
		// motion and engine power.
		if (transform.localEulerAngles.z > 70f && transform.localEulerAngles.z < 290f)
		{
			resetTimer += Time.deltaTime;
		}
		else
		{
			resetTimer = 0f;
		}
		if (!(resetTimer <= tiempoVolcado))
		{
			transform.rotation = Quaternion.LookRotation(transform.forward);
			transform.position = transform.position + Vector3.up;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			resetTimer = 0f;
			currentEnginePower = 0f;
		}
	}

	public virtual void ActualizaModeloRuedas()
	{
		bloqueo = false;
		anguloDireccion = Rueda0.transform.localEulerAngles;
		// Steering angle falls with speed: with full lock and speed 40 it is 1 × (20 - 40/80 × 20)
		// = 10, times 4 gives 40 on the wheel objects and 60 on the visible front wheels.
		anguloDireccion.y = d.posVolante * (anguloGiroBajaVel - miVelocidadRelativa / velocidadMaxima * anguloGiroBajaVel);
		anguloDireccion.y = anguloDireccion.y * 4f;
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0f, 0f - anguloDireccion.y * 1.5f);
		Vector3 localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		localEulerAngles.y = anguloDireccion.y * 1.5f;
		GameObject.Find("WheelFL.2").transform.localEulerAngles = localEulerAngles;
		GameObject.Find("WheelFR.2").transform.localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		// Spins the visible wheels by forward speed × 1.9 × delta time radians, converted to
		// degrees.
		Vector3 rotacionRueda = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
		GameObject.Find("WheelFL.2").transform.Rotate(rotacionRueda);
		GameObject.Find("WheelFR.2").transform.Rotate(rotacionRueda);
		// Braking above speed 3 locks the rear wheels: they stop spinning, and huellas2 and
		// huellas3 force a skid.
		if (!(relativeVelocity.z <= 3f) && d.posAcelerador == -1)
		{
			bloqueo = true;
		}
		else
		{
			GameObject.Find("WheelRL.2").transform.Rotate(rotacionRueda);
			GameObject.Find("WheelRR.2").transform.Rotate(rotacionRueda);
		}
		// Each visible wheel moves along the collider's down axis by the ray distance minus
		// ruedaRadio, clamped to ±0.05. A hit at 0.42 gives 0.02; no hit gives the full 0.05.
		float margen = 0.05f;
		float desplazamiento = 0f;
		RaycastHit hitInfo = default(RaycastHit);
		wheel = (WheelCollider)Rueda0.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hitInfo, ruedaRadio + margen))
		{
			desplazamiento = hitInfo.distance - ruedaRadio;
			if (!(desplazamiento <= margen))
			{
				desplazamiento = margen;
			}
			if (!(desplazamiento >= (0f - margen)))
			{
				desplazamiento = 0f - margen;
			}
		}
		else
		{
			desplazamiento = margen;
		}
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * desplazamiento;
		wheel = (WheelCollider)Rueda1.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hitInfo, ruedaRadio + margen))
		{
			desplazamiento = hitInfo.distance - ruedaRadio;
			if (!(desplazamiento <= margen))
			{
				desplazamiento = margen;
			}
			if (!(desplazamiento >= (0f - margen)))
			{
				desplazamiento = 0f - margen;
			}
		}
		else
		{
			desplazamiento = margen;
		}
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + -wheel.transform.up * desplazamiento;
		wheel = (WheelCollider)Rueda2.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hitInfo, ruedaRadio + margen))
		{
			desplazamiento = hitInfo.distance - ruedaRadio;
			if (!(desplazamiento <= margen))
			{
				desplazamiento = margen;
			}
			if (!(desplazamiento >= (0f - margen)))
			{
				desplazamiento = 0f - margen;
			}
			// Sets the shared ground velocity and contact point just before huellas2, which reads
			// these fields rather than its argument.
			wheelVelo = rigidbody.GetPointVelocity(hitInfo.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hitInfo.point;
			huellas2(hitInfo);
		}
		else
		{
			// A rear wheel that leaves the ground ends its skid mark and stops the skid sound.
			if (lastSkidmark2 != -1)
			{
				lastSkidmark2 = -1;
				sound.Skid(false, 0f);
			}
			desplazamiento = margen;
		}
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * desplazamiento;
		wheel = (WheelCollider)Rueda3.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hitInfo, ruedaRadio + margen))
		{
			desplazamiento = hitInfo.distance - ruedaRadio;
			if (!(desplazamiento <= margen))
			{
				desplazamiento = margen;
			}
			if (!(desplazamiento >= (0f - margen)))
			{
				desplazamiento = 0f - margen;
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
				sound.Skid(false, 0f);
			}
			desplazamiento = margen;
		}
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * desplazamiento;
	}

	/// <summary>
	/// Samples at most every 0.03 s while a mark is in progress. Sideways ground speed is the slip;
	/// spinning at start (pedal 1 below speed 2) or a brake lock forces 0.4, just above the 0.39
	/// threshold.
	/// </summary>
	public virtual void huellas2(RaycastHit hit)
	{
		if (!(skidmarkTime[2] >= 0.03f) && lastSkidmark2 != -1)
		{
			skidmarkTime[2] = skidmarkTime[2] + Time.deltaTime;
			return;
		}
		skidmarkTime[2] = 0f;
		velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
		if (d.posAcelerador == 1 && !(relativeVelocity.z >= 2f))
		{
			velocidadDerrapeLateral = 0.4f;
			// The extra 50-degree turn makes the visible wheel look like it is spinning in place.
			GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50f);
		}
		if (bloqueo)
		{
			velocidadDerrapeLateral = 0.4f;
		}
		if (!(velocidadDerrapeLateral <= 0.39f))
		{
			Vector3 velocidadHumo = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
			if (lastSkidmark2 != -1)
			{
				// Spreads smoke between the last emission and now at a random rate: rate 10 from
				// time 1.0 to 1.25 gives 10 to 12.5, 3 particles by ceiling, and the loop emits at
				// t = 0, 0.4, 0.8 and 1.
				float emision = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
				float inicioEmision = lastEmitTime2 * emision;
				float finEmision = Time.time * emision;
				int particulas = Mathf.CeilToInt(finEmision) - Mathf.CeilToInt(inicioEmision);
				int primeraParticula = Mathf.CeilToInt(inicioEmision);
				for (int i = 0; i <= particulas; i++)
				{
					float t = Mathf.InverseLerp(inicioEmision, finEmision, primeraParticula + i);
					// Particle size scales by slip × 0.1 held between 0.5 and 1, so a slip of 0.4
					// gives half size.
					skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, t) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocidadHumo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
				}
			}
			lastEmitPosition2 = contactoSuelo;
			lastEmitTime2 = Time.time;
			// The returned index is stored and passed back next time; once the slip stops, -1 is
			// stored, so the next call starts a new mark. Skid volume is slip × 0.3, for example
			// 0.12 at 0.4.
			lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0f, 0.1f, 0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
			sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
		}
		else
		{
			lastSkidmark2 = -1;
			sound.Skid(false, 0f);
		}
	}

	/// <summary>
	/// Same as huellas2 for the right rear wheel, with its own timer, index and emission history,
	/// and the mark raised only 0.01.
	/// </summary>
	public virtual void huellas3(RaycastHit hit)
	{
		if (!(skidmarkTime[3] >= 0.03f) && lastSkidmark3 != -1)
		{
			skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime;
			return;
		}
		skidmarkTime[3] = 0f;
		velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
		if (d.posAcelerador == 1 && !(relativeVelocity.z >= 2f))
		{
			velocidadDerrapeLateral = 0.4f;
			GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50f);
		}
		if (bloqueo)
		{
			velocidadDerrapeLateral = 0.4f;
		}
		if (!(velocidadDerrapeLateral <= 0.39f))
		{
			Vector3 velocidadHumo = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
			if (lastSkidmark3 != -1)
			{
				float emision = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
				float inicioEmision = lastEmitTime3 * emision;
				float finEmision = Time.time * emision;
				int particulas = Mathf.CeilToInt(finEmision) - Mathf.CeilToInt(inicioEmision);
				int primeraParticula = Mathf.CeilToInt(inicioEmision);
				for (int i = 0; i <= particulas; i++)
				{
					float t = Mathf.InverseLerp(inicioEmision, finEmision, primeraParticula + i);
					skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, t) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocidadHumo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
				}
			}
			lastEmitPosition3 = contactoSuelo;
			lastEmitTime3 = Time.time;
			lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0f, 0.01f, 0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
			sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
		}
		else
		{
			lastSkidmark3 = -1;
			sound.Skid(false, 0f);
		}
	}

	/// <summary>
	/// Stores the SoundController51 component that the skid and finish code calls through sound.
	/// </summary>
	public virtual void Main()
	{
		sound = (SoundController51)transform.GetComponent(typeof(SoundController51));
	}
}
