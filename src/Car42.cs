/*
 * Drives one race car through levels 34 and 35, from the opening fade to the scene change at the
 * end. Start resets shared d fields, scales every HUD element to the screen and loads level
 * settings through defineNivel. FixedUpdate then runs a staged flow keyed on d.juego and
 * d.baseMensajes: fade in, a message panel that OnGUI slides in and out, a timed race with engine,
 * drag, steering and rollover handling, then a fade out that picks an ending. OnTriggerEnter
 * reacts to track triggers for laps, boosts, coins, bombs, oil and time bonuses. The endings save
 * progress with PlayerPrefs, and resultadosFinales converts surplus coins and seconds into stored
 * coins before salida loads "publicidad".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public partial class Car42 : MonoBehaviour
{
	/// <summary>
	/// Set true by an "aceite" trigger. While it stays true in the racing state, FixedUpdate adds
	/// time to tiempoDerrapaje and, after 3 s, restores the rear sideways stiffness from 400 to
	/// 40000.
	/// </summary>
	private bool derrapaje = false;
	/// <summary>
	/// Keeps counting from the first oil hit, because a second hit while derrapaje is already true
	/// does not reset it.
	/// </summary>
	private float tiempoDerrapaje = 0;

	/// <summary>
	/// Laps required before a finish-line crossing ends the race: 1 on level 34, 2 otherwise.
	/// defineNivel sets it again for both levels.
	/// </summary>
	private int totalVueltas = 0;
	/// <summary>
	/// Finish-line crossings counted so far, from 0 up to totalVueltas. The crossing made when it
	/// already equals totalVueltas ends the race instead of counting.
	/// </summary>
	private int vuelta = 0;


	private float avance;
	private float rotacion;
	/// <summary>
	/// True only when the countdown drops below 1 during the race. The finalizaNivel methods use it
	/// to choose the time-out ending over the others.
	/// </summary>
	private bool finTiempo=false;
	private bool acelera = false;
	
	/// <summary>
	/// Wheel radius used by the ground raycasts in ActualizaModeloRuedas. Each ray reaches this
	/// plus 0.05 of suspension travel, 0.45 in all.
	/// </summary>
	private float ruedaRadio = 0.40f;
	private bool humo;
	/// <summary>
	/// The countdown in FixedUpdate ticks only while this is true. OnGUI sets it when the intro
	/// panel leaves the screen, and the finish line and the time-out clear it.
	/// </summary>
	private bool cronoFunciona = false;

	/// <summary>
	/// Starting seconds chosen by defineNivel, 40 on both levels, and copied into crono in Start.
	/// </summary>
	private float cronoNivel;
	/// <summary>
	/// Seconds left. It drops by one per tick, grows on time triggers, and once the race is won
	/// resultadosFinales turns each remaining second into one stored coin.
	/// </summary>
	private float crono;
	
	private int reintento;
	private float velAnterior;

	/// <summary>
	/// Wheel gizmos that carry WheelColliders, found by name in Start. Rueda0 and Rueda1 are
	/// steered and visual only for the front. Rueda2 and Rueda3 are the ones the oil code softens.
	/// </summary>
	private GameObject Rueda0;
	private GameObject Rueda1;
	private GameObject Rueda2;
	private GameObject Rueda3;

	
// VARIABLES GENERALES (MAYORIA PARA SIMULAR CONDUCCION)	
	
	public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1f);
	/// <summary>
	/// Copied from dragMultiplier.x in Start.
	/// </summary>
	private float initialDragMultiplierX = 10f;
	
	private WheelCollider wheel;
	
	public Transform centroDeMasa;
	/// <summary>
	/// Used by ActualizaModeloRuedas to reduce the steering angle as forward speed rises, and by
	/// UpdateDrag to scale lateral drag.
	/// </summary>
	public float velocidadMaxima = 80;
	/// <summary>
	/// Sizes the two gear arrays in Start. SetupCajaCambios then replaces engineForceValues with
	/// its own seven-entry array.
	/// </summary>
	private int numeroDeCambios = 6;
	public int anguloGiroBajaVel = 20;
	/// <summary>
	/// Scratch font size, recomputed before each group of GUIText objects in Start.
	/// </summary>
	private int fSize;
	

	/// <summary>
	/// Seconds the car has spent tilted past the rollover limit. VerificaVolcado compares it with
	/// tiempoVolcado and clears it once the car is upright.
	/// </summary>
	private float resetTimer;
	[System.NonSerialized]
	public static float tiempoVolcado;
	/// <summary>
	/// Power ceiling for each gear. CalculateEnginePower clamps currentEnginePower between the
	/// entry for the previous gear and the entry for the current one.
	/// </summary>
	private float[] engineForceValues;
	
	//Gears
	private float[] velocidadesCambio;
	/// <summary>
	/// Engine power for this step. It goes negative when the pedal is released while rolling
	/// forward, which AplicaEmpuje then applies as engine braking.
	/// </summary>
	public float currentEnginePower;
	/// <summary>
	/// Gear index, read from SoundController42.gear and capped at the last index of
	/// engineForceValues.
	/// </summary>
	private int marchaActual;
	
//textos
	private string aAlcanzar;

//skidmarks
	private Skidmarks skidmarks;
	/// <summary>
	/// Particle emitter found under the Skidmarks object. huellas2 and huellas3 emit tyre smoke
	/// through it.
	/// </summary>
	private ParticleEmitter skidSmoke;
	/// <summary>
	/// Per-wheel time accumulator that throttles skidmark updates. Only entries 2 and 3, the rear
	/// wheels, are touched in this class.
	/// </summary>
	private float[] skidmarkTime;
	/// <summary>
	/// -1 means no skidmark strip is running for that wheel. Any other value is the id returned by
	/// AddSkidMark, passed back so the next segment joins the strip.
	/// </summary>
	private int lastSkidmark0 = -1;
	private int lastSkidmark1 = -1;
	private int lastSkidmark2 = -1;
	private int lastSkidmark3 = -1;
	/// <summary>
	/// Sideways slip speed of the rear wheel being processed, shared by huellas2 and huellas3.
	/// Above 0.39 it produces marks, smoke and skid sound.
	/// </summary>
	private float velocidadDerrapeLateral;
	/// <summary>
	/// Where and when smoke was last emitted for each wheel, so the next emission can fill in puffs
	/// along the path between the two points.
	/// </summary>
	private Vector3 lastEmitPosition0; private float lastEmitTime0; 
	private Vector3 lastEmitPosition1; private float lastEmitTime1; 
	private Vector3 lastEmitPosition2; private float lastEmitTime2; 
	private Vector3 lastEmitPosition3; private float lastEmitTime3; 
	
	
	
//sonidos
	private SoundController42 sound;
	

	//fondos
	public Texture texturaNivel29;
	public Texture texturaNivel30;

// sonidos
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
	/// Random spin rate in radians, between 0.3 and 0.6, set on each bomb hit. While explotando is
	/// true it is turned into degrees and applied as a yaw every fixed step.
	/// </summary>
	private float anguloRot;
	private bool puedoGirar;
	private bool puedoConducir;
	/// <summary>
	/// Flipped on every bomb hit, so each hit spins the car the other way from the one before.
	/// </summary>
	private int flipRot = 1;

	/// <summary>
	/// Rigidbody velocity in the car's own axes: z is forward speed, x sideways. It is refreshed in
	/// FixedUpdate for d.juego 0, 1 and 2, and zeroed by the endings.
	/// </summary>
	public Vector3 relativeVelocity = Vector3.zero;
		
	public Texture puntero;
	[System.NonSerialized]
	public static float miVelocidadRelativa;
	/// <summary>
	/// Forward speed from the previous racing step. FixedUpdate compares it with the current speed
	/// to detect a sudden stop.
	/// </summary>
	private float rmiVelocidadRelativa;

	
	
	private float FuerzaAceleracion;
	private float FuerzaFrenada;
	
	private float accelerationTimer;
	
	private float normPower; //potencia
	
	private float anguloGiroAct; //USA ESTA
	private float miRadioDeGiro; //USA ESTA
	
	private  Vector3 anguloDireccion;
	
	/// <summary>
	/// Set each step by ActualizaModeloRuedas when forward speed is above 3 while d.posAcelerador
	/// is -1. The rear visual wheels then stop spinning and the skid code forces a mark.
	/// </summary>
	private bool bloqueo;
	
	private bool tocaSuelo;
	private float miGiro;
	
	/// <summary>
	/// Screen scale against a 1280x720 layout. Start rounds both to two decimals and then sets both
	/// to the smaller one, so HUD elements keep their shape.
	/// </summary>
	private float coefH;
	private float coefV;

	private Vector3 wheelVelo;
	private Vector3 groundSpeed;
	/// <summary>
	/// Latest rear-wheel ground contact point. It is the anchor for skid marks and smoke in
	/// huellas2 and huellas3.
	/// </summary>
	public Vector3 contactoSuelo;
	
	private float rinclinacion;
	
	private Transform posOriginal;
	
	private float inc = 0;
	
	/// <summary>
	/// Factor applied to driving and braking force. ActualizaModeloRuedas sets it every step to
	/// semiMulti when both front rays hit "cesped", and to normalMulti otherwise.
	/// </summary>
	private float multiplicador;
	/// <summary>
	/// Half of normalMulti, computed only in defineNivel, so later waypoint changes to normalMulti
	/// leave it as it was.
	/// </summary>
	private float semiMulti;
	/// <summary>
	/// Base force factor: 1.6 × d.turbo at level start, changed by way01 (2.5), way30 and way70 (5)
	/// and way88 (4), and restored to 1.6 × d.turbo by later waypoints.
	/// </summary>
	private float normalMulti;
	
	/// <summary>
	/// Intro stage run by FixedUpdate: 0 fades the black screen out, 1 raises the audio volume, 2
	/// means intro done. OnGUI starts the panel slide only once it is above 0.
	/// </summary>
	private int pantalla;
	
	/// <summary>
	/// Alpha of the black cover during the fade, lowered by 0.02 per fixed step.
	/// </summary>
	private float transpa;
		
	
	/// <summary>
	/// Coins picked up in this race. On a win resultadosFinales counts it down to monedasNivel,
	/// paying 2 stored coins for each one above the target.
	/// </summary>
	private int monedasContador = 0;
	/// <summary>
	/// Coin target for the level, 60 or 80. On a win finalizaBien adds it to the stored coins in
	/// one go.
	/// </summary>
	private int monedasNivel = 0;
	/// <summary>
	/// Adds up OnGUI time so results advance one step every 0.3 s.
	/// </summary>
	private float monedasTiempo;
	/// <summary>
	/// Message panel x position in viewport units. It starts at 1.5, off the right edge, slides in
	/// to 0.52 and slides out to -0.6.
	/// </summary>
	private float posMensajes;

	
	public Transform estrellitas;
	public Transform humito;
	/// <summary>
	/// Time since the last coin, running only while the countdown is on. Coins taken less than 0.8
	/// s apart raise the audio pitch step by step.
	/// </summary>
	private float timeStars;
	
	/// <summary>
	/// Bomb hits this race. The first hides one heart; the second ends the race.
	/// </summary>
	private int explosiones;
	/// <summary>
	/// Time.time of the last countdown tick. It is reset when the fade ends and when the race
	/// starts, so the first tick comes a full second later.
	/// </summary>
	private float cronoAnterior;
	private float tiempoExplosion;
	private bool explotando = false;

	/// <summary>
	/// Seconds the turbo flames have been showing. FixedUpdate hides them after 2.2 s when d.turbo
	/// is above 1.
	/// </summary>
	private float tiempoTurbos;
	private bool turboActivo = false;

//texturas
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	
	public GameObject carroceria1;
	public GameObject carroceria2;
	public GameObject carroceria3;

	public Texture texturaFinalB;
	public Texture texturaFinalM;
	
	/// <summary>
	/// Time spent in slow motion, counted in scaled time.
	/// </summary>
	private float camaraLenta;
	[System.NonSerialized]
	public static bool controlCLenta;
	
	/// <summary>
	/// Seconds since a ramp impulse. A sudden stop triggers slow motion only when this is above 0.5
	/// s, so a ramp launch never trips it.
	/// </summary>
	private float empujando = 0;




	/// <summary>
	/// Starts silent. FixedUpdate raises the volume in 0.05 steps once the black screen has faded.
	/// </summary>
	public virtual void Awake()
	{
		AudioListener.volume = 0;
	}

	/// <summary>
	/// Resets race state and shared d fields, hides effects, sizes every HUD element to the screen,
	/// and loads level data. defineNivel has to run before crono takes its starting value from
	/// cronoNivel.
	/// </summary>
	public virtual void Start () 
	{
		d.posVolante = 0;
		d.posAcelerador = 0;
		// With d.juego at 3, none of the driving branches in FixedUpdate (2, 1 or 0) run until
		// OnGUI moves it to 2.
		d.juego = 3;
		d.rivalLlego = false;
		tiempoVolcado = 1.5f;
		tiempoTurbos = 0;
		turboActivo = false;

		texturasCoche();
		controlCLenta = false;
		empujando = 0;
		
		GameObject.Find("boing1").renderer.enabled = false;
		GameObject.Find("boing2").renderer.enabled = false;
		
		vuelta = 0;
		if (d.nivel==34) totalVueltas = 1;
		else totalVueltas = 2;
		
		audio.PlayOneShot(sonidoMoneda);
		
		GameObject.Find("llamaSencilla").renderer.enabled = false;
		GameObject.Find("llamaDoble1").renderer.enabled = false;
		GameObject.Find("llamaDoble2").renderer.enabled = false;
		GameObject.Find("llamaDoble3").renderer.enabled = false;
		GameObject.Find("llamaDoble4").renderer.enabled = false;
		
		
		// d.turbo picks the visible turbo parts: 1 hides both, 1.1 hides turbo2, 1.2 hides turbo1,
		// and any other value keeps both.
		if (d.turbo==1) {
			GameObject.Find("turbo1").SetActive(false);
			GameObject.Find("turbo2").SetActive(false);
			}
		else if (d.turbo==1.1f) GameObject.Find("turbo2").SetActive(false);
		else if (d.turbo==1.2f) GameObject.Find("turbo1").SetActive(false);
				
		
		engineForceValues = new float[numeroDeCambios];
		velocidadesCambio = new float[numeroDeCambios];
		
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		
		relativeVelocity = Vector3.zero;
		
		explosiones = 0;
		
		derrapaje = false;
		tiempoDerrapaje = 0;
		

		// Example: at 1920x1080 both factors are 1.5. At 1024x768, coefH = 1 − 256/1280 = 0.8 and
		// coefV = 1 + 48/720 ≈ 1.067.
		float al = Screen.width*1f ;
		float an = Screen.height*1f ;
		coefH = 1 + (al-1280f)/1280f;
		coefV = 1 + (an-720f)/720f;
		float anchoH = 1280 *coefH;
		
		// pixelInset is a Rect struct, so it is copied, edited and assigned back; editing the
		// returned copy alone would change nothing. fondoNegro and mascaraMenuCL are sized here
		// with the unrounded factors.
		Rect iPixel = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		iPixel.width  = anchoH;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = iPixel;
		
		float altoV = 720 *coefV;
		 iPixel = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		iPixel.height = altoV;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = iPixel;
		
		
		float anchoMC = 1280 *coefH;
		Rect iPMC = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		iPMC.width  = anchoMC;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = iPMC;
		
		float altoMC = 720 *coefV;
		Rect iMC = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		iMC.height  = altoMC;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = iMC;
		GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;

		
		//redondean coeficientes
		coefH = Mathf.Round(coefH*100)/100;
		coefV = Mathf.Round(coefV*100)/100;
		if (coefH==coefV) {}
		else if (coefH<coefV) coefV = coefH;
		else coefH = coefV;

		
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
		
		// Moves the rigidbody centre of mass to the centroDeMasa marker, which has to be assigned
		// in the inspector.
		rigidbody.centerOfMass = centroDeMasa.localPosition;
		
		// Must come before CalculateEnginePower runs, which indexes engineForceValues up to its
		// last entry.
		SetupCajaCambios();
		
		SetUpSkidmarks();
		
		// Copied after dragMultiplier has its inspector value.
		initialDragMultiplierX = dragMultiplier.x;
		
		GameObject.Find("luzFrenos1a").renderer.enabled = true;
		
		GameObject.Find("fondoNegro").guiTexture.enabled = true;
		// Alpha starts at 0 here, but the first fixed step overwrites it with transpa (0.5 −
		// 0.02), so the fade actually begins near half opacity.
		float transpaFondo = 0;
		Color auxColor = GameObject.Find("fondoNegro").guiTexture.color;
		auxColor.a = transpaFondo;
		GameObject.Find("fondoNegro").guiTexture.color = auxColor;
		
		
		float anchoBM = (175*4)*coefH;
		Rect iBM = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		iBM.width  = anchoBM;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = iBM;
		
		float altoBM = (95*4)*coefV;;
		 iBM = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		iBM.height  = altoBM;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = iBM;

//ESTANDO A 1.5f PANTALLA MOVIL
		float XPM = -350 *coefH;
		 iBM = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		iBM.x  = XPM;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = iBM;
		
		float YPM = -95*2*coefV;
		 iBM = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		iBM.y  = YPM;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = iBM;
		
		// The panel's transform x is a viewport coordinate, so 1.5 places it off screen to the
		// right until OnGUI slides it in.
		float XBM = posMensajes;
		Vector3 posBM = GameObject.Find("baseMensajes").transform.position;
		posBM.x  = XBM;
		GameObject.Find("baseMensajes").transform.position = posBM;
		
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		
		
		GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f,0.5f,0.5f,0.2f);
		float anchoA = 170*coefH;
		Rect iA = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		iA.width  = anchoA;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = iA;
		
		float altoA = (65*4)*coefV;
		 iA = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		iA.height  = altoA;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = iA;
		
		float XVA = -170 *coefH;
		 iA = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		iA.x  = XVA;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = iA;
		
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		
		
		GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f,0.5f,0.5f,0.2f);
		float anchoF = 170*coefH;
		Rect iF = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		iF.width  = anchoF;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = iF;
		
		float altoF = (65*4)*coefV;
		 iF = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		iF.height  = altoF;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = iF;
		
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		
		float anchoV = (50*4)*coefH;
		Rect iV = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		iV.width  = anchoV;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = iV;
		
		float altoV2 = (50*4)*coefV;
		Rect iV2 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		iV2.height  = altoV2;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = iV2;
		
		float XVE = -100 *coefH;
		Rect iVE = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		iVE.x  = XVE;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = iVE;
		
		float YVE = -(50*4)*coefV;
		Rect iVE2 = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		iVE2.y  = YVE;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = iVE2;
		
	
		float anchoFB = (50*4)*coefH;
		Rect iFB = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		iFB.width  = anchoFB;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = iFB;

		float altoFB = (50*4)*coefV;
		Rect iFB2 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		iFB2.height  = altoFB;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = iFB2;

		float XFB = -(25*4)*coefV;
		Rect iFB3 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		iFB3.x  = XFB;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = iFB3;
		
		float YFB = -(25*4)*coefV;
		Rect iFB4 = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		iFB4.y  = YFB;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = iFB4;
		
		GameObject.Find("GUIfinalBien").guiTexture.enabled = false;

		float anchoFM = (50*4)*coefH;
		Rect iFM = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		iFM.width  = anchoFM;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = iFM;

		float altoFM = (50*4)*coefV;
		Rect iFM2 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		iFM2.height  = altoFM;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = iFM2;
		
		float XFM = -(25*4)*coefV;
		Rect iFM3 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		iFM3.x  = XFM;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = iFM3;
		
		float YFM = -(25*4)*coefV;
		Rect iFM4 = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		iFM4.y  = YFM;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = iFM4;
		
		GameObject.Find("GUIfinalMal").guiTexture.enabled = false;
		
		float anchoC1 = 12.5f*4*coefH;
		Rect iC1 = GameObject.Find("corazon1").guiTexture.pixelInset;
		iC1.width  = anchoC1;
		GameObject.Find("corazon1").guiTexture.pixelInset = iC1;
		
		float altoC1 = 12.5f*4*coefV;
		Rect iC2 = GameObject.Find("corazon1").guiTexture.pixelInset;
		iC2.height  = altoC1;
		GameObject.Find("corazon1").guiTexture.pixelInset = iC2;
		
		GameObject.Find("corazon1").guiTexture.enabled = true;
		
		float anchoC2 = 12.5f*4*coefH;
		Rect iC3 = GameObject.Find("corazon2").guiTexture.pixelInset;
		iC3.width  = anchoC2;
		GameObject.Find("corazon2").guiTexture.pixelInset = iC3;
		
		float altoC2 = 12.5f*4*coefV;
		Rect iC4 = GameObject.Find("corazon2").guiTexture.pixelInset;
		iC4.height  = altoC2;
		GameObject.Find("corazon2").guiTexture.pixelInset = iC4;
		
		GameObject.Find("corazon2").guiTexture.enabled = true;
		
		

		GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);
		float anchoAR = (37.5f*4)*coefH;
		Rect iAR = GameObject.Find("GUIreset").guiTexture.pixelInset;
		iAR.width  = anchoAR;
		GameObject.Find("GUIreset").guiTexture.pixelInset = iAR;
		
		float altoAR = (37.5f*4)*coefV;
		 iAR = GameObject.Find("GUIreset").guiTexture.pixelInset;
		iAR.height  = altoAR;
		GameObject.Find("GUIreset").guiTexture.pixelInset = iAR;
		
		GameObject.Find("GUIreset").guiTexture.enabled = false;

		
		GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);
		
		float anchoCA = (37.5f*4)*coefH;
		Rect iCA = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		iCA.width  = anchoCA;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = iCA;
		
		float altoCA = (37.5f*4)*coefV;
		 iCA = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		iCA.height  = altoCA;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = iCA;
		
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		
		GameObject.Find("GUImenu").guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);
		
		float anchoM = (25*4)*coefH;
		Rect iM = GameObject.Find("GUImenu").guiTexture.pixelInset;
		iM.width  = anchoM;
		GameObject.Find("GUImenu").guiTexture.pixelInset = iM;
		
		float altoM = (25*4)*coefV;
		 iM = GameObject.Find("GUImenu").guiTexture.pixelInset;
		iM.height  = altoM;
		GameObject.Find("GUImenu").guiTexture.pixelInset = iM;
		
		GameObject.Find("GUImenu").guiTexture.enabled = false;

		fSize = Mathf.CeilToInt(36*coefH);
		
		GameObject.Find("mensaje1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.enabled = false;
		
		GameObject.Find("textResumen2").guiText.fontSize = fSize;
		GameObject.Find("textResumen2").guiText.enabled = false;
		

		fSize = Mathf.CeilToInt(46*coefH);
		GameObject.Find("salidaT").guiText.fontSize = fSize;
		// Shows "-/-" for the lap count until the first finish-line crossing writes
		// "vuelta/totalVueltas".
		GameObject.Find("salidaT").guiText.text = d.texto28+"-/-";


		fSize = Mathf.CeilToInt(32*coefH);
		
		GameObject.Find("mensaje2").guiText.fontSize = fSize;
		GameObject.Find("mensaje3").guiText.fontSize = fSize;
		
		// Fills in the lap count, time, coin target, force factors and panel texts for level 34 or
		// 35. Any other level leaves them at their defaults.
		defineNivel();
		

		
		// Needs cronoNivel from defineNivel; without it the race would start with 0 seconds.
		crono = cronoNivel;
		

		fSize = Mathf.CeilToInt(60*coefH);
		GameObject.Find("textTime").guiText.fontSize = fSize;
		GameObject.Find("textCoin").guiText.fontSize = fSize;
		GameObject.Find("textTime").guiText.text = crono.ToString();
		
		float anchoGUIT = (25*4)*coefH;
		Rect iGUIT = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		iGUIT.width  = anchoGUIT;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = iGUIT;
		
		float altoGUIT = (25*4)*coefV;
		 iGUIT = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		iGUIT.height  = altoGUIT;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = iGUIT;
		
		float anchoGUIC = (25*4)*coefH;
		Rect iGUIC = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		iGUIC.width  = anchoGUIC;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = iGUIC;
		
		float altoGUIC = (25*4)*coefV;
		 iGUIC = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		iGUIC.height  = altoGUIC;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = iGUIC;

		// Turns the explosion emitter off until a bomb trigger turns it on for half a second.
		GameObject.Find("explosion").particleEmitter.emit = false;
		explotando = false;
		tiempoExplosion = 0;
		timeStars = 0;
		
		texturasCoche();
	}
	
	
	/// <summary>
	/// Keeps one body model according to d.coche and destroys the other two. Choices 1 and 2 share
	/// the first model and differ only in its texture; choices 3 and 4 keep the second or third
	/// model unchanged.
	/// </summary>
	public virtual void texturasCoche()
	{
		if (d.coche==1) 
			{
			Destroy(carroceria2);
			Destroy(carroceria3);
			
			// Finds the kept model by name and sets the texture on every MeshRenderer below it.
			Component[] meshRenderer1 = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));	 
			for(int i=0; i<meshRenderer1.Length; i++) 
				(meshRenderer1[i] as Renderer).material.mainTexture = texturaF1; 
			}
		if (d.coche==2) 
			{
			Destroy(carroceria2);
			Destroy(carroceria3);
			
			Component[] meshRenderer1 = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));	 
			for(int i=0; i<meshRenderer1.Length; i++) 
				(meshRenderer1[i] as Renderer).material.mainTexture = texturaF2; 
			}
		if (d.coche==3) 
			{
			Destroy(carroceria1);
			Destroy(carroceria3);
			}
		if (d.coche==4) 
			{
			Destroy(carroceria1);
			Destroy(carroceria2);
			}
	}
	
	
	/// <summary>
	/// Animates the message panel through the d.baseMensajes stages, paces the result counting, and
	/// draws the speedometer needle. Each step here moves a fixed distance per call, and Unity can
	/// call OnGUI more than once a frame.
	/// </summary>
	public virtual void OnGUI()
	{

		// Stage 0: the panel slides left by 0.025 per call once the fade has started. From 1.5 to
		// 0.52 that takes 40 calls, after which the texts appear and d.juego 2 lets the car settle
		// without engine power.
		if (d.baseMensajes==0 && pantalla>0)
		{
			posMensajes -= 0.025f;
			float XBM = posMensajes;
			Vector3 posBM = GameObject.Find("baseMensajes").transform.position;
			posBM.x  = XBM;
			GameObject.Find("baseMensajes").transform.position = posBM;
			
			if (posMensajes <= 0.52f)
			{
				GameObject.Find("mensaje1").guiText.enabled = true;
				GameObject.Find("mensaje2").guiText.enabled = true;
				GameObject.Find("mensaje3").guiText.enabled = true;
				d.baseMensajes = 1;
				d.juego = 2;
			}
		}
		
		// Stage 2: the texts hide and the panel leaves twice as fast. About 23 calls take it from
		// 0.52 to −0.6, and then the race starts: d.juego 1, timer running, controls shown.
		if (d.baseMensajes==2)
		{
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.enabled = false;
			
			posMensajes -= 0.05f;
			float XBM = posMensajes;
			Vector3 posBM = GameObject.Find("baseMensajes").transform.position;
			posBM.x  = XBM;
			GameObject.Find("baseMensajes").transform.position = posBM;
			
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
		
	
		
		// Stages 10 and 11 are the win count-up. Stage 12 also passes this check, but
		// resultadosFinales does nothing in it.
		if (d.baseMensajes>9)
		{
			
			monedasTiempo += Time.deltaTime;
			if (monedasTiempo > 0.3f)
				{
					resultadosFinales();
					monedasTiempo = 0;
				}
		}
			
		
		
		// Stage 12 is reached only after the win count-up has finished and the coins have been
		// saved.
		if (d.baseMensajes==12)
		{
		
			StartCoroutine(salida());
		}
		

		// The 200×200 dial sits centred at the top of the screen. The needle turns 5 degrees per
		// unit of forward speed around the dial's centre, capped at 180: 20 gives 100 degrees, and
		// 36 or more gives 180.
		float xT= Screen.width * 0.5f - 100*coefH;
		float yT= 0;

		float xCosa = xT+100*coefH;
		float yCosa =yT+ 100*coefV;

		float giroPuntero = Mathf.Abs(miVelocidadRelativa*5);
		
		if (giroPuntero>180) giroPuntero = 180;
		
		// RotateAroundPivot changes GUI.matrix for whatever is drawn after it in this call, so the
		// needle has to be the last thing drawn.
		GUIUtility.RotateAroundPivot (giroPuntero, new Vector2(xCosa, yCosa));
		GUI.DrawTexture(new Rect( xT ,yT , 200*coefH, 200*coefV), puntero);
		
	
	}
	

	/// <summary>
	/// Runs every physics step: the explosion spin, the intro fade, the ending fade, slow motion,
	/// the countdown and turbo timers, driving for the current d.juego, the rollover check, wheel
	/// visuals, time-out and falling out of the world.
	/// </summary>
	public virtual void FixedUpdate()
	{

		
		empujando += Time.deltaTime;
		
		// A bomb hit spins the car every step for 0.5 s. With anguloRot 0.45 that is about 25.8
		// degrees per step, with the direction set by flipRot.
		if (explotando)
		{
			tiempoExplosion += Time.deltaTime;
			Vector3 torqueExplo = new Vector3(0,1,0) * (anguloRot*Mathf.Rad2Deg) *flipRot;
			transform.Rotate(torqueExplo);
			
			if (tiempoExplosion > 0.5f)
			{
				GameObject.Find("explosion").particleEmitter.emit = false;
				explotando = false;

			}
		}
		
		// The fade takes 25 steps (0.5 / 0.02) and the volume rise 20 steps (1 / 0.05). The else
		// branches set exact end values, since repeated float steps rarely land on exactly 0 or 1.
		if (pantalla<2)
		{	
			if(pantalla==0)
			{
				if (transpa>0)
				{
					transpa -= 0.02f;
					Color auxColor = GameObject.Find("fondoNegro").guiTexture.color;
					auxColor.a = transpa;
					GameObject.Find("fondoNegro").guiTexture.color = auxColor;
				}
				else
				{
					transpa = 0f;
					GameObject.Find("fondoNegro").guiTexture.enabled = false;
					pantalla = 1;
					cronoAnterior = Time.time;
				}
			}
			
			if(pantalla==1)
			{
				if (AudioListener.volume<1) AudioListener.volume += 0.05f;
				else
				{
					pantalla = 2;
					AudioListener.volume = 1;
				}
			}
		}
		
		
		
		
		
		
		
		// Stage 8 is set by the time-out, the final finish crossing or a second bomb. It waits for
		// slow motion to end, then takes about 100 steps to fade the volume while the pedal
		// buttons slide off to the sides.
		if (d.baseMensajes==8 && controlCLenta==false)
		{
			if (AudioListener.volume>0)
			{
				AudioListener.volume += -0.01f;
				float auxX= GameObject.Find("GUIacelerador").transform.position.x + 0.01f;
				Vector3 auxPos = GameObject.Find("GUIacelerador").transform.position;
				auxPos.x  = auxX;
				GameObject.Find("GUIacelerador").transform.position = auxPos;
				
				float aux2X= GameObject.Find("GUIfreno").transform.position.x - 0.01f;
				Vector3 auxPos2 = GameObject.Find("GUIfreno").transform.position;
				auxPos2.x = aux2X;
				GameObject.Find("GUIfreno").transform.position = auxPos2;
				
				
				GameObject.Find("luzFrenos1a").renderer.enabled = true;
				GameObject.Find("GUImenu").guiTexture.enabled = false;
				GameObject.Find("GUIreset").guiTexture.enabled = false;
				GameObject.Find("GUIcamara").guiTexture.enabled = false;
			}
			else
			{
				// Once silent, stage 9 is set first so this block runs only once. Then the ending
				// for level 34 or 35 is chosen.
				d.baseMensajes = 9;
				pantalla = 2;
				AudioListener.volume = 0;
				GameObject.Find("luzFrenos1a").renderer.enabled = false;
				
				sound.Skid(false,0);

				int nivel = d.nivel;
					if (nivel==34)
						{
							finalizaNivel34();
						}
					
					else if (nivel==35)
						{
						finalizaNivel35();
						}
			}
		} 
		

		
		// In FixedUpdate Time.deltaTime equals fixedDeltaTime, which is 0.006 during slow motion,
		// so reaching 0.6 takes 100 steps, about 3 real seconds at timeScale 0.2.
		if (controlCLenta)
		{
			camaraLenta += Time.deltaTime;
			if (camaraLenta>0.6f)
			{
				
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
				
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIcamara").guiTexture.enabled = true;
				GameObject.Find("GUImenu").guiTexture.enabled = true;
				
				Time.timeScale = 1;
				Time.fixedDeltaTime = 0.03f * Time.timeScale;
				controlCLenta = false;
				GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
			}
		}
		

		
		// Ticks use Time.time, which is scaled, so the countdown slows down during slow motion.
		// The last five seconds beep, and 0 plays the long beep.
		if (cronoFunciona)
		{
			timeStars += Time.deltaTime;
			
			if (Time.time > cronoAnterior + 1f)
			{
				crono -= 1;
				GameObject.Find("textTime").guiText.text = crono.ToString();
				cronoAnterior=Time.time;

				if (crono<6) 
				{
					if (crono==0) audio.PlayOneShot(biplong);
					else audio.PlayOneShot(bip);
				}
			}
					
		}

		
		
		// Turbo flames last 2.2 s after a boost trigger. activaTurbos resets the timer, so a new
		// boost extends them.
		if (d.turbo>1 && turboActivo==true)
		{
			tiempoTurbos += Time.deltaTime;
			if (tiempoTurbos > 2.2f) desactivaTurbos();
		}

		
		
		velAnterior = relativeVelocity.z;
		
		// Intro stage: the car follows physics and drag and the wheels are updated, but no engine
		// force is applied.
		if (d.juego==2)
		{
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
			UpdateDrag();
					
			ActualizaModeloRuedas();
		}
		
		// Racing stage, in order: local velocity, wheel contact, drag, engine power, then thrust
		// only when some wheel is on the ground.
		if (d.juego==1)
		{	relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
						
			DeterminaConduccionGiro();

			UpdateDrag();
			
			CalculateEnginePower();
			
			if (puedoConducir) AplicaEmpuje();
			
			// control del aceite
			if (derrapaje)
			{
				tiempoDerrapaje += Time.deltaTime;
				if (tiempoDerrapaje>3)
				{
					derrapaje = false;
					tiempoDerrapaje = 0;
					
					int aux = 40000;

					// WheelFrictionCurve is a struct, so it is copied, changed and assigned back
					// to the collider.
					WheelFrictionCurve auxiVec = (Rueda2.GetComponent(typeof(WheelCollider)) as WheelCollider).sidewaysFriction;
					auxiVec.stiffness = aux;
					(Rueda2.GetComponent(typeof(WheelCollider)) as WheelCollider).sidewaysFriction = auxiVec;
					
					 aux = 40000;
					 auxiVec = (Rueda3.GetComponent(typeof(WheelCollider)) as WheelCollider).sidewaysFriction;
					auxiVec.stiffness = aux;
					(Rueda3.GetComponent(typeof(WheelCollider)) as WheelCollider).sidewaysFriction = auxiVec;
				}
			}

		}	
		
		// Ending stage: the pedal is forced to −1, so AplicaEmpuje brakes while forward speed is
		// positive. relativeVelocity at this point still holds the previous step's value.
		if (d.juego==0)
		{	
			d.posAcelerador = -1;
			if (relativeVelocity.z >0)
				AplicaEmpuje();

			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
						
			UpdateDrag();
		}
		
		
		// Slow motion starts when forward speed drops by more than 6.5 in one step, for example
		// from 30 to 22, and no ramp has pushed the car in the last 0.5 s.
		if (d.juego==1 && controlCLenta==false)
		{
			VerificaVolcado();
			
			float decelera = rmiVelocidadRelativa - miVelocidadRelativa;
			
			if (decelera > 6.5f &&  empujando > 0.5f) disparaCamaraLenta();
		}
		
		
		ActualizaModeloRuedas();
		
		
		if (d.juego==1) 
		{
		// The previous speed is stored only during the race, so the sudden-stop check compares
		// steps within the racing stage.
		rmiVelocidadRelativa = miVelocidadRelativa;
		// Time-out: the timer stops, d.juego 0 brakes the car, and stage 8 starts the ending fade
		// with finTiempo marking why the race ended.
		if (crono<1) 
			{
				cronoFunciona = false;
				d.juego = 0;
				crono =0;
				d.baseMensajes = 8;
				finTiempo = true;
			}
		}
		
		// Falling below y −80 reloads the scene with d.estoyJugando set, the same as the
		// triggerInferior trigger.
		if (transform.position.y < -80) 
		{
			d.estoyJugando = true;
			sound.Skid(false,0);
			Application.LoadLevel("escena42");
		}
		
		
		
	}
	
	/// <summary>
	/// Hides the on-screen controls, plays the crash sound and slows time to 0.2. fixedDeltaTime is
	/// scaled too, so physics keeps the same number of steps per scaled second. FixedUpdate undoes
	/// this after 0.6 scaled seconds.
	/// </summary>
	public virtual void disparaCamaraLenta()
	{
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		GameObject.Find("GUImenu").guiTexture.enabled = false;
		
		sound.Skid(false,0);
		audio.PlayOneShot(explosion);
		Time.timeScale = 0.2f;
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		camaraLenta = 0;
		controlCLenta=true;
		
		GameObject.Find("mascaraMenuCL").guiTexture.enabled = true;
	}

	/// <summary>
	/// Dispatches on the trigger's name for laps, waypoints, ramps, time bonuses and the kill
	/// volume, and on its tag for coins, bombs and oil. Several checks can match one trigger, and
	/// all the matching ones run in this order.
	/// </summary>
	public virtual void OnTriggerEnter(Collider disparador)
	{

		string nombreTrigger = null;
		string triggerTag = null;

		nombreTrigger = disparador.gameObject.name;
		triggerTag = disparador.gameObject.tag;

		//ir contando numero de vueltas
		if (nombreTrigger=="triggerSalida" && vuelta == totalVueltas)
		{
			audio.PlayOneShot(espectadores);
			cronoFunciona = false;
			d.juego = 0;
			d.baseMensajes = 8;			
		}
		
		if (nombreTrigger=="triggerSalida" && vuelta < totalVueltas)
		{
			vuelta +=1;
			// For example texto28 followed by "1/2" after the first crossing on level 35.
			GameObject.Find("salidaT").guiText.text = d.texto28+vuelta+"/"+totalVueltas;
		
		}
		
		
		// way01 raises the force factor to 2.5. It reaches multiplicador on the next
		// ActualizaModeloRuedas call. A random 0 or 1 gives a 50% chance of the start shout.
		if (nombreTrigger=="way01")
		{
			normalMulti = 2.5f;
			
			
			int aux = Mathf.FloorToInt(Random.Range(0,2));
			if (aux == 1) audio.PlayOneShot(fxInicio);
		}
		if (nombreTrigger=="way03")
		{
			normalMulti = 1.6f * d.turbo;
		}
		if (nombreTrigger=="way39" 
			|| nombreTrigger=="way79" 
			|| nombreTrigger=="way94"
			)
		{
			audio.PlayOneShot(fxToma);
		}
		
		if (nombreTrigger=="way16"  //saltos 7M
			|| nombreTrigger=="way48" //7M
			|| nombreTrigger=="way63"
			|| nombreTrigger=="way83" //7M
			
			
			)
		{
			audio.PlayOneShot(fxMambo);
		}


		if (nombreTrigger=="way28"
			|| nombreTrigger=="way53"
			|| nombreTrigger=="way68"
			
			)
		{
			audio.PlayOneShot(fxToma);
		}
			
		// On level 34 each time trigger is destroyed once collected: +45 for the first, +40 for
		// the others.
		if (d.nivel==34)
		{
			if (nombreTrigger == "triggerMasTiempo1")
			{
				crono += 45;
				 Destroy(disparador.gameObject);
				audio.PlayOneShot(fxMasTiempo);
			}
			
			if (nombreTrigger == "triggerMasTiempo2")
			{
				crono += 40;
				Destroy(disparador.gameObject);
				audio.PlayOneShot(fxMasTiempo);
			}
			if (nombreTrigger == "triggerMasTiempo3")
			{
				crono += 40;
				Destroy(disparador.gameObject);
				audio.PlayOneShot(fxMasTiempo);
			}
			if (nombreTrigger == "triggerMasTiempo4")
			{
				crono += 40;
				Destroy(disparador.gameObject);
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		
		// On level 35 the time triggers stay in place until vuelta reaches totalVueltas, so they
		// can pay again on a later lap.
		if (d.nivel==35)
		{
			if (nombreTrigger == "triggerMasTiempo1")
			{
				crono += 40;
				if (vuelta==totalVueltas) Destroy(disparador.gameObject);
				audio.PlayOneShot(fxMasTiempo);
			}
			
			if (nombreTrigger == "triggerMasTiempo2")
			{
				crono += 40;
				if (vuelta==totalVueltas) Destroy(disparador.gameObject);
				audio.PlayOneShot(fxMasTiempo);
			}
			if (nombreTrigger == "triggerMasTiempo3")
			{
				crono += 40;
				if (vuelta==totalVueltas) Destroy(disparador.gameObject);
				audio.PlayOneShot(fxMasTiempo);
			}
			if (nombreTrigger == "triggerMasTiempo4")
			{
				crono += 40;
				if (vuelta==totalVueltas) Destroy(disparador.gameObject);
				audio.PlayOneShot(fxMasTiempo);
			}
			// This runs after the increment, so in level 35 the bonus is paid when vuelta is 2.
			// That happens on the second crossing; the finishing crossing has stopped the timer,
			// so it pays nothing.
			if (nombreTrigger == "triggerSalida" && cronoFunciona && vuelta > 1 && vuelta < totalVueltas +1)
			{
				crono += 35;
				audio.PlayOneShot(fxMasTiempo);
			}
		}
		
		// A forward impulse of 50000 for the ramp. empujando is reset so the sudden-stop check
		// ignores the landing for 0.5 s.
		if (nombreTrigger=="rampa1")
		{
			rigidbody.AddForce(transform.forward * 50000, ForceMode.Impulse); 
			empujando = 0;
			
			if (d.turbo < 1.1f) audio.PlayOneShot(fxYupi);
			else audio.PlayOneShot(fxYupiTurbo);
			activaTurbos();
		}
		
		if (nombreTrigger=="rampa2")
		{
			rigidbody.AddForce(transform.forward * 50000, ForceMode.Impulse);  
			empujando = 0;
			
			int aux = Mathf.FloorToInt(Random.Range(0,2));
			// Each else attaches to the nearest open if: on a 1 the long shout plays, on a 0 the
			// other clip, and each one uses the turbo version when d.turbo is 1.1 or more.
			if (aux == 1) if(d.turbo < 1.1f) audio.PlayOneShot(fxOuLargo);
			else audio.PlayOneShot(fxOuLargoTurbo);
			else	if(d.turbo < 1.1f) audio.PlayOneShot(fxNana);
			else audio.PlayOneShot(fxNanaTurbo);
			
			
			activaTurbos();
			
		}
		
		// Runs on every trigger: more than 0.8 s since the last coin resets the pitch, so the coin
		// chain starts over.
		if (timeStars>0.8f) audio.pitch = 1f;
		
		// A coin spawns the stars effect and removes itself. Coins within 0.8 s of each other
		// raise the pitch by 0.012 each, for example 1.0, 1.012, 1.024 for three quick coins.
		if(triggerTag== "moneda")
		{
			Transform aux = Instantiate (estrellitas, disparador.gameObject.transform.position, Quaternion.identity) as Transform;
			 Destroy(disparador.gameObject);
			
			if (timeStars> 0.8f) timeStars =0; 
			else { audio.pitch = audio.pitch + 0.012f; timeStars =0; }
	
			audio.PlayOneShot(sonidoMoneda);
			monedasContador++;
			GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
	
		}


		
		
		// Each bomb starts a 0.5 s spin with a new random rate and turns on the explosion
		// particles. The second hit hides the last heart and starts the losing ending.
		if (triggerTag== "bomba")
		{
			explosiones ++;
			explotando = true;
			flipRot *= -1;
			
			GameObject.Find("corazon1").guiTexture.enabled = false;
			
			tiempoExplosion = 0;
			anguloRot = Random.Range(0.3f,0.6f);
			audio.PlayOneShot(explosionSound);
			
			GameObject.Find("explosion").particleEmitter.emit = true;
			Destroy(disparador.gameObject);
			if (explosiones > 1) 
				{	
					d.juego = 0;
					d.baseMensajes = 8;
					GameObject.Find("corazon2").guiTexture.enabled = false;}
			
		}
		
		// Oil drops the rear wheels' sideways stiffness to 400 so the tail slides. FixedUpdate
		// puts it back to 40000 three seconds after derrapaje was set.
		if (triggerTag== "aceite")
		{
				derrapaje = true;
				audio.PlayOneShot(fxAceite);
				
				int aux  = 400;

				WheelFrictionCurve auxiVec = (Rueda2.GetComponent(typeof(WheelCollider)) as WheelCollider).sidewaysFriction;
				auxiVec.stiffness = aux;
				(Rueda2.GetComponent(typeof(WheelCollider)) as WheelCollider).sidewaysFriction = auxiVec;
				
				 aux = 400;
				 auxiVec = (Rueda3.GetComponent(typeof(WheelCollider)) as WheelCollider).sidewaysFriction;
				auxiVec.stiffness = aux;
				(Rueda3.GetComponent(typeof(WheelCollider)) as WheelCollider).sidewaysFriction = auxiVec;
		}
		// The boost waypoints (way30, way70, way88) allow 5 s tilted before a reset and raise the
		// force factor. The waypoints that follow each one restore 1.5 s and 1.6 × d.turbo. way39
		// and way94 also play fxToma in the earlier check.
		if (nombreTrigger=="way30") //30
		{
			tiempoVolcado = 5f;
			normalMulti = 5;
			
			if(d.turbo <1.1f) audio.PlayOneShot(fxSubidon); 
			else audio.PlayOneShot(fxSubidonTurbo);
			activaTurbos();
		}
		if (nombreTrigger=="way38" || nombreTrigger=="way39")
		{
			tiempoVolcado = 1.5f;
			normalMulti = 1.6f * d.turbo;
		}
		if (nombreTrigger=="way70") //70
		{
			tiempoVolcado = 5f;
			normalMulti = 5;
			
			if(d.turbo <1.1f) audio.PlayOneShot(fxSubidon); 
			else audio.PlayOneShot(fxSubidonTurbo);
			activaTurbos();
		}
		if (nombreTrigger=="way78" || nombreTrigger=="way79")
		{
			tiempoVolcado = 1.5f;
			normalMulti = 1.6f * d.turbo;
		}
		if (nombreTrigger=="way88") //88
		{
			tiempoVolcado = 5f;
			normalMulti = 4;
			
			if(d.turbo < 1.1f) audio.PlayOneShot(fxSubidon); 
			else audio.PlayOneShot(fxSubidonTurbo);
			activaTurbos();
		}
		if (nombreTrigger=="way94" || nombreTrigger=="way95")
		{
			tiempoVolcado = 1.5f;
			normalMulti = 1.6f * d.turbo;
		}
		// Kill volume under the track: the same reload as falling below y −80.
		if (nombreTrigger=="triggerInferior")
		{
			d.estoyJugando = true;
			sound.Skid(false,0);
			Application.LoadLevel("escena42");
		}
	}
	
	/// <summary>
	/// Shows flames for the turbo tier: 1.1 shows the single flame, 1.2 the four double flames, and
	/// 1.3 to 1.5 all five. d.turbo 1 shows none, and FixedUpdate does not time the flames at that
	/// value.
	/// </summary>
	public virtual void activaTurbos()
	{
		turboActivo = true;
		
		if (d.turbo == 1.1f)
				{
					GameObject.Find("llamaSencilla").renderer.enabled = true;
				}
			else if (d.turbo == 1.2f)
				{
					GameObject.Find("llamaDoble1").renderer.enabled = true;
					GameObject.Find("llamaDoble2").renderer.enabled = true;
					GameObject.Find("llamaDoble3").renderer.enabled = true;
					GameObject.Find("llamaDoble4").renderer.enabled = true;
				}
				else if (d.turbo == 1.3f )
				{
					GameObject.Find("llamaSencilla").renderer.enabled = true;
					GameObject.Find("llamaDoble1").renderer.enabled = true;
					GameObject.Find("llamaDoble2").renderer.enabled = true;
					GameObject.Find("llamaDoble3").renderer.enabled = true;
					GameObject.Find("llamaDoble4").renderer.enabled = true;
					}
				else if (d.turbo == 1.4f)
				{
					GameObject.Find("llamaSencilla").renderer.enabled = true;
					GameObject.Find("llamaDoble1").renderer.enabled = true;
					GameObject.Find("llamaDoble2").renderer.enabled = true;
					GameObject.Find("llamaDoble3").renderer.enabled = true;
					GameObject.Find("llamaDoble4").renderer.enabled = true;
					}
				else if (d.turbo == 1.5f)
				{
					GameObject.Find("llamaSencilla").renderer.enabled = true;
					GameObject.Find("llamaDoble1").renderer.enabled = true;
					GameObject.Find("llamaDoble2").renderer.enabled = true;
					GameObject.Find("llamaDoble3").renderer.enabled = true;
					GameObject.Find("llamaDoble4").renderer.enabled = true;
					}
			tiempoTurbos = 0;
	}
	

	
	
	/// <summary>
	/// Hides the same flames activaTurbos showed for the current d.turbo.
	/// </summary>
	public virtual void desactivaTurbos()
	{
		turboActivo = false;
		
		if (d.turbo == 1.1f)
				{
					GameObject.Find("llamaSencilla").renderer.enabled = false;
				}
			else if (d.turbo == 1.2f)
				{
					GameObject.Find("llamaDoble1").renderer.enabled = false;
					GameObject.Find("llamaDoble2").renderer.enabled = false;
					GameObject.Find("llamaDoble3").renderer.enabled = false;
					GameObject.Find("llamaDoble4").renderer.enabled = false;
				}
				else if (d.turbo == 1.3f )
				{
					GameObject.Find("llamaSencilla").renderer.enabled = false;
					GameObject.Find("llamaDoble1").renderer.enabled = false;
					GameObject.Find("llamaDoble2").renderer.enabled = false;
					GameObject.Find("llamaDoble3").renderer.enabled = false;
					GameObject.Find("llamaDoble4").renderer.enabled = false;
					}
				else if (d.turbo == 1.4f)
				{
					GameObject.Find("llamaSencilla").renderer.enabled = false;
					GameObject.Find("llamaDoble1").renderer.enabled = false;
					GameObject.Find("llamaDoble2").renderer.enabled = false;
					GameObject.Find("llamaDoble3").renderer.enabled = false;
					GameObject.Find("llamaDoble4").renderer.enabled = false;
					}
				else if (d.turbo == 1.5f)
				{
					GameObject.Find("llamaSencilla").renderer.enabled = false;
					GameObject.Find("llamaDoble1").renderer.enabled = false;
					GameObject.Find("llamaDoble2").renderer.enabled = false;
					GameObject.Find("llamaDoble3").renderer.enabled = false;
					GameObject.Find("llamaDoble4").renderer.enabled = false;
					}
	}
	
	/// <summary>
	/// Marks level n as done by writing '1' at index n of d.nivelesHechos, and writes '1' at index
	/// 35 of d.nivelesVisibles, whatever n is. Both strings must be longer than the index, or
	/// Remove throws.
	/// </summary>
	public virtual void actualizaCadena(int n)
	{
		string auxH = null;
			
			//Guarda que se ha hecho el nivel
			auxH = d.nivelesHechos;
			auxH = auxH.Remove(n,1);
			auxH = auxH.Insert(n,"1");
			d.nivelesHechos = auxH;
			
			//Descubre el siguiente nivel
			string auxV = null;
			auxV = d.nivelesVisibles;
		
			auxV = auxV.Remove(35,1);
			auxV = auxV.Insert(35,"1");
			d.nivelesVisibles = auxV;
	}
	
	
	
	//CALCULOS FINAL NIVEL 34
	public virtual void finalizaNivel34()
	{
		

// The rival arriving first always gives the plain losing ending. The camera setting is saved
// before every ending.
if (d.rivalLlego)
	{
		PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
		PlayerPrefs.Save();
		
		finalizaMal();
	}
else
	{
		
		// Winning needs at least 60 coins before the timer runs out, in one lap. Running out of
		// time, or fewer coins or a second bomb, each leads to their own losing screen. The rival
		// arriving first loses regardless.
		if (monedasContador>59 && finTiempo==false && explosiones<2) 
		{
			// Writes the progress strings and saves them before finalizaBien starts the coin
			// count-up.
			d.nivel = 35;
			actualizaCadena(34);
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.SetString("hechos",d.nivelesHechos);
			PlayerPrefs.SetString("visibles",d.nivelesVisibles);
			PlayerPrefs.Save();
			finalizaBien();
		}

		// When the rival has not arrived, the three checks exclude each other and together cover
		// every case, so exactly one ending runs.
		if (finTiempo) 
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			finalizaMalTiempo();
		}

		if ((monedasContador<60 || explosiones>1) && finTiempo==false) 
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			finalizaMal();
		}
	
	}
	}
	
	//CALCULOS FINAL NIVEL 35
	public virtual void finalizaNivel35()
	{
		

if (d.rivalLlego)
	{
		PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
		PlayerPrefs.Save();
		
		finalizaMal();
	}
else
	{
		
		// Winning needs at least 80 coins before the timer runs out. Running out of time, or fewer
		// coins or a second bomb, each leads to their own losing screen. The rival arriving first
		// loses regardless.
		if (monedasContador>79 && finTiempo==false && explosiones<2) 
		{
			// On a win this path saves only the done-levels string.
			d.nivel = 35;
			actualizaCadena(35);
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.SetString("hechos",d.nivelesHechos);
			PlayerPrefs.Save();
			finalizaBien();
		}

		if (finTiempo) 
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			finalizaMalTiempo();
		}

		if ((monedasContador<80 || explosiones>1) && finTiempo==false) 
		{
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			finalizaMal();
		}
	
	}
	}
		
	/// <summary>
	/// Winning screen. It adds the coin target straight to the stored coins and shows the surplus,
	/// for example 70 coins on level 34 adds 60 and shows 10. Stage 10 then has OnGUI pay out the
	/// surplus and the remaining seconds every 0.3 s.
	/// </summary>
	public virtual void finalizaBien()
	{

		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalB;
		
		float XBM = (0.5f);
		Vector3 posBM = GameObject.Find("baseMensajes").transform.position;
		posBM.x  = XBM;
		GameObject.Find("baseMensajes").transform.position = posBM;
		
		float YBM = (0.58f);
		posBM = GameObject.Find("baseMensajes").transform.position;
		posBM.y  = YBM;
		GameObject.Find("baseMensajes").transform.position = posBM;
		
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		GameObject.Find("textResumen1").guiText.enabled = true;
		GameObject.Find("textResumen2").guiText.enabled = true;
		GameObject.Find("mensaje1").guiText.text=d.texto04;
		GameObject.Find("mensaje1").guiText.enabled = true;
		GameObject.Find("mensaje2").guiText.text=" ";
		GameObject.Find("mensaje2").guiText.enabled = false;
		GameObject.Find("mensaje3").guiText.text=d.texto05;
		GameObject.Find("mensaje3").guiText.enabled = true;
		
		// The stored total is not saved here; resultadosFinales saves it when the count-up ends.
		d.monedasAcumulado =d.monedasAcumulado+ monedasNivel;

		int aux = monedasContador-monedasNivel;
		
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen2").guiText.text = aux.ToString();

		       

		ActualizaModeloRuedas();

		 relativeVelocity = new Vector3(0,0,0);

		
		d.baseMensajes = 10;
		AudioListener.volume = 1;
		
		int aux2 = Mathf.FloorToInt(Random.Range(0,2));
		if (aux2 == 1) audio.PlayOneShot(finalbien);
		else audio.PlayOneShot(finalbien);
	
	}
	
	/// <summary>
	/// Losing screen: every coin picked up is added to the stored total and saved at once, with no
	/// bonus for time, and the scene changes after 2.5 s.
	/// </summary>
	public virtual void finalizaMal()
	{
		AudioListener.volume = 1;
		
		int aux = Mathf.FloorToInt(Random.Range(0,2));
		if (aux == 1) audio.PlayOneShot(finalmal);
		else audio.PlayOneShot(finalmal2);
		
	GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
	
		float XBM = (0.5f);
		Vector3 posBM = GameObject.Find("baseMensajes").transform.position;
		posBM.x  = XBM;
		GameObject.Find("baseMensajes").transform.position = posBM;
		
		float YBM = (0.58f);
		posBM = GameObject.Find("baseMensajes").transform.position;
		posBM.y  = YBM;
		GameObject.Find("baseMensajes").transform.position = posBM;
		
	
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		GameObject.Find("mensaje1").guiText.text=d.texto06;
		 GameObject.Find("mensaje1").guiText.enabled = true;
		GameObject.Find("mensaje2").guiText.text=" ";
		GameObject.Find("mensaje2").guiText.enabled = false;
		GameObject.Find("mensaje3").guiText.text=d.texto07;
		 GameObject.Find("mensaje3").guiText.enabled = true;
		 
		d.monedasAcumulado += monedasContador;
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen1").guiText.enabled = true;
		PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
		PlayerPrefs.Save();
		
		ActualizaModeloRuedas();
		relativeVelocity = new Vector3(0,0,0);
		
		StartCoroutine(salida());
	}
	

	/// <summary>
	/// Same as finalizaMal, plus the time-out line texto08 in the middle text.
	/// </summary>
	public virtual void finalizaMalTiempo()
	{
		AudioListener.volume = 1;
		
		int aux = Mathf.FloorToInt(Random.Range(0,2));
		if (aux == 1) audio.PlayOneShot(finalmal);
		else audio.PlayOneShot(finalmal2);
		
	GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
	
		float XBM = (0.5f);
		Vector3 posBM = GameObject.Find("baseMensajes").transform.position;
		posBM.x  = XBM;
		GameObject.Find("baseMensajes").transform.position = posBM;
		
		float YBM = (0.58f);
		posBM = GameObject.Find("baseMensajes").transform.position;
		posBM.y  = YBM;
		GameObject.Find("baseMensajes").transform.position = posBM;
		

		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		GameObject.Find("mensaje1").guiText.text=d.texto06;
		 GameObject.Find("mensaje1").guiText.enabled = true;
		GameObject.Find("mensaje2").guiText.text=d.texto08;
		 GameObject.Find("mensaje2").guiText.enabled = true;
		GameObject.Find("mensaje3").guiText.text=d.texto07;
		 GameObject.Find("mensaje3").guiText.enabled = true;
		 
		d.monedasAcumulado += monedasContador;
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen1").guiText.enabled = true;
		PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
		PlayerPrefs.Save();
		
		ActualizaModeloRuedas();
		relativeVelocity = new Vector3(0,0,0);
		
		StartCoroutine(salida());
	}

	//secuencia de final
	public virtual void resultadosFinales()
	{
		int aux;
		aux = 0;
		
		//Monedas ganadas
		if (d.baseMensajes == 10)
		{
			// With no surplus, aux is 0, the payout is skipped and stage 11 starts at once.
			aux = monedasContador-monedasNivel;
			if (aux > 0)
			{
				monedasContador --;
				aux = monedasContador-monedasNivel;
				if (aux<0) aux=0;
				d.monedasAcumulado = d.monedasAcumulado + 2;
				audio.PlayOneShot(sonidoMoneda);
				
				GameObject.Find("textResumen2").guiText.text = aux.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}
			// Once stage 11 is set, the block below runs in the same call, so the first second is
			// paid without waiting another 0.3 s.
			if (aux<1) d.baseMensajes = 11;
		}
		
		//Tiempo de bonificación
		if (d.baseMensajes == 11)
		{
			if (crono > 0)
			{
				crono -= 1;
				d.monedasAcumulado = d.monedasAcumulado +1;
				audio.PlayOneShot(sonidoMoneda);	

				GameObject.Find("textResumen2").guiText.text = crono.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}
			
			// Saves the total once the seconds run out and moves to stage 12, where OnGUI starts
			// salida.
			if (crono<1) 
			{
				PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
				PlayerPrefs.Save();
				d.baseMensajes = 12;
			}
		}
		
		
		
		
	}
	
	/// <summary>
	/// Waits 2.5 s in scaled time and then loads the "publicidad" scene.
	/// </summary>
	public virtual IEnumerator  salida()
	{
		yield return new WaitForSeconds (2.5f);
		Application.LoadLevel("publicidad");
		
		yield break;
	}
	
	
	
	
	// asegúrate de que el nivel es bien de 6 marchas si cambias esto
	public virtual void SetupCajaCambios()
	{
		// presets a 7 marchas incluyendo marcha atrás
		engineForceValues = new float[7]{100, 140, 200, 280, 280, 280, 280};
		
	}
	
	/// <summary>
	/// Sets up level 34 (1 lap, 60 coins) or 35 (2 laps, 80 coins). Both get 40 s, a force factor
	/// of 1.6 × d.turbo with half of it for grass, and their panel texture and texts, which stay
	/// hidden until the panel slides in.
	/// </summary>
	public virtual void defineNivel()
	{
		if (d.nivel==34)
		{

			totalVueltas = 1;
			cronoNivel = 40;
			monedasNivel = 60;
			aAlcanzar = "/60";
			GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
			normalMulti = 1.6f * d.turbo;
			semiMulti = normalMulti/2;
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
			
		}
		
		if (d.nivel==35)
		{
			totalVueltas = 2;
			cronoNivel = 40;
			monedasNivel = 80;
			aAlcanzar = "/80";
			GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
			normalMulti = 1.6f * d.turbo;
			semiMulti = normalMulti/2;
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
		}
	}
	
	
	/// <summary>
	/// Gain curve for engine power. It meets at 1 from both sides: 10 − 9 = 1 and 1.9 − 0.9 = 1.
	/// Example: normPower 0.5 gives 5.5 and normPower 2 gives 0.1, so power grows fast at first and
	/// slowly near the top.
	/// </summary>
	public virtual float EvaluateNormPower (float normPower)
	{
		if (normPower >= 1)
		{
			return 1.9f - normPower * 0.9f;
		}
		else
		{
			return 10 - normPower * 9;
		}
	}
	
	/// <summary>
	/// Finds the scene's Skidmarks object and the smoke emitter under it. With none in the scene it
	/// only logs, and the references stay unset. The four per-wheel timers start at 0.
	/// </summary>
	public virtual void SetUpSkidmarks()
	{
		
		if (FindObjectOfType(typeof(Skidmarks)))
		{
			skidmarks = FindObjectOfType(typeof(Skidmarks)) as Skidmarks;
			
			skidSmoke = skidmarks.GetComponentInChildren(typeof(ParticleEmitter)) as ParticleEmitter;
		}
		else
		{
			Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}
		
		skidmarkTime = new float[4];
		for (int i = 0; i < skidmarkTime.Length; i++) skidmarkTime[i] = 0;
	}
	
	/// <summary>
	/// Pedal and motion in the same direction apply engine power; opposite directions apply
	/// first-gear power (100) as braking. Mathf.Sign returns 1 for 0, so a released pedal while
	/// rolling forward applies the negative engine-braking power.
	/// </summary>
	public virtual void AplicaEmpuje()
	{
		FuerzaAceleracion = 0;
	    FuerzaFrenada = 0;
		
		if (Mathf.Sign(relativeVelocity.z) ==  Mathf.Sign(d.posAcelerador))
			FuerzaAceleracion = Mathf.Sign(d.posAcelerador) * currentEnginePower * rigidbody.mass * multiplicador;
		else
		{
			FuerzaFrenada = Mathf.Sign(d.posAcelerador) * engineForceValues[0] * rigidbody.mass * multiplicador;
		}
		
		// The force is multiplied by Time.deltaTime, which is fixedDeltaTime here, so a change to
		// the physics step changes the push per step.
		rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada));	
	}
	
	
	
	/// <summary>
	/// Either front wheel on the ground allows steering and driving; a rear wheel on the ground
	/// allows driving only. With all four in the air the car cannot be pushed.
	/// </summary>
	public virtual void DeterminaConduccionGiro()
	{
	
	puedoConducir = false;
	puedoGirar = false;
	WheelCollider auxWheel  = null;
	
	//frontales
	auxWheel = Rueda0.collider as WheelCollider;
	if (auxWheel.isGrounded)
		{
		puedoGirar = true;
		puedoConducir = true;
		}
	
	auxWheel = Rueda1.collider as WheelCollider;
	if (auxWheel.isGrounded)
		{
		puedoGirar = true;
		puedoConducir = true;
		}
	
	//traseras
	auxWheel = Rueda2.collider as WheelCollider;
	if (auxWheel.isGrounded)
		{
		puedoConducir = true;
		}
	
	auxWheel = Rueda3.collider as WheelCollider;
	if (auxWheel.isGrounded)
		{
		puedoConducir = true;
		}
	}
	
	
	//calcula potencia pisando el acelerador o soltandolo
	public virtual void CalculateEnginePower()
	{
		// Released pedal: power falls by 100 per second. Same direction as travel: it rises by 100
		// per second times the gain curve. Opposite direction: it falls by 100 per second.
		if (d.posAcelerador == 0) currentEnginePower -= Time.deltaTime*100;
		else if (Mathf.Sign(relativeVelocity.z) ==  Mathf.Sign(d.posAcelerador) )
		{
			// Power as a fraction of the top gear's 280, doubled: 140 gives 1.0, so the gain curve
			// switches at half of top power.
			normPower = (currentEnginePower/engineForceValues[engineForceValues.Length-1]) * 2;
			currentEnginePower += (Time.deltaTime*100) * EvaluateNormPower(normPower);
		}
		else 
		{
			currentEnginePower -= Time.deltaTime*100;
		}
		
		// The gear comes from SoundController42, so engine power follows the gear that controller
		// reports.
		marchaActual = Mathf.Min(SoundController42.gear, engineForceValues.Length - 1);
		
		//PISAS ACELERADOR
		if (marchaActual==0)// Primera velocidad
			{	currentEnginePower = Mathf.Clamp(currentEnginePower,0, engineForceValues[0]);
			}
		else currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual-1], engineForceValues[marchaActual]); 
			
		//releas accelerator
		if (d.posAcelerador == 0 && relativeVelocity.z > 0) currentEnginePower = -20f*relativeVelocity.z;
	}
	
	
	/// <summary>
	/// Quadratic drag on each local axis, −v·|v| scaled by dragMultiplier, with the sideways part
	/// also multiplied by velocidadMaxima/speed. Example: v = (6, 0, 20) gives a speed of about
	/// 20.88 and a sideways term of −54 × 3.83 ≈ −207.
	/// </summary>
	public virtual void UpdateDrag()
	{
		Vector3 dragForce = new Vector3(-relativeVelocity.x*Mathf.Abs(relativeVelocity.x), -relativeVelocity.y*Mathf.Abs(relativeVelocity.y), -relativeVelocity.z*Mathf.Abs(relativeVelocity.z));
		Vector3 dragTransADA = Vector3.Scale(dragMultiplier, dragForce);
		dragTransADA.x = dragTransADA.x * (velocidadMaxima/relativeVelocity.magnitude);
		
		// Below 5 of sideways speed, the term becomes linear, −x × 1.5. At rest the speed is zero
		// and the ratio above is not a number, but x is then 0, so this branch replaces it.
		if (Mathf.Abs(relativeVelocity.x) < 5)
		{
		    dragTransADA.x = -relativeVelocity.x* (dragMultiplier.x); //APLICA ESTA FUERZA AL ESTAR CERCA DEL CERO 
		}
		rigidbody.AddForce(transform.TransformDirection(dragTransADA) * rigidbody.mass * Time.deltaTime);

	}
	
	/// <summary>
	/// A roll angle between 70 and 290 degrees, more than 70 either way, counts as tipped. After
	/// tiempoVolcado seconds tipped, the car is set upright facing the same way, lifted 1 unit, and
	/// its velocities and engine power are cleared.
	/// </summary>
	public virtual void VerificaVolcado()
	{
		if (transform.localEulerAngles.z > 70 && transform.localEulerAngles.z < 290) resetTimer += Time.deltaTime;
		
		else resetTimer =0;

		if (resetTimer > tiempoVolcado)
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
	/// Steers the front gizmos and the visual wheels, spins the visual wheels, sets each wheel's
	/// height from a ground raycast, chooses the grass or normal force factor, and passes rear
	/// contacts on to the skidmark code.
	/// </summary>
	public virtual void ActualizaModeloRuedas()
	{
		//Animar Ruedas no motrices GIRO (aqui lleva y puede interferir tipo de conduccino de adelante atras motrices)
		
		bloqueo = false;
		
		anguloDireccion = Rueda0.transform.localEulerAngles;
		
		// Steering shrinks linearly with speed and is then multiplied by 4. Example: posVolante 1,
		// speed 40, max 80 gives (20 − 10) × 4 = 40 degrees on the gizmos, 60 on the visual front
		// wheels, and −60 on "cubo".
		anguloDireccion.y = d.posVolante * (anguloGiroBajaVel - ((miVelocidadRelativa /velocidadMaxima) * anguloGiroBajaVel));
		
		anguloDireccion.y =anguloDireccion.y *4;
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		
	
		GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0f,-anguloDireccion.y*1.5f,0f);
		
		Vector3 anguloRuedaFL = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		anguloRuedaFL.y = anguloDireccion.y*1.5f;
		GameObject.Find("WheelFL.2").transform.localEulerAngles = anguloRuedaFL;
		
		GameObject.Find("WheelFR.2").transform.localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		
		
		
		Vector3 miGiroRueda;
		
		// Spin per step is speed × 1.9 × Δt, converted to degrees. At speed 10 and Δt 0.03 that is
		// 0.57 rad, about 32.7 degrees.
		miGiroRueda = Vector3.right * (relativeVelocity.z*1.9f*Time.deltaTime * Mathf.Rad2Deg);
		GameObject.Find("WheelFL.2").transform.Rotate(miGiroRueda);
		GameObject.Find("WheelFR.2").transform.Rotate(miGiroRueda);
		
		// While braking hard going forward, the rear visual wheels stop spinning and bloqueo
		// forces skid marks.
		if (relativeVelocity.z > 3 && d.posAcelerador == -1) bloqueo = true;
		else
			{
			GameObject.Find("WheelRL.2").transform.Rotate(miGiroRueda);
			GameObject.Find("WheelRR.2").transform.Rotate(miGiroRueda);
			}

		float suspensionMax = 0.05f;

		float distancia = 0;
		RaycastHit rhinfo2 = new RaycastHit();
		
		int suelo = 0;
		
		//NO DIBUJAR ANIMACION RUEDAS EN SALTOS
		wheel = Rueda0.GetComponent(typeof(WheelCollider)) as WheelCollider;
				if(Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out rhinfo2, ruedaRadio + suspensionMax))
				{
					// Hit distance minus the radius, clamped to ±0.05: a hit at 0.42 lowers the
					// visual wheel 0.02. No hit leaves it hanging at the full 0.05.
					distancia = rhinfo2.distance - ruedaRadio;
					if (distancia > suspensionMax) distancia = suspensionMax;
					if (distancia < -suspensionMax) distancia = -suspensionMax;

					if (rhinfo2.transform.gameObject.name=="cesped") suelo++;
				}
				else
				{
					distancia = suspensionMax;
				}
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + (-wheel.transform.up * distancia);
		
		//-- // --FRONT RIGTH
		wheel = Rueda1.GetComponent(typeof(WheelCollider)) as WheelCollider;
				if(Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out rhinfo2, ruedaRadio + suspensionMax))
				{
					distancia = rhinfo2.distance - ruedaRadio;
					if (distancia > suspensionMax) distancia = suspensionMax;
					if (distancia < -suspensionMax) distancia = -suspensionMax;
					
					if (rhinfo2.transform.gameObject.name=="cesped") suelo++;
				}
				else
				{
					distancia = suspensionMax;
				}
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + (-wheel.transform.up * distancia);
		
		// Only the two front rays are checked for "cesped"; both on grass halves the force factor
		// through semiMulti.
		if (suelo==2) multiplicador = semiMulti;
		else multiplicador = normalMulti;
		
		
		//-- // -- REAR LEFT
		wheel = Rueda2.GetComponent(typeof(WheelCollider)) as WheelCollider;
		if(Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out rhinfo2, ruedaRadio + suspensionMax))
		{
			distancia = rhinfo2.distance - ruedaRadio;
			if (distancia > suspensionMax) distancia = suspensionMax;
			if (distancia < -suspensionMax) distancia = -suspensionMax;
			
			// Velocity of the contact point in the visual wheel's axes. Its x part is the sideways
			// slip huellas2 reads, so it has to be set before that call.
			wheelVelo = rigidbody.GetPointVelocity(rhinfo2.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			//do skidmark
			contactoSuelo = rhinfo2.point;
			huellas2(rhinfo2);
		}else
		{
			// A rear wheel leaving the ground ends its skid strip and stops the skid sound.
			if (lastSkidmark2!=-1)
			{
				lastSkidmark2 = -1;
				sound.Skid(false,0);
			}
			distancia = suspensionMax;
		}
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + (-wheel.transform.up * distancia);
		
		//-- // --REAR RIGHT
		wheel = Rueda3.GetComponent(typeof(WheelCollider)) as WheelCollider;
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out rhinfo2, ruedaRadio + suspensionMax))
		{
			distancia = rhinfo2.distance - ruedaRadio;
			if (distancia > suspensionMax) distancia = suspensionMax;
			if (distancia < -suspensionMax) distancia = -suspensionMax;
			
			wheelVelo = rigidbody.GetPointVelocity(rhinfo2.point);
			groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
			//do skidmark
			contactoSuelo = rhinfo2.point;
			huellas3(rhinfo2);
		}else
		{
			if (lastSkidmark3!=-1)
			{
				lastSkidmark3 = -1;
				sound.Skid(false,0);
			}
			distancia = suspensionMax;
		}
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + (-wheel.transform.up * distancia);
	}
	
	
	/// <summary>
	/// Rear-left skid effects. With a strip running, updates wait until 0.03 s has built up. Each
	/// update lays the next skidmark segment, emits smoke interpolated from the last emission, and
	/// sets the skid sound, or ends the strip when slip is at or below 0.39.
	/// </summary>
	public virtual void huellas2(RaycastHit hit)
	{
		
			if ((skidmarkTime[2] < 0.03f && lastSkidmark2 != -1))
			skidmarkTime[2] += Time.deltaTime;
			else
			{
				float dt = 0; if (skidmarkTime[2] != 0) dt = skidmarkTime[2]; else dt = Time.deltaTime;
				skidmarkTime[2] = 0;
				
				velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
				// Full throttle below forward speed 2 counts as wheelspin: slip is forced to 0.4,
				// just over the threshold, and the visual wheel is turned an extra 50 degrees.
				if (d.posAcelerador==1 && relativeVelocity.z < 2) 
					{
						velocidadDerrapeLateral= 0.4f;
						GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right*50);
					}
				
				if (bloqueo) velocidadDerrapeLateral= 0.4f;
				
			if (velocidadDerrapeLateral > 0.39f)
				{
					// wheel skidding. do the effects
					
					Vector3 smokeVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
					
					//interpolación de posiciones de las huellas (http://guestarticles.3dbuzz.com/view/details/prologue/id/691/page/9/title/3-Creating-a-Racing-Game-in-Unity3D-USING-C)
					if (lastSkidmark2 != -1)
					{
						// Fills the gap since the last emission. With a rate of 50 and times 10.00
						// to 10.05, from is 500 and to is 502.5, so num is 3 and four puffs are
						// placed at fractions 0, 0.4, 0.8 and 1 (InverseLerp clamps) between the
						// old and new points.
						float numParticles = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
						float from = lastEmitTime2 * numParticles;
						float to = Time.time * numParticles;
						
						int fromInt = Mathf.CeilToInt(from); //Vamos a ver si nos hemos saltado alguna particula
						int toInt = Mathf.CeilToInt(to);

						int num = toInt - fromInt;
						int start = Mathf.CeilToInt(from);
						for (int i = 0; i <= num; i++) //dibujar las necesarias overshot
						{
							float inter = Mathf.InverseLerp(from, to, start + i);
							// Puff size is scaled by slip × 0.1 clamped to 0.5–1: slip 3 gives 0.5
							// and slip 8 gives 0.8. Puffs here are fainter (alpha 0.2) than the
							// first one of a strip.
							skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, inter) + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)),
							   smokeVelocity + (wheelVelo*0.05f),
							   Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),
							   Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							   new Color(0.5f,0.5f,0.5f,0.2f));//color interpolado
						}
					}
					else // crear primera huella
					{
							skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)),
							   smokeVelocity + (wheelVelo*0.05f),
							   Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),
							   Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							   new Color(0.5f,0.5f,0.5f,0.5f));
					}
					
					//guarda posición y tiempo en que guardo la huella anterior
					lastEmitPosition2 = contactoSuelo;
					lastEmitTime2 = Time.time;

					// Passing back the previous id joins this segment to the current strip; the id
					// returned becomes the next link.
					lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.1f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);

					// Skid volume is slip × 0.3 capped at 1: forced slip 0.4 gives 0.12, and slip
					// 4 or more gives full volume.
					sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
				}
				else
				{
					lastSkidmark2 = -1;
					sound.Skid(false,0);
				}	
			}
		
	}
	
	/// <summary>
	/// Rear-right version of huellas2, using entry 3, its own last-emission data and strip id, with
	/// the mark raised 0.01 instead of 0.1.
	/// </summary>
	public virtual void huellas3(RaycastHit hit)
	{

			if ((skidmarkTime[3] < 0.03f && lastSkidmark3 != -1))
			skidmarkTime[3] += Time.deltaTime;
			else
			{
				float dt = 0; if (skidmarkTime[3] != 0) dt = skidmarkTime[3]; else dt = Time.deltaTime;
				skidmarkTime[3] = 0;
				
				velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
				// Same wheelspin rule as huellas2, applied to the rear-right visual wheel.
				if (d.posAcelerador==1 && relativeVelocity.z < 2) 
					{
						velocidadDerrapeLateral= 0.4f;
						GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right*50);
					}
					
				if (bloqueo) velocidadDerrapeLateral= 0.4f;

			if (velocidadDerrapeLateral > 0.39f)
				{
					// wheel skidding. do the effects
					
					Vector3 smokeVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
					
					if (lastSkidmark3 != -1)
					{
						float numParticles = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
						float from = lastEmitTime3 * numParticles;
						float to = Time.time * numParticles;
						int fromInt = Mathf.CeilToInt(from);
						int toInt = Mathf.CeilToInt(to);
						int num = toInt - fromInt;
						int start = Mathf.CeilToInt(from);
						for (int i = 0; i <= num; i++)
						{
							float inter = Mathf.InverseLerp(from, to, start + i);
							skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, inter) + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)),
							   smokeVelocity + (wheelVelo*0.05f),
							   Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),
							   Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							   new Color(0.5f,0.5f,0.5f,0.2f));
						}
					}
					else
					{
							skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)),
							   smokeVelocity + (wheelVelo*0.05f),
							   Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),
							   Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							   new Color(0.5f,0.5f,0.5f,0.5f));
					}
					
					lastEmitPosition3 = contactoSuelo;
					lastEmitTime3 = Time.time;

					
					// Continues this wheel's own strip, separate from the rear-left one.
					lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
					
					sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
				}
				else
				{
					lastSkidmark3 = -1;
					sound.Skid(false,0);
				}	
			}
		
	}
	
	
	/// <summary>
	/// Caches the SoundController42 on this GameObject. Every sound.Skid call in FixedUpdate,
	/// ActualizaModeloRuedas and the skid methods needs this to have run first.
	/// </summary>
	public virtual void Main()
	{
		sound = transform.GetComponent(typeof(SoundController42)) as SoundController42;
	}
}
