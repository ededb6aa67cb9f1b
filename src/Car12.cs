/*
 * Drives the player's car through a timed coin level and runs the level's whole flow: fade-in, a
 * sliding intro panel, the countdown, driving physics, pickups and hazards, and the scored ending.
 * Start sizes each GUI element to the screen, applies the level setup and car body, and builds the
 * gear force table. FixedUpdate then moves the state fields pantalla, d.juego and d.baseMensajes
 * forward one physics step at a time, while OnGUI slides the message panel, paces the score tally
 * and draws the speed needle. While racing, each step reads wheel contacts, applies drag and
 * engine force for the gear that SoundController12 reports, poses the visible wheels and emits
 * skid marks, smoke and skid sound. Timeout, the finish trigger or a second bomb sets
 * d.baseMensajes to 8, which leads through a fade-out to the level's result, saved progress and a
 * scene load.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class Car12 : MonoBehaviour
{
	//GameObjects de las Nivel-10
	GameObject nivel10Objeto;
	GameObject nivel11AObjeto;
	GameObject nivel11BObjeto;
	GameObject nivel12Objeto;
	
	/// <summary>
	/// Oil state: derrapaje is set by an "aceite" trigger, and tiempoDerrapaje counts the seconds
	/// until FixedUpdate restores rear grip after 3 s.
	/// </summary>
	bool derrapaje;
	float tiempoDerrapaje;
	float avance;
	float rotacion;
	bool finTiempo;
	bool acelera;
	float ruedaRadio = 0.4f;
	bool humo;
	
	/// <summary>
	/// cronoFunciona gates the countdown in FixedUpdate; crono holds whole seconds left, and
	/// cronoNivel is the level's starting value set by defineNivel.
	/// </summary>
	bool cronoFunciona;
	float cronoNivel;
	float crono;
	int reintento;
	float velAnterior;
	
	/// <summary>
	/// Steering and drive depend on these four colliders: DeterminaConduccionGiro treats Rueda0 and
	/// Rueda1 as the steering pair and Rueda2 and Rueda3 as the driven pair, and only Rueda2 and
	/// Rueda3 leave skid marks.
	/// </summary>
	GameObject Rueda0;
	GameObject Rueda1;
	GameObject Rueda2;
	GameObject Rueda3;
	
	/// <summary>
	/// Per-axis factors for the quadratic drag in UpdateDrag (x lateral, y vertical, z forward); a
	/// larger x holds the car tighter against sliding sideways.
	/// </summary>
	public Vector3 dragMultiplier = new Vector3 (1.5f,1.5f,1.0f);
	private float initialDragMultiplierX = 10f;
	// Steering variables
	WheelCollider wheel;
    public Transform centroDeMasa;
	// Acceleration
	public float velocidadMaxima = 100;
	int numeroDeCambios = 6;
	public int anguloGiroBajaVel = 20;
	int fSize;
	float resetTimer = 0;
	private float[] engineForceValues;                 // Calculated values for the current gears (max force)
	private float[] velocidadesCambio;
	public float currentEnginePower = 0f;        // Engine torque
	/// <summary>
	/// Gear index taken from SoundController12.gear and capped to the last entry of
	/// engineForceValues, so it is always a valid index.
	/// </summary>
	private int marchaActual;
	/// <summary>
	/// Suffix shown after the coin count, such as "/25", set per level in defineNivel.
	/// </summary>
	private string aAlcanzar;

	//Skidmarks Control
	private Skidmarks skidmarks; // Skidmarks storage class

    //Tyre smoke settings
    private ParticleEmitter skidSmoke;    // Particle system that will smoke up when skidding  

	//Skidmarks Control
	private float[] skidmarkTime;
	/// <summary>
	/// Index of the skid mark each wheel is extending; -1 means no mark is open, so the next
	/// AddSkidMark call starts a new one.
	/// </summary>
	private int lastSkidmark0 = -1;
	private int lastSkidmark1 = -1;
	private int lastSkidmark2 = -1;
	private int lastSkidmark3 = -1;
	private float velocidadDerrapeLateral;
	private Vector3 lastEmitPosition0;
	private float lastEmitTime0;
	private Vector3 lastEmitPosition1;
	private float lastEmitTime1;
	private Vector3 lastEmitPosition2;
	private float lastEmitTime2;
	private Vector3 lastEmitPosition3;
	private float lastEmitTime3;
	
	// Sound controller
	private SoundController12 sound; // Sound controller class for playing skid and change gear sound
	
	//Efectos de sonido
    public AudioClip explosionSound;
	public AudioClip espectadores;
	public AudioClip sonidoMoneda;
	public AudioClip fxYupi;
	public AudioClip fxYupiTurbo;
	public AudioClip fxOuLargo;
	public AudioClip fxOuLargoTurbo;
	public AudioClip fxAceite;
	public AudioClip fxMasTiempo;
	public AudioClip salpicadura;
	public AudioClip bip;
	public AudioClip biplong;
	public AudioClip finalmal;
	public AudioClip finalmal2;
	public AudioClip finalbien;
	public AudioClip finalbien2;
	public AudioClip fxNana;
	public AudioClip fxNanaTurbo;
	public AudioClip fxInicio;
	public AudioClip fxToma;
	public AudioClip fxMambo;
	public AudioClip explosion;

	//Explosiones
	float anguloRot;
	
	bool puedoGirar = false;
	bool puedoConducir = false;
	
	/// <summary>
	/// Flips between 1 and -1 on each bomb, so successive explosions spin the car in opposite
	/// directions.
	/// </summary>
	int flipRot = 1;
	
	
	public Vector3 relativeVelocity = Vector3.zero;
	public Texture puntero;
	/// <summary>
	/// Static, so its value is shared by all instances and can be read without a reference; it
	/// holds the forward (local z) speed in m/s.
	/// </summary>
	[System.NonSerialized] public static float miVelocidadRelativa;
	
	/// <summary>
	/// Forward speed from the previous play step, stored by CambioDeMarchas; FixedUpdate compares
	/// it with the current speed to detect a crash.
	/// </summary>
	float rmiVelocidadRelativa;
	
	float FuerzaAceleracion;
	float FuerzaFrenada;
	
	// Timer of pressing c down
	float accelerationTimer;
	
	// Normalized car power 0-1 (for gear evaluation)
	float normPower;
	
	//Others
	float anguloGiroAct;
	float miRadioDeGiro;
	Vector3 anguloDireccion;
	bool bloqueo = false;
	bool tocaSuelo = false;
	float miGiro;

	//Coeficientes de pantalla
	float coefH;
	/// <summary>
	/// Screen scale factors: coefH is width/1280 and coefV is height/720. Start rounds them to two
	/// decimals and sets both to the smaller one, so scaled GUI keeps its aspect ratio.
	/// </summary>
	float coefV;
	
	Vector3 wheelVelo;
	Vector3 groundSpeed;
	public Vector3 contactoSuelo;
	float rinclinacion;
	
	Transform posOriginal;
	float inc;
	
	/// <summary>
	/// Thrust scale passed to AplicaEmpuje: normalMulti is 1.6 times d.turbo, and semiMulti is half
	/// of that, used while both front wheels are on "cesped".
	/// </summary>
	float multiplicador;
	float semiMulti;
	float normalMulti;
	
	/// <summary>
	/// Intro phase: 0 while the black overlay fades, 1 while the audio volume rises, 2 once both
	/// are done; OnGUI waits for a value above 0 before sliding the panel in.
	/// </summary>
	int pantalla;
	float transpa;
	
	/// <summary>
	/// monedasContador counts coins picked up, monedasNivel is the level target, and monedasTiempo
	/// paces the end-of-level tally in OnGUI.
	/// </summary>
	int monedasContador;
	int monedasNivel;
	float monedasTiempo;
	
	/// <summary>
	/// Horizontal viewport position of the baseMensajes panel; 1.5 is off screen to the right and
	/// it slides left from there.
	/// </summary>
	float posMensajes;
	
    public Transform estrellitas;
	public Transform humito;
	/// <summary>
	/// Seconds since the last coin, counted only while the countdown runs; OnTriggerEnter uses it
	/// to raise the pickup pitch on quick coin chains.
	/// </summary>
	float timeStars;
	
	/// <summary>
	/// Bombs hit this run; the second bomb ends the race.
	/// </summary>
	int explosiones;
	
	float cronoAnterior;
	float tiempoExplosion;
	
	/// <summary>
	/// Set for 0.5 s after a bomb, while FixedUpdate spins the car around its up axis.
	/// </summary>
	bool explotando = false;
	float tiempoTurbos;
	bool turboActivo;
	
	public Texture texturaNivel10;
	public Texture texturaNivel11;
	public Texture texturaNivel12;
	public Texture texturaFinalB;
	public Texture texturaFinalM;
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public GameObject carroceria1;
	public GameObject carroceria2;
	public GameObject carroceria3;
	
	float camaraLenta;
	/// <summary>
	/// Static flag for the crash slow-motion; while it is true, FixedUpdate skips crash detection
	/// and holds off the end-of-race fade.
	/// </summary>
	[System.NonSerialized] public static bool controlCLenta = false;
	
	/// <summary>
	/// Seconds since the last ramp boost; slow-motion can trigger only once this passes 0.5.
	/// </summary>
	float empujando;
	
	/// <summary>
	/// Audio starts muted, and FixedUpdate raises it once the screen fade-in completes.
	/// </summary>
	public virtual void Awake () {
		AudioListener.volume = 0;
	}
    // Use this for initialization
	public virtual void Start () {
		// These d fields are reset before any GUI work; d.juego 3 matches none of the states
		// FixedUpdate handles, so the car gets no play or ending logic until OnGUI sets d.juego to
		// 2.
		d.posVolante = 0;
		d.posAcelerador = 0;
		d.juego = 3;
		d.rivalLlego = false;
		
		tiempoTurbos = 0;
		turboActivo = false;
		controlCLenta = false;
		empujando = 0;
		
		GameObject.Find("boing1").renderer.enabled = false;
		GameObject.Find("boing2").renderer.enabled = false;
		
		GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
		
		//Dependiendo del nivel se mostrara una u otra imagen:
		nivel10Objeto = GameObject.Find("NIVEL10");
		nivel11AObjeto = GameObject.Find("NIVEL11A");
		nivel11BObjeto = GameObject.Find("NIVEL11B");
		nivel12Objeto = GameObject.Find("NIVEL12");
		
		//Inicialmente ocultas
		nivel10Objeto.SetActive(false);
		nivel11AObjeto.SetActive(false);
		nivel11BObjeto.SetActive(false);
		nivel12Objeto.SetActive(false);
		
		GameObject.Find("llamaSencilla").renderer.enabled = false;
		GameObject.Find("llamaDoble1").renderer.enabled = false;
		GameObject.Find("llamaDoble2").renderer.enabled = false;
		GameObject.Find("llamaDoble3").renderer.enabled = false;
		GameObject.Find("llamaDoble4").renderer.enabled = false;
		
		//elimina turbos
		if (d.turbo == 1f) {
			// With d.turbo exactly 1 both turbo models are hidden, with 1.1 only turbo2 is hidden,
			// with 1.2 only turbo1 is hidden, and with any other value both stay.
			GameObject.Find("turbo1").SetActive(false);
			GameObject.Find("turbo2").SetActive(false);
		} else if (d.turbo == 1.1f) {
			GameObject.Find("turbo2").SetActive(false);
		} else if (d.turbo == 1.2f) {
			GameObject.Find("turbo1").SetActive(false);
		}
		
		engineForceValues = new float[numeroDeCambios];
		velocidadesCambio = new float[numeroDeCambios];
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		relativeVelocity = Vector3.zero;
		
		explosiones = 0;
		
		derrapaje = false;
		tiempoDerrapaje = 0;
		
		//Asigns screen size conditionals
		coefH = Screen.width*1.0f;
		coefV = Screen.height*1.0f;
		
		// Since 1 + (w - 1280)/1280 equals w/1280, a 1920x1080 screen gives 1.5 and 1.5, and a
		// 1024x768 screen gives 0.8 and about 1.0667.
		coefH = 1 + ((coefH - 1280)/1280);
		coefV = 1 + ((coefV - 720)/720);
		
		var width = 1280*coefH;
		
		// The full-screen overlays are sized before the factors are equalized, so they still cover
		// the whole screen when its aspect is not 16:9.
		var rec = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = rec;
		
		var height = 720*coefV;
		rec = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = rec;

		width = 1280*coefH;
		rec = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = rec;
		
		height = 720*coefV;
		rec = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = rec;
		
		GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
		
		
		// On 1024x768 the rounded factors are 0.8 and 1.07, and both become 0.8, so every later
		// element scales uniformly.
		coefH = Mathf.Round(coefH*100)/100;
		coefV = Mathf.Round(coefV*100)/100;
		
		//Pondera los coefs si son diferentes
		if (coefH == coefV){
			
		} else if (coefH >= coefV) {
			coefH = coefV;
		} else {
			coefV = coefH;
		}
		
		rotacion = 0;
		
		pantalla = 0;
		transpa = 0.5f;
		
		monedasContador = 0;
		d.baseMensajes = 0;
		posMensajes = 1.5f;
		
		//Iniciamos el timer rueda
		accelerationTimer = Time.time;
		
		// Bussca los gizmos para las ruedas
		Rueda0 = GameObject.Find("gizmoRueda0");
		Rueda1 = GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");
		
		// Center of mass
		GetComponent<Rigidbody>().centerOfMass = centroDeMasa.localPosition;
		
		// Setup car cambios
		SetupCajaCambios();
		
		//Skidmarks config
		SetUpSkidmarks();
		
		//Drag config
		initialDragMultiplierX = dragMultiplier.x;
		
		
		GameObject.Find("luzFrenos1a").renderer.enabled = true;
		GameObject.Find("fondoNegro").guiTexture.enabled = true;
		Color colorFondo = GameObject.Find("fondoNegro").guiTexture.color;
		colorFondo.a = 0.0f;
		GameObject.Find("fondoNegro").guiTexture.color = colorFondo;
		
		width = 700*coefH;
		rec = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = rec;
		
		height = 380*coefV;
		rec = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = rec;
		
		width = -350*coefH;
		rec = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		rec.x = width;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = rec;
		
		height = -190*coefV;
		rec = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		rec.y = height;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = rec;
		
		// The panel starts at viewport x 1.5, off screen, and OnGUI slides it in once the fade is
		// done.
		width = posMensajes;
		Vector3 posBase = GameObject.Find("baseMensajes").transform.position;
		posBase.x = width;
		GameObject.Find("baseMensajes").transform.position = posBase;
		
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		
		
		///Controles Táctiles
		//Init del GUItexture
		GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		// The touch pedals are sized here but stay hidden until the intro panel has left the
		// screen.
		width = 170*coefH;
		rec = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = rec;
		
		height = 260*coefV;
		rec = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = rec;
		
		width = -170*coefH;
		rec = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		rec.x = width;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = rec;
		
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		
		GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		width = 170*coefH;
		rec = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = rec;

		height = 260*coefV;
		rec = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = rec;
		
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		
		//Ajusta velocímetro
		width = 200*coefH;
		rec = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = rec;

		height = 200*coefV;
		rec = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = rec;
		
		width = -100*coefH;
		rec = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		rec.x = width;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = rec;

		height = -200*coefV;
		rec = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		rec.y = height;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = rec;
		
		//Ajusta cartel final Bien
		width = 200*coefH;
		rec = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = rec;

		height = 200*coefV;
		rec = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = rec;
		
		height = -100*coefV;
		rec = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		rec.x = height;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = rec;
		
		height = -100*coefV;
		rec = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		rec.y = height;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = rec;
		
		GameObject.Find("GUIfinalBien").guiTexture.enabled = false;
		
		//Ajusta cartel final Mal
		width = 200*coefH;
		rec = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = rec;

		height = 200*coefV;
		rec = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = rec;
		
		height = -100*coefV;
		rec = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		rec.x = height;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = rec;
		
		height = -100*coefV;
		rec = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		rec.y = height;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = rec;

		GameObject.Find("GUIfinalMal").guiTexture.enabled = false;
		
		
		///Caritas
		var width2 = 50*coefH;
		rec = GameObject.Find("corazon1").guiTexture.pixelInset;
		rec.width = width2;
		GameObject.Find("corazon1").guiTexture.pixelInset = rec;
		
		var height2 = 50*coefV;
		rec = GameObject.Find("corazon1").guiTexture.pixelInset;
		rec.height = height2;
		GameObject.Find("corazon1").guiTexture.pixelInset = rec;
		
		GameObject.Find("corazon1").guiTexture.enabled = true;
		
		width = 50*coefH;
		rec = GameObject.Find("corazon2").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("corazon2").guiTexture.pixelInset = rec;
		
		height = 50*coefV;
		rec = GameObject.Find("corazon2").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("corazon2").guiTexture.pixelInset = rec;
		
		GameObject.Find("corazon2").guiTexture.enabled = true;
		
		
		//Controles Táctiles**********************************
        ///Controles de Apoyo
		GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		width = 150*coefH;
		rec = GameObject.Find("GUIreset").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("GUIreset").guiTexture.pixelInset = rec;
		
		height = 150*coefV;
		rec = GameObject.Find("GUIreset").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("GUIreset").guiTexture.pixelInset = rec;
		
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		
		GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		width = 150*coefH;
		rec = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = rec;
		
		height = 150*coefV;
		rec = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = rec;
		
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		
		GameObject.Find("GUImenu").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		width = 100*coefH;
		rec = GameObject.Find("GUImenu").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("GUImenu").guiTexture.pixelInset = rec;
		
		height = 100*coefV;
		rec = GameObject.Find("GUImenu").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("GUImenu").guiTexture.pixelInset = rec;
		
		GameObject.Find("GUImenu").guiTexture.enabled = false;
		
		//Resize Carteles
		fSize = Mathf.CeilToInt(36*coefH);
		// Font sizes scale with the width factor and round up, so on 1920 wide a size of 36
		// becomes 54.
		GameObject.Find("mensaje1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.enabled = false;
		GameObject.Find("textResumen2").guiText.fontSize = fSize;
		GameObject.Find("textResumen2").guiText.enabled = false;
			
		fSize = Mathf.CeilToInt(32*coefH);
		GameObject.Find("mensaje2").guiText.fontSize = fSize;
		GameObject.Find("mensaje3").guiText.fontSize = fSize;
		
		//Define las variables según el Nivel
		defineNivel();
		// defineNivel must run first, because it sets cronoNivel, the coin target and the thrust
		// multipliers.
		crono = cronoNivel;
		
		///controles superiores
		fSize = Mathf.CeilToInt(60*coefH);
		GameObject.Find("textTime").guiText.fontSize = fSize;
		GameObject.Find("textCoin").guiText.fontSize = fSize;
		GameObject.Find("textTime").guiText.text = crono.ToString();
		
		var width3 = 100*coefH;
		rec = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		rec.width = width3;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = rec;
		
		var height3 = 100*coefV;
		rec = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		rec.height = height3;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = rec;
		
		width = 100*coefH;
		rec = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		rec.width = width;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = rec;
		
		height = 100*coefV;
		rec = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		rec.height = height;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = rec;
		
		//final explosiones
		GameObject.Find("explosion").particleEmitter.emit = false;
		// Explosion and coin-chain state start cleared, so the first bomb or coin behaves as
		// fresh.
		explotando = false;
		tiempoExplosion = 0;
		timeStars = 0;
		
		// texturasCoche runs last and destroys the unused bodies, so the other setup lookups here
		// find nothing missing.
		texturasCoche();
	}
	
	
	/// <summary>
	/// Keeps one of three body models based on d.coche: values 1 and 2 both keep carroceria1 and
	/// only change its texture (texturaF1 or texturaF2), 3 keeps carroceria2, and 4 keeps
	/// carroceria3. Any other value destroys nothing.
	/// </summary>
	public virtual void texturasCoche () {
		switch (d.coche) {
			case 1:
				Destroy(carroceria2);
				Destroy(carroceria3);
				var texturaAsignada = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
				for (var i = 0; i < texturaAsignada.Length; i++) {
					texturaAsignada[i].GetComponent<Renderer>().material.mainTexture = texturaF1;
				}
				break;
			case 2:
				Destroy(carroceria2);
				Destroy(carroceria3);
				var texturaAsignada2 = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
				for (var j = 0; j < texturaAsignada2.Length; j++) {
					texturaAsignada2[j].GetComponent<Renderer>().material.mainTexture = texturaF2;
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
		}
	}
	
	/// <summary>
	/// Runs the panel slides and the end tally and draws the needle; this code uses d.baseMensajes
	/// as a sequence of 0, 1, 2, 3, 8 to 12.
	/// </summary>
	public virtual void OnGUI () {
		// The intro panel slides left by 0.025 per call from 1.5; it passes 0.52 after about 40
		// calls, when the messages show and d.juego becomes 2.
		if ((d.baseMensajes == 0 && pantalla > 0)) {
			posMensajes -= 0.025f;
			var pos = posMensajes;
			Vector3 posBase = GameObject.Find("baseMensajes").transform.position;
			posBase.x = pos;
			GameObject.Find("baseMensajes").transform.position = posBase;
			if (posMensajes <= 0.52f) {
				GameObject.Find("mensaje1").guiText.enabled = true;
				GameObject.Find("mensaje2").guiText.enabled = true;
				GameObject.Find("mensaje3").guiText.enabled = true;
				d.baseMensajes = 1;
				d.juego = 2;
			}
		}
		
		// Once d.baseMensajes reaches 2 the panel slides out twice as fast. Reaching -0.6 starts
		// the race: d.juego 1, the countdown from now, and the touch controls shown.
		if (d.baseMensajes == 2) {
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.enabled = false;
			posMensajes -= 0.05f;
			var pos2 = posMensajes;
			Vector3 posBase2 = GameObject.Find("baseMensajes").transform.position;
			posBase2.x = pos2;
			GameObject.Find("baseMensajes").transform.position = posBase2;
			if (posMensajes <= -0.6f) {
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
		
		// Values 10 and 11 are tally stages; resultadosFinales runs once per 0.3 s of accumulated
		// monedasTiempo.
		if (d.baseMensajes > 9) {
			monedasTiempo += Time.deltaTime;
			if (monedasTiempo > 0.3f) {
				resultadosFinales();
				monedasTiempo = 0;
			}
		}
		
		// When the tally reaches 12, salida waits 2.5 s and loads the next scene.
		if (d.baseMensajes == 12) {
			StartCoroutine(salida());
		}
		
		//Velocímetro - Rueda dentada
		var posX = Screen.width*0.5f - 100*coefH;
		var posY = 0;
		
		// The needle turns 5 degrees per m/s of forward or reverse speed, capped at 180; 20 m/s
		// gives 100 degrees, and 36 m/s or more gives 180.
		var angulo = Mathf.Abs(miVelocidadRelativa*5);
		if (angulo > 180) {
			angulo = 180;
		}
		
		// Rotation is about the texture's center, which is its top-left corner plus 100 scaled
		// units on each axis.
		GUIUtility.RotateAroundPivot(angulo, new Vector2(posX+(100*coefH), posY+(100*coefV)));
		GUI.DrawTexture(new Rect (posX, posY, 200*coefH, 200*coefV), puntero);
	}
	
	/// <summary>
	/// Runs every physics step and branches on pantalla, d.baseMensajes, controlCLenta and d.juego;
	/// the order matters, because the play branch reads state that the earlier blocks set.
	/// </summary>
	public virtual void FixedUpdate () {
		// Counts time since the last ramp boost, which gates slow-motion below.
		empujando += Time.deltaTime;
		
		//Al estallar una bomba - dar vueltas
		if (explotando) {
			// Spins for 0.5 s after a bomb; anguloRot is in radians, and 57.29578 turns it into
			// degrees per step (0.3 to 0.6 rad is about 17 to 34 degrees).
			tiempoExplosion += Time.deltaTime;
			
			var vectorExplosion = new Vector3(0,1,0)*(anguloRot*57.29578f)*flipRot;
			transform.Rotate(vectorExplosion);
			
			if (tiempoExplosion > 0.5f) {
				GameObject.Find("explosion").particleEmitter.emit = false;
				explotando = false;
			}
		}
		
		//INICIO
		if (pantalla < 2) {
			// The overlay alpha drops 0.02 per step from 0.5, so it clears in about 25 steps
			// before the audio phase begins.
			if (pantalla ==0) {
				if (transpa > 0) {
					transpa -= 0.02f;
					var transpa1 = transpa;
					Color colorFondo = GameObject.Find("fondoNegro").guiTexture.color;
					colorFondo.a = transpa1;
					GameObject.Find("fondoNegro").guiTexture.color = colorFondo;
				} else {
					transpa = 0;
					GameObject.Find("fondoNegro").guiTexture.enabled = false;
					pantalla = 1;
					cronoAnterior = Time.time;
				}
			}
			
			// Volume rises 0.05 per step, so it reaches 1 in about 20 steps.
			if (pantalla == 1) {
				if (AudioListener.volume < 1) {
					AudioListener.volume += 0.05f;
				} else {
					pantalla = 2;
					AudioListener.volume = 1;
				}
			}
		}
		
		//***FIN CARRERA BIEN
		if (d.baseMensajes == 8 && controlCLenta == false) {
			// Volume falls 0.01 per step, so the fade takes about 100 steps; the pedals drift
			// outward and the other buttons hide meanwhile.
			if (AudioListener.volume > 0) {
				AudioListener.volume -= 0.01f;
				
				// The throttle button moves right and the brake button moves left, so both slide
				// off the screen edges.
				var golpeX = GameObject.Find("GUIacelerador").transform.position.x + 0.01f;
				Vector3 posAcelerador = GameObject.Find("GUIacelerador").transform.position;
				posAcelerador.x = golpeX;
				GameObject.Find("GUIacelerador").transform.position = posAcelerador;
				
				var golpeX2 = GameObject.Find("GUIfreno").transform.position.x - 0.01f;
				Vector3 posFreno = GameObject.Find("GUIfreno").transform.position;
				posFreno.x = golpeX2;
				GameObject.Find("GUIfreno").transform.position = posFreno;

				GameObject.Find("luzFrenos1a").renderer.enabled = true;
				GameObject.Find("GUImenu").guiTexture.enabled = false;
				GameObject.Find("GUIreset").guiTexture.enabled = false;
				GameObject.Find("GUIcamara").guiTexture.enabled = false;
			} else {
				// The level's own result logic runs only at the end of the fade; levels other than
				// 14 and 24 get no result here.
				d.baseMensajes = 9;
				pantalla = 2;
				AudioListener.volume = 0;
				GameObject.Find("luzFrenos1a").renderer.enabled = false;
				sound.Skid(false, 0);
				var nivel = d.nivel;
				if (nivel == 14) finalizaNivel14();
				if (nivel == 24) finalizaNivel24();
			}
		}

		
		//Camara lenta
		if (controlCLenta == true) {
			// camaraLenta accumulates scaled time, so at timeScale 0.2 the 0.4 s threshold is
			// about 2 real seconds.
			camaraLenta += Time.deltaTime;
			// Restores normal speed and the 0.03 s physics step that disparaCamaraLenta scaled
			// down, then shows the controls again.
			if (camaraLenta > 0.4f) {
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIcamara").guiTexture.enabled = true;
				GameObject.Find("GUImenu").guiTexture.enabled = true;
				Time.timeScale = 1.0f;
				Time.fixedDeltaTime = 0.03f*Time.timeScale;
				controlCLenta = false;
				GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
			}
		}
		
		//****CRONOMETRO		
		if (cronoFunciona == true) {
			// The countdown uses Time.time, so it ticks once per second of scaled time, and slower
			// during slow-motion.
			timeStars += Time.deltaTime;
			// When crono is 5 to 1 it plays a short beep on each tick, and at 0 a long one.
			if (Time.time > cronoAnterior + 1) {
				crono -= 1;
				GameObject.Find("textTime").guiText.text = crono.ToString();
				cronoAnterior = Time.time;
				
				// When crono is 5 to 1 it plays a short beep on each tick, and at 0 a long one.
				if (crono < 6) {
					if (crono == 0) {
						GetComponent<AudioSource>().PlayOneShot(biplong);
					} else {
						GetComponent<AudioSource>().PlayOneShot(bip);
					}
				}
			}
		}
		
		//Turbos
		if (d.turbo > 1f && turboActivo) {
			// The flames stay on for 2.2 s after the last ramp; a car with d.turbo 1 never runs
			// this.
			tiempoTurbos += Time.deltaTime;
			if (tiempoTurbos > 2.2f) {
				desactivaTurbos();
			}
		}
		
		//GUARDA VELOCIDAD ANTERIOR
		velAnterior = relativeVelocity.z;
		
		//REINICIO
		if (d.juego == 2) {
			// During the intro the car only settles under drag, with its wheels posed; there is no
			// engine force or steering.
			relativeVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
			miVelocidadRelativa = relativeVelocity.z;
			UpdateDrag();
			ActualizaModeloRuedas();
		}
		
		//JUEGO
		if (d.juego == 1) {

			// Velocity is taken in the car's local frame, so z is forward speed and x is sideways
			// slip.
			relativeVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
			
			//Calcula Velocidad relativa
			miVelocidadRelativa = relativeVelocity.z;
			
			// Contacts must be read before thrust, because AplicaEmpuje runs only if a rear wheel
			// is grounded.
			DeterminaConduccionGiro();
			
			// Update the current grip and drag (simulates wheels skidding)
			UpdateDrag();
			
			//Calcula current engine power
			CalculateEnginePower();
			
			//Aplica empuje
			if (puedoConducir) {
				// With both rear wheels in the air no force is applied, but the engine power still
				// builds.
				AplicaEmpuje();
			}
			
			//Check for derrapaje over oil timer
			if (derrapaje == true) {
				// Oil lasts 3 s; after that, both rear wheels get their sideways stiffness set
				// back from the 400 the oil trigger gave them.
				tiempoDerrapaje += Time.deltaTime;
				if (tiempoDerrapaje > 3) {
					derrapaje = false;
					tiempoDerrapaje = 0;
					
					// The restored stiffness is a fixed 40000, not the value read before the oil.
					var golpeofs = 40000;
					var wheelcollider = Rueda2.GetComponent<WheelCollider>().sidewaysFriction;
					var wheelcollider2 = Rueda3.GetComponent<WheelCollider>().sidewaysFriction;
					
					wheelcollider.stiffness = golpeofs;
					Rueda2.GetComponent<WheelCollider>().sidewaysFriction = wheelcollider;
					
					//RUEDA 3
					golpeofs = 40000;
					wheelcollider2.stiffness = golpeofs;
					Rueda3.GetComponent<WheelCollider>().sidewaysFriction = wheelcollider2;
				}
			}
		}

		//ANIMACION FINAL
		if (d.juego == 0) {
			// In the ending the brake is forced to -1, so while the car rolls forward AplicaEmpuje
			// takes its brake branch until the car stops.
			d.posAcelerador = -1;
			// Once forward speed reaches zero or below, the braking force stops being applied.
			if (relativeVelocity.z > 0) AplicaEmpuje();
			relativeVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
			miVelocidadRelativa = relativeVelocity.z;
			UpdateDrag();
		}
		
		//Camara lenta si contacto
		if (d.juego ==1 && controlCLenta == false) {
			// Roll-over recovery and crash slow-motion are checked only during play and outside
			// slow-motion.
			VerificaVolcado();
			
			// A drop of more than 7.5 m/s in forward speed between two steps counts as a crash,
			// unless a ramp fired in the last 0.5 s.
			var diferencia = rmiVelocidadRelativa - miVelocidadRelativa;
			if (diferencia > 7.5f && empujando > 0.5f) {
				disparaCamaraLenta();
			}
		}
		
		// Runs in every state, so the visible wheels keep tracking the colliders during the intro
		// and the ending.
		ActualizaModeloRuedas();
		
		//Control cajas cambios normal
		if (d.juego == 1) {
			// The previous speed is stored after the crash check, so the next step compares
			// against this step's value.
			CambioDeMarchas();
			
			//FIN DE TIEMPO
			if (crono < 1) {
				// At 0 seconds the race ends as a timeout; finTiempo tells the level's result
				// logic which ending to show.
				cronoFunciona = false;
				d.juego = 0;
				crono = 0;
				d.baseMensajes = 8;
				finTiempo = true;
			}
		}
		
		//Fin juego porque cayó del mapa
		if (transform.position.y < -30) {
			// Falling below y -30 reloads the scene as a retry, with the skid sound stopped first.
			d.estoyJugando = true;
			sound.Skid(false, 0);
			Application.LoadLevel("escena12");
		}
	}
	
	
	/// <summary>
	/// Hides all touch controls, plays the explosion sound and drops the simulation to 20% speed.
	/// The physics step is scaled with it (0.03 times 0.2 is 0.006 s), so the motion stays smooth
	/// at the slower rate.
	/// </summary>
	public virtual void disparaCamaraLenta () {
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		GameObject.Find("GUImenu").guiTexture.enabled = false;
		sound.Skid(false, 0);
		GetComponent<AudioSource>().PlayOneShot(explosion);
		Time.timeScale = 0.2f;
		Time.fixedDeltaTime = 0.03f*Time.timeScale;
		camaraLenta = 0;
		controlCLenta = true;
		GameObject.Find("mascaraMenuCL").guiTexture.enabled = true;
	}

	/// <summary>
	/// Trigger handling goes by the other object's name for track markers and by its tag for
	/// pickups and hazards; several checks can match the same collider.
	/// </summary>
	public virtual void OnTriggerEnter (Collider disparador) {
		string name = "";
		string tag = "";
		name = disparador.gameObject.name;
		tag = disparador.gameObject.tag;
		
		if (name == "triggerAgua") {
			GetComponent<AudioSource>().PlayOneShot(salpicadura);
		}
		
		// The finish trigger is destroyed so it cannot fire twice; setting d.baseMensajes to 8
		// starts the fade to the result.
		if (name == "triggerLlegada") {
			Destroy(GameObject.Find("triggerLlegada"));
			GetComponent<AudioSource>().PlayOneShot(espectadores);
			cronoFunciona = false;
			d.juego = 0;
			d.baseMensajes = 8; //fin bien
		}
	
		if (name == "way01") {
			// Random.Range with two ints returns 0 or 1, so the cheer plays half the time.
			var rndX = Mathf.FloorToInt(Random.Range(0, 2));
			if (rndX == 1) {
				GetComponent<AudioSource>().PlayOneShot(fxInicio);
			}
		
		}
		
		// Each time pickup adds 40 seconds and removes itself, so it counts only once.
		if (name == "triggerMasTiempo1") {
			crono += 40;
			Destroy(disparador.gameObject);
			GetComponent<AudioSource>().PlayOneShot(fxMasTiempo);
		}
		
		if (name == "triggerMasTiempo2") {
			crono += 40;
			Destroy(disparador.gameObject);
			GetComponent<AudioSource>().PlayOneShot(fxMasTiempo);
		}

		// A ramp adds an instant forward impulse of 50000 and resets empujando, so the speed
		// change around the jump cannot trigger slow-motion for 0.5 s.
		if (name == "rampa1") {
			GetComponent<Rigidbody>().AddForce(transform.forward * 50000, ForceMode.Impulse);
			empujando = 0;
			// With d.turbo below 1.1 the plain voice clip plays, otherwise the turbo variant.
			if (d.turbo < 1.1f) {
				GetComponent<AudioSource>().PlayOneShot(fxYupi);
			} else {
				GetComponent<AudioSource>().PlayOneShot(fxYupiTurbo);
			}
			activaTurbos();
		}
		
		if (name == "rampa2") {
			GetComponent<Rigidbody>().AddForce(transform.forward * 50000, ForceMode.Impulse);
			empujando = 0;
			// Picks one of two voice lines at 50% each, then its plain or turbo variant.
			var rndB = Mathf.FloorToInt(Random.Range(0, 2));
			if (rndB == 1) {
				if (d.turbo < 1.1f) {
					GetComponent<AudioSource>().PlayOneShot(fxOuLargo);
				} else {
					GetComponent<AudioSource>().PlayOneShot(fxOuLargoTurbo);
				}
			} else {
				if (d.turbo < 1.1f) {
					GetComponent<AudioSource>().PlayOneShot(fxNana);
				} else {
					GetComponent<AudioSource>().PlayOneShot(fxNanaTurbo);
				}
			}
			
			activaTurbos();
		}
		
		// Any trigger that comes more than 0.8 s after the last coin resets the pitch before the
		// coin logic below.
		if (timeStars > 0.8f) {
			GetComponent<AudioSource>().pitch = 1.0f;
		}
		
		if (tag == "moneda") {
			Instantiate(estrellitas, disparador.gameObject.transform.position, Quaternion.identity);
			
			Destroy(disparador.gameObject);
			
			// The pitch rises by 0.012 for each coin taken within 0.8 s of the one before; five
			// quick coins leave it at 1.048, because the first coin in the chain does not raise
			// it.
			if (timeStars > 0.8f) {
				timeStars = 0;
			} else {
				GetComponent<AudioSource>().pitch += 0.012f;
				timeStars = 0;
			}
			
			GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
			
			// The label shows the count and target, for example "12/25".
			monedasContador++;
			GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
		}
		
		if (tag == "bomba") {

			// The first bomb hides corazon1; the second ends the race below.
			explosiones++;
			
			explotando = true;
			// Each bomb reverses the spin direction used by the explosion spin in FixedUpdate.
			flipRot *= -1;
			GameObject.Find("corazon1").guiTexture.enabled = false;
			
			tiempoExplosion = 0;
			// The spin rate is in radians per physics step and is turned into degrees in
			// FixedUpdate.
			anguloRot = Random.Range(0.3f, 0.6f);
			GetComponent<AudioSource>().PlayOneShot(explosionSound);
			GameObject.Find("explosion").particleEmitter.emit = true;
			
			Destroy(disparador.gameObject);
			
			// A second bomb ends the race; finalizaNivel24 then reads explosiones to choose the
			// losing ending.
			if (explosiones > 1) {
				d.juego = 0;
				d.baseMensajes = 8;
				GameObject.Find("corazon2").guiTexture.enabled = false;
			}
		}
		
		if (tag == "aceite") {
			derrapaje = true;
			
			GetComponent<AudioSource>().PlayOneShot(fxAceite);
			
			//WHEEL RL
			var golpeofs = 400;
			// Sideways friction is a struct copy, so it must be changed and then assigned back for
			// the collider to use it. Stiffness 400 makes the rear slide until FixedUpdate
			// restores it.
			var wheelcollider = Rueda2.GetComponent<WheelCollider>().sidewaysFriction;
			var wheelcollider2 = Rueda3.GetComponent<WheelCollider>().sidewaysFriction;
			wheelcollider.stiffness = golpeofs;
			Rueda2.GetComponent<WheelCollider>().sidewaysFriction = wheelcollider;
			
			//WHEEL RR
			golpeofs = 400;
			wheelcollider2.stiffness = golpeofs;
			Rueda3.GetComponent<WheelCollider>().sidewaysFriction = wheelcollider2;
		}
		
		// Falling through the lower trigger reloads the scene, like the y -30 check in
		// FixedUpdate.
		if(name=="triggerInferior"){
			d.estoyJugando = true;
			sound.Skid(false, 0);
			Application.LoadLevel("escena12");
		}
	}
	
	/// <summary>
	/// Shows the exhaust flames for the turbo level and restarts the 2.2 s timer that FixedUpdate
	/// uses to call desactivaTurbos. A value of 1.1 lights the single flame, 1.2 the four double
	/// flames, and 1.3 to 1.5 all five. d.turbo is matched by exact float equality.
	/// </summary>
	public virtual void activaTurbos () {
		turboActivo = true;
		if (d.turbo == 1.1f) {
			GameObject.Find("llamaSencilla").renderer.enabled = true;
		} else if (d.turbo == 1.2f) {
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		} else if (d.turbo == 1.3f) {
			GameObject.Find("llamaSencilla").renderer.enabled = true;
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		} else if (d.turbo == 1.4f) {
			GameObject.Find("llamaSencilla").renderer.enabled = true;
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		} else if (d.turbo == 1.5f) {
			GameObject.Find("llamaSencilla").renderer.enabled = true;
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		tiempoTurbos = 0;
	}

	/// <summary>
	/// Hides the same flame set that activaTurbos showed for the current d.turbo, and clears
	/// turboActivo so FixedUpdate stops timing.
	/// </summary>
	public virtual void desactivaTurbos () {
		turboActivo = false;
		if (d.turbo == 1.1f) {
			GameObject.Find("llamaSencilla").renderer.enabled = false;
		} else if (d.turbo == 1.2f) {
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		} else if (d.turbo == 1.3f) {
			GameObject.Find("llamaSencilla").renderer.enabled = false;
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		} else if (d.turbo == 1.4f) {
			GameObject.Find("llamaSencilla").renderer.enabled = false;
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		} else if (d.turbo == 1.5f) {
			GameObject.Find("llamaSencilla").renderer.enabled = false;
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
	}
	
	/// <summary>
	/// Marks level n as done in d.nivelesHechos, a string of '0'/'1' digits, and may unlock another
	/// level in d.nivelesVisibles. Both strings must hold digits at least up to position 29.
	/// </summary>
	public virtual void actualizaCadena (int n) {
		var cadenaTemp = "";
		var demasCadenas = 0;
		var demasCadenas1 = 0;
		var demasCadenas2 = 0;
		
		// Character n is replaced with '1' by removing it and inserting the new character; a level
		// already marked stays '1'.
		cadenaTemp = d.nivelesHechos;
		cadenaTemp = cadenaTemp.Remove(n,1);
		cadenaTemp = cadenaTemp.Insert(n,"1");
		
		d.nivelesHechos = cadenaTemp;
		// Positions 1 to 29 are summed; position 0 is not counted.
		for (var i = 1; i < 30; i++) {
			demasCadenas1 += int.Parse(d.nivelesHechos.Substring(i, 1));
			demasCadenas2 += int.Parse(d.nivelesVisibles.Substring(i, 1));
		}
		
		demasCadenas = demasCadenas2-demasCadenas1;

		// If fewer than two visible levels remain unfinished, the first '0' in visible is set to
		// '1'. For example, 5 visible and 4 done gives 1, so one more level opens.
		if (demasCadenas < 2) {
			var contadorDesc = 0;
			for (; contadorDesc < 30; contadorDesc++) {
				if (d.nivelesVisibles.Substring(contadorDesc, 1) == "0") break;
			}
			cadenaTemp = d.nivelesVisibles;
			cadenaTemp = cadenaTemp.Remove(contadorDesc,1);
			cadenaTemp = cadenaTemp.Insert(contadorDesc,"1");
			d.nivelesVisibles = cadenaTemp;
		}
	}
	
	//CALCULOS FINAL NIVEL 14
	public virtual void finalizaNivel14 () {
		// Level 14 is a trial with no rivals and no hearts: at least 25 coins before the timer
		// runs out wins; exactly one ending runs.
		if (monedasContador > 24 && finTiempo == false) {
			d.nivel = 15;
			actualizaCadena(14);
			// The "camara" setting is written back on every ending path; only a win also stores
			// the level strings.
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.SetString("hechos", d.nivelesHechos);
			PlayerPrefs.SetString("visibles", d.nivelesVisibles);
			PlayerPrefs.Save();
			finalizaBien();
		}
		if (finTiempo == true) {
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			finalizaMalTiempo();
		}
		if (monedasContador < 25 && finTiempo == false) {
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			finalizaMal();
		}
	}
	
	//CALCULOS FINAL NIVEL 24
	public virtual void finalizaNivel24 () {
		// Level 24 is a race by sections against two rivals, with bombs (two hearts): a rival
		// first or a second bomb loses it; otherwise 40 coins before the timer runs out win.
		if (d.rivalLlego == true || explosiones > 1) {
			// A rival arriving first or a second bomb overrides coins and time, and gives the
			// plain losing ending.
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			finalizaMal();
		} else {
			if (monedasContador > 39 && finTiempo == false) {
				d.nivel = 25;
				actualizaCadena(24);
				PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
				PlayerPrefs.SetString("hechos", d.nivelesHechos);
				PlayerPrefs.SetString("visibles", d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			}
			if (finTiempo == true) {
				PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
				PlayerPrefs.Save();
				finalizaMalTiempo();
			}
			if (monedasContador < 40 && finTiempo == false) {
				PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
				PlayerPrefs.Save();
				finalizaMal();
			}
		}
	}
	
	
	/// <summary>
	/// Shows the win panel, adds the level's base coins to the running total, then starts the tally
	/// by setting d.baseMensajes to 10. OnGUI then calls resultadosFinales every 0.3 s to turn
	/// surplus coins and leftover seconds into more coins.
	/// </summary>
	public virtual void finalizaBien () {
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalB;
		var move = 0.5f;
		var p2 = GameObject.Find("baseMensajes").transform.position;
		p2.x = move;
		GameObject.Find("baseMensajes").transform.position = p2;
		
		move = 0.58f;
		p2 = GameObject.Find("baseMensajes").transform.position;
		p2.y = move;
		GameObject.Find("baseMensajes").transform.position = p2;
		
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		
		GameObject.Find("textResumen1").guiText.enabled = true;
		GameObject.Find("textResumen2").guiText.enabled = true;
		
		GameObject.Find("mensaje1").guiText.text = d.texto04;
		GameObject.Find("mensaje1").guiText.enabled = true;
		GameObject.Find("mensaje2").guiText.text = " ";
		GameObject.Find("mensaje2").guiText.enabled = false;
		GameObject.Find("mensaje3").guiText.text = d.texto05;
		GameObject.Find("mensaje3").guiText.enabled = true;
		
		// Only the target amount is added here; any coins above the target are added as the tally
		// counts them down.
		d.monedasAcumulado += monedasNivel;
		var diferencia = monedasContador - monedasNivel;
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen2").guiText.text = diferencia.ToString();

		ActualizaModeloRuedas();
		relativeVelocity = new Vector3(0,0,0);
		// Value 10 is above 9, which starts the OnGUI tally.
		d.baseMensajes = 10;
		AudioListener.volume = 1;
		
		var rndX = Mathf.FloorToInt(Random.Range(0, 2));
		if (rndX == 1) {
			GetComponent<AudioSource>().PlayOneShot(finalbien);
		} else {
			GetComponent<AudioSource>().PlayOneShot(finalbien);
		}
	}
	
	/// <summary>
	/// Shows the losing panel and adds every coin collected to the total at once, with no tally.
	/// d.baseMensajes stays at 9, so OnGUI's tally never runs, and salida leaves the scene after
	/// 2.5 s.
	/// </summary>
	public virtual void finalizaMal () {
		AudioListener.volume = 1;
		var rndX = Mathf.FloorToInt(Random.Range(0, 2));
		if (rndX == 1) {
			GetComponent<AudioSource>().PlayOneShot(finalmal);
		} else {
			GetComponent<AudioSource>().PlayOneShot(finalmal2);
		}
	
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
		var move = 0.5f;
		var p2 = GameObject.Find("baseMensajes").transform.position;
		p2.x = move;
		GameObject.Find("baseMensajes").transform.position = p2;
		
		move = 0.58f;
		p2 = GameObject.Find("baseMensajes").transform.position;
		p2.y = move;
		GameObject.Find("baseMensajes").transform.position = p2;
		
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		
		GameObject.Find("mensaje1").guiText.text = d.texto06;
		GameObject.Find("mensaje1").guiText.enabled = true;
		GameObject.Find("mensaje2").guiText.text = " ";
		GameObject.Find("mensaje2").guiText.enabled = false;
		GameObject.Find("mensaje3").guiText.text = d.texto07;
		GameObject.Find("mensaje3").guiText.enabled = true;
		
		
		// The total is saved right away, since this path never reaches the tally that saves it.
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
	/// Same as finalizaMal, except mensaje2 also shows d.texto08.
	/// </summary>
	public virtual void finalizaMalTiempo () {
		AudioListener.volume = 1;
		var rndz = Mathf.FloorToInt(Random.Range(0, 2));
		if (rndz == 1) {
			GetComponent<AudioSource>().PlayOneShot(finalmal);
		} else {
			GetComponent<AudioSource>().PlayOneShot(finalmal2);
		}
	
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
		var move = 0.5f;
		var p2 = GameObject.Find("baseMensajes").transform.position;
		p2.x = move;
		GameObject.Find("baseMensajes").transform.position = p2;
		
		move = 0.58f;
		p2 = GameObject.Find("baseMensajes").transform.position;
		p2.y = move;
		GameObject.Find("baseMensajes").transform.position = p2;
		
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
		relativeVelocity = new Vector3(0,0,0);
		StartCoroutine(salida());
		
	}
	
	/// <summary>
	/// One tally step per call, in two stages. Stage 10 moves surplus coins into the total at 2
	/// each. Stage 11 moves leftover seconds into the total at 1 each. Then it saves and sets stage
	/// 12. For example, 30 coins on a target of 25 with 20 seconds left gives 5 steps of +2 and
	/// then 20 steps of +1, which adds 30 to the 25 already added.
	/// </summary>
	public virtual void resultadosFinales () {
		var diferencia = 0;
		if (d.baseMensajes == 10) {
			diferencia = monedasContador - monedasNivel;
			if (diferencia > 0) {
				monedasContador--;
				// On level 12 each step takes two surplus coins but still adds 2, and the
				// difference shown is clamped at 0.
				if (d.nivel == 12) {
					monedasContador--;
				}
				diferencia = monedasContador - monedasNivel;
				if (diferencia < 0) {
					diferencia = 0;
				}
				d.monedasAcumulado += 2;
				GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text = diferencia.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}
			// The stage moves on once nothing is left over, including when the level was met
			// exactly.
			if (diferencia < 1) {
				d.baseMensajes = 11;
			}
		}
		
		if (d.baseMensajes == 11) {
			if (crono > 0) {
				crono -= 1;
				d.monedasAcumulado += 1;
				GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text = crono.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}
			// When the time is used up the total is saved, and stage 12 makes OnGUI start salida.
			if (crono < 1) {
				PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
				PlayerPrefs.Save();
				d.baseMensajes = 12;
			}
		}
	}
	
	/// <summary>
	/// Waits 2.5 seconds of scaled time, then loads the "publicidad" scene.
	/// </summary>
	public virtual IEnumerator salida () {
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel("publicidad");
		
	}
	
	//COCHE CAMBIOS
	public virtual void SetupCajaCambios () {
		// Only five force values although numeroDeCambios is 6; CalculateEnginePower holds the gear
		// from SoundController12.gear within them, so the top gears use the last entry (200), which
		// is also the value normPower is scaled against.
		engineForceValues = new float[] {100,140,200,200,200};
	}
	
	/// <summary>
	/// Applies level 14 or level 24: time limit, coin target, thrust multipliers, finish position,
	/// the active track sections, the intro texts and which rivals remain. For any other d.nivel
	/// nothing here is set, so the time, target and multipliers keep their default of zero.
	/// </summary>
	public virtual void defineNivel () {
		//1-NIVEL 10 - Completa
		if (d.nivel == 14) { 
			// Level 14: 100 seconds and 25 coins.
			cronoNivel = 100;
			monedasNivel = 25;
			aAlcanzar = "/25";
			
			GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
			
			//Define la velocidad inicial y turbos
			normalMulti = 1.6f*d.turbo;
			// With d.turbo 1.2, normalMulti is 1.92 and semiMulti is 0.96.
			semiMulti = normalMulti/2;
			multiplicador = normalMulti;
			
			//define META
			GameObject.Find("META").transform.position = new Vector3(-35.25f,0,-27.8f);
			GameObject.Find("META").transform.eulerAngles = new Vector3(0,114.35f,0);
			
			//activa zona de objetos
			nivel10Objeto.SetActive(true);
			nivel11AObjeto.SetActive(false);
			nivel11BObjeto.SetActive(false);
			nivel12Objeto.SetActive(false);
			
			//graficos del mensajes
			GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel10;
			GameObject.Find("mensaje1").guiText.text = d.texto16;
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto01;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03;
			GameObject.Find("mensaje3").guiText.enabled = false;
			
			// Level 14 has no rivals and hides both hearts, since the bombs' hearts do not apply
			// here.
			Destroy(GameObject.Find("Rival01"));
			Destroy(GameObject.Find("Rival02"));
			Destroy(GameObject.Find("Rival03"));
			
			GameObject.Find("corazon1").guiTexture.enabled = false;
			GameObject.Find("corazon2").guiTexture.enabled = false;
		}
		
		//2-NIVEL 11 - Primer fallo: vuelve a empezar
		if (d.nivel == 24) {
			// Level 24: 60 seconds, 40 coins, three track sections active, and two rivals kept.
			cronoNivel = 60;
			monedasNivel = 40;
			aAlcanzar = "/40";
			
			GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
			
			//Define la velocidad inicial y turbos
			normalMulti = 1.6f*d.turbo;
			semiMulti = normalMulti/2;
			multiplicador = normalMulti;
			
			//define META
			GameObject.Find("META").transform.position = new Vector3(-30.97f,0,28.52f);
			GameObject.Find("META").transform.eulerAngles = new Vector3(0,-90,0);
			
			//activa zona de objetos
			nivel10Objeto.SetActive(true);
			nivel11AObjeto.SetActive(true);
			nivel11BObjeto.SetActive(true);
			nivel12Objeto.SetActive(false);
			
			//graficos del mensajes
			GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel11;
			GameObject.Find("mensaje1").guiText.text = d.texto18;
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto21;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03;
			GameObject.Find("mensaje3").guiText.enabled = false;
			
			Destroy(GameObject.Find("Rival03"));
		}
	}
	
	/// <summary>
	/// Growth rate for the engine power. Below normPower 1 it falls from 10 toward 1 (0.5 gives
	/// 5.5); from 1 up it falls from 1 (1.5 gives 0.55, 2 gives 0.1). Both branches give 1 at
	/// normPower 1, so the curve has no jump there.
	/// </summary>
	public virtual float EvaluateNormPower (float normPower) {
		return normPower >= 1 ? 1.9f - normPower*0.9f : 10 - (normPower*9);
	}
	
	/// <summary>
	/// Finds the scene's Skidmarks object and the particle emitter under it for tyre smoke, and
	/// zeroes the four per-wheel skid timers. Without a Skidmarks object only a message is printed,
	/// and skidmarks and skidSmoke stay unset.
	/// </summary>
	public virtual void SetUpSkidmarks () {
		if (FindObjectOfType(typeof(Skidmarks))) {
			skidmarks = (Skidmarks)FindObjectOfType(typeof(Skidmarks));
			skidSmoke = (ParticleEmitter)skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
		} else {
			print("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}
		
		// One timer per wheel, with indices matching Rueda0 to Rueda3; only slots 2 and 3 are
		// used.
		skidmarkTime = new float[4];
	    for (int f = 0; f < skidmarkTime.Length; f++) {
	        skidmarkTime[f] = 0;
	    }
	}
	
	/// <summary>
	/// Pushes the car along its forward axis. When the throttle sign matches the direction of
	/// travel it drives with currentEnginePower; otherwise it brakes with the first gear force
	/// (100). Mathf.Sign(0) is 1, so a released throttle while rolling forward goes through the
	/// drive branch, where CalculateEnginePower has already made the power negative.
	/// </summary>
	public virtual void AplicaEmpuje () {
		FuerzaAceleracion = 0;
		FuerzaFrenada = 0;
		
		// Driving happens when both signs match, for example moving forward with throttle 1;
		// reversing with throttle 1 brakes instead.
		if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador)) {
			FuerzaAceleracion = Mathf.Sign(d.posAcelerador)*currentEnginePower*GetComponent<Rigidbody>().mass*multiplicador;
		} else {		
			// The brake force is always engineForceValues[0] scaled by mass and multiplicador,
			// with the throttle's sign.
			FuerzaFrenada = Mathf.Sign(d.posAcelerador)*engineForceValues[0]*GetComponent<Rigidbody>().mass*multiplicador;
		}
		
		// Uses the default force mode, scaled by deltaTime and mass, so the push depends on the
		// step length.
		GetComponent<Rigidbody>().AddForce(transform.forward * Time.deltaTime*(FuerzaAceleracion+FuerzaFrenada));
	}
	
	/// <summary>
	/// Sets puedoGirar if either front collider touches ground, and puedoConducir if either rear
	/// one does; both are cleared first, so a fully airborne car gets neither.
	/// </summary>
	public virtual void DeterminaConduccionGiro () {
		puedoConducir = false;
		puedoGirar = false;
		WheelCollider collider; 
		
		collider = (Rueda0.collider as WheelCollider);
		if (collider.isGrounded) puedoGirar = true;
		
		collider = (Rueda1.collider as WheelCollider);
		if (collider.isGrounded) puedoGirar = true;
		
		collider = (Rueda2.collider as WheelCollider);
		if (collider.isGrounded) puedoConducir = true;
		
		collider = (Rueda3.collider as WheelCollider);
		if (collider.isGrounded) puedoConducir = true;
	}
	
	public virtual void CalculateEnginePower () {
		// Calculate the engine power (parabolic function) - Recreating dragon curve chart
		//Se le suma o resta una potencia constante dependiendo si está acelerando o frenando al mínimo.
		if (d.posAcelerador == 0) {
			currentEnginePower -= Time.deltaTime*100;
		} else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador)) {
			//Incrementa si el coche está acelerando hacia delante
			normPower = currentEnginePower/engineForceValues[engineForceValues.Length-1]*2;
			// normPower is power/200*2, that is power/100; at 150 the rate is 0.55, so power rises
			// by 55 per second.
			currentEnginePower += Time.deltaTime*100*EvaluateNormPower(normPower);
		} else {
			//Reduce si el coche está acelerando hacia atrás
			currentEnginePower -= Time.deltaTime*100;
		}
		
		// Restricciones:
		marchaActual = Mathf.Min(SoundController12.gear, engineForceValues.Length - 1);
		// Gear 0 holds the power between 0 and 100, gear 1 between 100 and 140, gear 2 between 140
		// and 200, and gears 3 and 4 at exactly 200.
		if (marchaActual==0) currentEnginePower = Mathf.Clamp(currentEnginePower,0,engineForceValues[0]);
		else currentEnginePower = Mathf.Clamp(currentEnginePower,engineForceValues[marchaActual-1],engineForceValues[marchaActual]);
		
		//Fuerza atracción centro
		if (d.posAcelerador == 0 && relativeVelocity.z > 0){
			// Coasting forward ignores the clamp and sets the power to -20 times speed, for
			// example -200 at 10 m/s, so AplicaEmpuje slows the car down.
			currentEnginePower = -20*relativeVelocity.z;
		}
	}
	
	/// <summary>
	/// Applies drag in the car's frame: each axis gets minus v times |v|, scaled by dragMultiplier.
	/// Sideways drag is then boosted by velocidadMaxima/speed, and below 5 m/s of slip it becomes
	/// linear.
	/// </summary>
	public virtual void UpdateDrag () {
		Vector3 dragVector = new Vector3(-relativeVelocity.x*Mathf.Abs(relativeVelocity.x),
										-relativeVelocity.y*Mathf.Abs(relativeVelocity.y),
										-relativeVelocity.z*Mathf.Abs(relativeVelocity.z));
		
		Vector3 scaledDrag = Vector3.Scale(dragMultiplier, dragVector);
		// At 20 m/s total speed with velocidadMaxima 100 the lateral drag is multiplied by 5; at
		// rest this gives a non-finite value, which the next check always replaces because the
		// slip is then under 5.
		scaledDrag.x = scaledDrag.x*(velocidadMaxima/relativeVelocity.magnitude);
		// Below 5 m/s of slip the drag is linear: 2 m/s with factor 1.5 gives -3.
		if (Mathf.Abs(relativeVelocity.x) < 5)
			scaledDrag.x = (-relativeVelocity.x*dragMultiplier.x);
		
		GetComponent<Rigidbody>().AddForce(transform.TransformDirection(scaledDrag)* GetComponent<Rigidbody>().mass * Time.deltaTime);
	}
	
	/// <summary>
	/// Only stores the current forward speed for the next step's crash check; gear selection itself
	/// comes from SoundController12.gear.
	/// </summary>
	public virtual void CambioDeMarchas () {
		rmiVelocidadRelativa = miVelocidadRelativa;
	}
	
	/// <summary>
	/// Counts how long the car has rolled past 70 degrees either way (local z angle between 70 and
	/// 290). After 1.5 s it sets the car upright facing forward, lifts it 1 unit, stops all motion
	/// and zeroes the engine power.
	/// </summary>
	public virtual void VerificaVolcado () {
		//Verificar si el coche está al borde del volcaje
		if (transform.localEulerAngles.z > 70 && transform.localEulerAngles.z < 290) {
			resetTimer += Time.deltaTime;
		} else {
			resetTimer = 0;
		}
		
		if (resetTimer > 1.5f) {
			transform.rotation = Quaternion.LookRotation(transform.forward);
			transform.position = transform.position + Vector3.up;
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			resetTimer = 0;
			currentEnginePower = 0;
		}
	}
	
	/// <summary>
	/// Poses the visible wheel models from the physics wheels. It steers the fronts, rolls all four
	/// unless the rears are locked, sets each model's height from a downward raycast, picks the
	/// grass multiplier, and runs the rear skid logic.
	/// </summary>
	public virtual void ActualizaModeloRuedas() {
		bloqueo = false;
		//********UPDATE WHEELS ROTATION*******
		//Rueda0 and Rueda1 are the front wheels, here we can rotate them
		
		//Primero calcula el ángulo de giro
		//Giro basado en la velocidad del coche
		anguloDireccion = Rueda0.transform.localEulerAngles;
		// Steering narrows with speed: at throttle-free speed 50 of a maximum of 100 and full
		// lock, 1 times (20 - 10) gives 10, and the next line makes it 40 degrees.
		anguloDireccion.y = d.posVolante * (anguloGiroBajaVel - ((miVelocidadRelativa / velocidadMaxima) * anguloGiroBajaVel));
		
		anguloDireccion.y = anguloDireccion.y*4;
		
		//Rotación Ruedas Ppales.
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		
		//Atlernar el ángulo de rotación del cubo de Rueda0 y Rueda1, dependiendo si gira a derecha o izquierda
		GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0,-anguloDireccion.y*1.5f);
		
		//Copia las rotaciones de las ruedas delanteras al modelo en blender del coche
		//Ruedas delanteras del modelo 3D
		Vector3 anguloRuedaFL = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		// The visible front wheels turn 1.5 times the collider angle, so 40 becomes 60 degrees.
		anguloRuedaFL.y = anguloDireccion.y *1.5f;
		GameObject.Find("WheelFL.2").transform.localEulerAngles = anguloRuedaFL;
		GameObject.Find("WheelFR.2").transform.localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;

		// Roll per step is forward speed times 1.9 times deltaTime, in radians, turned into
		// degrees.
		var vectorRotacion = Vector3.zero;
		//Reducción de velocidad del giro de las ruedas
        vectorRotacion = Vector3.right * ((relativeVelocity.z*1.9f) * Time.deltaTime*57.29578f);
		//ruedas delanteras
		GameObject.Find("WheelFL.2").transform.Rotate(vectorRotacion);
		GameObject.Find("WheelFR.2").transform.Rotate(vectorRotacion); //para dar la vuelta a la rueda
		
		
		//ruedas traseras
		if(relativeVelocity.z>3 && d.posAcelerador==-1){
			// Braking above 3 m/s locks the rear models; bloqueo then forces a skid mark in
			// huellas2 and huellas3.
			bloqueo=true;
		}else{
			GameObject.Find("WheelRL.2").transform.Rotate(vectorRotacion);
			GameObject.Find("WheelRR.2").transform.Rotate(vectorRotacion);
		}
		
		//********UPDATE WHEEL HEIGHT*******
		//First decalre some variables that we'll use below        
		
		//Rueda0
		float mimovY;
		// The ray reaches radius plus 0.05 (0.45). The model's offset is hit distance minus
		// radius, clamped to ±0.05; a miss gives 0.05. A hit at 0.42 places the model 0.02 below
		// its collider.
		var minimoCercania = 0.05f;
		var distancia = 0.0f;
		RaycastHit hit;
		var cuentaCesped = 0;
		
		wheel = Rueda0.GetComponent<WheelCollider>();
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hit, ruedaRadio + minimoCercania)) {
			distancia = hit.distance - ruedaRadio;
			if (distancia > minimoCercania) distancia = minimoCercania;
			if (distancia < -minimoCercania) distancia = -minimoCercania;
			if (hit.transform.gameObject.name == "cesped") cuentaCesped++;
		} else {
			distancia = minimoCercania;
		}
		
		mimovY = distancia;
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + (-wheel.transform.up * mimovY);
		
		//Rueda1
		wheel = Rueda1.GetComponent<WheelCollider>();
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hit, ruedaRadio + minimoCercania)) {
			distancia = hit.distance - ruedaRadio;
			if (distancia > minimoCercania) distancia = minimoCercania;
			if (distancia < -minimoCercania) distancia = -minimoCercania;
			if (hit.transform.gameObject.name == "cesped") cuentaCesped++;
		} else {
			distancia = minimoCercania;
		}
		
		mimovY = distancia;
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + (-wheel.transform.up * mimovY);
		
		// Only when both front rays hit "cesped" is thrust halved; one wheel on grass keeps full
		// thrust.
		if (cuentaCesped == 2) {
			multiplicador = semiMulti;
		} else {
			multiplicador = normalMulti;
		}
		
		//Rueda2
		wheel = Rueda2.GetComponent<WheelCollider>();
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hit, ruedaRadio + minimoCercania)) {
			distancia = hit.distance - ruedaRadio;
			if (distancia > minimoCercania) distancia = minimoCercania;
			if (distancia < -minimoCercania) distancia = -minimoCercania;
			
			// The velocity at the contact point is turned into the wheel model's frame, so
			// groundSpeed.x is the sideways slip that huellas2 reads.
			wheelVelo = GetComponent<Rigidbody>().GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			//Skidmarks, si hay velocidad retroceso
			huellas2(hit);
		} else {
			//Skidmarks no está tocando
			if (lastSkidmark2 != -1) {
				// When the wheel leaves the ground its mark is closed and the skid sound stops.
				lastSkidmark2 = -1;
				sound.Skid(false, 0);
			}
			distancia = minimoCercania;
		}
		
		mimovY = distancia;
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + (-wheel.transform.up * mimovY);
		
		//Rueda3
		wheel = Rueda3.GetComponent<WheelCollider>();
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hit, ruedaRadio + minimoCercania)) {
			distancia = hit.distance - ruedaRadio;
			if (distancia > minimoCercania) distancia = minimoCercania;
			if (distancia < -minimoCercania) distancia = -minimoCercania;
			
			wheelVelo = GetComponent<Rigidbody>().GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			huellas3(hit);
	
		} else {
			//Skidmarks no está tocando
			if (lastSkidmark3 != -1) {
				lastSkidmark3 = -1;
				sound.Skid(false, 0);
			}
			distancia = minimoCercania;
		}
		
		mimovY = distancia;
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + (-wheel.transform.up * mimovY);
	}
	
	//Skidmarks Control
	public virtual void huellas2(RaycastHit hit) {
		//skidmarks!		
		if (skidmarkTime[2] < 0.03f && lastSkidmark2 != -1)
		{
			// While a mark is open, a new segment is added at most once every 0.03 s; a closed
			// mark is handled at once.
			skidmarkTime[2] = skidmarkTime[2] + Time.deltaTime;
		} else {
			skidmarkTime[2] = 0;
			
			// Sideways slip picks the skid. Throttle below 2 m/s (wheelspin) or locked brakes
			// force 0.4, which is above the 0.15 threshold.
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);	
			if (d.posAcelerador == 1 && relativeVelocity.z < 2)
			{
				// Wheelspin also turns the visible wheel 50 degrees extra this step.
				velocidadDerrapeLateral = 0.4f;
				GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50);
			}
			if (bloqueo) {
				velocidadDerrapeLateral = 0.4f;
			}
			// The smoke size factor is slip times 0.1, clamped to 0.5..1, so any slip under 5 uses
			// half size.
			if (velocidadDerrapeLateral > 0.15f)
			{
				//we want the smoke coming out of the wheels towards the approximate direction of the car's velocity
				var smokeRelativeToWorld = transform.TransformDirection (skidSmoke.localVelocity) + skidSmoke.worldVelocity; 
				//create the smoke from the point of contact with the ground, offset slightly to stop clipping, and with some randomness to make it feel more natural
				//increase smoke effect with speed
  				if (lastSkidmark2 != -1) {
					//interpolate a bunch of particles to get a nice continuous trail even at low fps / high speeds
					float minEmission = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					// Particles are spread between the last and current contact point at a random
					// rate. At 10 per second from 1.00 s to 1.25 s, start 10 and end 12.5 round up
					// to 10 and 13, so the loop emits 4 particles.
					float start = lastEmitTime2 * minEmission;
					float end = Time.time * minEmission;
					// The loop runs emitCount + 1 times; InverseLerp clamps alpha to 1, so steps
					// past end land on the current point.
					int emitCount = Mathf.CeilToInt(end) - Mathf.CeilToInt(start);
					int step = Mathf.CeilToInt(start);
					for (int i = 0; i <= emitCount; i++) {
						float alpha = Mathf.InverseLerp(start, end, step + i);
						Vector3 lerpedPosition = Vector3.Lerp(lastEmitPosition2, contactoSuelo, alpha) + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f));
						skidSmoke.Emit(lerpedPosition, smokeRelativeToWorld + wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				} else {
					skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), smokeRelativeToWorld + wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), 
						Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
				}
				// The position and time saved here become the start of the next interpolation.
				lastEmitPosition2 = contactoSuelo;
				lastEmitTime2 = Time.time;
				
				//we've already got a mark we can extend, and he haven't been too long away from it
				lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0,0.1f,0), new Vector3(0, 1, 0), velocidadDerrapeLateral, lastSkidmark2);
				
				// Volume is slip times 0.3, clamped to 0..1, so slip 2 gives 0.6. Both rear wheels
				// share one sound, and huellas3 runs after huellas2, so its call is the one that
				// lasts for the step.
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			} else {
				// Slip at or below 0.15 closes the mark, so the next skid starts a new strip.
				lastSkidmark2 = -1;
				sound.Skid(false, 0);
			}
		}
	}
	/// <summary>
	/// The same skid, smoke and sound logic as huellas2 for the right rear wheel (slot 3,
	/// WheelRR.2), with the mark raised 0.01 above the contact point instead of 0.1.
	/// </summary>
	public virtual void huellas3(RaycastHit hit) {
		//skidmarks!		
		if (skidmarkTime[3] < 0.03f && lastSkidmark3 != -1)
		{
			skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime;
		} else {
			skidmarkTime[3] = 0;
			
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if (d.posAcelerador == 1 && relativeVelocity.z < 2)
			{
				velocidadDerrapeLateral = 0.4f;
				GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50);
			}
			if (bloqueo) {
				velocidadDerrapeLateral = 0.4f;
			}
			if (velocidadDerrapeLateral > 0.15f)
			{
				//we want the smoke coming out of the wheels towards the approximate direction of the car's velocity
				var smokeRelativeToWorld = transform.TransformDirection (skidSmoke.localVelocity) + skidSmoke.worldVelocity; 
				//create the smoke from the point of contact with the ground, offset slightly to stop clipping, and with some randomness to make it feel more natural
				//increase smoke effect with speed
  				if (lastSkidmark3 != -1) {
					//interpolate a bunch of particles to get a nice continuous trail even at low fps / high speeds
					float minEmission = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					float start = lastEmitTime3 * minEmission;
					float end = Time.time * minEmission;
					int emitCount = Mathf.CeilToInt(end) - Mathf.CeilToInt(start);
					int step = Mathf.CeilToInt(start);
					for (int i = 0; i <= emitCount; i++) {
						float alpha = Mathf.InverseLerp(start, end, step + i);
						Vector3 lerpedPosition = Vector3.Lerp(lastEmitPosition3, contactoSuelo, alpha) + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f));
						skidSmoke.Emit(lerpedPosition, smokeRelativeToWorld + wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				} else {
					skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), smokeRelativeToWorld + wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), 
						Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
				}
				lastEmitPosition3 = contactoSuelo;
				lastEmitTime3 = Time.time;
				
				//we've already got a mark we can extend, and he haven't been too long away from it
				lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0,0.01f,0), new Vector3(0, 1, 0), velocidadDerrapeLateral, lastSkidmark3);
				
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			} else {
				lastSkidmark3 = -1;
				sound.Skid(false, 0);
			}
		}
	}

	
	//Skidmarks - Sound FX
	public virtual void Main() {
		// Fills sound from the SoundController12 on this object; each Skid call in this class uses
		// it.
		sound = GetComponent<SoundController12>();
	}
}
