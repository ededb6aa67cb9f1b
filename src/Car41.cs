/*
 * Drives one player car through a timed lap race with coins, bombs, oil slicks, ramps and time
 * pickups, and runs the screens shown before and after the race. Start scales the HUD to the
 * screen, reads the level from d and defineNivel, then hands off to two state values on d. d.juego
 * picks the physics mode in each FixedUpdate: 2 coasts, 1 drives, 0 brakes to a stop.
 * d.baseMensajes steps the message panel through slide-in, slide-out, end-of-race fade, result
 * tally and scene exit, moved forward by OnGUI, FixedUpdate, OnTriggerEnter and resultadosFinales.
 * Each physics step under d.juego 1 runs drag, engine power and thrust, then moves the visible
 * wheels, which places skid marks and smoke through huellas2 and huellas3.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class Car41 : MonoBehaviour {
	/// <summary>
	/// Set by an oil trigger together with low sideways stiffness on the rear colliders;
	/// FixedUpdate counts tiempoDerrapaje and restores the stiffness after 3 seconds.
	/// </summary>
	private bool derrapaje;
	private float tiempoDerrapaje;
	/// <summary>
	/// Crossings of triggerSalida needed before the next crossing ends the race; vuelta counts
	/// crossings so far, starting at 0.
	/// </summary>
	private int totalVueltas;
	private int vuelta;
	private float avance;
	private float rotacion;
	private bool finTiempo;
	private bool acelera;
	/// <summary>
	/// Radius used by the ground raycasts in ActualizaModeloRuedas; each ray is this plus 0.05
	/// long.
	/// </summary>
	private float ruedaRadio = 0.4f;
	private bool humo;
	/// <summary>
	/// While true, FixedUpdate takes one whole second off crono each time a second of scaled game
	/// time passes since cronoAnterior.
	/// </summary>
	private bool cronoFunciona;
	private float cronoNivel;
	/// <summary>
	/// Remaining race seconds, always whole numbers; reaching below 1 under d.juego 1 ends the race
	/// as out of time, and whatever remains at a win is paid out as coins.
	/// </summary>
	private float crono;
	private int reintento;
	private float velAnterior;
	/// <summary>
	/// Rueda0 and Rueda1 take the steering angle and position the front visible wheels; Rueda2 and
	/// Rueda3 are the rear ones whose friction the oil changes and whose contacts leave skid marks.
	/// </summary>
	private GameObject Rueda0;
	private GameObject Rueda1;
	private GameObject Rueda2;
	private GameObject Rueda3;
	/// <summary>
	/// Per-axis scale for the drag in UpdateDrag (x sideways, y vertical, z forward).
	/// </summary>
	public Vector3 dragMultiplier = new Vector3(1.5f,1.5f,1f);
	private float initialDragMultiplierX = 10f;
	private WheelCollider wheel;
	public Transform centroDeMasa;
	/// <summary>
	/// Speed at which the steering range in ActualizaModeloRuedas falls to zero; UpdateDrag also
	/// scales sideways drag by this over the current speed.
	/// </summary>
	public float velocidadMaxima = 80;
	private int numeroDeCambios = 6;
	public int anguloGiroBajaVel = 20;
	private int fSize;
	private float resetTimer;
	/// <summary>
	/// Seconds the car may stay rolled over before VerificaVolcado rights it; 1.5 normally, raised
	/// to 5 by big-ramp triggers and lowered back by the triggers after them.
	/// </summary>
	[System.NonSerialized]
	public static float tiempoVolcado;
	/// <summary>
	/// Engine power ceilings per gear; CalculateEnginePower keeps currentEnginePower between the
	/// previous gear's value and the current gear's value.
	/// </summary>
	private float[] engineForceValues;
	private float[] velocidadesCambio;
	/// <summary>
	/// Power that AplicaEmpuje turns into thrust; it may be negative when coasting forward, which
	/// then acts as engine braking.
	/// </summary>
	public float currentEnginePower;
	private int marchaActual;
	/// <summary>
	/// Target suffix shown after the coin count, such as "/60".
	/// </summary>
	private string aAlcanzar;
	private Skidmarks skidmarks;
	private ParticleEmitter skidSmoke;
	/// <summary>
	/// Per-wheel time gathered between skid mark updates; only indices 2 and 3 are used, by
	/// huellas2 and huellas3.
	/// </summary>
	private float[] skidmarkTime;
	/// <summary>
	/// Index of the last skid mark segment per wheel, passed back to AddSkidMark to continue the
	/// mark; -1 means no mark is in progress.
	/// </summary>
	private int lastSkidmark0 = -1;
	private int lastSkidmark1 = -1;
	private int lastSkidmark2 = -1;
	private int lastSkidmark3 = -1;
	private float velocidadDerrapeLateral;
	/// <summary>
	/// Where and when each wheel last puffed smoke, so the next burst can be spread along the path
	/// between the two points.
	/// </summary>
	private Vector3 lastEmitPosition0;
	private float lastEmitTime0;
	private Vector3 lastEmitPosition1;
	private float lastEmitTime1;
	private Vector3 lastEmitPosition2;
	private float lastEmitTime2;
	private Vector3 lastEmitPosition3;
	private float lastEmitTime3;
	private SoundController41 sound;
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
	/// Spin per physics step, in radians, while a bomb explosion plays; picked at random between
	/// 0.3 and 0.6, so roughly 17 to 34 degrees per step.
	/// </summary>
	private float anguloRot;
	private bool puedoGirar;
	private bool puedoConducir;
	/// <summary>
	/// Flips between 1 and -1 on each bomb, so consecutive explosions spin the car in opposite
	/// directions.
	/// </summary>
	private int flipRot = 1;
	public Vector3 relativeVelocity = Vector3.zero;
	public Texture puntero;
	/// <summary>
	/// Forward speed in the car's own frame, published statically and redrawn as the needle angle
	/// in OnGUI.
	/// </summary>
	[System.NonSerialized]
	public static float miVelocidadRelativa;
	/// <summary>
	/// Forward speed from the previous d.juego 1 step; FixedUpdate compares it to the new speed to
	/// detect a sudden stop.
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
	/// Scale from a 1280x720 layout to the screen; Start first takes each from its own axis, then
	/// sets both to the smaller so HUD items keep their shape.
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
	/// Thrust factor used by AplicaEmpuje; each wheel update sets it to normalMulti, or to
	/// semiMulti when both front wheels stand on the object named cesped.
	/// </summary>
	private float multiplicador;
	private float semiMulti;
	private float normalMulti;
	/// <summary>
	/// Intro stage: 0 fades the black cover out, 1 raises volume, 2 means the intro is done; the
	/// message panel only starts moving once this is above 0.
	/// </summary>
	private int pantalla;
	/// <summary>
	/// Alpha of the black cover during the fade-in; drops 0.02 per physics step from 0.5, so 25
	/// steps to clear.
	/// </summary>
	private float transpa;
	private int monedasContador;
	private int monedasNivel;
	/// <summary>
	/// Time gathered between payout ticks in the result tally; a tick fires once it passes 0.3
	/// seconds.
	/// </summary>
	private float monedasTiempo;
	/// <summary>
	/// Horizontal screen position of the message panel, starting at 1.5 off to the right.
	/// </summary>
	private float posMensajes;
	public Transform estrellitas;
	public Transform humito;
	/// <summary>
	/// Time since the last coin, counted only while crono runs; coins under 0.8 seconds apart raise
	/// the audio pitch.
	/// </summary>
	private float timeStars;
	/// <summary>
	/// Bombs hit; the first hides one heart, the second ends the race.
	/// </summary>
	private int explosiones;
	private float cronoAnterior;
	private float tiempoExplosion;
	private bool explotando;
	/// <summary>
	/// Time since the turbo flames were lit; they go out after 2.2 seconds.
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
	/// Scaled time spent in slow motion; normal speed returns after 0.6 of it, about 3 real seconds
	/// at a time scale of 0.2.
	/// </summary>
	private float camaraLenta;
	/// <summary>
	/// Static flag that holds off the end-of-race fade and the rollover check until slow motion
	/// ends.
	/// </summary>
	[System.NonSerialized]
	public static bool controlCLenta;
	/// <summary>
	/// Time since the last ramp impulse; a sudden stop within 0.5 seconds of a ramp does not
	/// trigger slow motion.
	/// </summary>
	private float empujando;
	/// <summary>
	/// Starts muted; the intro in FixedUpdate raises the volume once the black cover has faded.
	/// </summary>
	public virtual void  Awake (){
		AudioListener.volume = 0;
	}
	/// <summary>
	/// Resets the race state on d and in this object, hides the turbo parts that do not match
	/// d.turbo, then sizes every HUD element for the screen; the many GameObject.Find calls require
	/// those scene objects to exist by name.
	/// </summary>
	public virtual void  Start (){
		d.posVolante = 0;
		d.posAcelerador = 0;
		d.juego = 3;
		d.rivalLlego = false;
		// Normal rollover tolerance; it is also a static value, so it must be reset on each scene
		// load.
		tiempoVolcado = 1.5f;
		tiempoTurbos = 0;
		turboActivo = false;
		controlCLenta = false;
		empujando = 0;
		GameObject.Find("boing1").renderer.enabled = false;
		GameObject.Find("boing2").renderer.enabled = false;
		vuelta = 0;
		// Provisional lap count; defineNivel overwrites it for levels 32 and 33.
		if(d.nivel == 32){totalVueltas = 1;}
		else{totalVueltas = 3;};
		audio.PlayOneShot(sonidoMoneda);
		GameObject.Find("llamaSencilla").renderer.enabled = false;
		GameObject.Find("llamaDoble1").renderer.enabled = false;
		GameObject.Find("llamaDoble2").renderer.enabled = false;
		GameObject.Find("llamaDoble3").renderer.enabled = false;
		GameObject.Find("llamaDoble4").renderer.enabled = false;
		// At turbo 1.0 both turbo models are hidden, at 1.1 only turbo2 and at 1.2 only turbo1;
		// any other value keeps both.
		if(d.turbo == 1.0f){
			GameObject.Find("turbo1").SetActive(false);
			GameObject.Find("turbo2").SetActive(false);
		}else if(d.turbo == 1.1f){
			GameObject.Find("turbo2").SetActive(false);
		}else if(d.turbo == 1.2f){
			GameObject.Find("turbo1").SetActive(false);
		};
		engineForceValues = new float[numeroDeCambios];
		velocidadesCambio = new float[numeroDeCambios];
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		relativeVelocity = Vector3.zero;
		explosiones = 0;
		derrapaje = false;
		tiempoDerrapaje = 0;
		// The coefficient is the screen size over the layout size; for 1920x1080 both become 1 +
		// 640/1280 = 1.5 and 1 + 360/720 = 1.5.
		float tW = (Screen.width*1.0f);
		float tH = (Screen.height*1.0f);
		coefH = 1+((tW-1280)/1280);
		coefV = 1+((tH-720)/720);
		float tInic = 1280*coefH;
		// pixelInset is a Rect struct, so it is copied, changed and assigned back; editing the
		// copy alone would change nothing on screen. The black cover and the slow-motion mask are
		// sized before the coefficients are made equal, so 1280*coefH equals the screen width and
		// they fill it exactly.
		Rect tRect = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		tRect.width = tInic;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = tRect;
		tInic = 720*coefV;
		tRect = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		tRect.height = tInic;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = tRect;
		tInic = 1280*coefH;
		tRect = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		tRect.width = tInic;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = tRect;
		tInic = 720*coefV;
		tRect = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		tRect.height = tInic;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = tRect;
		GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
		// Rounding to two decimals, then keeping the smaller one: on 1280x800 coefH is 1 and coefV
		// is 1.11, so coefV becomes 1 and the later elements are scaled uniformly.
		coefH = Mathf.Round(coefH*100.0f)/100.0f;
		coefV = Mathf.Round(coefV*100.0f)/100.0f;
		if(coefH == coefV){
		}else if(coefH < coefV){
			coefV = coefH;
		}else{
			coefH = coefV;
		};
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
		// The center of mass comes from the assigned transform; centroDeMasa must be set in the
		// inspector.
		rigidbody.centerOfMass = centroDeMasa.localPosition;
		// Both gear and skid mark setup must run before the first FixedUpdate, which reads
		// engineForceValues and skidmarkTime.
		SetupCajaCambios();
		SetUpSkidmarks();
		initialDragMultiplierX = dragMultiplier.x;
		GameObject.Find("luzFrenos1a").renderer.enabled = true;
		GameObject.Find("fondoNegro").guiTexture.enabled = true;
		// The cover's alpha starts at 0 here, but FixedUpdate writes transpa into it from its
		// first step, so it shows at 0.5 and fades from there.
		float tA = 0;
		Color tColor = GameObject.Find("fondoNegro").guiTexture.color;
		tColor.a = tA;
		GameObject.Find("fondoNegro").guiTexture.color = tColor;
		float tW1 = 700*coefH;
		Rect tRect1 = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		tRect1.width = tW1;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = tRect1;
		float tH1 = 380*coefV;
		tRect1 = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		tRect1.height = tH1;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = tRect1;
		float tX = -350*coefH;
		tRect1 = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		tRect1.x = tX;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = tRect1;
		float tY = -190*coefV;
		tRect1 = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		tRect1.y = tY;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = tRect1;
			// Puts the message panel at its off-screen start; OnGUI slides it in from this value.
			float tVal = posMensajes;
			Vector3 tPos = GameObject.Find("baseMensajes").transform.position;
			tPos.x = tVal;
			GameObject.Find("baseMensajes").transform.position = tPos;
			
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		// The pedal, reset, camera and menu buttons are sized now but stay hidden until the panel
		// has slid out at the start of the race.
		GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f, 0.5f, 0.5f,0.2f);
		float tW2 = 170*coefH;
		Rect tRect2 = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		tRect2.width = tW2;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = tRect2;
		float tH2 = 260*coefV;
		tRect2 = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		tRect2.height = tH2;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = tRect2;
		float tX2 = -170*coefH;
		tRect2 = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		tRect2.x = tX2;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = tRect2;
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f, 0.5f, 0.5f,0.2f);
		float tW3 = 170*coefH;
		Rect tRect3 = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		tRect3.width = tW3;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = tRect3;
		float tH3 = 260*coefV;
		tRect3 = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		tRect3.height = tH3;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = tRect3;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		//centro
		float tW4 = 200*coefH;
		Rect tRect4 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		tRect4.width = tW4;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = tRect4;
		float tH4 = 200*coefV;
		tRect4 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		tRect4.height = tH4;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = tRect4;
		float tX4 = -100*coefH;
		tRect4 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		tRect4.x = tX4;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = tRect4;
		float tY4 = -200*coefV;
		tRect4 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		tRect4.y = tY4;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = tRect4;
		// final bien
		float tW5 = 200*coefH;
		Rect tRect5 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		tRect5.width = tW5;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = tRect5;
		float tH5 = 200*coefV;
		tRect5 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		tRect5.height = tH5;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = tRect5;
		float tX5 = -100*coefV;
		tRect5 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		tRect5.x = tX5;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = tRect5;
		float tY5 = -100*coefV;
		tRect5 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		tRect5.y = tY5;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = tRect5;
		GameObject.Find("GUIfinalBien").guiTexture.enabled = false;
		// final mmal
		float tW6 = 200*coefH;
		Rect tRect6 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		tRect6.width = tW6;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = tRect6;
		float tH6 = 200*coefV;
		tRect6 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		tRect6.height = tH6;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = tRect6;
		float tX6 = -100*coefV;
		tRect6 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		tRect6.x = tX6;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = tRect6;
		float tY6 = -100*coefV;
		tRect6 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		tRect6.y = tY6;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = tRect6;
		GameObject.Find("GUIfinalMal").guiTexture.enabled = false;
		// vidas
		float tW7 = 50*coefH;
		Rect tRect7 = GameObject.Find("corazon1").guiTexture.pixelInset;
		tRect7.width = tW7;
		GameObject.Find("corazon1").guiTexture.pixelInset = tRect7;
		float tH7 = 50*coefV;
		tRect7 = GameObject.Find("corazon1").guiTexture.pixelInset;
		tRect7.height = tH7;
		GameObject.Find("corazon1").guiTexture.pixelInset = tRect7;
		GameObject.Find("corazon1").guiTexture.enabled = true;
		float tW8 = 50*coefH;
		Rect tRect8 = GameObject.Find("corazon2").guiTexture.pixelInset;
		tRect8.width = tW8;
		GameObject.Find("corazon2").guiTexture.pixelInset = tRect8;
		float tH8 = 50*coefV;
		tRect8 = GameObject.Find("corazon2").guiTexture.pixelInset;
		tRect8.height = tH8;
		GameObject.Find("corazon2").guiTexture.pixelInset = tRect8;
		GameObject.Find("corazon2").guiTexture.enabled = true;
		// reset
		GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f, 0.5f, 0.5f,0.25f);
		float tW9 = 150*coefH;
		Rect tRect9 = GameObject.Find("GUIreset").guiTexture.pixelInset;
		tRect9.width = tW9;
		GameObject.Find("GUIreset").guiTexture.pixelInset = tRect9;
		float tH9 = 150*coefV;
		tRect9 = GameObject.Find("GUIreset").guiTexture.pixelInset;
		tRect9.height = tH9;
		GameObject.Find("GUIreset").guiTexture.pixelInset = tRect9;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		// camara
		GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f, 0.5f, 0.5f,0.25f);
		float tW10 = 150*coefH;
		Rect tRect10 = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		tRect10.width = tW10;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = tRect10;
		float tH10 = 150*coefV;
		tRect10 = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		tRect10.height = tH10;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = tRect10;
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		// menu
		GameObject.Find("GUImenu").guiTexture.color = new Color(0.5f, 0.5f, 0.5f,0.25f);
		float tW11 = 100*coefH;
		Rect tRect11 = GameObject.Find("GUImenu").guiTexture.pixelInset;
		tRect11.width = tW11;
		GameObject.Find("GUImenu").guiTexture.pixelInset = tRect11;
		float tH11 = 100*coefV;
		tRect11 = GameObject.Find("GUImenu").guiTexture.pixelInset;
		tRect11.height = tH11;
		GameObject.Find("GUImenu").guiTexture.pixelInset = tRect11;
		GameObject.Find("GUImenu").guiTexture.enabled = false;
		// textos
		fSize = Mathf.CeilToInt(36*coefH);
		GameObject.Find("mensaje1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.enabled = false;
		GameObject.Find("textResumen2").guiText.fontSize = fSize;
		GameObject.Find("textResumen2").guiText.enabled = false;
		fSize = Mathf.CeilToInt(46*coefH);
		GameObject.Find("salidaT").guiText.fontSize = fSize;
		GameObject.Find("salidaT").guiText.text = d.texto28+"-/-";
		fSize = Mathf.CeilToInt(32*coefH);
		GameObject.Find("mensaje2").guiText.fontSize = fSize;
		GameObject.Find("mensaje3").guiText.fontSize = fSize;
		// defineNivel must run after monedasContador is cleared, since it writes the coin count
		// into textCoin, and before crono is copied from cronoNivel.
		defineNivel ();
		crono = cronoNivel;
		fSize = Mathf.CeilToInt(60*coefH);
		GameObject.Find("textTime").guiText.fontSize = fSize;
		GameObject.Find("textCoin").guiText.fontSize = fSize;
		GameObject.Find("textTime").guiText.text = crono.ToString();
		// icono monedas
		float tW12 = 100*coefH;
		Rect tRect12 = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		tRect12.width = tW12;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = tRect12;
		float tH12 = 100*coefV;
		tRect12 = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		tRect12.height = tH12;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = tRect12;
		// icono crono
		float tW13 = 100*coefH;
		Rect tRect13 = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		tRect13.width = tW13;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = tRect13;
		float tH13 = 100*coefV;
		tRect13 = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		tRect13.height = tH13;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = tRect13;
		GameObject.Find("explosion").particleEmitter.emit = false;
		explotando = false;
		tiempoExplosion = 0;
		timeStars = 0;
		texturasCoche();
	}
	/// <summary>
	/// Keeps one of three car bodies for d.coche and destroys the other two; values 1 and 2 keep
	/// carroceria1 and retexture all its meshes with texturaF1 or texturaF2, 3 keeps carroceria2, 4
	/// keeps carroceria3, and any other value destroys nothing.
	/// </summary>
	public virtual void  texturasCoche (){
		switch(d.coche){
			case 1:
				Destroy(carroceria2);
				Destroy(carroceria3);
				Component[] albums1  = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
				for (int i1= 0 ;i1<albums1.Length ;i1++){
					((Renderer)albums1[i1]).material.mainTexture = texturaF1;
				}
			break;
			case 2:
				Destroy(carroceria2);
				Destroy(carroceria3);
				Component[] albums2  = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
				for (int i2= 0 ;i2<albums2.Length ;i2++){
					((Renderer)albums2[i2]).material.mainTexture = texturaF2;
				}
			break;
			case 3:
				Destroy(carroceria1);
				Destroy(carroceria3);
			break;
			case 4:
				Destroy(carroceria1);
				Destroy(carroceria2);
			break;
		};
	}
	// GUI
	public virtual void  OnGUI (){
		// Slide-in: once the intro has started, the panel moves 0.025 left per OnGUI call;
		// reaching 0.52 shows the three messages, sets d.baseMensajes to 1 and lets the car coast
		// under d.juego 2. OnGUI can run more than once per frame, so this speed is per GUI event.
		if(d.baseMensajes == 0 && pantalla>0){
			 posMensajes = posMensajes-0.025f;
			float tVal = posMensajes;
			Vector3 tPos = GameObject.Find("baseMensajes").transform.position;
			tPos.x = tVal;
			GameObject.Find("baseMensajes").transform.position = tPos;
			if(posMensajes <= 0.52f){
				GameObject.Find("mensaje1").guiText.enabled = true;
				GameObject.Find("mensaje2").guiText.enabled = true;
				GameObject.Find("mensaje3").guiText.enabled = true;
				d.baseMensajes = 1;
				d.juego = 2;
			};
		};
		// Slide-out: when d.baseMensajes becomes 2, the panel leaves at twice the speed; past -0.6
		// it is hidden, the race starts with d.juego 1, the clock starts from now and the
		// on-screen controls appear.
		if(d.baseMensajes == 2){
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.enabled = false;
			posMensajes = posMensajes-0.05f;
				float tVal = posMensajes;
				Vector3 tPos = GameObject.Find("baseMensajes").transform.position;
				tPos.x = tVal;
				GameObject.Find("baseMensajes").transform.position = tPos;
			if (posMensajes <= -0.6f){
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
			};
		};
		// Values 10 and 11 are the result tally; each call adds time and pays one tick when 0.3
		// seconds have gathered.
		if(d.baseMensajes>9){
			monedasTiempo = monedasTiempo+Time.deltaTime;
			if (monedasTiempo > 0.3f){
				resultadosFinales();
				monedasTiempo = 0;
			};
		};
		// Value 12 means the tally is saved; salida waits 2.5 seconds and loads the next scene.
		if(d.baseMensajes == 12){
			StartCoroutine(salida());
		};
		// Needle angle is five degrees per unit of forward speed, capped at 180: 20 gives 100
		// degrees. The pivot is the center of a 200x200 scaled texture at the top middle of the
		// screen.
		float centroX = Screen.width*0.5f-(100*coefH);
		float centroY = 0;
		float posicionR = Mathf.Abs(miVelocidadRelativa*5);
		if(posicionR > 180){
			posicionR = 180;
		};
		GUIUtility.RotateAroundPivot(posicionR, new Vector2(centroX+(100*coefH), centroY+(100*coefV)));
		GUI.DrawTexture (new Rect (centroX, centroY, 200*coefH, 200*coefV), puntero);
	}
	/// <summary>
	/// Runs every physics step in a fixed order: explosion spin, intro fade, end fade, slow motion,
	/// clock, turbo timeout, the physics mode chosen by d.juego, the sudden-stop and rollover
	/// checks, wheel visuals, the out-of-time check and the fall-off reset.
	/// </summary>
	public virtual void  FixedUpdate (){
		empujando+= Time.deltaTime;
		Vector3 rot = new Vector3();
		// A bomb spins the car about its vertical axis for half a second, then stops the explosion
		// particles.
		if(explotando){
			tiempoExplosion = tiempoExplosion+Time.deltaTime;
			rot = new Vector3(0, 1, 0) * (anguloRot*Mathf.Rad2Deg)*flipRot;
			transform.Rotate(rot);
			if (tiempoExplosion > 0.5f){
				GameObject.Find("explosion").particleEmitter.emit = false;
				explotando  = false;
			};
		};
		// The fade and volume ramp each take one step per physics tick; pantalla moves to 1 once
		// transpa reaches 0, resetting cronoAnterior so the clock counts from there.
		if(pantalla<2){
			if(pantalla == 0){
			if (transpa > 0){
			transpa = transpa-0.02f;
			float tA = transpa;
			Color tColor = GameObject.Find("fondoNegro").guiTexture.color;
			tColor.a = tA;
			GameObject.Find("fondoNegro").guiTexture.color = tColor;
			}else{
				transpa = 0;
				GameObject.Find("fondoNegro").guiTexture.enabled = false;
				pantalla = 1;
				cronoAnterior = Time.time;
			};
			};
			// Volume rises 0.05 per step from 0, about 20 steps, and is set to exactly 1 when
			// done, since repeated float sums may not land on it.
			if(pantalla == 1){
				if(AudioListener.volume < 1.0f){
					AudioListener.volume = AudioListener.volume+0.05f;
				}else{
					pantalla = 2;
					AudioListener.volume = 1.0f;
				};
			}
		};
		// End of race: waits for slow motion to finish, then lowers volume 0.01 per step (about
		// 100 steps from full) while the pedal buttons slide off in opposite directions and the
		// other buttons hide.
		if((d.baseMensajes == 8 && controlCLenta == false)){
			if(AudioListener.volume>0){
				AudioListener.volume = AudioListener.volume-0.01f;
				float mapaX = GameObject.Find("GUIacelerador").transform.position.x+0.01f;
				Vector3 posMapaAux = GameObject.Find("GUIacelerador").transform.position;
				posMapaAux.x = mapaX;
				GameObject.Find("GUIacelerador").transform.position = posMapaAux;
				float mapaX2 = GameObject.Find("GUIfreno").transform.position.x-0.01f;
				Vector3 posMapaAux2 = GameObject.Find("GUIfreno").transform.position;
				posMapaAux2.x = mapaX2;
				GameObject.Find("GUIfreno").transform.position = posMapaAux2;
				GameObject.Find("luzFrenos1a").renderer.enabled = true;
				GameObject.Find("GUImenu").guiTexture.enabled = false;
				GameObject.Find("GUIreset").guiTexture.enabled = false;
				GameObject.Find("GUIcamara").guiTexture.enabled = false;
			}else{
				// Volume reached 0: the tally stage begins, skid sound stops, and the level's
				// rules decide between win, loss and out of time.
				d.baseMensajes = 9;
				pantalla = 2;
				AudioListener.volume = 0;
				GameObject.Find("luzFrenos1a").renderer.enabled = false;
				sound.Skid(false, 0);
				int nivelActual = d.nivel;
				switch (nivelActual){
					case 32:
						finalizaNivel32();
					break;
					case 33:					
						finalizaNivel33();
					break;
				};
			};		
		};
		// camaraLenta is gathered from Time.deltaTime, which follows the time scale, so the 0.6
		// limit lasts about 3 real seconds at 0.2. Restoring also restores the 0.03 physics step.
		if(controlCLenta){
			camaraLenta = camaraLenta+Time.deltaTime;
			if (camaraLenta > 0.6f){
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIcamara").guiTexture.enabled = true;
				GameObject.Find("GUImenu").guiTexture.enabled = true;
				Time.timeScale = 1.0f;
				Time.fixedDeltaTime = 0.03f * Time.timeScale; 
				controlCLenta = false;
				GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
			};
		};
		// Counts down in whole seconds of scaled time; the last five seconds beep, and 0 plays the
		// long beep.
		if(cronoFunciona){
			timeStars = timeStars+Time.deltaTime;
			if(Time.time > cronoAnterior+1){
				crono = crono-1;
				GameObject.Find("textTime").guiText.text = crono.ToString();
				cronoAnterior = Time.time;
				if(crono < 6){
					if(crono == 0){
						audio.PlayOneShot(biplong);
					}else{
						audio.PlayOneShot(bip);
					}
				};
			};
		};
		// Turbo flames only exist for d.turbo above 1 and go out 2.2 seconds after the last boost.
		if((d.turbo > 1 && turboActivo)){
			tiempoTurbos = tiempoTurbos+Time.deltaTime;
			if (tiempoTurbos > 2.2f){
				desactivaTurbos();
			};
		};
		// The previous forward speed must be kept before relativeVelocity is recomputed below.
		velAnterior = relativeVelocity.z;
		// Mode 2, during the start messages: drag and wheel visuals only, so the car does not
		// respond to input.
		if(d.juego == 2){
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
			UpdateDrag();
			ActualizaModeloRuedas();
		}
		// Mode 1, racing: the grounded check must run before thrust, since thrust only applies
		// when a wheel touches the ground, and engine power is updated before AplicaEmpuje reads
		// it.
		if(d.juego == 1){
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
			DeterminaConduccionGiro();
			UpdateDrag();
			CalculateEnginePower();
			if(puedoConducir){
				AplicaEmpuje();
			};
			// After 3 seconds of oil the rear wheels get a sideways stiffness of 40000; this sets
			// that value, not the one they had before the oil.
			if(derrapaje){
				tiempoDerrapaje = tiempoDerrapaje + Time.deltaTime;
				if (tiempoDerrapaje > 3){
					derrapaje = false;
					tiempoDerrapaje = 0;
					int  aux = 40000;
					WheelFrictionCurve auxWFC = ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					auxWFC.stiffness = aux;
					((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = auxWFC;
					int  aux2 = 40000;
					WheelFrictionCurve auxWFC2 = ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					auxWFC2.stiffness = aux2;
					((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = auxWFC2;
				};
			};
		}
		// Mode 0, after the race: the throttle is forced to full reverse and thrust applies only
		// while moving forward, so the car brakes to a stop and is not driven backward. The check
		// uses the velocity from the previous step, recomputed only afterwards.
		if(d.juego == 0){
			// marcha atras
			d.posAcelerador = -1;
			if(relativeVelocity.z > 0){
				AplicaEmpuje();
			};
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
			UpdateDrag();
		};
		// visuales
		if((d.juego == 1 && controlCLenta == false)){
			// Rollover and sudden-stop checks run only while racing and not in slow motion.
			VerificaVolcado();
			float cuerpo;
			// Speed drop in one step; from 30 to 22 is 8, above 6.5, so a hard hit starts slow
			// motion unless a ramp boost was within the last 0.5 seconds.
			cuerpo = rmiVelocidadRelativa-miVelocidadRelativa;
			if ((cuerpo > 6.5f  && empujando > 0.5f)){
				disparaCamaraLenta();
			};
		};
		// Runs in every mode, so wheel visuals and skid marks follow the car even after the race.
		ActualizaModeloRuedas();
		// Out of time: the clock stops, the car brakes to a stop and the end fade starts;
		// finTiempo lets the level rules choose the out-of-time ending.
		if(d.juego == 1){
			rmiVelocidadRelativa = miVelocidadRelativa;
			if(crono <1){
				cronoFunciona = false;
				d.juego = 0;
				crono = 0;
				d.baseMensajes = 8;
				finTiempo = true;
			};
		};
		// Falling below -80 reloads this scene.
		if(transform.position.y < -80){
			d.estoyJugando = true;
			sound.Skid(false, 0);
			Application.LoadLevel("escena41");
		};
	}
	/// <summary>
	/// Hides the controls, stops the skid sound, plays the crash sound and slows time to 0.2 with a
	/// matching physics step; FixedUpdate restores normal speed later.
	/// </summary>
	public virtual void  disparaCamaraLenta (){
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		GameObject.Find("GUImenu").guiTexture.enabled = false;
		sound.Skid(false, 0);
		audio.PlayOneShot(explosion);
		// The physics step shrinks with the time scale (0.03 * 0.2 = 0.006), so physics keeps the
		// same number of steps per real second in slow motion.
		Time.timeScale = 0.2f;
		Time.fixedDeltaTime = 0.03f*Time.timeScale;
		camaraLenta = 0;
		controlCLenta = true;
		GameObject.Find("mascaraMenuCL").guiTexture.enabled = true;
	}
	/// <summary>
	/// Dispatches on the entered trigger's name or tag; several checks can match in one call and
	/// each matching block runs in order.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider disparador  ){
		string nombreTrigger = "";
		string triggerTag = "";
		nombreTrigger = disparador.gameObject.name;
		triggerTag = disparador.gameObject.tag;
		// The finish check runs before the lap count, so a crossing either ends the race or adds a
		// lap, never both. Level 33 with 2 laps: crossings make vuelta 1, then 2, and the third
		// crossing finishes.
		if((nombreTrigger == "triggerSalida" && vuelta == totalVueltas)){
			audio.PlayOneShot(espectadores);
			cronoFunciona = false;
			d.juego = 0;
			d.baseMensajes = 8;
		};
		if((nombreTrigger == "triggerSalida" && vuelta<totalVueltas)){
			vuelta=vuelta+1;
			GameObject.Find("salidaT").guiText.text = d.texto28+vuelta+"/"+totalVueltas;
		};
		// way01 resets the thrust factor to 2.5 and plays its sound half the time, since
		// Random.Range with integer-valued floats 0 and 2 returns a float below 2 that floors to 0
		// or 1.
		if(nombreTrigger == "way01"){
			normalMulti = 2.5f;
			int tRnd = Mathf.FloorToInt(Random.Range(0, 2));
			if(tRnd == 1){
				audio.PlayOneShot(fxInicio);
			};
		};
		if(nombreTrigger == "way03"){
			normalMulti = 1.6f*d.turbo;
		};
		// turbostopper leve
		if(nombreTrigger == "way39" || nombreTrigger == "way79" || nombreTrigger == "way94"){
			// Both trigger groups play the same sound and change nothing else.
			audio.PlayOneShot(fxToma);
		};
		// curva mambo
		if(nombreTrigger == "way16" || nombreTrigger == "way48" || nombreTrigger == "way63" || nombreTrigger == "way83"){
			audio.PlayOneShot(fxMambo);
		};
		// turbostopper grave
		if(nombreTrigger == "way28" || nombreTrigger == "way53" || nombreTrigger == "way68"){
			audio.PlayOneShot(fxToma);
		};
		// On level 32 each time pickup adds seconds once and is destroyed.
		if(d.nivel == 32){
		if(nombreTrigger == "triggerMasTiempo1"){
			crono = crono+45;
			Destroy(disparador.gameObject);
			audio.PlayOneShot(fxMasTiempo);
		};
		if(nombreTrigger == "triggerMasTiempo2"){
			crono = crono+40;
			Destroy(disparador.gameObject);
			audio.PlayOneShot(fxMasTiempo);
		};
		if(nombreTrigger == "triggerMasTiempo3"){
			crono = crono+40;
			Destroy(disparador.gameObject);
			audio.PlayOneShot(fxMasTiempo);
		};
		if(nombreTrigger == "triggerMasTiempo4"){
			crono = crono+40;
			Destroy(disparador.gameObject);
			audio.PlayOneShot(fxMasTiempo);
		};
		};
		// On level 33 time pickups stay for later laps and are only destroyed on the last lap, so
		// each can pay +40 on every lap.
		if(d.nivel == 33){
			if(nombreTrigger == "triggerMasTiempo1"){
				crono = crono+40;
				if(vuelta == totalVueltas){Destroy(disparador.gameObject);};
				audio.PlayOneShot(fxMasTiempo);
			};
			if(nombreTrigger == "triggerMasTiempo2"){
				crono = crono+40;
				if(vuelta == totalVueltas){Destroy(disparador.gameObject);};
				audio.PlayOneShot(fxMasTiempo);
			};
			if(nombreTrigger == "triggerMasTiempo3"){
				crono = crono+40;
				if(vuelta == totalVueltas){Destroy(disparador.gameObject);};
				audio.PlayOneShot(fxMasTiempo);
			};
			if(nombreTrigger == "triggerMasTiempo4"){
				crono = crono+40;
				if(vuelta == totalVueltas){Destroy(disparador.gameObject);};
				audio.PlayOneShot(fxMasTiempo);
			};
			// Runs after the lap count above, so vuelta is the new value: with 2 laps the second
			// crossing makes vuelta 2 and adds 35; the third crossing has already stopped the
			// clock, so it adds nothing.
			if(nombreTrigger == "triggerSalida" && cronoFunciona && vuelta > 1 && vuelta < totalVueltas+1){
				crono = crono+35;
				audio.PlayOneShot(fxMasTiempo);
			};
		};
		// A ramp gives a forward impulse and resets empujando so the landing does not trigger slow
		// motion; the sound variant depends on d.turbo being below 1.1.
		if(nombreTrigger == "rampa1"){
			rigidbody.AddForce(transform.forward *50000, ForceMode.Impulse);
			empujando = 0;
			if(d.turbo < 1.1f){				
				audio.PlayOneShot(fxYupi);
			}else{				
				audio.PlayOneShot(fxYupiTurbo);
			}
			activaTurbos();
		};
		if(nombreTrigger == "rampa2"){
			rigidbody.AddForce(transform.forward *50000, ForceMode.Impulse);
			empujando = 0;
			int tRnd = Mathf.FloorToInt(Random.Range(0, 2));
			if(tRnd == 1){
				if(d.turbo < 1.1f){			
					audio.PlayOneShot(fxOuLargo);
				}else{				
					audio.PlayOneShot(fxOuLargoTurbo);
				}				
			}else{
				if(d.turbo < 1.1f){				
					audio.PlayOneShot(fxNana);
				}else{				
					audio.PlayOneShot(fxNanaTurbo);
				}				
			}
			activaTurbos();
		};
		// Any trigger entered more than 0.8 seconds after the last coin resets the pitch the coin
		// chain raised.
		if(timeStars>0.8f){
		audio.pitch = 1.0f;
		};
		// Coins taken within 0.8 seconds of each other raise the pitch by 0.012 each; timeStars
		// resets on every coin.
		if(triggerTag == "moneda"){			
			Transform particulitas;
			particulitas = (Transform)Instantiate(estrellitas,disparador.gameObject.transform.position,Quaternion.identity);
			Destroy(disparador.gameObject);
			if(timeStars>0.8f){
				timeStars = 0;
			}else{
				audio.pitch = audio.pitch+0.012f;
				timeStars = 0;
			};
			audio.PlayOneShot(sonidoMoneda);
			monedasContador++;
			GameObject.Find("textCoin").guiText.text = monedasContador+aAlcanzar;			
		};
		// Each bomb spins the car in the opposite direction to the last; the second ends the race
		// through the same path as the finish.
		if(triggerTag == "bomba"){
			explosiones++;
			explotando  = true;
			flipRot = flipRot*-1;
			GameObject.Find("corazon1").guiTexture.enabled = false;
			tiempoExplosion = 0;
			anguloRot = Random.Range(0.3f, 0.6f);
			audio.PlayOneShot(explosionSound);
			GameObject.Find("explosion").particleEmitter.emit = true;
			Destroy(disparador.gameObject);
			if(explosiones > 1){
				d.juego = 0;
				d.baseMensajes = 8;
				GameObject.Find("corazon2").guiTexture.enabled = false;
			};
		};
		// Oil lowers the rear wheels' sideways stiffness to 400 so the back slides; FixedUpdate
		// restores it after 3 seconds.
		if(triggerTag == "aceite"){
			derrapaje = true;
			audio.PlayOneShot(fxAceite);
			int  aux = 400;
			WheelFrictionCurve auxWFC = ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
			auxWFC.stiffness = aux;
			((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = auxWFC;
			int  aux2 = 400;
			WheelFrictionCurve auxWFC2 = ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
			auxWFC2.stiffness = aux2;
			((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = auxWFC2;
		};
		// rampa grande
		if(nombreTrigger == "way30"){
			// Big ramp: gives 5 seconds before a rollover reset and a larger thrust factor for the
			// climb; the way38/way39 triggers restore both.
			tiempoVolcado = 5f;
			normalMulti = 5.0f;
			if(d.turbo < 1.1f){				
				audio.PlayOneShot(fxSubidon);
			}else{				
				audio.PlayOneShot(fxSubidonTurbo);
			}
			activaTurbos();
		};
		// Returns to the normal rollover time and thrust factor after the ramp.
		if(nombreTrigger == "way38" || nombreTrigger == "way39"){
			tiempoVolcado = 1.5f;
			normalMulti = 1.6f*d.turbo;
		};
		// rampa grande
		if(nombreTrigger == "way70"){
			tiempoVolcado = 5f;
			normalMulti = 5.0f;
			if(d.turbo < 1.1f){				
				audio.PlayOneShot(fxSubidon);
			}else{				
				audio.PlayOneShot(fxSubidonTurbo);
			}
			activaTurbos();
		};
		if(nombreTrigger == "way78" || nombreTrigger == "way79"){
			tiempoVolcado = 1.5f;
			normalMulti = 1.6f*d.turbo;
		};
		// rampa grande
		if(nombreTrigger == "way88"){
			tiempoVolcado = 5f;
			normalMulti = 4.0f;
			if(d.turbo < 1.1f){				
				audio.PlayOneShot(fxSubidon);
			}else{				
				audio.PlayOneShot(fxSubidonTurbo);
			}
			activaTurbos();
		};
		if(nombreTrigger == "way94" || nombreTrigger == "way95"){
			tiempoVolcado = 1.5f;
			normalMulti = 1.6f*d.turbo;
		};
		// abajo
		if(nombreTrigger == "triggerInferior"){
			// Falling into the bottom trigger reloads the scene, like dropping below -80.
			d.estoyJugando = true;
			sound.Skid(false, 0);
			Application.LoadLevel("escena41");
		};
	}
	/// <summary>
	/// Lights the flame renderers for the current turbo level (1.1 single flame, 1.2 the four
	/// double flames, 1.3 to 1.5 all five) and restarts the 2.2-second timer; other values light
	/// nothing but still mark the turbo active.
	/// </summary>
	public virtual void  activaTurbos (){
		turboActivo = true;
		if(d.turbo == 1.1f){
				GameObject.Find("llamaSencilla").renderer.enabled = true;
		}else if(d.turbo == 1.2f){
				GameObject.Find("llamaDoble1").renderer.enabled = true;
				GameObject.Find("llamaDoble2").renderer.enabled = true;
				GameObject.Find("llamaDoble3").renderer.enabled = true;
				GameObject.Find("llamaDoble4").renderer.enabled = true;
		}else if(d.turbo == 1.3f){
				GameObject.Find("llamaSencilla").renderer.enabled = true;
				GameObject.Find("llamaDoble1").renderer.enabled = true;
				GameObject.Find("llamaDoble2").renderer.enabled = true;
				GameObject.Find("llamaDoble3").renderer.enabled = true;
				GameObject.Find("llamaDoble4").renderer.enabled = true;
		}else if(d.turbo == 1.4f){
				GameObject.Find("llamaSencilla").renderer.enabled = true;
				GameObject.Find("llamaDoble1").renderer.enabled = true;
				GameObject.Find("llamaDoble2").renderer.enabled = true;
				GameObject.Find("llamaDoble3").renderer.enabled = true;
				GameObject.Find("llamaDoble4").renderer.enabled = true;
		}else if(d.turbo == 1.5f){
				GameObject.Find("llamaSencilla").renderer.enabled = true;
				GameObject.Find("llamaDoble1").renderer.enabled = true;
				GameObject.Find("llamaDoble2").renderer.enabled = true;
				GameObject.Find("llamaDoble3").renderer.enabled = true;
				GameObject.Find("llamaDoble4").renderer.enabled = true;
		};
		// Each boost restarts the timer, so boosts in quick succession keep the flames lit.
		tiempoTurbos = 0;
	}
	/// <summary>
	/// Hides the same set of flames activaTurbos showed for d.turbo.
	/// </summary>
	public virtual void  desactivaTurbos (){
		turboActivo = false;
		if(d.turbo == 1.1f){
				GameObject.Find("llamaSencilla").renderer.enabled = false;
		}else if(d.turbo == 1.2f){
				GameObject.Find("llamaDoble1").renderer.enabled = false;
				GameObject.Find("llamaDoble2").renderer.enabled = false;
				GameObject.Find("llamaDoble3").renderer.enabled = false;
				GameObject.Find("llamaDoble4").renderer.enabled = false;
		}else if(d.turbo == 1.3f){
				GameObject.Find("llamaSencilla").renderer.enabled = false;
				GameObject.Find("llamaDoble1").renderer.enabled = false;
				GameObject.Find("llamaDoble2").renderer.enabled = false;
				GameObject.Find("llamaDoble3").renderer.enabled = false;
				GameObject.Find("llamaDoble4").renderer.enabled = false;
		}else if(d.turbo == 1.4f){
				GameObject.Find("llamaSencilla").renderer.enabled = false;
				GameObject.Find("llamaDoble1").renderer.enabled = false;
				GameObject.Find("llamaDoble2").renderer.enabled = false;
				GameObject.Find("llamaDoble3").renderer.enabled = false;
				GameObject.Find("llamaDoble4").renderer.enabled = false;
		}else if(d.turbo == 1.5f){
				GameObject.Find("llamaSencilla").renderer.enabled = false;
				GameObject.Find("llamaDoble1").renderer.enabled = false;
				GameObject.Find("llamaDoble2").renderer.enabled = false;
				GameObject.Find("llamaDoble3").renderer.enabled = false;
				GameObject.Find("llamaDoble4").renderer.enabled = false;
		};
	}
	// actualizaCadena
	public virtual void  actualizaCadena ( int n  ){
		// Marks level n done and, when fewer than two levels are open but not done, makes the next
		// hidden level visible; both strings are read as one digit per level.
		string cadenaAuxiliar = "";
		int  disponibles;
		int  completados;
		int  completadosT;
		disponibles = 0;
		completados = 0;
		completadosT = 0;
		// Replaces the character at n with "1"; the string must be longer than n.
		cadenaAuxiliar = d.nivelesHechos;
		cadenaAuxiliar = cadenaAuxiliar.Remove(n,1);
		cadenaAuxiliar = cadenaAuxiliar.Insert(n,"1");
		d.nivelesHechos = cadenaAuxiliar;
		cadenaAuxiliar = d.nivelesVisibles;
		// Counts positions 1 to 35, so both strings need at least 36 digit characters or int.Parse
		// and Substring fail.
		for (int i = 1 ;i<36 ;i++){
			completados = completados+int.Parse(d.nivelesHechos.Substring(i,1));
			completadosT = completadosT+int.Parse(d.nivelesVisibles.Substring(i,1));
		}
		disponibles = completadosT-completados;
		// Example: 30 done and 31 visible gives 1 open, so the first "0" from position 1 in
		// nivelesVisibles becomes "1"; with 2 or more open, nivelesVisibles is written back
		// unchanged.
		if(disponibles < 2){
			int i1 = 1;
			for (;i1<36 ;i1++){
				if(d.nivelesVisibles.Substring(i1,1) == "0"){
					break;
				};
			}
			cadenaAuxiliar = d.nivelesVisibles;
			cadenaAuxiliar = cadenaAuxiliar.Remove(i1,1);
			cadenaAuxiliar = cadenaAuxiliar.Insert(i1,"1");
		};
		d.nivelesVisibles = cadenaAuxiliar;
	}
	// final nivel 32
	public virtual void  finalizaNivel32 (){
		// Level 32 (one lap) is won by crossing the line before the rival with at least 60
		// coins, time left and a heart left. The rival arriving first loses whatever the coins.
		if(d.rivalLlego){
			// Each ending saves only the camera choice; only a win also saves level progress.
			PlayerPrefs.SetInt("camara" , d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		}else{
			// A win moves d.nivel to the next level and saves progress before showing the win
			// panel.
			if(monedasContador > 59 && finTiempo == false && explosiones < 2){
				d.nivel = 33;
				actualizaCadena(32);
				PlayerPrefs.SetInt("camara" , d.camara);
				PlayerPrefs.SetString("hechos" , d.nivelesHechos);
				PlayerPrefs.SetString("visibles" , d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			};
			// Out of time uses its own ending, with the extra out-of-time message.
			if(finTiempo){
				PlayerPrefs.SetInt("camara" , d.camara);
				PlayerPrefs.Save();
				finalizaMalTiempo();
			};
			if((monedasContador < 60 || explosiones > 1) && finTiempo == false){
				PlayerPrefs.SetInt("camara" , d.camara);
				PlayerPrefs.Save();
				finalizaMal();
			};
		};
	}
	// final nivel 33
	public virtual void  finalizaNivel33 (){
		// Level 33 (two laps) is won by crossing the line before the rival with at least 80
		// coins, time left and a heart left. The rival arriving first loses whatever the coins.
		if(d.rivalLlego){
			PlayerPrefs.SetInt("camara" , d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		}else{
			if(monedasContador > 79 && finTiempo == false && explosiones < 2){
				d.nivel = 34;
				actualizaCadena(33);
				PlayerPrefs.SetInt("camara" , d.camara);
				PlayerPrefs.SetString("hechos" , d.nivelesHechos);
				PlayerPrefs.SetString("visibles" , d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			};
			if(finTiempo){
				PlayerPrefs.SetInt("camara" , d.camara);
				PlayerPrefs.Save();
				finalizaMalTiempo();
			};
			if((monedasContador < 80 || explosiones > 1) && finTiempo == false){
				PlayerPrefs.SetInt("camara" , d.camara);
				PlayerPrefs.Save();
				finalizaMal();
			};
		};
	}
	/// <summary>
	/// Shows the win panel centered, adds the level's coin target to the total at once, and shows
	/// the coins over target; setting d.baseMensajes to 10 hands control to the timed payout in
	/// resultadosFinales.
	/// </summary>
	public virtual void  finalizaBien (){
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalB;
		float tVal = 0.5f;
		Vector3 tPos = GameObject.Find("baseMensajes").transform.position;
		tPos.x = tVal;
		GameObject.Find("baseMensajes").transform.position = tPos;
		tVal = 0.58f;
		tPos = GameObject.Find("baseMensajes").transform.position;
		tPos.y = tVal;
		GameObject.Find("baseMensajes").transform.position = tPos;
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		GameObject.Find("textResumen1").guiText.enabled = true;
		GameObject.Find("textResumen2").guiText.enabled = true;
		GameObject.Find("mensaje1").guiText.text = d.texto04;
		GameObject.Find("mensaje1").guiText.enabled = true;
		GameObject.Find("mensaje2").guiText.text = " ";
		GameObject.Find("mensaje2").guiText.enabled = false;
		GameObject.Find("mensaje3").guiText.text = d.texto05;
		GameObject.Find("mensaje3").guiText.enabled = true;
		// Only the target is added here; coins over target and remaining seconds are paid one at a
		// time by resultadosFinales, which saves the total at the end.
		d.monedasAcumulado  = d.monedasAcumulado+monedasNivel;
		int aux = monedasContador-monedasNivel;
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen2").guiText.text = aux.ToString();
		ActualizaModeloRuedas();
		relativeVelocity = new Vector3(0, 0, 0);
		d.baseMensajes = 10;
		AudioListener.volume = 1.0f;
		int tRnd = Mathf.FloorToInt(Random.Range(0, 2));
		if(tRnd == 1){
			audio.PlayOneShot(finalbien);
		}else{ 
			audio.PlayOneShot(finalbien2);
		}
	}
	/// <summary>
	/// Shows the loss panel, adds every coin collected to the total and saves it at once, then
	/// leaves the scene after the salida delay.
	/// </summary>
	public virtual void  finalizaMal (){
		AudioListener.volume = 1.0f;
		int tRnd = Mathf.FloorToInt(Random.Range(0, 2));
		if(tRnd == 1){
			audio.PlayOneShot(finalmal);
		}else{ 
			audio.PlayOneShot(finalmal2);
		}
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
		float tVal = 0.5f;
		Vector3 tPos = GameObject.Find("baseMensajes").transform.position;
		tPos.x = tVal;
		GameObject.Find("baseMensajes").transform.position = tPos;
		tVal = 0.58f;
		tPos = GameObject.Find("baseMensajes").transform.position;
		tPos.y = tVal;
		GameObject.Find("baseMensajes").transform.position = tPos;
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		GameObject.Find("mensaje1").guiText.text = d.texto06;
		GameObject.Find("mensaje1").guiText.enabled = true;
		GameObject.Find("mensaje2").guiText.text = " ";
		GameObject.Find("mensaje2").guiText.enabled = false;
		GameObject.Find("mensaje3").guiText.text = d.texto07;
		GameObject.Find("mensaje3").guiText.enabled = true;
		// A loss pays coins one for one, with no bonus for time.
		d.monedasAcumulado = d.monedasAcumulado+monedasContador;
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen1").guiText.enabled = true;
		PlayerPrefs.SetInt("monedasAcumulado" , d.monedasAcumulado);
		PlayerPrefs.Save();
		ActualizaModeloRuedas();
		relativeVelocity = new Vector3(0, 0, 0);
		StartCoroutine(salida());
	}
	/// <summary>
	/// Same as finalizaMal but also shows texto08 in the middle line.
	/// </summary>
	public virtual void  finalizaMalTiempo (){
		AudioListener.volume = 1.0f;
		int tRnd = Mathf.FloorToInt(Random.Range(0, 2));
		if(tRnd == 1){
			audio.PlayOneShot(finalmal);
		}else{ 
			audio.PlayOneShot(finalmal2);
		}
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
		float tVal = 0.5f;
		Vector3 tPos = GameObject.Find("baseMensajes").transform.position;
		tPos.x = tVal;
		GameObject.Find("baseMensajes").transform.position = tPos;
		tVal = 0.58f;
		tPos = GameObject.Find("baseMensajes").transform.position;
		tPos.y = tVal;
		GameObject.Find("baseMensajes").transform.position = tPos;
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		GameObject.Find("mensaje1").guiText.text = d.texto06;
		GameObject.Find("mensaje1").guiText.enabled = true;
		GameObject.Find("mensaje2").guiText.text = d.texto08;
		GameObject.Find("mensaje2").guiText.enabled = true;
		GameObject.Find("mensaje3").guiText.text = d.texto07;
		GameObject.Find("mensaje3").guiText.enabled = true;
		d.monedasAcumulado = d.monedasAcumulado+monedasContador;
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen1").guiText.enabled = true;
		PlayerPrefs.SetInt("monedasAcumulado" , d.monedasAcumulado);
		PlayerPrefs.Save();
		ActualizaModeloRuedas();
		relativeVelocity = new Vector3(0, 0, 0);
		StartCoroutine(salida());
	}
	/// <summary>
	/// One payout tick: stage 10 turns one coin over target into 2 total coins, stage 11 turns one
	/// remaining second into 1 coin, then the total is saved. Example on level 32 with 65 coins and
	/// 10 seconds: 60 paid at the win, then 5 ticks of 2 and 10 ticks of 1, for 80 in all.
	/// </summary>
	public virtual void  resultadosFinales (){
		if(d.baseMensajes == 10){
			int aux;
			aux = monedasContador-monedasNivel;
			if(aux> 0){
				monedasContador--;
				aux = monedasContador-monedasNivel;
				if(aux<0){aux = 0;};
				d.monedasAcumulado = d.monedasAcumulado+2;
				audio.PlayOneShot(sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text = aux.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			};
			if(aux<1){
				d.baseMensajes = 11;
			}
		};
		// Stage 11 starts on the tick after the last coin, since the change to 11 is checked in
		// the same call but crono is paid only from the next.
		if(d.baseMensajes == 11){
			if(crono > 0){
				crono = crono-1;
				d.monedasAcumulado++;
				audio.PlayOneShot(sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text = crono.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			};
			// Saving happens only here, so leaving before the tally ends keeps the earlier total
			// on disk.
			if(crono < 1){
				PlayerPrefs.SetInt("monedasAcumulado" , d.monedasAcumulado);
				PlayerPrefs.Save();
				d.baseMensajes = 12;
			};
		};
	}
	// Continuar
	public virtual IEnumerator  salida (){
		// Delay so the final panel and sounds are seen before the next scene loads.
		yield return new WaitForSeconds (2.5f);
		Application.LoadLevel("publicidad");
	}
	// control coche
	public virtual void  SetupCajaCambios (){
		// Ceilings per gear: gear 0 caps at 100, gear 2 spans 140 to 200, and the top gears share
		// 280.
		engineForceValues =  new float[]{100f, 140f, 200f, 280f, 280f, 280f, 280f};
	}
	// definir nivel
	public virtual void  defineNivel (){
		// Level 32: one lap, 50 seconds, 60 coins; level 33 below uses two laps, 50 seconds and 80
		// coins.
		if(d.nivel == 32){
			totalVueltas = 1;
			cronoNivel = 50;
			monedasNivel = 60;
			aAlcanzar = "/60";
			GameObject.Find("textCoin").guiText.text = monedasContador.ToString()+aAlcanzar;
			// The thrust factor scales with d.turbo: 1.6 at turbo 1.0, 1.92 at 1.2. semiMulti
			// keeps half of this value even when triggers later change normalMulti.
			normalMulti = 1.6f*d.turbo;
			semiMulti = normalMulti*0.5f;
			multiplicador = normalMulti;
			GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel29;
			GameObject.Find("mensaje1").guiText.text = d.texto26;
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto24;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03;
			GameObject.Find("mensaje3").guiText.enabled = false;
			GameObject.Find("corazon1").guiTexture.enabled = true;
			GameObject.Find("corazon2").guiTexture.enabled = true;
		};
		if(d.nivel == 33){
			totalVueltas = 2;
			cronoNivel = 50;
			monedasNivel = 80;
			aAlcanzar = "/80";
			GameObject.Find("textCoin").guiText.text = monedasContador.ToString()+aAlcanzar;
			normalMulti = 1.6f*d.turbo;
			semiMulti = normalMulti*0.5f;
			multiplicador = normalMulti;
			GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel30;
			GameObject.Find("mensaje1").guiText.text = d.texto27;
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto25;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03;
			GameObject.Find("mensaje3").guiText.enabled = false;
			GameObject.Find("corazon1").guiTexture.enabled = true;
			GameObject.Find("corazon2").guiTexture.enabled = true;
		};
	}
	/// <summary>
	/// Growth rate for engine power: fast below half of top power, slow above. Power 100 gives
	/// normPower 100/280*2 = 0.71 and a factor of 10 - 6.43 = 3.57; power 200 gives 1.43 and 1.9 -
	/// 1.29 = 0.61.
	/// </summary>
	public virtual float  EvaluateNormPower ( float normPower  ){
		return normPower >= 1 ? 1.9f - normPower * 0.9f : 10 - normPower * 9;
	}
	/// <summary>
	/// Finds the scene's Skidmarks object and the smoke emitter under it; without one it logs and
	/// leaves both null.
	/// </summary>
	public virtual void  SetUpSkidmarks (){
		if((bool)FindObjectOfType(typeof(Skidmarks))){
			skidmarks = (Skidmarks)FindObjectOfType(typeof(Skidmarks));
			skidSmoke = (ParticleEmitter)skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
		} else {
			Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		};
		// One timer per wheel, all starting at 0.
		skidmarkTime = new float[4];
		for (int i1= 0 ;i1<skidmarkTime.Length ;i1++){
			skidmarkTime[i1] = 0;
		}
	}
	// Control
	public virtual void  AplicaEmpuje (){
		// Both forces are cleared each step so only one branch contributes.
		FuerzaAceleracion = 0;
		FuerzaFrenada = 0;
		// aceleración
		if (Mathf.Sign (relativeVelocity.z) == Mathf.Sign (d.posAcelerador)) {
			// Mathf.Sign returns 1 for 0, so with the throttle released and the car moving forward
			// this branch runs with the negative coasting power, braking in proportion to speed.
			// Otherwise, braking always uses the gear-0 ceiling of 100, in the throttle's
			// direction.
			FuerzaAceleracion = (Mathf.Sign (d.posAcelerador) * currentEnginePower) * rigidbody.mass*multiplicador;
		}else{
			// frenada
			FuerzaFrenada = (Mathf.Sign (d.posAcelerador) * engineForceValues[0]) * rigidbody.mass*multiplicador;
		};
		// Force is scaled by the step time, mass and the thrust factor, so the speed change does
		// not depend on the car's mass.
		rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion+FuerzaFrenada));
	}
	// ConducciónGiro
	public virtual void  DeterminaConduccionGiro (){
		// Thrust is allowed if any wheel touches ground; puedoGirar is set only by the front
		// wheels.
		puedoConducir = false;
		puedoGirar = false;
		WheelCollider wheelRt0 = null;
		wheelRt0 = ((WheelCollider)Rueda0.collider);
		if (wheelRt0.isGrounded){
			puedoGirar = true;
			puedoConducir = true;
		};
		wheelRt0 = ((WheelCollider)Rueda1.collider);
		if (wheelRt0.isGrounded){
			puedoGirar = true;
			puedoConducir = true;
		};
		wheelRt0 = ((WheelCollider)Rueda2.collider);
		if (wheelRt0.isGrounded){
			puedoConducir = true;
		};
		wheelRt0 = ((WheelCollider)Rueda3.collider);
		if (wheelRt0.isGrounded){
			puedoConducir = true;
		};
	}
	// CalcularFuerzaMotor
	public virtual void  CalculateEnginePower (){
		// si no se está aplicando fuerza
		if(d.posAcelerador == 0){
			// With no throttle, power drains 100 per second before the gear clamp below.
			currentEnginePower -= Time.deltaTime*100;
		// si aplicamos fuerza para acelerar
		}else{
			if ( Mathf.Sign( relativeVelocity.z ) == Mathf.Sign( d.posAcelerador )){
				// Power as a share of the top ceiling, doubled, so 0 to 2 over the full range,
				// then scaled by EvaluateNormPower.
				normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 2;
				currentEnginePower += Time.deltaTime * 100 * EvaluateNormPower(normPower);
			// si aplicamos fuerza en el sentido contrario de movimiento
			}else{
				currentEnginePower -= Time.deltaTime*100;
			};
		};
		// The gear comes from SoundController41.gear, capped at the array's last index; the clamp
		// keeps power inside that gear's band, so shifting up lifts power to the new floor at
		// once.
		marchaActual = Mathf.Min(SoundController41.gear, engineForceValues.Length - 1);
		if ( marchaActual == 0 ){
			currentEnginePower = Mathf.Clamp( currentEnginePower, 0f, engineForceValues[0]);
		}else{
			currentEnginePower = Mathf.Clamp( currentEnginePower, engineForceValues[marchaActual-1], engineForceValues[marchaActual]);
		};
		// Coasting forward replaces the clamped value with -20 times the speed, 10 units giving
		// -200, which AplicaEmpuje turns into engine braking.
		if(d.posAcelerador == 0){
			if ( relativeVelocity.z > 0 ){
				currentEnginePower = -20f*relativeVelocity.z;
			};
		};
	}
	// fricción OrDragliksi
	// Abs para garantizar negativos || básicamente aqui se calcula
	public virtual void  UpdateDrag (){
		// Drag grows with the square of speed on each axis and always opposes it, since -v*|v|
		// keeps the sign of v reversed.
		Vector3 relativeVelocityChange = new Vector3 (-relativeVelocity.x * Mathf.Abs (relativeVelocity.x), -relativeVelocity.y * Mathf.Abs (relativeVelocity.y), -relativeVelocity.z * Mathf.Abs (relativeVelocity.z));
		Vector3 relativeDrag = Vector3.Scale (dragMultiplier, relativeVelocityChange);
		// Sideways drag is scaled by 80 over the total speed: sliding at 6 while moving at about
		// 20.9 gives -6*6*1.5 = -54, times 3.83, about -207.
		relativeDrag.x = relativeDrag.x * (velocidadMaxima / relativeVelocity.magnitude);
		// Below 5 units sideways the drag is linear instead, -2 * 1.5 = -3 for a slide of 2; this
		// also replaces the value above when the car is stopped and the total speed is 0.
		if (Mathf.Abs(relativeVelocity.x) < 5){
			relativeDrag.x = -relativeVelocity.x * dragMultiplier.x;
		};
		rigidbody.AddForce(transform.TransformDirection (relativeDrag) * rigidbody.mass * Time.deltaTime);
	}
	// resetear si estamos volcados
	public virtual void  VerificaVolcado (){
		// The roll angle between 70 and 290 degrees means tilted more than 70 degrees either way;
		// timing only gathers while tilted.
		if ((transform.localEulerAngles.z > 70 && transform.localEulerAngles.z < 290)){
			resetTimer = resetTimer + Time.deltaTime;
		}else{
			//Desactivar si coche erguido
			resetTimer = 0;
		};
		// Righting keeps the heading but sets the car level, lifts it one unit, and clears
		// velocity, spin and engine power.
		if(resetTimer > tiempoVolcado){
			transform.rotation = Quaternion.LookRotation (transform.forward);
			transform.position = transform.position + Vector3.up;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			resetTimer = 0;
			currentEnginePower = 0;
		};
	}
	// Rendimiento || El giro es de la base del gizmo
	public virtual void  ActualizaModeloRuedas (){
		// bloqueo must be decided before the rear wheels, since huellas2 and huellas3 read it.
		bloqueo = false;
		float auxMult;
		auxMult = 0;
		// giro de ruedas
		anguloDireccion = Rueda0.transform.localEulerAngles;
		// angulo de giro max en funcion de velocidad
		anguloDireccion.y = (d.posVolante*(anguloGiroBajaVel-(miVelocidadRelativa/velocidadMaxima) *anguloGiroBajaVel));
		// Steering range shrinks with speed and is then multiplied by 4: full lock at 40 gives 20
		// - 10 = 10, times 4 = 40 degrees, and at 80 the range is 0.
		anguloDireccion.y = anguloDireccion.y*4;
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		// giro de corona volante
		GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0,-(anguloDireccion.y)*1.5f);
		//Giros de las ruedas forzados
		Vector3 giroRuedaFL = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		giroRuedaFL.y = anguloDireccion.y*1.5f;
		GameObject.Find("WheelFL.2").transform.localEulerAngles = giroRuedaFL;
		GameObject.Find("WheelFR.2").transform.localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		Vector3 wheelQRot = new Vector3();
		// Spin per step in degrees from forward speed, applied to the front visible wheels and to
		// the rear ones unless they are locked.
		wheelQRot = Vector3.right * ((relativeVelocity.z*1.9f)*Time.deltaTime*Mathf.Rad2Deg);
		GameObject.Find("WheelFL.2").transform.Rotate(wheelQRot);
		GameObject.Find("WheelFR.2").transform.Rotate(wheelQRot);
		// Orden important mover ruedas
		//rotacion de las ruedas traseras cuando esta aplicada marcha atrás
		if(relativeVelocity.z > 3 && d.posAcelerador == -1){
			// Full reverse throttle above 3 forward leaves the rear visible wheels unspun and
			// forces a skid in huellas2 and huellas3.
			bloqueo  = true;
		}else{
			GameObject.Find("WheelRL.2").transform.Rotate(wheelQRot);
			GameObject.Find("WheelRR.2").transform.Rotate(wheelQRot);
		};
		// Visible wheels may sit at most 0.05 above or below the collider's rest point; the ray is
		// 0.45 long, so hits from 0.35 to 0.45 map to -0.05 to 0.05.
		float misDistancias = 0.05f;
		float Distancias = 0;
		RaycastHit hit = new RaycastHit();
		int tEst;
		tEst = 0;
		// RUEDA IZQ-DELANTERA
		wheel = ((WheelCollider)Rueda0.GetComponent(typeof(WheelCollider)));
		if((Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hit,ruedaRadio+misDistancias))){
			Distancias = hit.distance - ruedaRadio;
			if (Distancias> misDistancias){Distancias = misDistancias;};
			if ( Distancias<-misDistancias){Distancias = -misDistancias;};
			if( hit.transform.gameObject.name == "cesped" ){
				tEst++;
			};
		} else{
			// With no ground under it the wheel hangs at the lowest offset.
			Distancias = misDistancias;  
		};        
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + (-wheel.transform.up * Distancias);
		// RUEDA DER-DELANTERA
		wheel = ((WheelCollider)Rueda1.GetComponent(typeof(WheelCollider)));
		if((Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hit, ruedaRadio+misDistancias))){
			Distancias = hit.distance - ruedaRadio;				
			if (Distancias> misDistancias){Distancias = misDistancias;};
			if ( Distancias<-misDistancias){Distancias = -misDistancias;};
			if( hit.transform.gameObject.name == "cesped" ){
				tEst++;
			};
		} else{
			Distancias = misDistancias;              
		};
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + (-wheel.transform.up * Distancias);
		// Both front wheels on the object named cesped halve the thrust factor; one wheel alone
		// does not.
		if(tEst == 2){
			multiplicador = semiMulti;
		}else{
			multiplicador = normalMulti;
		};
		// RUEDA IZQ-TRASERA
		wheel = ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider)));
		if((Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hit, ruedaRadio+misDistancias))){
			Distancias = hit.distance - ruedaRadio;                
			if (Distancias> misDistancias){Distancias = misDistancias;};
			if ( Distancias<-misDistancias){Distancias = -misDistancias;};
			// groundSpeed and contactoSuelo are shared fields, so huellas2 must run right after
			// this wheel's raycast and before the next wheel overwrites them.
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);                
			contactoSuelo = hit.point;
			huellas2(hit);
		} else {
			// Leaving the ground ends the mark in progress and stops the skid sound.
			if (lastSkidmark2 != -1) {lastSkidmark2 = -1;sound.Skid(false, 0);};
			Distancias = misDistancias;
		};
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + (-wheel.transform.up * Distancias);
		// RUEDA DER-TRASERA
		wheel = ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider)));
		if((Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hit, ruedaRadio+misDistancias))){
			Distancias = hit.distance - ruedaRadio;                
			if (Distancias> misDistancias){Distancias = misDistancias;};
			if ( Distancias<-misDistancias){Distancias = -misDistancias;};
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);                
			contactoSuelo = hit.point;
			huellas3(hit);
		} else {
			if (lastSkidmark3 != -1) {lastSkidmark3 = -1;sound.Skid(false, 0);};
			Distancias = misDistancias;
		};
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + (-wheel.transform.up * Distancias);
	}
	public virtual void  huellas2 ( RaycastHit hit  ){
		// While a mark continues, updates are batched: time gathers until 0.03 seconds, then one
		// update runs and the timer restarts.
		if (skidmarkTime[2] < 0.03f && lastSkidmark2 != -1) {skidmarkTime[2] = skidmarkTime[2] + Time.deltaTime;return;} else {
			float deltaTime = skidmarkTime[2] > 0 ? skidmarkTime[2] : Time.deltaTime; 
			skidmarkTime[2] = 0; 
			// Sideways speed at the contact point in the visible wheel's frame decides whether the
			// tyre skids.
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			// Full throttle below 2 forward counts as wheelspin: it forces a skid value of 0.4 and
			// spins the visible wheel 50 degrees.
			if(d.posAcelerador == 1){
				if(relativeVelocity.z < 2){
					velocidadDerrapeLateral = 0.4f;
					GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right*50);
				};
			};
			if(bloqueo == true){
				velocidadDerrapeLateral = 0.4f;
			};
			// The 0.4 forced by wheelspin or lock is just above this 0.39 threshold, so those
			// cases always mark.
			if (velocidadDerrapeLateral > 0.39f) {
				Vector3 velocidadParticulas = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				// A continuing mark spreads smoke between the last and current contacts at the
				// emission rate. Example at rate 50, last emit at 10.00 and now 10.03: frames 500
				// and 501.5 give ceil 502 - 500 = 2, and the loop's <= emits 3 puffs at 0, 0.67
				// and 1 along the path.
				if (lastSkidmark2 != -1) {
					float emmission = Random.Range (skidSmoke.minEmission, skidSmoke.maxEmission);
					float lastEmitFrame = (lastEmitTime2 * emmission);
					float currentEmitFrame = (Time.time * emmission);
					int emitCount = Mathf.CeilToInt (currentEmitFrame) - Mathf.CeilToInt (lastEmitFrame);
					int SmokeFrame = Mathf.CeilToInt (lastEmitFrame);
					for (int i=0 ; i<=emitCount ; i++) {
						float Frame = Mathf.InverseLerp (lastEmitFrame, currentEmitFrame, SmokeFrame+i);
						// Puff size is scaled by a tenth of the slide speed, clamped to 0.5 to 1:
						// 3 gives 0.5, 8 gives 0.8.
						skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, Frame) + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)),velocidadParticulas + (wheelVelo * 0.05f),Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),new Color (0.5f, 0.5f, 0.5f, 0.2f));
					}
				} else
					skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)),velocidadParticulas + (wheelVelo * 0.05f),Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),new Color (0.5f, 0.5f, 0.5f, 0.5f));
				lastEmitPosition2 = contactoSuelo;
				lastEmitTime2 = Time.time;
				// The returned index continues the same mark next time; the mark sits 0.1 above
				// the contact point.
				lastSkidmark2 = skidmarks.AddSkidMark (contactoSuelo + new Vector3(0, 0.1f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
				// Skid sound volume grows with slide speed, full at about 3.3; both rear wheels
				// call it each step, so the last call wins.
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			} else {
				// No slide ends the current mark so the next slide starts a new one.
				lastSkidmark2 = -1;
				sound.Skid(false, 0);
			}
		}
	}
	public virtual void  huellas3 ( RaycastHit hit  ){ 
		// Same steps as huellas2 for the right rear wheel, using index 3 and its own last mark and
		// emit state.
		if (skidmarkTime[3] < 0.03f && lastSkidmark3 != -1) {skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime;return;} else {
			float deltaTime = skidmarkTime[3] > 0 ? skidmarkTime[3] : Time.deltaTime; skidmarkTime[3] = 0; velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if(d.posAcelerador == 1){
				if(relativeVelocity.z < 2){
					velocidadDerrapeLateral = 0.4f;
					GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right*50);
				};
			};
			if(bloqueo == true){
				velocidadDerrapeLateral = 0.4f;
			};
			if (velocidadDerrapeLateral > 0.39f) {
				Vector3 velocidadParticulas = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				if (lastSkidmark3 != -1) {
					float emmission = Random.Range (skidSmoke.minEmission, skidSmoke.maxEmission);
					float lastEmitFrame = (lastEmitTime3 * emmission);
					float currentEmitFrame = (Time.time * emmission);
					int emitCount = Mathf.CeilToInt (currentEmitFrame) - Mathf.CeilToInt (lastEmitFrame);
					int SmokeFrame = Mathf.CeilToInt (lastEmitFrame);
					for (int i=0 ; i<=emitCount ; i++) {
						float Frame = Mathf.InverseLerp (lastEmitFrame, currentEmitFrame, SmokeFrame+i);
						skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, Frame) + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)),velocidadParticulas + (wheelVelo * 0.05f),Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),new Color (0.5f, 0.5f, 0.5f, 0.2f));
					}
				} else
					skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)),velocidadParticulas + (wheelVelo * 0.05f),Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),new Color (0.5f, 0.5f, 0.5f, 0.5f));
				lastEmitPosition3 = contactoSuelo;
				lastEmitTime3 = Time.time;
				// This wheel's mark sits 0.01 above the contact point.
				lastSkidmark3 = skidmarks.AddSkidMark (contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			} else {
				lastSkidmark3 = -1;
				sound.Skid(false, 0);
			}
		}
	}
	public virtual void  Main (){
		// Stores the SoundController41 on this object, which every Skid call in this class goes
		// through.
		sound = (SoundController41)transform.GetComponent(typeof(SoundController41));
	}
}
