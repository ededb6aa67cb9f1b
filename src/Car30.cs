/*
 * Drives the player's car through one timed level in Unity: physics forces and steering, posed
 * wheel models, skid marks and smoke, trigger pickups, a slow-motion effect on hard impacts, HUD
 * layout and the end-of-level coin tally. Start sizes the GUI against a 1280x720 reference and
 * resets the shared state. FixedUpdate then branches every physics step on d.juego: 2 only poses
 * the wheels, 1 is normal driving, and 0 brakes the car after the run has ended. OnGUI,
 * FixedUpdate, the trigger handler and the ending methods each move d.baseMensajes forward: intro
 * panel slide-in (0 to 1), slide-out (2 to 3, play starts), fade-out (8), ending chosen (9), coin
 * tally (10 and 11) and exit (12). Main must assign sound before any Skid call.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public partial class Car30 : MonoBehaviour{
	/// <summary>
	/// True while an oil patch has softened the rear wheels' sideways grip; FixedUpdate counts
	/// tiempoDerrapaje up to 3 seconds and then restores the grip.
	/// </summary>
	private bool derrapaje= false;
	private float tiempoDerrapaje= 0.0f;
	float avance;
	float rotacion;
	bool finTiempo;
	private bool acelera= false;
	/// <summary>
	/// Wheel radius used by the ground raycasts in ActualizaModeloRuedas; each ray reaches this
	/// radius plus a 0.05 margin.
	/// </summary>
	private float ruedaRadio= 0.4f;
	private bool humo;
	/// <summary>
	/// While true, FixedUpdate takes one from crono for each second of Time.time that passes.
	/// </summary>
	private bool cronoFunciona= false;
	/// <summary>
	/// Level time budget set by defineNivel and copied into crono at Start; any whole seconds left
	/// at a win become coins in resultadosFinales.
	/// </summary>
	float cronoNivel;
	float crono;
	int reintento;
	float velAnterior;
	GameObject Rueda0;
	GameObject Rueda1;
	GameObject Rueda2;
	GameObject Rueda3;
	/// <summary>
	/// Per-axis scale for the velocity-squared resistance in UpdateDrag (x lateral, y vertical, z
	/// forward, in car space).
	/// </summary>
	public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1.0f);
	float initialDragMultiplierX = 10.0f;
	WheelCollider wheel;
	public Transform centroDeMasa ;
	//velocidadMaxim en kilomtres/hora
	public float velocidadMaxima = 80.0f;
	/// <summary>
	/// Sizes the two gear arrays allocated in Start; SetupCajaCambios then replaces
	/// engineForceValues with its own array.
	/// </summary>
	int numeroDeCambios= 6;
	/// <summary>
	/// Steering angle at standstill; ActualizaModeloRuedas shrinks it linearly with forward speed,
	/// reaching zero at velocidadMaxima.
	/// </summary>
	public int anguloGiroBajaVel= 20;
	int fSize;
	private float resetTimer;
	/// <summary>
	/// Seconds the car must stay rolled past 70 degrees before VerificaVolcado rights it; Start
	/// sets it to 1.5 on every scene load, because a static survives LoadLevel.
	/// </summary>
	[System.NonSerialized]
	public static float tiempoVolcado;
	/// <summary>
	/// Force bounds per gear: CalculateEnginePower clamps currentEnginePower between neighbouring
	/// entries, and AplicaEmpuje uses entry 0 as the braking force.
	/// </summary>
	private float[] engineForceValues;
	private float[] velocidadesCambio;
	public float currentEnginePower;
	private int marchaActual;
	/// <summary>
	/// Suffix appended to the coin counter text, for example "/25" for level 8.
	/// </summary>
	string aAlcanzar;
	private Skidmarks skidmarks;           // script sobre el dibujo de la pista dibujadas por las ruedas
	private ParticleEmitter skidSmoke;     // humo de las ruedas derrapando al frenar
	/// <summary>
	/// Per-wheel time accumulators that limit how often skid marks are added; only slots 2 and 3
	/// (rear wheels) are used.
	/// </summary>
	private float[]skidmarkTime;
	/// <summary>
	/// Index returned by the previous AddSkidMark call for each wheel, passed back so the next
	/// segment joins it; -1 starts a new unjoined mark.
	/// </summary>
	private int lastSkidmark0= -1;
	private int lastSkidmark1= -1;
	private int lastSkidmark2= -1;
	private int lastSkidmark3= -1;
	private float velocidadDerrapeLateral;
	/// <summary>
	/// Last smoke emission point and time per wheel, so the next burst can be spread along the path
	/// between the two contact points.
	/// </summary>
	private Vector3 lastEmitPosition0= Vector3.zero;
	private float lastEmitTime0;
	private Vector3 lastEmitPosition1= Vector3.zero;
	private float lastEmitTime1;
	private Vector3 lastEmitPosition2= Vector3.zero;
	private float lastEmitTime2;
	private Vector3 lastEmitPosition3= Vector3.zero;
	private float lastEmitTime3= 0.0f;
	 SoundController30 sound;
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
	/// Spin per physics step during an explosion, in radians; FixedUpdate converts it to degrees
	/// and flipRot alternates its direction on each bomb.
	/// </summary>
	float anguloRot;
	bool puedoGirar;
	bool puedoConducir;
	private int flipRot= 1;
	/// <summary>
	/// Forward speed from the previous driving step, compared with the current speed to detect a
	/// sudden stop.
	/// </summary>
	float rmiVelocidadRelativa;
	float FuerzaAceleracion;
	float FuerzaFrenada;
	float accelerationTimer;
	float normPower;
	float anguloGiroAct;
	float miRadioDeGiro;
	Vector3 anguloDireccion;
	private bool bloqueo= false;
	private bool tocaSuelo= false;
	float miGiro;
	/// <summary>
	/// Screen scale factors against 1280x720; after the aspect equalisation in Start both hold the
	/// smaller value.
	/// </summary>
	float coefH, coefV;
	Vector3 wheelVelo;
	Vector3 groundSpeed;
	public Vector3 contactoSuelo;
	float rinclinacion;
	Transform posOriginal;
	float inc;
	/// <summary>
	/// multiplicador is the force factor actually applied; it is normalMulti, or semiMulti (half)
	/// when both front wheels stand on grass.
	/// </summary>
	float multiplicador;
	float semiMulti;
	float normalMulti;
	/// <summary>
	/// Intro sequence stage: 0 fading the black overlay, 1 raising the volume, 2 finished.
	/// </summary>
	int pantalla;
	float transpa;
	public Vector3 relativeVelocity= Vector3.zero;
	public Texture puntero;
	/// <summary>
	/// Static forward speed in car space; OnGUI turns it into the speedometer needle angle.
	/// </summary>
	[System.NonSerialized]
	public static float miVelocidadRelativa;
	int monedasContador;
	int monedasNivel;
	float monedasTiempo;
	float posMensajes;
	public Transform estrellitas;
	public Transform humito;
	/// <summary>
	/// Time since the last coin while the timer runs; coins taken within 0.8 s of each other raise
	/// the audio pitch step by step.
	/// </summary>
	float timeStars;
	/// <summary>
	/// Bomb hits this run; any value above zero makes level 8 a loss.
	/// </summary>
	int explosiones;
	float cronoAnterior;
	float tiempoExplosion;
	bool explotando;
	/// <summary>
	/// Time since the last ramp lit the turbo flames; FixedUpdate turns them off after 2.2 s.
	/// </summary>
	float tiempoTurbos;
	bool turboActivo;
	public Texture texturaNivel6;
	public Texture texturaNivel30;
	public Texture texturaFinalB;
	public Texture texturaFinalM;
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public GameObject carroceria1;
	public GameObject carroceria2;
	public GameObject carroceria3;
	float camaraLenta;
	/// <summary>
	/// Static flag set while slow motion is running; it pauses crash detection and the end-of-run
	/// fade.
	/// </summary>
	[System.NonSerialized]
	public static bool controlCLenta= false;
	/// <summary>
	/// Seconds since the last ramp impulse; slow motion is only allowed once more than 0.5 s have
	/// passed, so a ramp landing does not trigger it.
	/// </summary>
	float empujando= 0.0f;
	public virtual  void  Awake (){
		// The scene starts silent; FixedUpdate raises the volume in steps of 0.05 once the black
		// overlay has faded.
		AudioListener.volume = 0;
	}
	public virtual  void  Start (){
		// Resets the shared d fields that this script reads. juego 3 matches none of FixedUpdate's
		// state branches, so until the intro slides in only the wheel posing runs.
		d.posVolante = 0;
		d.posAcelerador = 0;
		d.juego = 3;
		d.rivalLlego = false;
		// These statics keep their values across scene reloads, so they are reset here; otherwise
		// a reload during slow motion would start with controlCLenta still true.
		tiempoVolcado = 1.5f;
		tiempoTurbos = 0;
		turboActivo = false;
		controlCLenta = false;
		empujando = 0;
		GameObject.Find ("boing1").renderer.enabled = false;
		GameObject.Find ("boing2").renderer.enabled = false;
		audio.PlayOneShot (sonidoMoneda);
		GameObject.Find ("llamaSencilla").renderer.enabled = false;
		GameObject.Find ("llamaDoble1").renderer.enabled = false;
		GameObject.Find ("llamaDoble2").renderer.enabled = false;
		GameObject.Find ("llamaDoble3").renderer.enabled = false;
		GameObject.Find ("llamaDoble4").renderer.enabled = false;
		// d.turbo picks which turbo models stay visible: 1.0 hides both, 1.1 hides turbo2, 1.2
		// hides turbo1, and any other value keeps both.
		float siEsto= d.turbo;
		if (siEsto == 1.0f) {
			GameObject.Find ("turbo1").SetActive (false);
			GameObject.Find ("turbo2").SetActive (false);
		}
		 
		else if (siEsto == 1.1f) {
			GameObject.Find ("turbo2").SetActive (false);
		}
		 
		else if (siEsto == 1.2f) {
			GameObject.Find ("turbo1").SetActive (false);
		}
		engineForceValues = new float[numeroDeCambios];
		velocidadesCambio = new float[numeroDeCambios];
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		relativeVelocity = Vector3.zero;
		explosiones = 0;
		derrapaje = false;
		tiempoDerrapaje = 0;
		float w1= Screen.width * 1.0f;
		float h1= Screen.height * 1.0f;
		// Example: a 1920x1080 screen gives coefH = 1 + 640/1280 = 1.5 and coefV = 1 + 360/720 =
		// 1.5; at 1920x720 coefV stays 1.0.
		coefH = 1 + (w1 - 1280)/1280;
		coefV = 1 + (h1 - 720)/720;
		// fondo negro
		float weeHe= 1280 * coefH;
		// The black overlay and the slow-motion mask are sized with unequal coefficients so they
		// cover the whole screen before the two factors are equalised.
		Rect rectfondoNeg= GameObject.Find ("fondoNegro").guiTexture.pixelInset;
		rectfondoNeg.width = weeHe;
		GameObject.Find ("fondoNegro").guiTexture.pixelInset= rectfondoNeg;
		float heeVe= 720 * coefV;
		Rect rectfondoNeg2= GameObject.Find ("fondoNegro").guiTexture.pixelInset;
		rectfondoNeg2.height = heeVe;
		GameObject.Find ("fondoNegro").guiTexture.pixelInset= rectfondoNeg2;
		// mascara de fin de CL
		float weeHehe= 1280 * coefH;
		Rect rectmascaraCL= GameObject.Find ("mascaraMenuCL").guiTexture.pixelInset;
		rectmascaraCL.width = weeHehe;
		GameObject.Find ("mascaraMenuCL").guiTexture.pixelInset= rectmascaraCL;
		float heeVehe= 720 * coefV;
		Rect rectmascaraCL2= GameObject.Find ("mascaraMenuCL").guiTexture.pixelInset;
		rectmascaraCL2.height = heeVehe;
		GameObject.Find ("mascaraMenuCL").guiTexture.pixelInset= rectmascaraCL2;
		GameObject.Find ("mascaraMenuCL").guiTexture.enabled= false;
		// Both factors are rounded to two decimals and then set to the smaller one, so every
		// widget below keeps its aspect. Example: 1.5 and 1.0 both become 1.0.
		coefH= Mathf.Round(coefH * 100)/100;
		coefV= Mathf.Round(coefV * 100)/100;
		if (coefH == coefV) {
		 
		 }
		else {
			if (coefH >= coefV) {
				coefH= coefV;
			}
			else {
				coefV= coefH;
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
		// La posicion del centro de masa del coche se modifica en en centro de masa de la escena
		rigidbody.centerOfMass = centroDeMasa.localPosition;
		// Cada coche puede tener de 4 a 6 cambios, dependiendo de su potencia
		SetupCajaCambios();
		// Creo los objetos que usare para representar las marcas de neumaticos
		SetUpSkidmarks();
		// SetUpDrag sobreescribe los valores de drag introducidos por el usuario en el inspector, ya que se necesita inicializarlo en cada cambio de marcha
		initialDragMultiplierX = dragMultiplier.x;
		GameObject.Find ("luzFrenos1a").renderer.enabled = true;
		// inicio efecto aparicion escena
		GameObject.Find ("fondoNegro").guiTexture.enabled = true;
		// The overlay starts at alpha 0; on the first fade step FixedUpdate sets it to 0.48 from
		// transpa and lowers it by 0.02 per step until it is gone.
		float transInicial= 0;
		Color colorInicial= GameObject.Find("fondoNegro").guiTexture.color;
		colorInicial.a = transInicial;
		GameObject.Find("fondoNegro").guiTexture.color= colorInicial;
		float weHH= 700 * coefH;
		Rect rectBasemensaje= GameObject.Find ("baseMensajes").guiTexture.pixelInset;
		rectBasemensaje.width = weHH;
		GameObject.Find ("baseMensajes").guiTexture.pixelInset= rectBasemensaje;
		float heVV= 380 * coefV;
		Rect rectBasemensaje2= GameObject.Find ("baseMensajes").guiTexture.pixelInset;
		rectBasemensaje2.height = heVV;
		GameObject.Find ("baseMensajes").guiTexture.pixelInset= rectBasemensaje2;
		// posicion off screen
		float wewH= -350 * coefH;
		// An inset of minus half the width and height (350 of 700, 190 of 380) centres the panel
		// on its transform, so moving transform.x slides the whole panel; posMensajes 1.5 places
		// it past the right edge.
		Rect rectBasemensaje3= GameObject.Find ("baseMensajes").guiTexture.pixelInset;
		rectBasemensaje3.x = wewH;
		GameObject.Find ("baseMensajes").guiTexture.pixelInset= rectBasemensaje3;
		float hevV= -190 * coefV;
		Rect rectBasemensaje4= GameObject.Find ("baseMensajes").guiTexture.pixelInset;
		rectBasemensaje4.y = hevV;
		GameObject.Find ("baseMensajes").guiTexture.pixelInset= rectBasemensaje4;
		float heVVV= posMensajes;
		Vector3 transiBasemensaje= GameObject.Find("baseMensajes").transform.position;
		transiBasemensaje.x = heVVV;
		GameObject.Find("baseMensajes").transform.position= transiBasemensaje;
		GameObject.Find ("baseMensajes").guiTexture.enabled= true;
		// end
		// GUI acelerador y freno
		 GameObject.Find ("GUIacelerador").guiTexture.color= new Color(0.5f, 0.5f, 0.5f, 0.2f);
		// The pedal, reset, camera and menu widgets start hidden; OnGUI enables them when the
		// intro panel has left, at state 3.
		float weHHeHee= 170 * coefH;
		Rect rectAcel= GameObject.Find ("GUIacelerador").guiTexture.pixelInset;
		rectAcel.width = weHHeHee;
		GameObject.Find ("GUIacelerador").guiTexture.pixelInset= rectAcel;
		float heVVeVee= 260 * coefV;
		Rect rectAcel2= GameObject.Find ("GUIacelerador").guiTexture.pixelInset;
		rectAcel2.height = heVVeVee;
		GameObject.Find ("GUIacelerador").guiTexture.pixelInset= rectAcel2;
		float wewHewHe= -170 * coefH;
		Rect rectAcel3= GameObject.Find ("GUIacelerador").guiTexture.pixelInset;
		rectAcel3.x = wewHewHe;
		GameObject.Find ("GUIacelerador").guiTexture.pixelInset= rectAcel3;
		GameObject.Find ("GUIacelerador").guiTexture.enabled= false;
		 GameObject.Find ("GUIfreno").guiTexture.color= new Color(0.5f, 0.5f, 0.5f, 0.2f);
		float weHHeHeeME= 170 * coefH;
		Rect rectFreno= GameObject.Find ("GUIfreno").guiTexture.pixelInset;
		rectFreno.width = weHHeHeeME;
		GameObject.Find ("GUIfreno").guiTexture.pixelInset= rectFreno;
		float heVVeVeeMI= 260 * coefV;
		Rect rectFreno2= GameObject.Find ("GUIfreno").guiTexture.pixelInset;
		rectFreno2.height = heVVeVeeMI;
		GameObject.Find ("GUIfreno").guiTexture.pixelInset= rectFreno2;
		GameObject.Find ("GUIfreno").guiTexture.enabled= false;
		// GUI velocimetro y final
		float weHHeHeeMIVE= 200 * coefH;
		// The speedometer backdrop is 200 by 200 units, centred horizontally by the -100 x inset
		// and hanging down from its anchor by -200 in y.
		Rect rectVelo= GameObject.Find ("GUIvelocimetro").guiTexture.pixelInset;
		rectVelo.width = weHHeHeeMIVE;
		GameObject.Find ("GUIvelocimetro").guiTexture.pixelInset= rectVelo;
		float heVVeVeeMIVA= 200 * coefV;
		Rect rectVelo2= GameObject.Find ("GUIvelocimetro").guiTexture.pixelInset;
		rectVelo2.height = heVVeVeeMIVA;
		GameObject.Find ("GUIvelocimetro").guiTexture.pixelInset= rectVelo2;
		float wewHewHeME= -100 * coefH;
		Rect rectVelo3= GameObject.Find ("GUIvelocimetro").guiTexture.pixelInset;
		rectVelo3.x = wewHewHeME;
		GameObject.Find ("GUIvelocimetro").guiTexture.pixelInset= rectVelo3;
		float wewHewHeMEVE= -200 * coefV;
		Rect rectVelo4= GameObject.Find ("GUIvelocimetro").guiTexture.pixelInset;
		rectVelo4.y = wewHewHeMEVE;
		GameObject.Find ("GUIvelocimetro").guiTexture.pixelInset= rectVelo4;
		float weHHeHeeMIVEANO= 200 * coefH;
		Rect rectWin= GameObject.Find ("GUIfinalBien").guiTexture.pixelInset;
		rectWin.width = weHHeHeeMIVEANO;
		GameObject.Find ("GUIfinalBien").guiTexture.pixelInset= rectWin;
		float heVVeVeeMIVEANO= 200 * coefV;
		Rect rectWin2= GameObject.Find ("GUIfinalBien").guiTexture.pixelInset;
		rectWin2.height = heVVeVeeMIVEANO;
		GameObject.Find ("GUIfinalBien").guiTexture.pixelInset= rectWin2;
		// Because coefH and coefV are equal by now, scaling x by coefV gives the same result as
		// coefH.
		float wewHewHeMEWI= -100 * coefV;
		Rect rectWin3= GameObject.Find ("GUIfinalBien").guiTexture.pixelInset;
		rectWin3.x = wewHewHeMEWI;
		GameObject.Find ("GUIfinalBien").guiTexture.pixelInset= rectWin3;
		float wewHewHeMEVEWI= -100 * coefV;
		Rect rectWin4= GameObject.Find ("GUIfinalBien").guiTexture.pixelInset;
		rectWin4.y = wewHewHeMEVEWI;
		GameObject.Find ("GUIfinalBien").guiTexture.pixelInset= rectWin4;
		GameObject.Find ("GUIfinalBien").guiTexture.enabled= false;
		float weHHeHeeMIVEA= 200 * coefH;
		Rect rectLose= GameObject.Find ("GUIfinalMal").guiTexture.pixelInset;
		rectLose.width = weHHeHeeMIVEA;
		GameObject.Find ("GUIfinalMal").guiTexture.pixelInset= rectLose;
		float heVVeVeeMIVEAN= 200 * coefV;
		Rect rectLose2= GameObject.Find ("GUIfinalMal").guiTexture.pixelInset;
		rectLose2.height = heVVeVeeMIVEAN;
		GameObject.Find ("GUIfinalMal").guiTexture.pixelInset= rectLose2;
		float wewHewHeMEW= -100 * coefV;
		Rect rectLose3= GameObject.Find ("GUIfinalMal").guiTexture.pixelInset;
		rectLose3.x = wewHewHeMEW;
		GameObject.Find ("GUIfinalMal").guiTexture.pixelInset= rectLose3;
		float wewHewHeMEVEW= -100 * coefV;
		Rect rectLose4= GameObject.Find ("GUIfinalMal").guiTexture.pixelInset;
		rectLose4.y = wewHewHeMEVEW;
		GameObject.Find ("GUIfinalMal").guiTexture.pixelInset= rectLose4;
		GameObject.Find ("GUIfinalMal").guiTexture.enabled= false;
		GameObject.Find ("GUIreset").guiTexture.color= new Color(0.5f, 0.5f, 0.5f, 0.25f);
		float weHHeHeeMIV= 150 * coefH;
		Rect rectReset= GameObject.Find ("GUIreset").guiTexture.pixelInset;
		rectReset.width = weHHeHeeMIV;
		GameObject.Find ("GUIreset").guiTexture.pixelInset= rectReset;
		float heVVeVeeMIV= 150 * coefV;
		Rect rectReset2= GameObject.Find ("GUIreset").guiTexture.pixelInset;
		rectReset2.height = heVVeVeeMIV;
		GameObject.Find ("GUIreset").guiTexture.pixelInset= rectReset2;
		GameObject.Find ("GUIreset").guiTexture.enabled= false;
		GameObject.Find ("GUIcamara").guiTexture.color= new Color(0.5f, 0.5f, 0.5f, 0.25f);
		float weHHeHeeMI= 150 * coefH;
		Rect rectCam= GameObject.Find ("GUIcamara").guiTexture.pixelInset;
		rectCam.width = weHHeHeeMI;
		GameObject.Find ("GUIcamara").guiTexture.pixelInset= rectCam;
		float heVVeVeeM= 150 * coefV;
		Rect rectCam2= GameObject.Find ("GUIcamara").guiTexture.pixelInset;
		rectCam2.height = heVVeVeeM;
		GameObject.Find ("GUIcamara").guiTexture.pixelInset= rectCam2;
		GameObject.Find ("GUIcamara").guiTexture.enabled= false;
		GameObject.Find ("GUImenu").guiTexture.color= new Color(0.5f, 0.5f, 0.5f, 0.25f);
		weHHeHee= 100 * coefH;
		Rect rectGui= GameObject.Find ("GUImenu").guiTexture.pixelInset;
		rectGui.width = weHHeHee;
		GameObject.Find ("GUImenu").guiTexture.pixelInset= rectGui;
		heVVeVee= 100 * coefV;
		Rect rectGui2= GameObject.Find ("GUImenu").guiTexture.pixelInset;
		rectGui2.height = heVVeVee;
		GameObject.Find ("GUImenu").guiTexture.pixelInset= rectGui2;
		GameObject.Find ("GUImenu").guiTexture.enabled= false;
		// GUI
		// GUI Textos mensaje
		fSize = Mathf.CeilToInt(36 * coefH);
		// Font sizes scale with coefH and round up, for example 36 becomes 27 at coefH 0.75.
		GameObject.Find("mensaje1").guiText.fontSize= fSize;
		GameObject.Find("textResumen1").guiText.fontSize= fSize;
		GameObject.Find("textResumen1").guiText.enabled= false;
		GameObject.Find("textResumen2").guiText.fontSize= fSize;
		GameObject.Find("textResumen2").guiText.enabled= false;
		fSize = Mathf.CeilToInt(32 * coefH);
		GameObject.Find("mensaje2").guiText.fontSize= fSize;
		GameObject.Find("mensaje3").guiText.fontSize= fSize;
		// fin GUI textos mensaje
		// GUI textos
		defineNivel();
		// defineNivel must run first because it sets cronoNivel; for level 8, crono starts at 100.
		crono = cronoNivel;
		fSize = Mathf.CeilToInt(60 * coefH);
		GameObject.Find("textTime").guiText.fontSize= fSize;
		GameObject.Find("textCoin").guiText.fontSize= fSize;
		GameObject.Find("textTime").guiText.text= crono.ToString();
		float wHH= 100 * coefH;
		Rect rectGuiMoneda= GameObject.Find ("GUIcoin").guiTexture.pixelInset;
		rectGuiMoneda.width = wHH;
		GameObject.Find ("GUIcoin").guiTexture.pixelInset= rectGuiMoneda;
		float hVV= 100 * coefV;
		Rect rectGuiMoneda2= GameObject.Find ("GUIcoin").guiTexture.pixelInset;
		rectGuiMoneda2.height = hVV;
		GameObject.Find ("GUIcoin").guiTexture.pixelInset= rectGuiMoneda2;
		float wHHX= 100 * coefH;
		Rect rectGuiTiempo= GameObject.Find ("GUIreloj").guiTexture.pixelInset;
		rectGuiTiempo.width = wHHX;
		GameObject.Find ("GUIreloj").guiTexture.pixelInset= rectGuiTiempo;
		float hVVX= 100 * coefV;
		Rect rectGuiTiempo2= GameObject.Find ("GUIreloj").guiTexture.pixelInset;
		rectGuiTiempo2.height = hVVX;
		GameObject.Find ("GUIreloj").guiTexture.pixelInset= rectGuiTiempo2;
		// The explosion emitter stays off until a bomb trigger turns it on.
		GameObject.Find("explosion").particleEmitter.emit = false;
		explotando = false;
		tiempoExplosion = 0;
		timeStars = 0;
		texturasCoche();
	}
	public virtual  void texturasCoche (){
		// d.coche 1 and 2 keep carroceria1 and retexture it with texturaF1 or texturaF2, 3 keeps
		// only carroceria2, and 4 keeps only carroceria3; any other value leaves all three bodies.
		var siRuedas= d.coche;
		if (siRuedas == 1) {
			Destroy(carroceria2);
			Destroy(carroceria3);
			// The renderers are found by the scene object name "carroceria1", not through the
			// carroceria1 field, and every MeshRenderer below it gets the new main texture.
			Component[] materiales11= GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
			foreach (Renderer quees in materiales11) {
				quees.material.mainTexture= texturaF1;
			}
		 }
		 
		if (siRuedas == 2) {
			Destroy(carroceria2);
			Destroy(carroceria3);
			Component[] materiales2= GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
			foreach (Renderer quees in materiales2) {
				quees.material.mainTexture= texturaF2;
			}
		 }
		 
		if (siRuedas == 3) {
			Destroy(carroceria1);
			Destroy(carroceria3);
		 }
		 
		if (siRuedas == 4) {
			Destroy(carroceria1);
			Destroy(carroceria2);
		 }
	}
	public virtual  void  OnGUI (){
		// Slide-in starts only after the fade has finished (pantalla above 0). The step applies
		// once per OnGUI call, and Unity can make several calls per frame. From 1.5 down to 0.52
		// at 0.025 per call takes 40 calls; then the texts appear and d.juego 2 lets the wheels be
		// posed without driving.
		if (d.baseMensajes == 0 && pantalla > 0) {
			posMensajes -= 0.025f;
			float heVVEVVVE= posMensajes;
			Vector3 transiBasemensaje= GameObject.Find("baseMensajes").transform.position;
			transiBasemensaje.x = heVVEVVVE;
			GameObject.Find("baseMensajes").transform.position= transiBasemensaje;
			if (posMensajes <= 0.52f) {
				GameObject.Find("mensaje1").guiText.enabled= true;
				GameObject.Find("mensaje2").guiText.enabled= true;
				GameObject.Find("mensaje3").guiText.enabled= true;
				d.baseMensajes = 1;
				d.juego = 2;
			}
	 	}
		// Once state 2 is reached, the texts hide and the panel slides left at 0.05 per call.
		// Below -0.6 the run begins: state 3, d.juego 1, the countdown starts from the current
		// time, and the touch widgets appear.
		if (d.baseMensajes == 2) {
			GameObject.Find("mensaje1").guiText.enabled= false;
			GameObject.Find("mensaje2").guiText.enabled= false;
			GameObject.Find("mensaje3").guiText.enabled= false;
			posMensajes -= 0.05f;
			float heVEVVVEX= posMensajes;
			Vector3 transiBasemensajeEEX= GameObject.Find("baseMensajes").transform.position;
			transiBasemensajeEEX.x = heVEVVVEX;
			GameObject.Find("baseMensajes").transform.position= transiBasemensajeEEX;
			if (posMensajes <= -0.6f) {
				GameObject.Find ("baseMensajes").guiTexture.enabled= false;
				d.baseMensajes = 3;
				d.juego = 1;
				cronoFunciona = true;
				cronoAnterior = Time.time;
				finTiempo = false;
				GameObject.Find ("GUImenu").guiTexture.enabled= true;
				GameObject.Find ("GUIcamara").guiTexture.enabled= true;
				GameObject.Find ("GUIreset").guiTexture.enabled= true;
				GameObject.Find ("GUIacelerador").guiTexture.enabled= true;
				GameObject.Find ("GUIfreno").guiTexture.enabled= true;
			}
			 
		}
		if (d.baseMensajes > 9) {
			// During the tally (states 10 to 12) resultadosFinales runs roughly every 0.3 s.
			// Time.deltaTime is added on every OnGUI call, so several calls in one frame all
			// count.
			monedasTiempo += Time.deltaTime;
			if (monedasTiempo > 0.3f) {
				resultadosFinales();
				monedasTiempo = 0;
			}
		}
		if (d.baseMensajes == 12) {
			// Starts salida, which loads the "publicidad" scene after 2.5 s of scaled time.
			StartCoroutine(salida());
		 }
		// The needle is drawn at the top centre in a 200 by 200 box (scaled) and rotated about
		// that box's centre; RotateAroundPivot changes GUI.matrix for the draw that follows.
		float puntRelX= Screen.width * 0.5f - 100 * coefH;
		float puntRelY= 0;
		// Five degrees per unit of forward speed, in either direction, capped at 180: a speed of
		// 36 already gives full deflection.
		float angulo= Mathf.Abs(miVelocidadRelativa * 5);
		if (angulo > 180) angulo= 180;
		GUIUtility.RotateAroundPivot(angulo, new Vector2(puntRelX +100 * coefH, puntRelY +100 * coefV));
		GUI.DrawTexture(new Rect(puntRelX, puntRelY, 200 * coefH, 200 * coefV), puntero);
	}
	public virtual  void  FixedUpdate (){
		// Always true; used below as a true constant in the flag comparisons.
		var derrapajeSN= true;
		empujando += Time.deltaTime;
		if (explotando) {
			tiempoExplosion += Time.deltaTime;
			// Converts the random radian value to degrees and spins the car about world-up every
			// step for 0.5 s. Example: 0.45 rad gives about 25.8 degrees per step.
			Vector3 vecExpl2= new Vector3(0,1,0) * (anguloRot* 180/Mathf.PI) * flipRot;
			transform.Rotate(vecExpl2);
			if (tiempoExplosion > 0.5f) {
				GameObject.Find("explosion").particleEmitter.emit = false;
				explotando= false;
			}
		}
		// si no se esta cargando el mapa del juego, o se esta mostrando el mensaje de reaparicion, se mostrara el degradado inicial
		if (pantalla < 2) {
			 // The overlay fades from 0.5 by 0.02 per step, which takes 25 steps. Then the
			 // countdown reference resets so the intro does not eat clock time, and the volume
			 // rises by 0.05 per step over 20 steps.
			 if (pantalla == 0) {
				if (transpa > 0) {
					transpa -= 0.02f;
					float heVVEVVVEA= transpa;
					Color colorfondoNegro= GameObject.Find("fondoNegro").guiTexture.color;
					colorfondoNegro.a = heVVEVVVEA;
					GameObject.Find("fondoNegro").guiTexture.color= colorfondoNegro;
				}
				else {
					transpa = 0;
					GameObject.Find("fondoNegro").guiTexture.enabled= false;
					pantalla = 1;
					cronoAnterior = Time.time;
				}
			} 
			 if (pantalla == 1) {
				if (AudioListener.volume < 1) {
				AudioListener.volume += 0.05f;
				}
				else {
				pantalla = 2;
				AudioListener.volume= 1;
				}
		 	}
		 }
		// si se esta ganando o perdiendo se cerrara el degradado final y el volumen
		if (d.baseMensajes == 8 && !controlCLenta) {
			// State 8 is set by the finish line, a bomb or the time running out. Unless slow
			// motion is active, the volume falls 0.01 per step (about 100 steps from 1) while the
			// pedal widgets slide off both sides. At silence the state becomes 9, skid audio
			// stops, and only level 8 chooses an ending here.
			if (AudioListener.volume > 0) {
				 AudioListener.volume -= 0.01f;
				float xAc= GameObject.Find("GUIacelerador").transform.position.x +0.01f;
				Vector3 transiGUIAcelerador= GameObject.Find("GUIacelerador").transform.position;
				transiGUIAcelerador.x = xAc;
				GameObject.Find("GUIacelerador").transform.position= transiGUIAcelerador;
				float xFr= GameObject.Find("GUIfreno").transform.position.x -0.01f;
				Vector3 transiGUIFreno= GameObject.Find("GUIfreno").transform.position;
				transiGUIFreno.x = xFr;
				GameObject.Find("GUIfreno").transform.position= transiGUIFreno;
				GameObject.Find ("luzFrenos1a").renderer.enabled = true;
				GameObject.Find ("GUImenu").guiTexture.enabled = false;
				GameObject.Find ("GUIreset").guiTexture.enabled = false;
				GameObject.Find ("GUIcamara").guiTexture.enabled = false;
			}
			else {
				d.baseMensajes = 9;
				pantalla = 2;
				AudioListener.volume = 0;
				GameObject.Find ("luzFrenos1a").renderer.enabled = false;
				sound.Skid (false, 0);
				var siNivel= d.nivel;
				if (siNivel == 8) {
					finalizaNivel08();
				 }
				
			}
		}
		// control de salida de camara lenta
		if (controlCLenta == derrapajeSN) {
			// Time.deltaTime is scaled by the 0.2 timeScale, so 0.6 s of game time is about 3 real
			// seconds of slow motion before normal speed, the 0.03 physics step and the widgets
			// return.
			camaraLenta += Time.deltaTime;
			if (camaraLenta > 0.6f) {
				GameObject.Find ("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find ("GUIfreno").guiTexture.enabled = true;
				GameObject.Find ("GUIreset").guiTexture.enabled = true;
				GameObject.Find ("GUIcamara").guiTexture.enabled = true;
				GameObject.Find ("GUImenu").guiTexture.enabled = true;
				Time.timeScale = 1.0f;
				Time.fixedDeltaTime = 0.03f * Time.timeScale;
				controlCLenta= false;
				GameObject.Find("mascaraMenuCL").guiTexture.enabled= false;
			}
			 
		}
		// Time.time is scaled too, so the countdown runs five times slower during slow motion.
		// Each tick updates the text; from 5 down to 1 it beeps, and at 0 it plays the long beep.
		if (cronoFunciona == derrapajeSN) {
			timeStars += Time.deltaTime;
			if (Time.time > cronoAnterior + 1.0f) {
				crono -= 1;
				GameObject.Find("textTime").guiText.text= crono.ToString();
				cronoAnterior= Time.time;
				if (crono < 6) {
					if (crono == 0) {
						audio.PlayOneShot (biplong);
					}
					else {
						audio.PlayOneShot (bip);
					}
				 }
				 
			 }
			 
		}
		// Only a d.turbo above 1.0 has flames to time out.
		if (d.turbo > 1.0f) {
			if (turboActivo) {
				tiempoTurbos += Time.deltaTime;
				if (tiempoTurbos > 2.2f) desactivaTurbos();
			}
		 }
		// Captures the forward speed before this step recomputes relativeVelocity.
		velAnterior = relativeVelocity.z;
		// ejecuta las acciones y los scripts normalmente
		if (d.juego == 2) {
			// *** POSICIONA LAS RUEDAS *** IMPORTANTE
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			// State 2, used during the intro panel: velocity and drag are updated and the wheels
			// are posed, but no engine force is applied.
			miVelocidadRelativa = relativeVelocity.z;
			// calcula el drag
			UpdateDrag();
			// me muevo
			ActualizaModeloRuedas();
		 }
		
		// Driving state: steering and grounding checks, drag, engine power, then thrust only if at
		// least one wheel touches the ground.
		if (d.juego== 1) {
			// cuando estoy jugando, puedo conducrir y el juego esta en marcha
			// always compute our velocity in local space (this is a Unity 2.1 thing, they travel in world space)
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
			// este codigo es copiado de RaceModel
			// nuevo calculo del giro
			DeterminaConduccionGiro();
			// nuevo calculo del drag
			UpdateDrag();
			// calculo la fuerza que aplico a las ruedas desde el motor
			CalculateEnginePower();
			// se ejecuta AplicaEmpuje que es la que enlaza con el motor fisico de Unity para aplicar la fuerza calculada en CalculateEnginePower
			if (puedoConducir) AplicaEmpuje();
			// Apago el derrapaje del aceite o de ball de chicle.
			if (derrapaje) {
				// Oil grip returns 3 s after the hit; 40000 is the normal sideways stiffness,
				// against the 400 set by the oil trigger.
				tiempoDerrapaje += Time.deltaTime;
				if (tiempoDerrapaje > 3.0f) {
					derrapaje = false;
					tiempoDerrapaje = 0;
					WheelFrictionCurve friccion2= ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					friccion2.stiffness = 40000;
					((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccion2;
					WheelFrictionCurve friccion3= ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					friccion3.stiffness = 40000;
					((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccion3;
				}
			 }
			
		 }
		// After the run ends the throttle is forced to -1. While the car still moves forward the
		// signs differ, so AplicaEmpuje brakes with engineForceValues[0]. That check uses the
		// velocity from the previous step, because relativeVelocity is refreshed afterwards.
		if (d.juego == 0) {
			d.posAcelerador = -1;
			if (relativeVelocity.z > 0) AplicaEmpuje();
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
			UpdateDrag();
		 }
		
		// Crash detection runs only while driving and not already in slow motion.
		if (d.juego == 1 && !controlCLenta) {
			// si esta jugando como si queremos que funcionen las funciones de fuera del juego activo
			// revisa que no se ha volcado
			VerificaVolcado();
			// Determinar tiempo de camara lenta
			float diferencia= 0;
			// A drop of more than 7 in forward speed within one step counts as an impact, for
			// example from 20 to 12. It is ignored within 0.5 s of a ramp impulse.
			diferencia = rmiVelocidadRelativa - miVelocidadRelativa;
			if (diferencia > 7 && empujando > 0.5f) {
				disparaCamaraLenta();
			}
			
		 }
		// Runs in every state, so the wheel models and skid effects keep updating during intro and
		// ending; in state 2 this is the second call of the step.
		ActualizaModeloRuedas();
		if (d.juego == 1) {
			// Stored after the impact check so the next step compares against this step's speed.
			rmiVelocidadRelativa = miVelocidadRelativa;
			// Running out of time ends the run like the finish line does, but sets finTiempo so
			// finalizaNivel08 picks the time-out ending.
			if (crono < 1) {
			cronoFunciona= false;
			d.juego = 0;
			crono = 0;
			d.baseMensajes = 8;
			finTiempo = true;
			}
			 
		 }
		// caida de la escena
		if (transform.position.y < -80) {
			// Falling below -80 in height reloads the level scene directly, with skid audio
			// stopped first.
			d.estoyJugando = true;
			sound.Skid (false, 0);
			Application.LoadLevel ("escena30");
		}
	 }
	public virtual  void disparaCamaraLenta (){
		// Hides the touch widgets, stops the skid sound and plays the impact clip. timeScale 0.2
		// with a fixed step of 0.006 game seconds keeps physics running every 0.03 real seconds,
		// so the slow motion stays smooth. FixedUpdate ends it after 0.6 scaled seconds.
		GameObject.Find ("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find ("GUIfreno").guiTexture.enabled = false;
		GameObject.Find ("GUIreset").guiTexture.enabled = false;
		GameObject.Find ("GUIcamara").guiTexture.enabled = false;
		GameObject.Find ("GUImenu").guiTexture.enabled = false;
		sound.Skid (false, 0);
		audio.PlayOneShot (explosion);
		Time.timeScale = 0.2f;
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		camaraLenta = 0;
		controlCLenta = true;
		GameObject.Find("mascaraMenuCL").guiTexture.enabled= true;
	}
	public virtual  void OnTriggerEnter ( Collider disparador  ){
		string ddispara;
		string tagdispara;
		// Triggers are matched by object name for level markers and by tag for pickups; one
		// collider can match several checks.
		ddispara= disparador.gameObject.name;
		tagdispara = disparador.gameObject.tag;
		// Reaching the finish stops the clock and moves to state 8; finalizaNivel08 later decides
		// from the coins, bombs and rival flag whether this is a win.
		if (ddispara == "triggerLlegada") {
			audio.PlayOneShot (espectadores);
			cronoFunciona = false;
			d.juego = 0;
			d.baseMensajes = 8;
		 }
		
		// diversas acciones en los disparadores o triggers (activadores de funciones de la escena)
		if (ddispara == "way01") {
			normalMulti= 2.5f;
			// Random.Range with integer arguments returns 0 or 1, so the start clip plays half the
			// time; FloorToInt has no effect on an int.
			var sieuroN = Mathf.FloorToInt(Random.Range(0, 2));
			if (sieuroN == 1) {
				audio.PlayOneShot (fxInicio);
			 }
			
		 }
		 
		// way01 raises normalMulti to 2.5 and way03 puts back the level value of 1.6 times
		// d.turbo. ActualizaModeloRuedas copies it into multiplicador on the next step unless both
		// front wheels are on grass.
		if (ddispara == "way03") normalMulti= 1.6f * d.turbo;
		if (ddispara == "way16") audio.PlayOneShot (fxMambo);
		if (ddispara == "way24") audio.PlayOneShot (fxToma);
		
		// rampa1 y 2 hace que detecte el raycast de la rampa cuando esta sobre la rampa
		if (ddispara == "rampa1") 
		{
			// add force para que salte la rampa de dartboards
			rigidbody.AddForce(transform.forward * 50000, ForceMode.Impulse);
			// Resetting the ramp timer keeps the landing from counting as a crash for 0.5 s; a
			// d.turbo below 1.1 uses the plain clip and higher values the turbo clip.
			empujando = 0;
			if (d.turbo < 1.1f) {
				audio.PlayOneShot (fxYupi);
			}
			else {
				audio.PlayOneShot (fxYupiTurbo);
			}
			activaTurbos();
		}
		if (ddispara == "rampa2") {
			// add force para que salte la rampa de donuts
			rigidbody.AddForce(transform.forward * 50000, ForceMode.Impulse);
			// Same impulse and timer reset as rampa1, with a 50/50 choice between two clip pairs.
			empujando = 0;
			var siEuroN2= Mathf.FloorToInt(Random.Range(0, 2));
			if (siEuroN2 == 1) {
				if (d.turbo < 1.1f) {
					audio.PlayOneShot (fxOuLargo);
				 }
				else {
					audio.PlayOneShot (fxOuLargoTurbo);
				 }
				 
			}
			else {
				if (d.turbo < 1.1f) {
					audio.PlayOneShot (fxNana);
				}
				else {
					audio.PlayOneShot (fxNanaTurbo);
				}
			 }
			 
			activaTurbos();
		}
		
		// Pitch goes back to normal when more than 0.8 s of running clock has passed since the
		// last coin. Otherwise each new coin adds 0.012, so three quick coins give pitch 1.0,
		// 1.012 and 1.024. The pitch applies to every clip on this source.
		if (timeStars > 0.8f) audio.pitch= 1.0f;
		if (tagdispara== "moneda") {
			// Spawns the sparkle effect where the coin was and destroys the coin so it counts
			// once.
			var miobjeto = Instantiate(estrellitas, disparador.gameObject.transform.position, Quaternion.identity);
			GameObject.Destroy(disparador.gameObject);
			if (timeStars > 0.8f) {
				timeStars= 0;
			}
			 else {
				audio.pitch= audio.pitch+ 0.012f;
				timeStars= 0;
			}
			 
			audio.PlayOneShot (sonidoMoneda);
			monedasContador += 1;
			// The counter shows coins taken against the level target, for example "7/25".
			GameObject.Find("textCoin").guiText.text= monedasContador.ToString() + aAlcanzar;
		}
		 
		if (tagdispara== "bomba") {
			// A bomb ends the run immediately: it starts a 0.5 s spin with a random angle, in the
			// opposite direction to the previous bomb, and moves to state 8. finalizaNivel08 then
			// sees explosiones above 0.
			explosiones += 1;
			explotando= true;
			flipRot *= -1;
			tiempoExplosion = 0;
			anguloRot = Random.Range(0.3f, 0.6f);
			audio.PlayOneShot (explosionSound);
			GameObject.Find("explosion").particleEmitter.emit = true;
			Destroy(disparador.gameObject);
			d.juego = 0;
			d.baseMensajes = 8;
		}
		if (tagdispara == "aceite") {
			// Oil cuts the rear wheels' sideways stiffness to 400. A second hit while already
			// sliding does not reset tiempoDerrapaje, so grip still returns 3 s after the first
			// hit.
			derrapaje= true;
			audio.PlayOneShot (fxAceite);
			WheelFrictionCurve friccion2= ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
			friccion2.stiffness = 400;
			((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccion2;
			WheelFrictionCurve friccion3= ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
			friccion3.stiffness = 400;
			((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccion3;
		}
		 
		if (ddispara == "triggerInferior") {
			// A lower boundary trigger reloads the level scene the same way as falling below -80.
			d.estoyJugando = true;
			sound.Skid (false, 0);
			Application.LoadLevel("escena30");
		}
		 
	}
	public virtual  void activaTurbos (){
		// 1.1 lights the single flame, 1.2 the four doubles, and 1.3 to 1.5 all five. Resetting
		// tiempoTurbos means each new ramp extends the 2.2 s burn.
		turboActivo = true;
		var siTurbo = d.turbo;
		if (siTurbo == 1.1f) {
			GameObject.Find("llamaSencilla").renderer.enabled= true;
		}
		 
		else if (siTurbo == 1.2f) {
			GameObject.Find("llamaDoble1").renderer.enabled= true;
			GameObject.Find("llamaDoble2").renderer.enabled= true;
			GameObject.Find("llamaDoble3").renderer.enabled= true;
			GameObject.Find("llamaDoble4").renderer.enabled= true;
		}
		 
		else if (siTurbo == 1.3f) {
			GameObject.Find("llamaSencilla").renderer.enabled= true;
			GameObject.Find("llamaDoble1").renderer.enabled= true;
			GameObject.Find("llamaDoble2").renderer.enabled= true;
			GameObject.Find("llamaDoble3").renderer.enabled= true;
			GameObject.Find("llamaDoble4").renderer.enabled= true;
		}
		 
		else if (siTurbo == 1.4f) {
			GameObject.Find("llamaSencilla").renderer.enabled= true;
			GameObject.Find("llamaDoble1").renderer.enabled= true;
			GameObject.Find("llamaDoble2").renderer.enabled= true;
			GameObject.Find("llamaDoble3").renderer.enabled= true;
			GameObject.Find("llamaDoble4").renderer.enabled= true;
		}
		 
		else if (siTurbo == 1.5f) {
			GameObject.Find("llamaSencilla").renderer.enabled= true;
			GameObject.Find("llamaDoble1").renderer.enabled= true;
			GameObject.Find("llamaDoble2").renderer.enabled= true;
			GameObject.Find("llamaDoble3").renderer.enabled= true;
			GameObject.Find("llamaDoble4").renderer.enabled= true;
		}
		 
		tiempoTurbos = 0;
	}
	public virtual  void desactivaTurbos (){
		// Mirrors activaTurbos, switching off the flames that the same d.turbo value switched on.
		turboActivo = false;
		var siTurbo= d.turbo;
		if (siTurbo == 1.1f) {
			GameObject.Find("llamaSencilla").renderer.enabled= false;
		}
		 
		else if (siTurbo == 1.2f) {
			GameObject.Find("llamaDoble1").renderer.enabled= false;
			GameObject.Find("llamaDoble2").renderer.enabled= false;
			GameObject.Find("llamaDoble3").renderer.enabled= false;
			GameObject.Find("llamaDoble4").renderer.enabled= false;
		}
		 
		else if (siTurbo == 1.3f) {
			GameObject.Find("llamaSencilla").renderer.enabled= false;
			GameObject.Find("llamaDoble1").renderer.enabled= false;
			GameObject.Find("llamaDoble2").renderer.enabled= false;
			GameObject.Find("llamaDoble3").renderer.enabled= false;
			GameObject.Find("llamaDoble4").renderer.enabled= false;
		}
		 
		else if (siTurbo == 1.4f) {
			GameObject.Find("llamaSencilla").renderer.enabled= false;
			GameObject.Find("llamaDoble1").renderer.enabled= false;
			GameObject.Find("llamaDoble2").renderer.enabled= false;
			GameObject.Find("llamaDoble3").renderer.enabled= false;
			GameObject.Find("llamaDoble4").renderer.enabled= false;
		}
		 
		else if (siTurbo == 1.5f) {
			GameObject.Find("llamaSencilla").renderer.enabled= false;
			GameObject.Find("llamaDoble1").renderer.enabled= false;
			GameObject.Find("llamaDoble2").renderer.enabled= false;
			GameObject.Find("llamaDoble3").renderer.enabled= false;
			GameObject.Find("llamaDoble4").renderer.enabled= false;
		}
		 
	}
	public virtual  void actualizaCadena ( int n  ){
		var miCad= "";
		int totales= 0;
		int hechos= 0;
		int restantes;
		// Both strings hold one '0' or '1' character per level; character n of nivelesHechos
		// becomes '1' to mark level n as completed.
		miCad = d.nivelesHechos;
		miCad = miCad.Remove(n, 1);
		miCad = miCad.Insert(n, "1");
		d.nivelesHechos = miCad;
		// Loaded now so that, if no new level is unlocked, the final assignment writes
		// nivelesVisibles back unchanged.
		miCad = d.nivelesVisibles;
		// Counts characters 1 to 31; index 0 is left out of both totals.
		for (var c= 1; c < 32; c++) {
			hechos += UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesHechos.Substring(c, 1));
			totales += UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesVisibles.Substring(c, 1));
		}
		restantes = totales - hechos;
		// Fewer than two levels visible but not done unlocks the next one. Example: 8 visible and
		// 7 done leaves 1, so the first '0' in nivelesVisibles turns into '1'.
		if (restantes < 2) {
			var posicion= 0;
			// If none of the first 32 characters is '0', posicion ends at 32, and Remove then
			// needs a 33rd character.
			for (; posicion < 32; posicion++) 
			{
				if (d.nivelesVisibles.Substring(posicion, 1)  == "0") break;
			}
			miCad = d.nivelesVisibles;
			miCad = miCad.Remove(posicion, 1);
			miCad = miCad.Insert(posicion, "1");
		 }
		 
		d.nivelesVisibles = miCad;
	}
	//CALCULOS FINAL NIVEL 08
	public virtual  void finalizaNivel08 (){
		// Level 8 is won by crossing the line before the rival with at least 25 coins. A bomb
		// also ends the run, so a run with a bomb never reached the line. The three conditions
		// are exclusive, so exactly one ending runs.
		if (d.rivalLlego == false && monedasContador > 24 && explosiones < 1 && finTiempo == false) {
			// The next level number is set before the progress strings are updated and saved to
			// PlayerPrefs together with the camera setting.
			d.nivel = 9;
			actualizaCadena(8);
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.SetString("hechos", d.nivelesHechos);
			PlayerPrefs.SetString("visibles", d.nivelesVisibles);
			PlayerPrefs.Save();
			finalizaBien();
		}
		if (finTiempo) {
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			finalizaMalTiempo();
		}
		if ((d.rivalLlego || monedasContador < 25 || explosiones > 0) && finTiempo == false) {
			PlayerPrefs.SetInt("camara", d.camara); //recupera resolucion
			PlayerPrefs.Save();
			finalizaMal();
		}
	}
	public virtual  void finalizaBien (){
		// The result panel sits at viewport centre, slightly above the middle (0.58).
		GameObject.Find("baseMensajes").guiTexture.texture= texturaFinalB;
		Vector3 posBase= GameObject.Find("baseMensajes").transform.position;
		posBase.x = 0.5f;
		GameObject.Find("baseMensajes").transform.position= posBase;
		Vector3 posBase2= GameObject.Find("baseMensajes").transform.position;
		posBase2.y = 0.58f;
		GameObject.Find("baseMensajes").transform.position= posBase2;
		GameObject.Find("baseMensajes").guiTexture.enabled= true;
		GameObject.Find("textResumen1").guiText.enabled= true;
		GameObject.Find("textResumen2").guiText.enabled= true;
		GameObject.Find("mensaje1").guiText.text= d.texto04;
		GameObject.Find("mensaje1").guiText.enabled= true;
		GameObject.Find("mensaje2").guiText.text= " ";
		GameObject.Find("mensaje2").guiText.enabled= false;
		GameObject.Find("mensaje3").guiText.text= d.texto05;
		GameObject.Find("mensaje3").guiText.enabled= true;
		// The required 25 coins go into the total at once. The surplus is shown in textResumen2
		// and counted off later by resultadosFinales at two coins each; PlayerPrefs is saved there
		// when the tally ends.
		d.monedasAcumulado += monedasNivel;
		var sbilleterosMenos= monedasContador - monedasNivel;
		GameObject.Find("textResumen1").guiText.text= d.monedasAcumulado.ToString();
		GameObject.Find("textResumen2").guiText.text= sbilleterosMenos.ToString();
		// pongo las ruedas a 0 trucha
		ActualizaModeloRuedas();
		relativeVelocity= new Vector3(0,0,0);
		// State 10 makes OnGUI start calling resultadosFinales every 0.3 s.
		d.baseMensajes = 10;
		AudioListener.volume = 1;
		var siEuroN3= Mathf.FloorToInt(Random.Range(0, 2));
		if (siEuroN3 == 1) {
			audio.PlayOneShot (finalbien);
		}
		else {
			audio.PlayOneShot (finalbien);
		}
		 
	}
	public virtual  void finalizaMal (){
		// A loss adds every coin collected to the total, saves it right away, and leaves after 2.5
		// s through salida. The state stays at 9, so no tally runs.
		AudioListener.volume = 1;
		var siEuroN4= Mathf.FloorToInt(Random.Range(0, 2));
		if (siEuroN4 == 1) {
			audio.PlayOneShot (finalmal);
		}
		else {
			audio.PlayOneShot (finalmal2);
		}
		 
		GameObject.Find("baseMensajes").guiTexture.texture= texturaFinalM;
		Vector3 posBase= GameObject.Find("baseMensajes").transform.position;
		posBase.x = 0.5f;
		GameObject.Find("baseMensajes").transform.position= posBase;
		Vector3 posBase2= GameObject.Find("baseMensajes").transform.position;
		posBase2.y = 0.58f;
		GameObject.Find("baseMensajes").transform.position= posBase2;
		GameObject.Find("baseMensajes").guiTexture.enabled= true;
		GameObject.Find("mensaje1").guiText.text= d.texto06;
		GameObject.Find("mensaje1").guiText.enabled= true;
		GameObject.Find("mensaje2").guiText.text= " ";
		GameObject.Find("mensaje2").guiText.enabled= false;
		GameObject.Find("mensaje3").guiText.text= d.texto07;
		GameObject.Find("mensaje3").guiText.enabled= true;
		d.monedasAcumulado += monedasContador;
		GameObject.Find("textResumen1").guiText.text= d.monedasAcumulado.ToString();
		GameObject.Find("textResumen1").guiText.enabled= true;
		PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
		PlayerPrefs.Save();
		// pongo las ruedas a 0 trucha
		ActualizaModeloRuedas();
		relativeVelocity= new Vector3(0,0,0);
		StartCoroutine(salida());
	}
	public virtual  void finalizaMalTiempo (){
		// Same as finalizaMal, with the extra texto08 line in mensaje2 for a time-out.
		AudioListener.volume = 1;
		var siEuroN5= Mathf.FloorToInt(Random.Range(0, 2));
		if (siEuroN5 == 1) {
			audio.PlayOneShot (finalmal);
		}
		else {
			audio.PlayOneShot (finalmal2);
		}
		 
		GameObject.Find("baseMensajes").guiTexture.texture= texturaFinalM;
		Vector3 posBase= GameObject.Find("baseMensajes").transform.position;
		posBase.x = 0.5f;
		GameObject.Find("baseMensajes").transform.position= posBase;
		Vector3 posBase2= GameObject.Find("baseMensajes").transform.position;
		posBase2.y = 0.58f;
		GameObject.Find("baseMensajes").transform.position= posBase2;
		GameObject.Find("baseMensajes").guiTexture.enabled= true;
		GameObject.Find("mensaje1").guiText.text= d.texto06;
		GameObject.Find("mensaje1").guiText.enabled= true;
		GameObject.Find("mensaje2").guiText.text= d.texto08;
		GameObject.Find("mensaje2").guiText.enabled= true;
		GameObject.Find("mensaje3").guiText.text= d.texto07;
		GameObject.Find("mensaje3").guiText.enabled= true;
		d.monedasAcumulado += monedasContador;
		GameObject.Find("textResumen1").guiText.text= d.monedasAcumulado.ToString();
		GameObject.Find("textResumen1").guiText.enabled= true;
		PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
		PlayerPrefs.Save();
		// pongo las ruedas a 0 trucha
		ActualizaModeloRuedas();
		relativeVelocity= new Vector3(0,0,0);
		StartCoroutine(salida());
	}
	public virtual  void resultadosFinales (){
		int sbilleterosMenos;
		// Each call converts one surplus coin into two in the total. Example: 28 coins against 25
		// needed gives three calls adding 6, then state 11. With no surplus, the state moves to 11
		// on the first call, and the block below runs in that same call.
		if (d.baseMensajes == 10) {
			sbilleterosMenos = monedasContador - monedasNivel;
			if (sbilleterosMenos > 0) {
				// monedasContador itself is counted down here; the on-screen coin counter is not
				// updated.
				monedasContador -= 1;
				sbilleterosMenos = monedasContador - monedasNivel;
				if (sbilleterosMenos < 0) sbilleterosMenos= 0;
				d.monedasAcumulado += 2;
				audio.PlayOneShot (sonidoMoneda);
				GameObject.Find ("textResumen2").guiText.text = sbilleterosMenos.ToString ();
				GameObject.Find ("textResumen1").guiText.text = d.monedasAcumulado.ToString ();
			}
			
			if (sbilleterosMenos < 1) d.baseMensajes = 11;
		}
		
		// Each call turns one remaining second of crono into one coin. Example: 12 seconds left
		// takes 12 calls, about 3.6 s. Then the total is saved and state 12 triggers the exit.
		if (d.baseMensajes == 11) {
			// el tiempo sobrante se convierte en monedas
			if (crono > 0) {
				crono -= 1;
				d.monedasAcumulado += 1;
				audio.PlayOneShot (sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text= crono.ToString();
				GameObject.Find ("textResumen1").guiText.text = d.monedasAcumulado.ToString ();
			}
			 
			if (crono < 1) {
				PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
				PlayerPrefs.Save();
				d.baseMensajes = 12;
			}
			
		 }
		 
	}
	public virtual  IEnumerator  salida (){
		// WaitForSeconds uses scaled time, so slow motion would lengthen the wait.
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel ("publicidad");
	}
	public virtual  void  SetupCajaCambios (){
		var mayorFuerza = 100F;
		var peorFuerza = 140F;
		var muchaFuerza = 200F;
		var mediaFuerza = 280F;
		// Seven bounds: gear g keeps currentEnginePower between entry g-1 and entry g. Gear 0 uses
		// 0 to 100, gear 2 uses 140 to 200, and gears 4 to 6 are fixed at 280.
		engineForceValues = new float[] {mayorFuerza, peorFuerza, muchaFuerza, mediaFuerza, mediaFuerza, mediaFuerza, mediaFuerza};
	}
	public virtual  void defineNivel (){
		// Only level 8 is configured: 100 s, 25 coins, and a force factor of 1.6 times d.turbo,
		// halved on grass. Example: turbo 1.2 gives normalMulti 1.92 and semiMulti 0.96.
		if (d.nivel == 8) {
			cronoNivel = 100f;
			monedasNivel = 25;
			aAlcanzar = "/25";
			GameObject.Find("textCoin").guiText.text= monedasContador.ToString() + aAlcanzar;
			normalMulti = 1.6f * d.turbo;
			semiMulti = normalMulti/2;
			multiplicador = normalMulti;
			GameObject.Find("baseMensajes").guiTexture.texture= texturaNivel6;
			GameObject.Find("mensaje1").guiText.text= d.texto17;
			GameObject.Find("mensaje1").guiText.enabled= false;
			GameObject.Find("mensaje2").guiText.text= d.texto20;
			GameObject.Find("mensaje2").guiText.enabled= false;
			GameObject.Find("mensaje3").guiText.text= d.texto03;
			GameObject.Find("mensaje3").guiText.enabled= false;
		}
	}
	public virtual  float EvaluateNormPower ( float normPower  ){
		// Gain for power build-up, falling as power rises; both formulas give 1.0 at normPower 1.
		// With normPower = power/140: power 70 gives 5.5, 140 gives 1.0, and 280 gives 0.1.
		if (normPower >= 1) return 1.9f - normPower * 0.9f; else return 10.0f - normPower * 9.0f;
	}
	public virtual  void  SetUpSkidmarks (){
		// no se estan usando referencias para acceder a las funciones, porque son imagenes procesadas que no se interactua con ellas
		if (FindObjectOfType (typeof(Skidmarks))) {
			skidmarks = (Skidmarks) FindObjectOfType (typeof(Skidmarks));
			skidSmoke = (ParticleEmitter) skidmarks.GetComponentInChildren (typeof(ParticleEmitter));
		} else {
			Debug.Log ("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}
		skidmarkTime = new float[4];
		for (int i = 0; i < skidmarkTime.Length; i++) {
			skidmarkTime[i] = 0;
		}
	}
	public virtual  void  AplicaEmpuje (){
		// When the forward speed and the throttle share a sign, the car is pushed with
		// currentEnginePower; otherwise it brakes with engineForceValues[0] in the throttle's
		// direction. Mathf.Sign returns 1 for zero, so zero throttle while moving forward takes
		// the driving branch, using the negative coasting power set by CalculateEnginePower.
		FuerzaAceleracion = 0;
		FuerzaFrenada = 0;
		// calcula la frenada y la potencia de la aceleracion segun sea avance o retroceso
		if (Mathf.Sign (relativeVelocity.z) == Mathf.Sign (d.posAcelerador)) FuerzaAceleracion = Mathf.Sign (d.posAcelerador) * currentEnginePower * rigidbody.mass * multiplicador; else FuerzaFrenada = Mathf.Sign (d.posAcelerador) * engineForceValues [0] * rigidbody.mass * multiplicador;
		// Mass appears in the force, so the speed gained does not depend on the car's mass; the
		// force is also scaled by the step time.
		rigidbody.AddForce (transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada));
	}
	public virtual  void  DeterminaConduccionGiro (){
		puedoConducir = false;
		puedoGirar = false;
		WheelCollider wheel = null;
		// Either front wheel on the ground allows steering and thrust; a rear wheel on the ground
		// allows thrust only.
		wheel = (WheelCollider)Rueda0.collider;
		if (wheel.isGrounded) {
			puedoGirar = true;
			puedoConducir = true;
		}
		wheel = (WheelCollider)Rueda1.collider;
		if (wheel.isGrounded) {
			puedoGirar = true;
			puedoConducir = true;
		}
		wheel = (WheelCollider)Rueda2.collider;
		if (wheel.isGrounded) {
			
			puedoConducir = true;
		}
		wheel = (WheelCollider)Rueda3.collider;
		if (wheel.isGrounded) {
			
			puedoConducir = true;
		}
	}
	public virtual  void  CalculateEnginePower (){
		// With no throttle, power decays by 100 per second. With throttle matching the direction
		// of travel it grows by 100 times the EvaluateNormPower gain; with opposite throttle it
		// decays by 100 per second.
		if (d.posAcelerador == 0) currentEnginePower -= Time.deltaTime * 100; // neutral, go slow down
		else if (Mathf.Sign (relativeVelocity.z) == Mathf.Sign (d.posAcelerador)) {
			normPower = currentEnginePower / (engineForceValues [engineForceValues.Length - 1]) * 2;
			currentEnginePower += Time.deltaTime * 100 * EvaluateNormPower (normPower);
		} else currentEnginePower -= Time.deltaTime * 100; // apply the brake or go faster backwards
		
		// clamp before using our value in the find gear function
		marchaActual = Mathf.Min(SoundController30.gear, engineForceValues.Length - 1);
		// The gear number comes from SoundController30.gear, capped at 6, and power is clamped to
		// that gear's bounds. Example: gear 3 keeps it between 200 and 280. Coasting forward with
		// no throttle then overrides the clamp with -20 times the forward speed, which
		// AplicaEmpuje turns into a retarding push.
		if (marchaActual == 0) currentEnginePower = Mathf.Clamp (currentEnginePower, 0, engineForceValues [0]);
		else currentEnginePower = Mathf.Clamp (currentEnginePower, engineForceValues [marchaActual - 1], engineForceValues [marchaActual]);
		
		// don't allow the car to make you reverse if you are going forward
		if (d.posAcelerador == 0 && relativeVelocity.z > 0)
			currentEnginePower = -20.0f * relativeVelocity.z;
	}
	public virtual  void  UpdateDrag (){
		Vector3 relativeDrag = new Vector3 (-relativeVelocity.x * Mathf.Abs (relativeVelocity.x), -relativeVelocity.y * Mathf.Abs (relativeVelocity.y), -relativeVelocity.z * Mathf.Abs (relativeVelocity.z));
		// Each axis resists with velocity times its own absolute value, so resistance grows with
		// the square of speed and always opposes motion.
		Vector3 totalDrag = Vector3.Scale (dragMultiplier, relativeDrag);
		// Lateral resistance grows as total speed falls, by velocidadMaxima divided by the speed
		// magnitude.
		totalDrag.x = totalDrag.x * (velocidadMaxima / (relativeVelocity.magnitude));
 		// Below a lateral speed of 5 the lateral term becomes linear instead: x = 2 gives -3 with
 		// the default 1.5. At rest this also replaces the result of dividing by a zero magnitude.
 		if (Mathf.Abs (relativeVelocity.x) >= 5) {
		} else totalDrag.x = -relativeVelocity.x * dragMultiplier.x;
		// aplica la resistencia al coche
		rigidbody.AddForce (transform.TransformDirection (totalDrag) * rigidbody.mass * Time.deltaTime);
	}
	public virtual  void  VerificaVolcado (){
		// Roll between 70 and 290 degrees counts as tipped; any upright frame resets the timer.
		if (transform.localEulerAngles.z > 70 && transform.localEulerAngles.z < 290) {
			resetTimer += Time.deltaTime;
		} else {
			resetTimer = 0;
		}
		// position using resetspawnpoint and reset velocities
		if (resetTimer > tiempoVolcado) {
			// Keeps the heading but levels the car, lifts it one unit, and clears velocity, spin
			// and engine power.
			transform.rotation = Quaternion.LookRotation (transform.forward);
			transform.position = transform.position + Vector3.up;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			resetTimer = 0;
			currentEnginePower = 0;
		}
	}
	public virtual  void  ActualizaModeloRuedas (){
		// la inclinacion de la rueda esta basada en el wheel collider // juego completo de rueda megad rive
		bloqueo = false;
		float siEstas;
		siEstas = 0;
		anguloDireccion = Rueda0.transform.localEulerAngles;
		// The steering angle shrinks with forward speed and is then multiplied by 4. Example:
		// posVolante 1 at speed 40 gives (20 - 10) × 4 = 40 degrees on both front colliders; the
		// visual wheels and the "cubo" object turn 1.5 times that.
		anguloDireccion.y = d.posVolante * (anguloGiroBajaVel - (miVelocidadRelativa / velocidadMaxima) * anguloGiroBajaVel) ;
		anguloDireccion.y = anguloDireccion.y * 4f;
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0, -anguloDireccion.y * 1.5f);
		// estas ruedas son para visualizar pues en la realidad las ruedas de los coches miniatura no giran y esto es mucho mejor.
		float rotaY= anguloDireccion.y * 1.5f;
		Vector3 rotRueda= GameObject.Find("WheelFL.2").transform.localEulerAngles;
		rotRueda.y = rotaY;
		GameObject.Find("WheelFL.2").transform.localEulerAngles= rotRueda;
		GameObject.Find("WheelFR.2").transform.localEulerAngles= GameObject.Find("WheelFL.2").transform.localEulerAngles;
		// avanza o retrocede normal
		Vector3 nuRotRue = new Vector3();
		// Rolling angle in degrees for this step. Example: speed 10 with a 0.03 s step gives about
		// 32.7 degrees.
		nuRotRue = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 180/Mathf.PI);
		GameObject.Find("WheelFL.2").transform.Rotate(nuRotRue);
		GameObject.Find("WheelFR.2").transform.Rotate(nuRotRue);
		// freno de mano en jitasio
		if (relativeVelocity.z > 3 && d.posAcelerador == -1) {
			// Braking with throttle -1 above forward speed 3 locks the rear wheels: their models
			// stop turning, and the skid code treats them as sliding.
			bloqueo= true;
		}
		else {
			GameObject.Find("WheelRL.2").transform.Rotate(nuRotRue);
			GameObject.Find("WheelRR.2").transform.Rotate(nuRotRue);
		}
		// ruedas traseras
		// correccion de suspensiones con raycast (la mayoria rotos)
		// detecta el material en que rueda el coche para hacer huellas o no
		float corRaycast= 0.05f;
		float d1;
		float d2;
		float d3;
		float d4;
		RaycastHit ray;
		// si es huella o no
		int hueHue= 0;
		wheel = (WheelCollider)Rueda0.GetComponent(typeof(WheelCollider));
		// A ray from each wheel collider down to radius plus 0.05. The model is offset by the gap
		// beyond the radius, clamped to ±0.05. Example: a hit at 0.42 lowers the model by 0.02; a
		// miss lowers it the full 0.05.
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out ray, ruedaRadio + corRaycast)) {
			d1 = ray.distance - ruedaRadio;
			if (d1 > corRaycast) d1 = corRaycast;
			if (d1 < - corRaycast) d1 = -corRaycast;
			if (ray.transform.gameObject.name == "cesped") {
				hueHue += 1;
			}
			
		 }
		 
		else {
			d1 = corRaycast;
		}
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * d1;
		wheel = (WheelCollider)Rueda1.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out ray, ruedaRadio + corRaycast)) {
			d2 = ray.distance - ruedaRadio;
			if (d2 > corRaycast) d2 = corRaycast;
			if (d2 < - corRaycast) d2 = -corRaycast;
			if (ray.transform.gameObject.name == "cesped") {
				hueHue += 1;
			}
			
		 }
		 
		else {
			d2 = corRaycast;
		}
		// hueHue reaches 2 only when both front rays hit an object named "cesped"; the force
		// factor then drops to semiMulti until either front wheel leaves it.
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + -wheel.transform.up * d2;
		// huellas y humos
		if (hueHue == 2) multiplicador = semiMulti; else multiplicador= normalMulti;
		// ruedas freno
		wheel = (WheelCollider)Rueda2.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out ray, ruedaRadio + corRaycast)) {
			d3 = ray.distance - ruedaRadio;
			if (d3 > corRaycast) d3 = corRaycast;
			if (d3 < - corRaycast) d3 = -corRaycast;
			// The rear wheel's slip is the sideways part of the body's velocity at the contact
			// point, seen from the wheel model's own axes.
			wheelVelo = rigidbody.GetPointVelocity(ray.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = ray.point;
			huellas2(ray);
		 }
		 
		else {
			// Leaving the ground ends the current skid mark, so the next mark does not join it,
			// and silences the skid sound.
			if (lastSkidmark2 != -1) { // termina el dibujado de la marca de derrape, se lo comunica en AddSkidmark (Skidmarks) y le pone un NaN
				lastSkidmark2 = -1;
				sound.Skid (false, 0);
			}
			d3 = corRaycast;
		}
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * d3;
		wheel = (WheelCollider)Rueda3.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out ray, ruedaRadio + corRaycast))
		{
			d4 = ray.distance - ruedaRadio;
			if (d4 > corRaycast) d4 = corRaycast;
			if (d4 < - corRaycast) d4 = -corRaycast;
			wheelVelo =  rigidbody.GetPointVelocity(ray.point);
			groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = ray.point;
			huellas3(ray);
		}
		else {
			if (lastSkidmark3 != -1) { // termina el dibujado de la marca de derrape, se lo comunica en AddSkidmark (Skidmarks) y le pone un NaN
				lastSkidmark3 = -1;
				sound.Skid (false, 0);
			}
			d4 = corRaycast;
		}
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * d4;
	}
	public virtual  void  huellas2 ( RaycastHit hit  ){
		// While a mark is being drawn, new segments are added only after 0.03 s have built up; a
		// fresh mark is handled at once.
		if (skidmarkTime[2] < 0.03f && lastSkidmark2 != -1) skidmarkTime[2] += Time.deltaTime; else {
			var dt = (skidmarkTime[2] == 0) ? Time.deltaTime: skidmarkTime[2];
			skidmarkTime[2] = 0;
			// calcula la velocidad del derrapaje lateral para ajustar humos y huellas
			velocidadDerrapeLateral = Mathf.Abs (groundSpeed.x);
			if (d.posAcelerador == 1 && relativeVelocity.z < 2) {
				velocidadDerrapeLateral = 0.4f;
				// animacion de la rueda
				GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50); // rueda loca
			}
			 
			// si esta bloqueada se ajusta la velocidad lateral
			if (bloqueo) {
				// A locked wheel also gets 0.4, which clears the 0.39 threshold used below; a
				// natural slip has to exceed 0.39 on its own.
				velocidadDerrapeLateral = 0.4f;
			}
			// si hay suficiente velocidad lateral para humos y huellas
			if (velocidadDerrapeLateral > 0.39f) {
				// emito humo de las ruedas
				var lateralVelo = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				// While a mark continues, the particle count follows the emission rate times the
				// time elapsed. Example: rate 10 with the last emission at 5.0 s and now 5.2 s
				// gives indices 50 to 52, so three puffs at lerp 0, 0.5 and 1 along the path.
				if (lastSkidmark2 != -1) {
					var emissionDelta = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					var lastParticle = lastEmitTime2 * emissionDelta;
					var currentParticle = Time.time * emissionDelta;
					var end = Mathf.CeilToInt(currentParticle) - Mathf.CeilToInt(lastParticle);
					var startIndex = Mathf.CeilToInt(lastParticle);
					for (var i = 0; i <= end; i++) {
						var lerp = Mathf.InverseLerp(lastParticle, currentParticle, startIndex + i);
						// Size is scaled by slip × 0.1 clamped to 0.5 to 1, so slips up to 5 give
						// half size and slips of 10 or more give full size; the jitter is ±0.1 on
						// each axis.
						skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, lerp) + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)), lateralVelo +  wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				} else {
					// The first puff of a new mark is a single, more opaque particle at the
					// contact point.
					skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)), lateralVelo +  wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
				}
				lastEmitPosition2 = contactoSuelo;
				lastEmitTime2 = Time.time;
				// genero huellas de neumaticos en el suelo
				lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0.0f, 0.1f, 0.0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
				// Skid volume is slip × 0.3 clamped to 0 to 1; the forced value 0.4 gives 0.12.
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			} else { // no hay suficiente velocidad lateral
				// Too little slip ends the mark, so the next one starts fresh, and stops the
				// sound.
				lastSkidmark2 = -1; // nueva huella, no enlazar a la anterior
				sound.Skid(false, 0); // cortamos el sonido
			}
		}
		return;
	 }
	 
	public virtual  void  huellas3 ( RaycastHit hit  ){
		// Same logic as huellas2, for the rear-right wheel with the slot 3 timers, marks and
		// emission state; here the mark is raised 0.01 above the contact point instead of 0.1.
		if (skidmarkTime[3] < 0.03f && lastSkidmark3 != -1) skidmarkTime[3] += Time.deltaTime; else {
			var dt = (skidmarkTime[3] == 0) ? Time.deltaTime: skidmarkTime[3];
			skidmarkTime[3] = 0;
			// calcula la velocidad del derrapaje lateral para ajustar humos y huellas
			velocidadDerrapeLateral = Mathf.Abs (groundSpeed.x);
			if (d.posAcelerador == 1 && relativeVelocity.z < 2) {
				velocidadDerrapeLateral = 0.4f;
				// animacion de la rueda
				GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50); // rueda loca
			}
			 
			// si esta bloqueada se ajusta la velocidad lateral
			if (bloqueo) {
				velocidadDerrapeLateral = 0.4f;
			}
			// si hay suficiente velocidad lateral para humos y huellas
			if (velocidadDerrapeLateral > 0.39f) {
				// emito humo de las ruedas
				var lateralVelo = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				// calcula las particulas de humo del derrapaje y las emito
				if (lastSkidmark3 != -1) {
					var emissionDelta = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					var lastParticle = lastEmitTime3 * emissionDelta;
					var currentParticle = Time.time * emissionDelta;
					var end = Mathf.CeilToInt(currentParticle) - Mathf.CeilToInt(lastParticle);
					var startIndex = Mathf.CeilToInt(lastParticle);
					for (var i = 0; i <= end; i++) {
						var lerp = Mathf.InverseLerp(lastParticle, currentParticle, startIndex + i);
						skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, lerp) + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)), lateralVelo +  wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				} else {
					skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)), lateralVelo +  wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
				}
				lastEmitPosition3 = contactoSuelo;
				lastEmitTime3 = Time.time;
				// genero huellas de neumaticos en el suelo
				lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0.0f, 0.01f, 0.0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			} else { // no hay suficiente velocidad lateral
				lastSkidmark3 = -1; // nueva huella, no enlazar a la anterior
				sound.Skid(false, 0); // cortamos el sonido
			}
		}
	 }
	 
	public virtual  void  Main (){
		// Caches the SoundController30 component on this object; every sound.Skid call depends on
		// this having run.
		sound = (SoundController30) transform.GetComponent (typeof(SoundController30));
	}
}
