/*
 * Runs a player car through a timed level: Start hides the level groups, flames and HUD, scales
 * every GUI texture to the screen, and calls defineNivel, which reads d.nivel to set the clock,
 * coin target and enabled track groups. FixedUpdate reads d.juego to choose the phase: 2 only
 * updates drag and wheel visuals, 1 drives with engine, drag, skids and impact checks, and 0
 * brakes to a stop. OnGUI slides the message panel in and out, draws the speedometer needle and
 * tallies the bonus once a win has been shown. Trigger contacts change counters, friction and
 * impulses. Setting d.baseMensajes to 8 starts the closing fade, after which finalizaNivel07, 09
 * or 21 decides the result, writes PlayerPrefs and leads to salida.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class Car11 : MonoBehaviour
{
	// Script principal para la escena 11

	GameObject nivel5Objeto;
	GameObject nivel7Objeto;
	GameObject nivel8Objeto;
	GameObject nivel9Objeto;
	
	/// <summary>
	/// Set by an oil trigger. While it is true, FixedUpdate adds to tiempoDerrapaje, and after 3
	/// seconds it puts the rear wheels' sideways stiffness back from 400 to 40000.
	/// </summary>
	bool derrapaje;
	float tiempoDerrapaje;
	float avance;

	float rotacion;
 	/// <summary>
 	/// True only when the countdown ran out during play. The finaliza methods test it to choose the
 	/// timeout loss over the other results.
 	/// </summary>
 	bool finTiempo;
	bool acelera;
	/// <summary>
	/// The visual wheel placement compares raycast hits against this radius, so a hit exactly 0.4
	/// below the collider leaves the visual wheel at the collider's centre.
	/// </summary>
	float ruedaRadio = 0.4f;

	bool humo;

	/// <summary>
	/// While this is true, FixedUpdate takes one from crono each time a full second passes since
	/// cronoAnterior. OnGUI sets it once the intro panel has left, and it is cleared again when
	/// time runs out or the car reaches the finish.
	/// </summary>
	bool cronoFunciona;
	float cronoNivel;
	float crono;
	int reintento;
	float velAnterior;

	GameObject Rueda0;
	GameObject Rueda1;
	GameObject Rueda2;
	GameObject Rueda3;
	
	//Efecto del agarre contra el suelo
	public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1.0f);
	/// <summary>
	/// Start overwrites this with dragMultiplier.x, so the initializer value never reaches any
	/// calculation.
	/// </summary>
	float initialDragMultiplierX = 10.0f;
	
	//Esta unidad define la posición del axis de giro
	public Transform centroDeMasa;
	
	//Variables de control de velocidad de giro
	public float velocidadMaxima = 100;
	
	/// <summary>
	/// Start sizes both arrays with this count. SetupCajaCambios then replaces engineForceValues
	/// with its own five values, so gear lookups are bounded by that array's length and not by this
	/// number.
	/// </summary>
	int numeroDeCambios = 6;		//Cantidad de cambios
	float[] engineForceValues;		//fuerza del motor por cada cambio
	float[] velocidadesCambio;		//velocidad de cambio por cada cambio 
	
	/// <summary>
	/// Engine force per unit of mass before multiplicador is applied. CalculateEnginePower keeps it
	/// inside the current gear's band, except that forward coasting sets it to a negative value.
	/// </summary>
	public float currentEnginePower;
	
	//+/-20º de angulo de giro a baja velocidad
	int anguloGiroBajaVel = 20;
	
	/// <summary>
	/// The gear index taken from SoundController11.gear, capped at the last index of
	/// engineForceValues.
	/// </summary>
	int marchaActual;
	
	WheelCollider wheel;
	int fSize;
	float resetTimer;
	
	//Textura de huellas en el suelo
	Skidmarks skidmarks;
	/// <summary>
	/// Per-wheel timers that limit how often skid marks are sampled while a mark is being extended.
	/// Only indexes 2 and 3, the rear wheels, are used.
	/// </summary>
	float[] skidmarkTime;
	/// <summary>
	/// Each holds the index returned by skidmarks.AddSkidMark for a continuing mark, or -1 when no
	/// mark is in progress, so the next segment can join the previous one.
	/// </summary>
	int lastSkidmark0 = -1;
	int lastSkidmark1 = -1;
	int lastSkidmark2 = -1;
	int lastSkidmark3 = -1;
	/// <summary>
	/// Lateral slip speed worked out by huellas2 and huellas3. Both write it, so it only holds the
	/// last rear wheel's value.
	/// </summary>
	float velocidadDerrapeLateral;

	// Estelas en el suelo
	ParticleEmitter skidSmoke;
	/// <summary>
	/// The position and time of the last smoke emission for each wheel. The rear-wheel methods use
	/// them to spread particles along the path covered since then.
	/// </summary>
	Vector3 lastEmitPosition0;
	float lastEmitTime0;
	Vector3 lastEmitPosition1;
	float lastEmitTime1;
	Vector3 lastEmitPosition2;
	float lastEmitTime2;
	Vector3 lastEmitPosition3;
	float lastEmitTime3;

	/// <summary>
	/// Cached by Main. Every skid sound start and stop in this class goes through it.
	/// </summary>
	SoundController11 sound;

	//Sonidos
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

	float anguloRot;
	bool puedoGirar, puedoConducir;
	/// <summary>
	/// Flipped on each bomb hit, so consecutive explosions spin the car in opposite directions.
	/// </summary>
	int flipRot = 1;
	/// <summary>
	/// Static forward speed in local space, refreshed each physics step. OnGUI reads it for the
	/// needle and ActualizaModeloRuedas for the steering angle.
	/// </summary>
	[System.NonSerialized]
	public static float miVelocidadRelativa;
	/// <summary>
	/// The forward speed from the previous driving step. FixedUpdate compares it with the current
	/// one to detect sudden impacts.
	/// </summary>
	float rmiVelocidadRelativa;
	/// <summary>
	/// Velocity in the car's local frame: x sideways, y up, z forward. Drag, engine, skid and
	/// wheel-spin math all read it.
	/// </summary>
	Vector3 relativeVelocity = Vector3.zero;

	public Texture puntero;

	float FuerzaAceleracion, FuerzaFrenada;	
	float accelerationTimer;
	float normPower;
	float anguloGiroAct;
	float miRadioDeGiro;
	Vector3 anguloDireccion;
	bool bloqueo;

	bool tocaSuelo;
	float miGiro;
	
	//Parametros salto en rampa
	float coefH, coefV;

	Vector3 wheelVelo, groundSpeed, contactoSuelo;

	float rinclinacion;

	Transform posOriginal;

	float inc;

	/// <summary>
	/// Scale applied to engine and brake force. defineNivel sets normalMulti to 1.6 times d.turbo
	/// and semiMulti to half of that. ActualizaModeloRuedas switches to semiMulti when both front
	/// wheels are on "cesped".
	/// </summary>
	float multiplicador, semiMulti, normalMulti;

	/// <summary>
	/// Intro stage: 0 fades the black backdrop, 1 raises the audio volume, 2 means the intro is
	/// finished. OnGUI only starts sliding the message panel once this is above 0.
	/// </summary>
	int pantalla;
	/// <summary>
	/// Alpha of the black backdrop during the fade. It starts at 0.5 and drops by 0.02 per physics
	/// step.
	/// </summary>
	float transpa;
	/// <summary>
	/// Coins picked up this run. The end methods and the bonus tally read it, and resultadosFinales
	/// counts it down.
	/// </summary>
	int monedasContador;
	/// <summary>
	/// Coin target set by defineNivel. It also serves as the base that finalizaBien credits at
	/// once.
	/// </summary>
	int monedasNivel;
	/// <summary>
	/// Time accumulated between bonus-tally ticks in OnGUI.
	/// </summary>
	float monedasTiempo;
	/// <summary>
	/// Viewport x of the message panel. It starts at 1.5, off screen to the right, and OnGUI moves
	/// it left.
	/// </summary>
	float posMensajes;

	public Transform estrellitas;
	public Transform humito;
	/// <summary>
	/// Time since the last coin, counted only while the clock runs. When a new coin arrives within
	/// 0.8 seconds of the previous one, the coin sound's pitch goes up.
	/// </summary>
	float timeStars;
	/// <summary>
	/// Number of bombs hit. The second hit ends the level at once.
	/// </summary>
	int explosiones;

	/// <summary>
	/// Time.time at the last clock tick.
	/// </summary>
	float cronoAnterior;
	/// <summary>
	/// Time since the last explosion. The spin and particle emission stop once it passes 0.5
	/// seconds.
	/// </summary>
	float tiempoExplosion;
	/// <summary>
	/// While true, FixedUpdate spins the car each step.
	/// </summary>
	bool explotando;
	
	/// <summary>
	/// Time since the flames were shown. FixedUpdate hides them after 2.2 seconds.
	/// </summary>
	float tiempoTurbos;
	bool turboActivo;
	
	public Texture texturaNivel5;
	public Texture texturaNivel6;
	public Texture texturaNivel7;
	public Texture texturaNivel9;
	public Texture texturaFinalB;
	public Texture texturaFinalM;

	public Texture2D texturaF1;
	public Texture2D texturaF2;

	public GameObject carroceria1, carroceria2, carroceria3;

	/// <summary>
	/// Suffix shown after the coin count, for example "/25", so the HUD reads "12/25".
	/// </summary>
	string aAlcanzar;

	/// <summary>
	/// Slow-motion time in scaled seconds. Slow motion ends once this passes 0.4.
	/// </summary>
	float camaraLenta;
	/// <summary>
	/// Static flag for active slow motion. While it is set, the closing fade and impact detection
	/// are paused.
	/// </summary>
	[System.NonSerialized]
	public static bool controlCLenta;
	/// <summary>
	/// Time since the last ramp boost. A speed drop counts as an impact only when this is above
	/// 0.5, so the ramp impulse and the landing don't trigger slow motion.
	/// </summary>
	float empujando;

	/// <summary>
	/// Volume starts at zero so the intro can raise it in pantalla stage 1.
	/// </summary>
	public virtual void Awake() {
		AudioListener.volume=0;
	}

    public virtual void Start()
    {
		// Resets the state shared through d and the static fields, because a scene reload keeps
		// static values from the previous run.
		tiempoTurbos=0;
		turboActivo=false;
		d.posVolante=0;
		d.posAcelerador=0;
		d.juego=3;
		d.rivalLlego=false;
		Car11.controlCLenta=false;
		empujando=0;
		
		GameObject.Find("boing1").renderer.enabled=false;
		GameObject.Find("boing2").renderer.enabled=false;
		
		audio.PlayOneShot(sonidoMoneda);
		
		
		// The groups are found before they are deactivated because GameObject.Find does not return
		// inactive objects. defineNivel later reactivates them through these stored references.
		nivel5Objeto = GameObject.Find("NIVEL05");
		nivel7Objeto = GameObject.Find("NIVEL07");
		nivel8Objeto = GameObject.Find("NIVEL08");
		nivel9Objeto = GameObject.Find("NIVEL09");
		nivel5Objeto.SetActive(false);
		nivel7Objeto.SetActive(false);
		nivel8Objeto.SetActive(false);
		nivel9Objeto.SetActive(false);
		
		GameObject.Find("llamaSencilla").renderer.enabled=false;
		GameObject.Find("llamaDoble1").renderer.enabled=false;
		GameObject.Find("llamaDoble2").renderer.enabled=false;
		GameObject.Find("llamaDoble3").renderer.enabled=false;
		GameObject.Find("llamaDoble4").renderer.enabled=false;

		// The turbo value decides which turbo meshes stay: 1 removes both, 1.1 keeps turbo1, 1.2
		// keeps turbo2, and any other value keeps both.
		if (d.turbo == 1f) {
			GameObject.Find("turbo1").SetActive(false);
			GameObject.Find("turbo2").SetActive(false);
		} else if (d.turbo == 1.1f) {
			GameObject.Find("turbo2").SetActive(false);
		} else if (d.turbo == 1.2f) {
			GameObject.Find("turbo1").SetActive(false);
		}

		// engineForceValues gets this allocation, but SetupCajaCambios, called further down,
		// replaces it. velocidadesCambio keeps it.
		engineForceValues = new float[numeroDeCambios];
		velocidadesCambio = new float[numeroDeCambios];
		
		miVelocidadRelativa =0;
		rmiVelocidadRelativa = 0;
		relativeVelocity=Vector3.zero;
		
		explosiones =0;
		derrapaje=false;
		tiempoDerrapaje=0;

		float anchoP = Screen.width*1f;
		float altoP = Screen.height*1f;
		//coeficiente de correccion horizontal
		coefH= 1 + (anchoP - 1280f)/1280f;
		coefV =1 + (altoP -720f)/720f;
		float anchoNegro = 1280 * coefH;
		// The black backdrop and the slow-motion mask are sized with the separate horizontal and
		// vertical factors, before those factors are unified, so they cover the whole screen.
		Rect inset = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		inset.width = anchoNegro;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = inset;
		float altoNegro = 720 * coefV;
		inset = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		inset.height = altoNegro;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = inset;

		float anchoMascaraCL = 1280 * coefH;
		inset = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		inset.width = anchoMascaraCL;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = inset;
		float altoMascaraCL = 720 * coefV;
		inset = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		inset.height = altoMascaraCL;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = inset;
		GameObject.Find("mascaraMenuCL").guiTexture.enabled=false;

		// Each factor is rounded to two decimals and then both are set to the smaller one, so
		// every later widget keeps its proportions. At 1920x720, coefH 1.5 and coefV 1 both become
		// 1.
		coefH = Mathf.Round(coefH * 100 ) / 100;
		coefV = Mathf.Round(coefV * 100 ) / 100;

		if (coefH == coefV) {} 
		else {if (coefH < coefV) coefV=coefH; else coefH=coefV;}

		rotacion=0;
		
		pantalla=0;
		transpa=0.5f;
		monedasContador=0;
		
		d.baseMensajes=0;
		posMensajes=1.5f;

		// Stores the start time. Nothing else in this class reads it.
		accelerationTimer = Time.time;

		Rueda0 = GameObject.Find("gizmoRueda0");
		Rueda1 = GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");

		// Moves the rigidbody's pivot to the assigned transform, which changes how the car tips
		// and turns.
		rigidbody.centerOfMass = centroDeMasa.localPosition;
		// Must come after the array allocation above, because it replaces engineForceValues with
		// the gear forces actually used.
		SetupCajaCambios();
		
		SetUpSkidmarks();
		
		initialDragMultiplierX = dragMultiplier.x;

		GameObject.Find("luzFrenos1a").renderer.enabled=true;
		
		GameObject.Find("fondoNegro").guiTexture.enabled=true;
		// The backdrop alpha starts at 0 here. The first FixedUpdate step then sets it from
		// transpa, which begins at 0.5, and fades it out.
		float auxw1 = 0;
		Color colorAux = GameObject.Find("fondoNegro").guiTexture.color;
		colorAux.a = auxw1;
		GameObject.Find("fondoNegro").guiTexture.color = colorAux;
		
		// The message panel is 700x380 scaled, with negative half-size offsets so it is centred on
		// its transform position. Its x starts at posMensajes, off screen.
		auxw1 = 700 * coefH;
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		auxw1 = 380 * coefV;
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		auxw1 = -350 * coefH;
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.x = auxw1;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		auxw1 = -190 * coefV;
		inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		inset.y = auxw1;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
		// GUITexture positions are in viewport units, so an x of 1.5 puts the panel outside the
		// right edge.
		auxw1 = posMensajes;
		Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.x = auxw1;
		GameObject.Find("baseMensajes").transform.position = posicion;
		GameObject.Find("baseMensajes").guiTexture.enabled=true;

		// The pedal and button textures are sized here but stay hidden until OnGUI finishes
		// sliding the message panel out.
		GameObject.Find("GUIacelerador").guiTexture.color=new Color(0.5f,0.5f,0.5f,0.2f);
		auxw1 = 170 * coefH;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		auxw1 = 260 * coefV;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		auxw1 =-170 * coefH;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.x = auxw1;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		GameObject.Find("GUIacelerador").guiTexture.enabled=false;
	
		GameObject.Find("GUIfreno").guiTexture.color=new Color(0.5f,0.5f,0.5f,0.2f);
		auxw1 = 170 * coefH;
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		auxw1 = 260 * coefV;
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfreno").guiTexture.enabled=false;

		auxw1 = 200 * coefH;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		auxw1 = 200 * coefV;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		auxw1 = -100 * coefH;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.x = auxw1;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		auxw1 = -200 * coefV;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.y = auxw1;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;

		auxw1 = 200 * coefH;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		auxw1 = 200 * coefV;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		auxw1 = -100 * coefV;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		inset.x = auxw1;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		auxw1 = -100 * coefV;
		inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		inset.y = auxw1;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfinalBien").guiTexture.enabled=false;

		auxw1 = 200 * coefH;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		auxw1 = 200 * coefV;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		auxw1 = -100 * coefV;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.x = auxw1;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		auxw1 = -100 * coefV;
		inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		inset.y = auxw1;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfinalMal").guiTexture.enabled=false;
		
		auxw1 = 50 * coefH;
		inset = GameObject.Find("corazon1").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("corazon1").guiTexture.pixelInset = inset;
		auxw1 = 50 * coefV;
		inset = GameObject.Find("corazon1").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("corazon1").guiTexture.pixelInset = inset;
		GameObject.Find("corazon1").guiTexture.enabled=true;
		
		auxw1 = 50 * coefH;
		inset = GameObject.Find("corazon2").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("corazon2").guiTexture.pixelInset = inset;
		auxw1 = 50 * coefV;
		inset = GameObject.Find("corazon2").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("corazon2").guiTexture.pixelInset = inset;
		GameObject.Find("corazon2").guiTexture.enabled=true;

		GameObject.Find("GUIreset").guiTexture.color=new Color(0.5f,0.5f,0.5f,0.25f);
		auxw1 = 150 * coefH;
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		auxw1 = 150 * coefV;
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		GameObject.Find("GUIreset").guiTexture.enabled=false;
		
		GameObject.Find("GUIcamara").guiTexture.color=new Color(0.5f,0.5f,0.5f,0.25f);
		auxw1 = 150 * coefH;
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		auxw1 = 150 * coefV;
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		GameObject.Find("GUIcamara").guiTexture.enabled=false;
		
		GameObject.Find("GUImenu").guiTexture.color=new Color(0.5f,0.5f,0.5f,0.25f);
		auxw1 = 100 * coefH;
		inset = GameObject.Find("GUImenu").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("GUImenu").guiTexture.pixelInset = inset;
		auxw1 = 100 * coefV;
		inset = GameObject.Find("GUImenu").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("GUImenu").guiTexture.pixelInset = inset;
		GameObject.Find("GUImenu").guiTexture.enabled=false;

		// Font sizes follow coefH and are rounded up, so 36 at a scale of 1.5 becomes 54.
		fSize = Mathf.CeilToInt(36*coefH);
		GameObject.Find("mensaje1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.enabled=false;
		GameObject.Find("textResumen2").guiText.fontSize = fSize;
		GameObject.Find("textResumen2").guiText.enabled=false;

		fSize = Mathf.CeilToInt(32*coefH);
		GameObject.Find("mensaje2").guiText.fontSize = fSize;
		GameObject.Find("mensaje3").guiText.fontSize = fSize;
	
		// Must come before crono is set, because defineNivel provides cronoNivel. A level number
		// it doesn't handle leaves cronoNivel at 0.
		defineNivel();
	
		crono=cronoNivel;
		
		fSize = Mathf.CeilToInt(60*coefH);
		GameObject.Find("textTime").guiText.fontSize = fSize;
		GameObject.Find("textCoin").guiText.fontSize = fSize;
		GameObject.Find("textTime").guiText.text=crono.ToString();

		auxw1 = 100 * coefH;
		inset = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = inset;
		auxw1 = 100 * coefV;
		inset = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = inset;

		auxw1 = 100 * coefH;
		inset = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		inset.width = auxw1;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = inset;
		auxw1 = 100 * coefV;
		inset = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		inset.height = auxw1;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = inset;

		// Explosion particles stay off until a bomb is hit.
		GameObject.Find("explosion").particleEmitter.emit=false;

		explotando=false;
		tiempoExplosion=0;
		
		timeStars=0;
		
		// Chooses the body after everything else has been found. The removed bodies are destroyed,
		// not hidden.
		texturasCoche();
	}

	/// <summary>
	/// d.coche keeps one of three bodies. Values 1 and 2 both keep body 1 and give it texturaF1 or
	/// texturaF2, 3 keeps body 2, 4 keeps body 3, and any other value destroys none.
	/// </summary>
	public virtual void texturasCoche() {
		switch (d.coche) {
			case (1):
				Destroy(carroceria2);
				Destroy(carroceria3);
				Component[] meshRenderers3a = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
				foreach(MeshRenderer meshRenderer in meshRenderers3a)
					meshRenderer.material.mainTexture = (Texture) texturaF1;
			break;
			case (2):
				Destroy(carroceria2);
				Destroy(carroceria3);
				Component[] meshRenderers3b = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
				foreach(MeshRenderer meshRenderer in meshRenderers3b)
					meshRenderer.material.mainTexture = (Texture) texturaF2;
			break;
			case (3):
				Destroy(carroceria1);
				Destroy(carroceria3);
			break;
			case (4):
				Destroy(carroceria1);
				Destroy(carroceria2);
			break;
		}
	}


	/// <summary>
	/// Panel motion moves by a fixed step on each call, not by elapsed time. Because OnGUI can run
	/// several times per frame, the slide speed depends on how many GUI events occur.
	/// </summary>
	public virtual void OnGUI() {
		// Slide-in: from 1.5 down to 0.52 in steps of 0.025 takes about 40 calls. Then the three
		// texts appear, d.baseMensajes becomes 1 and d.juego becomes 2.
		if ((d.baseMensajes==0) && (pantalla>0)) {
			posMensajes -= 0.025f;
			Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
			posicion.x = posMensajes;
			GameObject.Find("baseMensajes").transform.position = posicion;
			if (posMensajes <= 0.52f) {
				GameObject.Find("mensaje1").guiText.enabled=true;
				GameObject.Find("mensaje2").guiText.enabled=true;
				GameObject.Find("mensaje3").guiText.enabled=true;
				d.baseMensajes=1;
				d.juego=2;
			}
		}
		// Slide-out, which begins once d.baseMensajes reaches 2: the texts hide at once and the
		// panel moves by 0.05 per call until it passes -0.6, about 23 calls from 0.52.
		if (d.baseMensajes==2) {
			GameObject.Find("mensaje1").guiText.enabled=false;
			GameObject.Find("mensaje2").guiText.enabled=false;
			GameObject.Find("mensaje3").guiText.enabled=false;

			posMensajes -= 0.05f;
			Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
			posicion.x = posMensajes;
			GameObject.Find("baseMensajes").transform.position = posicion;
			// The end of the slide-out starts play: d.juego becomes 1, the clock starts counting
			// from now, and the touch controls appear.
			if (posMensajes <= -0.6f) {
				GameObject.Find("baseMensajes").guiTexture.enabled=false;
				d.baseMensajes=3;
				d.juego=1;
				cronoFunciona=true;
				cronoAnterior= Time.time;
				finTiempo=false;
				GameObject.Find("GUImenu").guiTexture.enabled=true;
				GameObject.Find("GUIcamara").guiTexture.enabled=true;
				GameObject.Find("GUIreset").guiTexture.enabled=true;
				GameObject.Find("GUIacelerador").guiTexture.enabled=true;
				GameObject.Find("GUIfreno").guiTexture.enabled=true;
			}
		}

 		// Values 10 and 11 are the bonus-tally stages. Every 0.3 seconds of accumulated frame
 		// time, one step of resultadosFinales runs.
 		if (d.baseMensajes > 9) {
			monedasTiempo += Time.deltaTime;
			if (monedasTiempo > 0.300f) {
				resultadosFinales();
			monedasTiempo=0;
			}
		}
		
		if (d.baseMensajes==12)     StartCoroutine(salida());   ;
	
		// cuentakilómetros
		float xx = Screen.width * 0.5f -100*coefH;
		float yy = 0;
		// Five degrees per unit of speed, capped at 180. A speed of 20 gives 100 degrees, and
		// reversing gives the same angle as going forward.
		float va = Mathf.Abs(Car11.miVelocidadRelativa*5);
		if(va > 180) va = 180;
		// RotateAroundPivot changes GUI.matrix for the rest of this call, so the texture drawn
		// next is rotated.
		GUIUtility.RotateAroundPivot(va, new Vector2(xx+100*coefH, yy+100*coefV));
		GUI.DrawTexture(new Rect(xx, yy, 200*coefH, 200*coefV), puntero);
	}
	
    /// <summary>
    /// The order of the blocks matters. Fades and timers run first, then the d.juego phase block
    /// updates relativeVelocity and forces, then impact and rollover checks, then wheel visuals,
    /// and last the time-out and fall-off checks.
    /// </summary>
    public virtual void FixedUpdate()
    {
		
		//Animaciones de rotación de coche tras la explosión
		empujando+=Time.deltaTime;

		Vector3 tempRot = Vector3.zero;
		// After a bomb, the car yaws by anguloRot radians converted to degrees, roughly 17 to 34
		// degrees per step, until 0.5 seconds have passed.
		if(explotando) {
			tiempoExplosion+= Time.deltaTime ;
			tempRot = new Vector3(0, 1,0) * (anguloRot * Mathf.Rad2Deg) * flipRot;
			transform.Rotate(tempRot);
			if ( tiempoExplosion> 0.5f) {
				GameObject.Find("explosion").particleEmitter.emit=false;
				explotando=false;
			}
		}

		float aux;
		Color auxc;
		
		//Animaciones del inicio
		if (pantalla < 2) {
			// Stage 0: alpha drops from 0.5 by 0.02 per step, which takes 25 steps. After that,
			// stage 1 raises the volume by 0.05 per step, 20 steps from silence to full.
			if (pantalla==0) {
				if (transpa > 0) {
					transpa -=0.02f;
					aux = transpa;
					auxc = GameObject.Find("fondoNegro").guiTexture.color;
					auxc.a = aux;
 					GameObject.Find("fondoNegro").guiTexture.color = auxc;
				} else {
					transpa=0 ;
					GameObject.Find("fondoNegro").guiTexture.enabled=false;
					pantalla=1;
					cronoAnterior= Time.time;
				}
			}
			if (pantalla==1) {
	            if (AudioListener.volume<1.0f) AudioListener.volume += 0.05f;
	            else {
					pantalla=2;
					AudioListener.volume=1.0f;
				}
			}
		}

		//Animaciones del fin
		if ((d.baseMensajes == 8) && (!Car11.controlCLenta))
			if (AudioListener.volume>0f) {
				// Closing fade: the volume drops by 0.01 per step, so about 100 steps from full.
				// Meanwhile the pedals slide apart and the buttons hide. Slow motion pauses this.
				AudioListener.volume -= 0.01f;
				Vector3 posicion = GameObject.Find("GUIacelerador").transform.position;
				posicion.x += 0.01f;
				GameObject.Find("GUIacelerador").transform.position = posicion;
				posicion = GameObject.Find("GUIfreno").transform.position;
				posicion.x -= 0.01f;
				GameObject.Find("GUIfreno").transform.position = posicion;
				GameObject.Find("luzFrenos1a").renderer.enabled=true;
				GameObject.Find("GUImenu").guiTexture.enabled=false;
				GameObject.Find("GUIreset").guiTexture.enabled=false;
				GameObject.Find("GUIcamara").guiTexture.enabled=false;
			} else {
				// Once the volume reaches zero, this runs a single time, because d.baseMensajes
				// moves on to 9. Only levels 7, 9 and 21 have a result method; for any other level
				// no result is shown.
				d.baseMensajes=9;
				pantalla=2;
				AudioListener.volume = 0;
				GameObject.Find("luzFrenos1a").renderer.enabled=false;
				sound.Skid( false, 0 );	
				int id = d.nivel;
				switch (id) {
					case (7):
						finalizaNivel07();
					break;
					case (9):
						finalizaNivel09();
					break;
					case (21):
						finalizaNivel21();
					break;
				}

			}
        //camara lenta apagado
		if (Car11.controlCLenta) {
			// Time.deltaTime is scaled, so 0.4 seconds at a time scale of 0.2 is about 2 real
			// seconds of slow motion.
			camaraLenta+=Time.deltaTime;
			if (camaraLenta>0.4f) {
				GameObject.Find("GUIacelerador").guiTexture.enabled=true;
				GameObject.Find("GUIfreno").guiTexture.enabled=true;
				GameObject.Find("GUIreset").guiTexture.enabled=true;
				GameObject.Find("GUIcamara").guiTexture.enabled=true;
				GameObject.Find("GUImenu").guiTexture.enabled=true;
				Time.timeScale=1.0f;
				// The fixed step is restored to 0.03 of game time to match the normal time scale.
				Time.fixedDeltaTime = 0.03f * Time.timeScale;
				controlCLenta=false;
				GameObject.Find("mascaraMenuCL").guiTexture.enabled=false;
			}
		}

		if (cronoFunciona) {
			timeStars+=Time.deltaTime;
			// One tick per second of scaled time. Only the last five seconds beep, and zero gets
			// the long beep.
			if (Time.time > cronoAnterior+1) {
				crono -= 1; 
				GameObject.Find("textTime").guiText.text = crono.ToString();
				cronoAnterior= Time.time;
				if (crono < 6) if (crono == 0) audio.PlayOneShot(biplong); else audio.PlayOneShot(bip);
			}
		}


		// Flames are only timed when a turbo above 1 is fitted. activaTurbos resets tiempoTurbos,
		// so a new ramp extends the display.
		if ((d.turbo > 1) && turboActivo) {
			tiempoTurbos +=Time.deltaTime ;
			if (tiempoTurbos > 2.2f) desactivaTurbos();
		}
		
		// Stored before relativeVelocity is refreshed, so it holds the previous step's forward
		// speed. Nothing else in this class reads it.
		velAnterior = relativeVelocity.z;

		//	Comportamiento del coche durante el tutorial
		if (d.juego == 2) {

			// The phase with d.juego at 2 only applies drag and turns the wheels: no engine force,
			// so the car can settle without being driven.
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa=relativeVelocity.z;
			UpdateDrag();
			ActualizaModeloRuedas();
		}
		
		//Comportamiento del coche durante el juego
		if (d.juego == 1) {

			// Velocity is refreshed first so that drag, power and thrust all use this step's
			// speed.
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa=relativeVelocity.z;

			// Grounding is checked before thrust, so no engine force is applied while all four
			// wheels are off the ground.
			DeterminaConduccionGiro();

			UpdateDrag();
			CalculateEnginePower();
			if (puedoConducir) AplicaEmpuje();
			// After 3 seconds on oil, rear sideways stiffness goes back to 40000.
			if (derrapaje) {
				tiempoDerrapaje+=Time.deltaTime;
				if (tiempoDerrapaje > 3.0f) {
					derrapaje=false;
					tiempoDerrapaje=0;
		            int rigidez = 40000;
		            WheelFrictionCurve friccion = ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					friccion.stiffness = rigidez;
					((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccion;
		            rigidez = 40000;
		            friccion = ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					friccion.stiffness = rigidez;
					((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = friccion;
				}
			}
		}

		//	Comportamiento del coche durante el fin del nivel
		if (d.juego == 0) {
			// Holds the pedal at -1. AplicaEmpuje then brakes only while the last measured forward
			// speed is positive, and that speed is refreshed after the thrust in this block.
			d.posAcelerador=-1;
			if (relativeVelocity.z > 0) AplicaEmpuje();
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			miVelocidadRelativa=relativeVelocity.z;
			UpdateDrag();
		}
		
		if ((d.juego==1) && (!Car11.controlCLenta)) {
			VerificaVolcado();
			float saber = 0;
			// A drop of more than 7.5 in forward speed from one step to the next counts as an
			// impact. For example, going from 20 to 10 gives 10 and starts slow motion, unless a
			// ramp boost came within the last half second.
			saber = rmiVelocidadRelativa - miVelocidadRelativa;
			if ((saber > 7.5f) && (empujando > 0.5f)) disparaCamaraLenta();
		}

		// Runs in every phase, so the wheel visuals, grass detection and skid marks keep updating
		// during the intro and the ending.
		ActualizaModeloRuedas();
		
			if (d.juego==1) {
			// Keeps this step's speed for the next step's impact comparison, and only while
			// driving.
			rmiVelocidadRelativa=miVelocidadRelativa;
				// Time out: play stops, d.baseMensajes 8 starts the closing fade, and finTiempo
				// marks the result as a timeout.
				if (crono < 1)			{
					cronoFunciona=false;
					d.juego=0;
					crono = 0;
					d.baseMensajes=8;
					finTiempo=true;
				}
			}
		// Falling below a height of -30 reloads the scene.
		if (transform.position.y < -30) {

			d.estoyJugando=true;
			sound.Skid( false, 0 );	
			Application.LoadLevel("escena11");
		}
    }


	/// <summary>
	/// Hides the controls, stops the skid sound, plays the impact clip and slows time to 0.2.
	/// FixedUpdate undoes all of this after 0.4 scaled seconds.
	/// </summary>
	public virtual void disparaCamaraLenta() {
		GameObject.Find("GUIacelerador").guiTexture.enabled=false;
		GameObject.Find("GUIfreno").guiTexture.enabled=false;
		GameObject.Find("GUIreset").guiTexture.enabled=false;
		GameObject.Find("GUIcamara").guiTexture.enabled=false;
		GameObject.Find("GUImenu").guiTexture.enabled=false;
		sound.Skid( false, 0 );	
		audio.PlayOneShot(explosion);
		Time.timeScale=0.2f;
		// The fixed step is scaled along with time, to 0.006, so physics keeps taking a step about
		// every 0.03 real seconds.
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		camaraLenta=0; 
		Car11.controlCLenta=true;
		GameObject.Find("mascaraMenuCL").guiTexture.enabled=true;
	}

	// Gestion de colisiones
    public virtual void OnTriggerEnter(Collider disparador) {
        // Name and tag are tested in separate if blocks, so one collider can trigger several of
        // the reactions below.
        string nombre = null, disparaTag = null;
		nombre = disparador.gameObject.name;
   		disparaTag = disparador.gameObject.tag;

		// golpea en trigger de agua
		if (nombre=="triggerAgua") audio.PlayOneShot(salpicadura);	

		//Llegada
		if (nombre == "triggerLlegada") {
			// Destroying the finish trigger stops a second arrival from running again.
			Destroy(GameObject.Find("triggerLlegada"));
			audio.PlayOneShot( espectadores );

			cronoFunciona = false;
			d.juego = 0;
			d.baseMensajes=8;
		}


		// entrada en colecctable de tutorial
		if (nombre=="way01") {
			int eleccion=0;
			// Random.Range with integer arguments excludes the upper bound and returns 0 or 1, so
			// the clip plays half the time.
			eleccion = Mathf.FloorToInt(Random.Range(0,2));
			if (eleccion==1) audio.PlayOneShot( fxInicio );
		}
		
		// entrada en colecctable de Más Tiempo
		if (nombre=="triggerMasTiempo1") {
			// Each extra-time pickup adds 40 seconds and is destroyed, so it only works once.
			crono+=40;
			Destroy(disparador.gameObject);
			audio.PlayOneShot(fxMasTiempo);
		}
		if (nombre=="triggerMasTiempo2") {
			crono+=40;
			Destroy(disparador.gameObject);
			audio.PlayOneShot(fxMasTiempo);
		}

		// contactos con las rampas
		if (nombre=="rampa1") {
			// A forward impulse of 50000 regardless of mass. empujando is reset so the sudden
			// speed change on landing doesn't count as an impact.
			rigidbody.AddForce(transform.forward*50000, ForceMode.Impulse);
			empujando=0;
			if(d.turbo < 1.1f) audio.PlayOneShot(fxYupi);
				else audio.PlayOneShot( fxYupiTurbo );
			activaTurbos();
		}
		if ((nombre=="rampa2") || (nombre=="rampa3")) {
			rigidbody.AddForce(transform.forward*50000, ForceMode.Impulse);
			empujando=0;
			int eleccion=0;
			eleccion = Mathf.FloorToInt(Random.Range(0,2));
			// Each else pairs with the nearest if: a 1 plays OuLargo, otherwise Nana. In both
			// cases the turbo version plays when d.turbo is at least 1.1.
			if (eleccion==1) if(d.turbo < 1.1f) audio.PlayOneShot(fxOuLargo);
					else audio.PlayOneShot( fxOuLargoTurbo );
						else if(d.turbo < 1.1f) audio.PlayOneShot(fxNana);
					else audio.PlayOneShot( fxNanaTurbo );
			activaTurbos();
		}
		
		//Monedas
		if (timeStars>0.8f) audio.pitch=1f;
		// Coins are matched by tag. A coin picked up within 0.8 seconds of the previous one raises
		// the pitch by 0.012, while a slower one resets it to 1 on the line above.
		if (disparaTag=="moneda") {
		 // Stars are spawned at the coin's position before the coin object is destroyed.
		 Transform temp1 = (Transform) GameObject.Instantiate(estrellitas, disparador.gameObject.transform.position, Quaternion.identity);
			Destroy(disparador.gameObject);
			if (timeStars>0.8f) timeStars=0;
			else {
				audio.pitch = audio.pitch + 0.012f;
				timeStars=0;
			}
			audio.PlayOneShot(sonidoMoneda);
			// The counter keeps the target suffix, for example 12 coins on level 7 shows "12/25".
			monedasContador+=1;
			GameObject.Find("textCoin").guiText.text=monedasContador.ToString() + aAlcanzar;
		}
	
	
		//Bombas
		if (disparaTag=="bomba") {
			// The first hit hides the first heart and spins the car. The second ends play and
			// sends d.baseMensajes to 8 without setting finTiempo, so the result method gives the
			// non-timeout loss.
			explosiones+=1;
			explotando=true;
			flipRot *= -1;

			GameObject.Find("corazon1").guiTexture.enabled=false;
			
			tiempoExplosion=0;
			// Turn rate in radians per step. FixedUpdate converts it to degrees.
			anguloRot = Random.Range(0.3f, 0.6f);
			
			audio.PlayOneShot(explosionSound);
			GameObject.Find("explosion").particleEmitter.emit=true;			
			Destroy(disparador.gameObject);
			
			if (explosiones > 1) {			
				d.juego=0;
				d.baseMensajes=8;
				GameObject.Find("corazon2").guiTexture.enabled=false;
			}
		
		}
		
		// Aceite o hierbajos
		if (disparaTag=="aceite") {
			// Rear sideways stiffness drops to 400, so the tail slides until FixedUpdate puts it
			// back to 40000 three seconds later. Hitting oil again restarts that time.
			derrapaje=true;
			audio.PlayOneShot(fxAceite);
			int aux = 400;;
			WheelFrictionCurve auxc = ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
			auxc.stiffness = aux;
			((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = auxc;
			aux = 400;
			auxc = ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
			auxc.stiffness = aux;
			((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = auxc;
		}
		
		// Contact with this trigger reloads the scene, like falling below a height of -30.
		if (nombre == "triggerInferior") {
			d.estoyJugando=true;
			sound.Skid( false, 0 );		
			Application.LoadLevel("escena11");

		}
	}

	// Animacion de los turbos
	public virtual void activaTurbos() {
			// Flames by turbo value: 1.1 shows the single flame, 1.2 the four double ones, 1.3 to
			// 1.5 all five. Other values show none but still start the timer.
			turboActivo=true;
			if (d.turbo == 1.1f) {
					GameObject.Find("llamaSencilla").renderer.enabled=true;
			} else if (d.turbo == 1.2f) {
					GameObject.Find("llamaDoble1").renderer.enabled=true;
					GameObject.Find("llamaDoble2").renderer.enabled=true;
					GameObject.Find("llamaDoble3").renderer.enabled=true;
					GameObject.Find("llamaDoble4").renderer.enabled=true;
			} else if (d.turbo == 1.3f) {
					GameObject.Find("llamaSencilla").renderer.enabled=true;
					GameObject.Find("llamaDoble1").renderer.enabled=true;
					GameObject.Find("llamaDoble2").renderer.enabled=true;
					GameObject.Find("llamaDoble3").renderer.enabled=true;
					GameObject.Find("llamaDoble4").renderer.enabled=true;
			} else if (d.turbo == 1.4f) {
					GameObject.Find("llamaSencilla").renderer.enabled=true;
					GameObject.Find("llamaDoble1").renderer.enabled=true;
					GameObject.Find("llamaDoble2").renderer.enabled=true;
					GameObject.Find("llamaDoble3").renderer.enabled=true;
					GameObject.Find("llamaDoble4").renderer.enabled=true;
			} else if (d.turbo == 1.5f) {
					GameObject.Find("llamaSencilla").renderer.enabled=true;
					GameObject.Find("llamaDoble1").renderer.enabled=true;
					GameObject.Find("llamaDoble2").renderer.enabled=true;
					GameObject.Find("llamaDoble3").renderer.enabled=true;
					GameObject.Find("llamaDoble4").renderer.enabled=true;
			}
			tiempoTurbos = 0;
	}
	
	// Animacion de los turbos
	public virtual void desactivaTurbos() {
			// Hides the same flame set that activaTurbos showed for the current d.turbo value.
			turboActivo=false;
			if (d.turbo == 1.1f) {
					GameObject.Find("llamaSencilla").renderer.enabled=false;
			} else if (d.turbo == 1.2f) {
					GameObject.Find("llamaDoble1").renderer.enabled=false;
					GameObject.Find("llamaDoble2").renderer.enabled=false;
					GameObject.Find("llamaDoble3").renderer.enabled=false;
					GameObject.Find("llamaDoble4").renderer.enabled=false;
			} else if (d.turbo == 1.3f) {
					GameObject.Find("llamaSencilla").renderer.enabled=false;
					GameObject.Find("llamaDoble1").renderer.enabled=false;
					GameObject.Find("llamaDoble2").renderer.enabled=false;
					GameObject.Find("llamaDoble3").renderer.enabled=false;
					GameObject.Find("llamaDoble4").renderer.enabled=false;
			} else if (d.turbo == 1.4f) {
					GameObject.Find("llamaSencilla").renderer.enabled=false;
					GameObject.Find("llamaDoble1").renderer.enabled=false;
					GameObject.Find("llamaDoble2").renderer.enabled=false;
					GameObject.Find("llamaDoble3").renderer.enabled=false;
					GameObject.Find("llamaDoble4").renderer.enabled=false;
			} else if (d.turbo == 1.5f) {
					GameObject.Find("llamaSencilla").renderer.enabled=false;
					GameObject.Find("llamaDoble1").renderer.enabled=false;
					GameObject.Find("llamaDoble2").renderer.enabled=false;
					GameObject.Find("llamaDoble3").renderer.enabled=false;
					GameObject.Find("llamaDoble4").renderer.enabled=false;
			}
	}


	/// <summary>
	/// Both progress strings hold one '0' or '1' character per level. The finished level's
	/// character is set to '1'. When fewer than two unlocked levels are left unfinished, the lowest
	/// still-locked one is unlocked.
	/// </summary>
	public virtual void actualizaCadena(int llega) {
		string mireCadena = null;
		int visibles;
		visibles= 0;
		int hechos;
		hechos=0;
		int api;
		api=0;
		//lee las cadena original de nivelesHechos
		mireCadena=d.nivelesHechos;
		//substituye el caracter correspondiente por un 1//
		mireCadena=mireCadena.Remove(llega,1);
		// Remove and Insert at the same index replace one character and keep the string length the
		// same.
		mireCadena=mireCadena.Insert(llega,"1");
		d.nivelesHechos=mireCadena;
		
		//y por último compara los ceros con los unos para determinar el char a cambiar//
		for(int contador=1; contador<30; contador++) {
			// The sums start at index 1, so the character at index 0 is never counted. Both
			// strings need at least 30 characters.
			hechos = hechos + UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesHechos.Substring(contador,1));
			visibles = visibles + UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesVisibles.Substring(contador,1));
		}
		
		// Unlocked but not finished. For example, 10 unlocked and 9 finished gives 1, which
		// unlocks another level.
		api = visibles - hechos;
			
		if (api < 2) {
			//busca el caracter disponible mas bajo//
			int contador2 = 0;
			// Finds the first '0' in the unlocked string. If none of the first 30 is '0',
			// contador2 ends at 30 and that index is the one rewritten.
			for(; contador2 < 30; contador2++) {
				if (d.nivelesVisibles.Substring(contador2,1) ==  "0") break;
			}
			mireCadena=d.nivelesVisibles;
			mireCadena=mireCadena.Remove(contador2,1);
			mireCadena=mireCadena.Insert(contador2,"1");
			d.nivelesVisibles=mireCadena;
		}
	}


	// Nivel 7, contrarreloj: 25 monedas antes de que acabe el tiempo. No hay rivales ni bombas.
	public virtual void finalizaNivel07() {
		// The three checks are mutually exclusive: win with at least 25 coins and time left,
		// timeout loss, or loss with too few coins. Only the win writes the progress strings and
		// moves d.nivel on to 8.
		if ((monedasContador > 24) && (finTiempo == false)) {
			d.nivel = 8;
			actualizaCadena(7);
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.SetString("hechos", d.nivelesHechos);
			PlayerPrefs.SetString("visibles", d.nivelesVisibles);
			PlayerPrefs.Save();
			finalizaBien();
		}
		if (finTiempo) {
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMalTiempo();
		}
		if ((monedasContador < 25) && (finTiempo == false)) {
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		}
	}

	// Nivel 9, competición: llegar antes que los rivales con 40 monedas, sin perder los dos
	// corazones y antes de que acabe el tiempo. Si un rival llega primero se pierde siempre.
	public virtual void finalizaNivel09() {
		// A rival arriving first decides the loss before coins or time are checked.
		if (d.rivalLlego) {
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		} else {
			// A win needs at least 40 coins, fewer than two bomb hits and time left, and it moves
			// d.nivel to 10. A second bomb always ends up in the loss branch below.
			if ((monedasContador > 39) && (explosiones < 2) && (finTiempo == false)) {
				d.nivel = 10;
				actualizaCadena(9);
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.SetString("hechos", d.nivelesHechos);
				PlayerPrefs.SetString("visibles", d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			}
			if (finTiempo) {
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMalTiempo();
			}
			// Covers too few coins or two bomb hits when time did not run out. Together with the
			// two blocks above, exactly one result is shown.
			if (((monedasContador < 40) || (explosiones > 1)) && (finTiempo == false)) {
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMal();
			}
		}
	}

	// Nivel 21, carrera por tramos: la misma regla que el nivel 9 con 50 segundos; los triggers de
	// más tiempo suman 40 segundos cada uno.
	public virtual void finalizaNivel21() {
		// Same decision as level 9. A win moves d.nivel to 22 and unlocks through
		// actualizaCadena(21).
		if (d.rivalLlego) {
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		} else {
			if ((monedasContador > 39) && (explosiones < 2) && (finTiempo == false)) {
				d.nivel = 22;
				actualizaCadena(21);
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.SetString("hechos", d.nivelesHechos);
				PlayerPrefs.SetString("visibles", d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			}
			if (finTiempo) {
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMalTiempo();
			}
			if (((monedasContador < 40) || (explosiones > 1)) && (finTiempo == false)) {
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMal();
			}
		}
	}

	/// <summary>
	/// Puts the win panel in the middle of the screen. The coin target is credited to
	/// d.monedasAcumulado at once and only the surplus is shown; the surplus is paid out later by
	/// resultadosFinales.
	/// </summary>
	public virtual void finalizaBien() {
		GameObject.Find("baseMensajes").guiTexture.texture=texturaFinalB;
		Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.x = 0.50f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.y = 0.58f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		GameObject.Find("baseMensajes").guiTexture.enabled=true;
		GameObject.Find("textResumen1").guiText.enabled=true;
		GameObject.Find("textResumen2").guiText.enabled=true;
		GameObject.Find("mensaje1").guiText.text=d.texto04;
 		GameObject.Find("mensaje1").guiText.enabled=true;
		GameObject.Find("mensaje2").guiText.text=" ";
		GameObject.Find("mensaje2").guiText.enabled=false;
		GameObject.Find("mensaje3").guiText.text=d.texto05;
		GameObject.Find("mensaje3").guiText.enabled=true;
		
		// For example, 30 coins on level 7 adds 25 here and shows 5 as the surplus to tally.
		d.monedasAcumulado+=monedasNivel;
		int aMostrar;
		aMostrar =0;
		aMostrar= monedasContador-monedasNivel;

		GameObject.Find("textResumen1").guiText.text=d.monedasAcumulado.ToString();
		GameObject.Find("textResumen2").guiText.text=aMostrar.ToString();
		
		ActualizaModeloRuedas();
		relativeVelocity=new Vector3(0,0,0);
		// A value of 10 makes OnGUI start calling resultadosFinales. Nothing is saved here; saving
		// happens when the tally ends.
		d.baseMensajes=10;
		AudioListener.volume = 1;
		int aEscoger = Mathf.FloorToInt(Random.Range(0,2));
		if (aEscoger==1) audio.PlayOneShot(finalbien);
		else audio.PlayOneShot(finalbien);
		
	}
	
	/// <summary>
	/// Every coin collected is credited at its face value and saved straight away. After 2.5
	/// seconds salida leaves the level, and no bonus tally runs.
	/// </summary>
	public virtual void finalizaMal() {
		AudioListener.volume = 1;
		int aEscoger = Mathf.FloorToInt(Random.Range(0,2));
		if (aEscoger==1) audio.PlayOneShot(finalmal);
		else audio.PlayOneShot(finalmal2);
		GameObject.Find("baseMensajes").guiTexture.texture=texturaFinalM;
		Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.x = 0.50f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.y = 0.58f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		GameObject.Find("baseMensajes").guiTexture.enabled=true;
		GameObject.Find("mensaje1").guiText.text=d.texto06;
		GameObject.Find("mensaje1").guiText.enabled=true;
		GameObject.Find("mensaje2").guiText.text=" ";
		GameObject.Find("mensaje2").guiText.enabled=false;
		GameObject.Find("mensaje3").guiText.text=d.texto07;
		GameObject.Find("mensaje3").guiText.enabled=true;
		d.monedasAcumulado+=monedasContador;
		GameObject.Find("textResumen1").guiText.text=d.monedasAcumulado.ToString();
		GameObject.Find("textResumen1").guiText.enabled=true;
		PlayerPrefs.SetInt("monedasAcumulado",d.monedasAcumulado);
		PlayerPrefs.Save();
		ActualizaModeloRuedas();
		relativeVelocity=new Vector3(0,0,0);
		StartCoroutine(salida());
	}
	
	/// <summary>
	/// Same as finalizaMal, with the extra texto08 line in the middle text.
	/// </summary>
	public virtual void finalizaMalTiempo() {
		AudioListener.volume = 1;
		int aEscoger = Mathf.FloorToInt(Random.Range(0,2));
		if (aEscoger==1) audio.PlayOneShot(finalmal);
		else audio.PlayOneShot(finalmal2);
		GameObject.Find("baseMensajes").guiTexture.texture=texturaFinalM;
		Vector3 posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.x = 0.50f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		posicion = GameObject.Find("baseMensajes").transform.position;
		posicion.y = 0.58f;
		GameObject.Find("baseMensajes").transform.position = posicion;
		GameObject.Find("baseMensajes").guiTexture.enabled=true;
		GameObject.Find("mensaje1").guiText.text=d.texto06;
		GameObject.Find("mensaje1").guiText.enabled=true;
		GameObject.Find("mensaje2").guiText.text=d.texto08;
		GameObject.Find("mensaje2").guiText.enabled=true;
		GameObject.Find("mensaje3").guiText.text=d.texto07;
		GameObject.Find("mensaje3").guiText.enabled=true;
		d.monedasAcumulado+=monedasContador;
		GameObject.Find("textResumen1").guiText.text=d.monedasAcumulado.ToString();
		GameObject.Find("textResumen1").guiText.enabled=true;
		PlayerPrefs.SetInt("monedasAcumulado",d.monedasAcumulado);
		PlayerPrefs.Save();
		ActualizaModeloRuedas();
		relativeVelocity=new Vector3(0,0,0);
		StartCoroutine(salida());
	}
	
	/// <summary>
	/// Stage 10 turns surplus coins into savings, 2 per step. Each step removes one coin, or two on
	/// level 9. Stage 11 then turns each remaining clock second into 1 coin. Stage 12 has been
	/// saved and tells OnGUI to leave the level.
	/// </summary>
	public virtual void resultadosFinales() {
		int aRestar;
		aRestar =0;
		
		if (d.baseMensajes==10) {
			aRestar= monedasContador-monedasNivel;
			// Level 9 example with 45 coins and a target of 40: the steps go 43, 41, 39, adding 6
			// in total. The last surplus is clamped from -1 to 0.
			if (aRestar > 0) {	
			monedasContador--;
			if (d.nivel == 9)  monedasContador--;
			aRestar= monedasContador-monedasNivel;
				if (aRestar < 0) aRestar=0;
				d.monedasAcumulado +=2 ;
				audio.PlayOneShot(sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text=aRestar.ToString();
				GameObject.Find("textResumen1").guiText.text=d.monedasAcumulado.ToString();
			}
			// When the surplus reaches zero, the stage changes within the same call, so stage 11
			// starts right away. A win with no surplus skips directly to it.
			if (aRestar < 1) d.baseMensajes=11;
		}
		if (d.baseMensajes==11) {
			if (crono > 0)  {
				crono-=1;
				d.monedasAcumulado++;
				audio.PlayOneShot(sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text=crono.ToString();
				GameObject.Find("textResumen1").guiText.text=d.monedasAcumulado.ToString();
			}
			// Once the clock is empty, the total is saved and the stage becomes 12.
			if (crono < 1) {
				PlayerPrefs.SetInt("monedasAcumulado",d.monedasAcumulado);
				PlayerPrefs.Save();
				d.baseMensajes=12;
			}
		}
	}
	
	/// <summary>
	/// Waits 2.5 seconds of scaled time, then loads the "publicidad" scene.
	/// </summary>
	public virtual IEnumerator salida() {
		
		yield return new WaitForSeconds(2.50f);
		Application.LoadLevel("publicidad");
	}
	
	//Parametros fijos de la caja de cambios (ver PramétricaMarcha.jpg)
	public virtual void SetupCajaCambios() {
		// Five force ceilings, indexed by gear. CalculateEnginePower uses neighbouring entries as
		// the lower and upper limit of each gear, and AplicaEmpuje uses the first one as the
		// braking force.
		engineForceValues = new float[]{100, 140, 200, 200, 200};
	}
	
	/// <summary>
	/// Each level sets its clock, coin target, force scale, finish position, active track groups,
	/// intro texts and rivals. Level 7: 100 seconds, 25 coins. Level 9: 130 seconds, 40 coins.
	/// Level 21: 50 seconds, 40 coins.
	/// </summary>
	public virtual void defineNivel() {
		int nivelAux = d.nivel;
		if (nivelAux == 7) {	// nivel 7
			cronoNivel=100;
			monedasNivel=25;
			aAlcanzar="/25";
			GameObject.Find("textCoin").guiText.text=monedasContador.ToString() + aAlcanzar;
			
			// For example, a turbo of 1.2 gives normalMulti 1.92 and semiMulti 0.96.
			normalMulti=1.6f * d.turbo;
			semiMulti=normalMulti/2;
			multiplicador=normalMulti;
			
			GameObject.Find("META").transform.position=new Vector3(-35.25f,0f,-27.8f);
			GameObject.Find("META").transform.eulerAngles=new Vector3(0,114.350f,0); 
			nivel5Objeto.SetActive(true);
			
			GameObject.Find("baseMensajes").guiTexture.texture=texturaNivel5;
			GameObject.Find("mensaje1").guiText.text=d.texto16;
			GameObject.Find("mensaje1").guiText.enabled=false;
			GameObject.Find("mensaje2").guiText.text=d.texto01;
			GameObject.Find("mensaje2").guiText.enabled=false;
			GameObject.Find("mensaje3").guiText.text=d.texto03;
			GameObject.Find("mensaje3").guiText.enabled=false;

			// Level 7 has no rivals and no bombs, so the rivals are destroyed and the hearts are
			// hidden.
			Destroy(GameObject.Find("Rival01"));
			Destroy(GameObject.Find("Rival02"));
			Destroy(GameObject.Find("Rival03"));
			GameObject.Find("corazon1").guiTexture.enabled=false;
			GameObject.Find("corazon2").guiTexture.enabled=false;
		}
		if (nivelAux == 9) {	//nivel 9
			cronoNivel=130;
			monedasNivel=40;
			aAlcanzar="/40";
			GameObject.Find("textCoin").guiText.text=monedasContador.ToString() + aAlcanzar;

			normalMulti=1.6f * d.turbo;
			semiMulti=normalMulti/2;
			multiplicador=normalMulti;
			
			GameObject.Find("META").transform.position=new Vector3(-30.97f,0f,28.52f);
			GameObject.Find("META").transform.eulerAngles=new Vector3(0,-90f,0); 
			nivel5Objeto.SetActive(true);
			nivel7Objeto.SetActive(true);
			
			GameObject.Find("baseMensajes").guiTexture.texture=texturaNivel7;
			GameObject.Find("mensaje1").guiText.text=d.texto17;
			GameObject.Find("mensaje1").guiText.enabled=false;
			GameObject.Find("mensaje2").guiText.text=d.texto21;
			GameObject.Find("mensaje2").guiText.enabled=false;
			GameObject.Find("mensaje3").guiText.text=d.texto03;
			GameObject.Find("mensaje3").guiText.enabled=false;
			
			// Level 9 keeps two rivals and enables groups 5 and 7. Level 21 keeps all three rivals
			// and also enables group 8.
			Destroy(GameObject.Find("Rival03"));
		}
		if (nivelAux == 21) {
			cronoNivel=50;
			monedasNivel=40;
			aAlcanzar="/40";
			GameObject.Find("textCoin").guiText.text=monedasContador.ToString() + aAlcanzar;
			
			normalMulti=1.6f * d.turbo;
			semiMulti=normalMulti/2;
			multiplicador=normalMulti;
			
			GameObject.Find("META").transform.position=new Vector3(-30.97f,0f,28.52f);
			GameObject.Find("META").transform.eulerAngles=new Vector3(0,-90f,0); 
			nivel5Objeto.SetActive(true);
			nivel7Objeto.SetActive(true);
			nivel8Objeto.SetActive(true);


			GameObject.Find("baseMensajes").guiTexture.texture=texturaNivel7;
			GameObject.Find("mensaje1").guiText.text=d.texto18;
			GameObject.Find("mensaje1").guiText.enabled=false;
			GameObject.Find("mensaje2").guiText.text=d.texto21;
			GameObject.Find("mensaje2").guiText.enabled=false;
			GameObject.Find("mensaje3").guiText.text=d.texto03;
			GameObject.Find("mensaje3").guiText.enabled=false;
		}
	}
	
	//Define la aceleración.  En acelerón momentáneo potencia la utilizable por encima de 1
	public virtual float EvaluateNormPower(float normPower) {
		// normPower is 1 when power is 100. Below that, the rate falls from 10 to 1 (0.5 gives
		// 5.5). From 1 upward it falls from 1 to 0.1 at 200, so power rises quickly at first and
		// slowly near the top.
		if(normPower >= 1) {
			return 1.9f - normPower*0.9f;
		} else {
			return 10 - normPower*9;
		}
	}
	
	//Llama la localizacion de las huellas en el suelo
	public virtual void SetUpSkidmarks() {
		// Uses the first Skidmarks object in the scene and its child particle emitter for smoke.
		// Without one, both references stay unset.
		if(FindObjectOfType(typeof(Skidmarks)))  {
			skidmarks = (Skidmarks)FindObjectOfType(typeof(Skidmarks));
			skidSmoke = (ParticleEmitter)skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
		} else Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		// Four timers all start at 0, so the first skid check on each wheel runs straight away.
		skidmarkTime = new float[4];
		for (int i = 0; i < skidmarkTime.Length; i++) skidmarkTime[i] = 0;
	}
	
	/// <summary>
	/// Thrust along the car's forward axis, scaled by mass, multiplicador and deltaTime. The pedal
	/// is applied as drive when it matches the direction of travel, and as a fixed brake when it
	/// doesn't.
	/// </summary>
	public virtual void AplicaEmpuje() {	//Aplica las acciones "W" o "S" para avanzar o retroceder
		FuerzaAceleracion=0;
		FuerzaFrenada=0;
		// Mathf.Sign returns 1 for 0, so at rest a forward or released pedal counts as matching.
		// For example, a forward pedal at power 100, mass 1000 and multiplicador 1.6 gives 160000
		// before deltaTime.
		if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador)) FuerzaAceleracion = Mathf.Sign(d.posAcelerador) * currentEnginePower * rigidbody.mass * multiplicador;
		else FuerzaFrenada = Mathf.Sign(d.posAcelerador) * engineForceValues[0] * rigidbody.mass * multiplicador;
		rigidbody.AddForce(transform.forward*Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada));	
		
	}
	
	public virtual void DeterminaConduccionGiro() { //gets wheel hits for accelerator
		
		// Each step starts with no grip. A grounded front wheel allows steering and drive, and a
		// grounded rear wheel allows only drive.
		puedoConducir = false;
		puedoGirar = false;
		WheelCollider cVoladizo = null;

		cVoladizo = (WheelCollider)Rueda0.collider;
		if (cVoladizo.isGrounded) {
			puedoGirar = true;
			puedoConducir = true;
		}
		cVoladizo = (WheelCollider)Rueda1.collider;
		if (cVoladizo.isGrounded) {
			puedoGirar = true;
			puedoConducir = true;
		}
		cVoladizo = (WheelCollider)Rueda2.collider;
		if (cVoladizo.isGrounded) puedoConducir = true;
		cVoladizo = (WheelCollider)Rueda3.collider;
		if (cVoladizo.isGrounded) puedoConducir = true;

	}
	
	/// <summary>
	/// With the pedal released, or pressed against the direction of travel, power falls by 100 per
	/// second. Pressed with the direction of travel, it rises by 100 per second times
	/// EvaluateNormPower. The result is then clamped to the current gear's band.
	/// </summary>
	public virtual void CalculateEnginePower() { //determina la potencia del motor
	
		if (d.posAcelerador == 0) {
			currentEnginePower -= Time.deltaTime * 100;
		} else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador)) {	//	POSITIVO
			// Divides by the last force, 200, and doubles, so a power of 50 gives 0.5 and rises by
			// 550 per second.
			normPower = currentEnginePower/(engineForceValues[engineForceValues.Length-1]) * 2;
			currentEnginePower += Time.deltaTime * 100 * EvaluateNormPower(normPower);
		} else { currentEnginePower -= Time.deltaTime * 100; }
		
		marchaActual = Mathf.Min(SoundController11.gear, engineForceValues.Length - 1);
		// Gear 0 clamps to 0..100, gear 2 to 140..200. Gears 3 and 4 clamp to exactly 200.
		if (marchaActual == 0) currentEnginePower = Mathf.Clamp(currentEnginePower, 0, engineForceValues[0]);
		else currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual-1], engineForceValues[(marchaActual)]);
		// When coasting forward, this replaces the clamped value with a brake proportional to
		// speed: 10 forward gives -200.
		if ((d.posAcelerador == 0) && (relativeVelocity.z > 0)) currentEnginePower = -20 * relativeVelocity.z; //si no se usa motor aplica inercia de freno
	}
	
	/// <summary>
	/// Each axis of drag opposes velocity squared. Sideways drag is then multiplied by
	/// velocidadMaxima over speed. Below 5 sideways, it becomes linear so the car stops sliding
	/// sideways.
	/// </summary>
	public virtual void UpdateDrag() {	//	resistencia al desplazamiento
		
		Vector3 relativeDrag = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
		Vector3 dragVector = Vector3.Scale(dragMultiplier, relativeDrag);
		// For example, 8 sideways at a total speed of 20 gives -64 times 1.5 times 5, which is
		// -480. At zero speed this division isn't finite, but the check below always replaces x
		// then.
		dragVector.x *= (velocidadMaxima/relativeVelocity.magnitude);
		
		if (Mathf.Abs(relativeVelocity.x) < 5.0f)  dragVector.x = -relativeVelocity.x * dragMultiplier.x;	//si va muy lento deja de resbalar de lado
		
		// The drag is worked out in the car's local frame and turned back to world space before
		// being applied, scaled by mass and deltaTime.
		rigidbody.AddForce(transform.TransformDirection(dragVector) * rigidbody.mass * Time.deltaTime);
	}
	
	/// <summary>
	/// Copies the current speed into the previous-speed value that the impact check uses.
	/// </summary>
	public virtual void CambioDeMarchas() {
		rmiVelocidadRelativa = miVelocidadRelativa;
	}
	
	public virtual void VerificaVolcado() {	// Determina y corrige si el coche se ha desviado demasiado de su eje
		// A roll between 70 and 290 degrees counts as tipped over. After 1.5 seconds in a row, the
		// car is set upright one unit higher, stopped, and its engine power is reset to 0.
		if ((transform.localEulerAngles.z > 70) && (transform.localEulerAngles.z < 290)) {
			resetTimer += Time.deltaTime;
		} else {
			resetTimer = 0;
		}
		if (resetTimer > 1.50f) {
			// LookRotation along the current forward direction keeps the heading but removes the
			// roll.
			transform.rotation = Quaternion.LookRotation(transform.forward);
			transform.position = transform.position + Vector3.up;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			resetTimer = 0;
			currentEnginePower = 0;
		}
	}
		
	/// <summary>
	/// Steers and spins the visual wheels, places each one on the ground by raycast, switches to
	/// the reduced force scale on grass, and passes rear-wheel contacts to the skid-mark methods.
	/// </summary>
	public virtual void ActualizaModeloRuedas() {
		bloqueo=false;
		anguloDireccion = Rueda0.transform.localEulerAngles;
		// The steering angle shrinks with speed. With a full turn input, 0 speed gives 20 and 50
		// speed gives 10; the next line makes those 80 and 40 degrees.
		anguloDireccion.y = d.posVolante * (anguloGiroBajaVel - (miVelocidadRelativa/velocidadMaxima) * anguloGiroBajaVel);	// ángulo giro dependiente de velocidad.  
		anguloDireccion.y *= 4; 	//giro mas exagerado
		
		Rueda0.transform.localEulerAngles = anguloDireccion;	// Actualiza las ruedas delanteras
		Rueda1.transform.localEulerAngles = anguloDireccion;
		// The hub turns opposite to the steering, at 1.5 times the angle.
		GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0,-anguloDireccion.y*1.5f,0);		//gira el cubo del morro del volante
		
		float miGiroSuperior = anguloDireccion.y*1.5f;	// rotacion ruedas modelo
		Vector3 auxw4 = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		auxw4.y = miGiroSuperior;		
		GameObject.Find("WheelFL.2").transform.localEulerAngles = auxw4;
		GameObject.Find("WheelFR.2").transform.localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		
		Vector3 miGiro = Vector3.zero;		// rotacion de ruedas visuales en eje X (vuelta)
		// Spin per step is forward speed times 1.9 times deltaTime, as radians converted to
		// degrees.
		miGiro = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime) * Mathf.Rad2Deg;
		GameObject.Find("WheelFL.2").transform.Rotate(miGiro);
		GameObject.Find("WheelFR.2").transform.Rotate(miGiro);
		// Faster than 3 forward with the pedal at -1 counts as locked: the rear visuals stop
		// spinning and the skid methods force a skid.
		if ((relativeVelocity.z > 3) && (d.posAcelerador == -1))  bloqueo=true;
		else {
			GameObject.Find("WheelRL.2").transform.Rotate(miGiro);
			GameObject.Find("WheelRR.2").transform.Rotate(miGiro);	
		}
		
		//anchura pararuedas cuando estan en el aire
		float coeficiente = 0.05f;
		// Visual wheel offset below the collider: the hit distance minus the radius, clamped to
		// plus or minus 0.05, or 0.05 when nothing is hit. For example, a hit at 0.42 lowers the
		// wheel by 0.02.
		float extraHeight = 0;
		RaycastHit hit = new RaycastHit();
		int contador = 0;
		//frontal izda.
		wheel = ((WheelCollider)Rueda0.GetComponent(typeof(WheelCollider)));
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hit, ruedaRadio+coeficiente) ) {
			extraHeight = hit.distance - ruedaRadio; 
			if (extraHeight > coeficiente) extraHeight = coeficiente;
			if (extraHeight < -coeficiente) extraHeight = -coeficiente;
			if (hit.transform.gameObject.name=="cesped") contador++;
		} else extraHeight = coeficiente;
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + (-wheel.transform.up * extraHeight);
		//frontal dcha
		wheel = ((WheelCollider)Rueda1.GetComponent(typeof(WheelCollider)));
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hit, ruedaRadio+coeficiente) ) {
			extraHeight = hit.distance - ruedaRadio; 
			if (extraHeight > coeficiente) extraHeight = coeficiente;
			if (extraHeight < -coeficiente) extraHeight = -coeficiente;
			if (hit.transform.gameObject.name=="cesped") contador++;
		} else extraHeight = coeficiente;
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + (-wheel.transform.up * extraHeight);
		
		// Only when both front rays hit an object named "cesped" is the reduced force scale used.
		// Any other ground restores the normal scale.
		if (contador == 2) multiplicador=semiMulti;
		else multiplicador=normalMulti;
		
		//trasera izda
		wheel = ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider)));
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hit, ruedaRadio+coeficiente) ) {
			extraHeight = hit.distance - ruedaRadio; 
			if (extraHeight > coeficiente) extraHeight = coeficiente;
			if (extraHeight < -coeficiente) extraHeight = -coeficiente;
			// The velocity at the contact point, in the visual wheel's frame. Its x gives the
			// sideways slip that huellas2 and huellas3 read.
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			huellas2(hit);
		} else {
				// When a rear wheel leaves the ground, its mark chain ends and the skid sound
				// stops.
				if (lastSkidmark2 != -1) {
					lastSkidmark2 = -1;
					sound.Skid( false, 0 );	
				}
				extraHeight = coeficiente;
			}
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + (-wheel.transform.up * extraHeight);
		
		//trasera dcha
		wheel = ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider)));
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hit, ruedaRadio+coeficiente) ) {
			extraHeight = hit.distance - ruedaRadio; 
			if (extraHeight > coeficiente) extraHeight = coeficiente;
			if (extraHeight < -coeficiente) extraHeight = -coeficiente;
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			huellas3(hit);
		} else {
				if (lastSkidmark3 != -1) {
					lastSkidmark3 = -1;
					sound.Skid( false, 0 );	
				}
				extraHeight = coeficiente;
			}
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + (-wheel.transform.up * extraHeight);
	}

	/// <summary>
	/// Left rear skid marks and smoke. A mark in progress is only checked again every 0.03 seconds.
	/// A new check decides the slip, then either extends the mark and the smoke or ends both.
	/// </summary>
	public virtual void huellas2(RaycastHit hit) {
		// almacena las huellas dejadas sobre el suelo en la rueda posterior izquierda
		if ((skidmarkTime[2] < 0.03f) && (lastSkidmark2 != -1)) skidmarkTime[2] += Time.deltaTime;
		else {
				skidmarkTime[2] = 0;
				// Sideways slip speed. Pulling away with a forward pedal below 2 forward, or a
				// locked brake, forces it to 0.4, which is above the 0.15 threshold.
				velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			// While pulling away, the visual wheel gets an extra 50 degrees of spin on top of the
			// normal wheel spin.
			if ((d.posAcelerador == 1) && (relativeVelocity.z < 2)) {
				velocidadDerrapeLateral = 0.4f;
				GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50);
			}
			if (bloqueo) velocidadDerrapeLateral = 0.4f;
			if (velocidadDerrapeLateral > 0.15f) {
					Vector3 skidPos = hit.point;
					Vector3 skidVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
					// When a mark is in progress, smoke is spread along the path since the last
					// emission. Otherwise a single puff is emitted at the contact point.
					if (lastSkidmark2 != -1) {
						float emittance = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
						float skidDelta = lastEmitTime2 * emittance;
						float timeDelta = Time.time * emittance;
						// For example, at 10 particles per second from 5.00 to 5.25 seconds, the
						// deltas are 50 and 52.5, the count is 53 - 50 = 3, and the loop emits 4
						// particles.
						int emitCount = Mathf.CeilToInt(timeDelta) - Mathf.CeilToInt(skidDelta);
						int skidBase = Mathf.CeilToInt(skidDelta);
						for (int i = 0; i <= emitCount; i++) {
							// In that example the positions along the path are 0, 0.4, 0.8 and 1,
							// because InverseLerp clamps 53 to the end.
							float theTime = Mathf.InverseLerp(skidDelta, timeDelta, skidBase + i);
							skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, skidPos, theTime)+new Vector3(Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f)),
							skidVelocity + wheelVelo*0.05f,
							Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral*0.1f,0.5f,1),
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							new Color(0.5f,0.5f,0.5f, 0.2f));
						}
					}
					else skidSmoke.Emit(skidPos+new Vector3(Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f)),
							skidVelocity + wheelVelo*0.05f,
							Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral*0.1f,0.5f,1),
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							new Color(0.5f,0.5f,0.5f, 0.5f));
					lastEmitPosition2 = skidPos;
					lastEmitTime2 = Time.time;
					// The mark is raised 0.1 above the hit point and joined to the previous
					// segment through lastSkidmark2. Its returned index is kept for the next
					// segment.
					lastSkidmark2 = skidmarks.AddSkidMark(skidPos+new Vector3(0f,0.1f,0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
					// Skid volume is 0.3 of the slip, capped at 1. A forced slip of 0.4 gives
					// 0.12.
					sound.Skid( true, Mathf.Clamp01((velocidadDerrapeLateral)*0.3f) );	
			} else {
				lastSkidmark2 = -1;	
				sound.Skid( false, 0 );	
			}
		}
	}
	
	/// <summary>
	/// Right rear version of huellas2, with the mark raised 0.01. It runs after huellas2 in each
	/// step, so its Skid call decides whether the sound plays.
	/// </summary>
	public virtual void huellas3(RaycastHit hit) {
		// almacena las huellas dejadas sobre el suelo en la rueda posterior derecha
		if ((skidmarkTime[3] < 0.03f) && (lastSkidmark3 != -1)) skidmarkTime[3] += Time.deltaTime;
		else {
				skidmarkTime[3] = 0;
				velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if ((d.posAcelerador == 1) && (relativeVelocity.z < 2)) {
				velocidadDerrapeLateral = 0.4f;
				GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50);
			}
			if (bloqueo) velocidadDerrapeLateral = 0.4f;
			if (velocidadDerrapeLateral > 0.15f) {
					Vector3 skidPos = hit.point;
					Vector3 skidVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
					if (lastSkidmark3 != -1) {
						float emittance = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
						float skidDelta = lastEmitTime3 * emittance;
						float timeDelta = Time.time * emittance;
						int emitCount = Mathf.CeilToInt(timeDelta) - Mathf.CeilToInt(skidDelta);
						int skidBase = Mathf.CeilToInt(skidDelta);
						for (int i = 0; i <= emitCount; i++) {
							float theTime = Mathf.InverseLerp(skidDelta, timeDelta, skidBase + i);
							skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, skidPos, theTime)+new Vector3(Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f)),
							skidVelocity + wheelVelo*0.05f,
							Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral*0.1f,0.5f,1),
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							new Color(0.5f,0.5f,0.5f, 0.2f));
						}
					}
					else skidSmoke.Emit(skidPos+new Vector3(Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f)),
							skidVelocity + wheelVelo*0.05f,
							Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral*0.1f,0.5f,1),
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							new Color(0.5f,0.5f,0.5f, 0.5f));
					lastEmitPosition3 = skidPos;
					lastEmitTime3 = Time.time;
					lastSkidmark3 = skidmarks.AddSkidMark(skidPos+new Vector3(0f,0.01f,0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
					sound.Skid( true, Mathf.Clamp01((velocidadDerrapeLateral)*0.3f) );	
			} else {
				lastSkidmark3 = -1;	
				sound.Skid( false, 0 );	
			}
		}
	}

	public virtual void Main()  {
		// Caches the sound controller from this object. The skid calls in this class use the
		// stored reference.
		sound = (SoundController11)transform.GetComponent(typeof(SoundController11));
	}

}
