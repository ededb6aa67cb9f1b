using UnityEngine;
using System.Collections; 
using System;
using Random = UnityEngine.Random;

[Serializable]
public partial class Car31 : MonoBehaviour
{  
	// nuevos objetos
	private GameObject nivel21Objeto;
	private GameObject nivel23Objeto;
	private GameObject nivel24Objeto;
	private GameObject nivel25Objeto;

	private bool 	derrapaje;
	private float	tiempoDerrapaje;
    private float	avance          = 0; // cuanto avanza y en que direccion
    private float	rotacion        = 0; // cuanto gira (+ o -)
    private bool    finTiempo;			// ha terminado el tiempo regresivo
    private bool    acelera;			// coche en marcha o no
    private float	ruedaRadio  	= 0.4f;
    private bool    humo;
    private bool    cronoFunciona;
    private float   cronoNivel;
    private float   crono;
    private int     reintento;
    private float	velAnterior;	// velocidad anterior del coche
    private GameObject Rueda0;
    private GameObject Rueda1;
    private GameObject Rueda2;
    private GameObject Rueda3;

    public Vector3      dragMultiplier  = new Vector3(1.5f, 1.5f, 1);
    private float       initialDragMultiplierX = 10;
    private WheelCollider   wheel;

    public Transform    centroDeMasa;
    public float        velocidadMaxima = 80;
    private int			numeroDeCambios = 6;
    public int          anguloGiroBajaVel = 20;
    private int			fSize;
    public static float	tiempoVolcado;		// el tiempo que esta volcado antes de cromarse
    private float		resetTimer = 0;
    private float[]		engineForceValues;
    private float[] 	velocidadesCambio;
    public float        currentEnginePower = 0.0f;  // actual potencia del motor
    private int			marchaActual;				// la marcha
    private string		aAlcanzar;					// puntos a capturar
	
    //////// PARA SISTEMA DE DIBUJO de HUELLAS /////////
    private Skidmarks	skidmarks 	= null;
    private ParticleEmitter skidSmoke;
    private float 		  	velocidadDerrapeLateral;
    private float[] 		skidmarkTime;
    private int 			lastSkidmark0 = -1;
    private int 			lastSkidmark1 = -1;
    private int 			lastSkidmark2 = -1;
	private int 			lastSkidmark3 = -1;
	private Vector3			lastEmitPosition0;
	private float			lastEmitTime0;
	private Vector3			lastEmitPosition1;
	private float			lastEmitTime1;
	private Vector3			lastEmitPosition2;
	private float			lastEmitTime2;
	private Vector3			lastEmitPosition3;
	private float			lastEmitTime3;

	private SoundController31	sound;

	public AudioClip	explosionSound;
	public AudioClip	espectadores;
	public AudioClip	sonidoMoneda;
	public AudioClip 	fxYupi;
	public AudioClip 	fxYupiTurbo;
	public AudioClip 	fxOuLargo;
	public AudioClip 	fxOuLargoTurbo;
	public AudioClip 	fxAceite;
	public AudioClip 	fxMasTiempo;
	public AudioClip 	bip;
	public AudioClip 	biplong;
	public AudioClip 	finalmal;
	public AudioClip 	finalmal2;
	public AudioClip 	finalbien;
	public AudioClip 	finalbien2;
	public AudioClip 	fxNana;
	public AudioClip 	fxNanaTurbo;
	public AudioClip 	fxSubidon;
	public AudioClip 	fxSubidonTurbo;
	public AudioClip 	fxInicio;
	public AudioClip 	fxToma;
	public AudioClip 	fxMambo;

	public AudioClip	explosion;


	// nuevo cambio
	private float		anguloRot = 0;
	private bool		puedoGirar;
	private bool		puedoConducir;
	private int			flipRot	= 1;	

	public Vector3      relativeVelocity = Vector3.zero;  // velocidad respecto del coche
    public Texture		puntero;
    public static float miVelocidadRelativa;  // cuanto avanza el coche
    private float 		rmiVelocidadRelativa;  // cuanto avanza el coche umbral

    private float       FuerzaAceleracion;		// fuerza de aceleracion
    private float       FuerzaFrenada;			// fuerza de frenada
    private float       accelerationTimer;		// tiempo de aceleración
	private float		normPower;
	private float       anguloGiroAct;			// angulo de giro actual de las ruedas delanteras
	private float 		miRadioDeGiro;			// angulo de giro maximo en baja velocidad
	private Vector3		anguloDireccion;		// angulo de giro en cada momento
	private bool 		bloqueo;				// para acelerar en parado
	private bool		tocaSuelo;				// dentro o fuera del suelo

	private float		miGiro;
	private float 		coefH;					// proporcion como sallo entre altos 
	private float 		coefV;					// proporcion como sallo entre anchos

   	// gestion de los efectos de particulas del coche
	private Vector3     wheelVelo; 			// velocidad actual de la ruedas
	private Vector3     groundSpeed; 			// velocidad actual del suelo
	public Vector3	    contactoSuelo; 		// punto de contacto con el suelo

	private float 		rinclinacion;	//  recuperacion de la depresion central de los circuitos
	private Transform	posOriginal;
    private float		inc;
	private float 		multiplicador;	// multiplicador de fuerza Z del coche
	private float 		semiMulti;		// mas suave
	private float 		normalMulti;	// por defecto

	// texto resumen del nivel y mensajes
	private int pantalla;
	private float   transpa;
	private int monedasContador;	// contador de monedas normales del nivel
	private int monedasNivel;		// monedas a conseguir
	private float monedasTiempo;	// animacion fin nivel
	private float posMensajes;		// desplazamiento horizontal de los textos

	// vfx
	public Transform estrellitas;   // Particula de moneda 
	public Transform humito;		// Particula humito
	private float  timeStars = 0;	// para controlar que el tocar una moneda no genere una cadena de sonidos

	// rivales
	private int		explosiones;
	private float	cronoAnterior;
	private float	tiempoExplosion;
	private bool	explotando; 
	private float	tiempoTurbos;	// tiempo de ola de turbos
	private bool	turboActivo;

	// texturas de los textos
	public Texture texturaNivel21; // bombas y aceite
	public Texture texturaNivel22; // bombas, aceite y viento
	public Texture texturaNivel23; // bombas y rampas
	public Texture texturaNivel25;
	public Texture texturaFinalB;
	public Texture texturaFinalM;

	//Texturas coches
	public Texture2D texturaF1; 
	public Texture2D texturaF2; 
	public GameObject carroceria1; 
	public GameObject carroceria2; 
	public GameObject carroceria3; 

	// VOLCADO
	public static 	bool controlCLenta = false;		// VOLCADO
	private float	camaraLenta = 0;				// cantidad de tiempo que va en camara lenta
	private float	empujando	= 0;				// empujando cuesta abajo con mulita velocidad


	public void  Awake()
    {  	
		// Sound starts muted, and FixedUpdate raises it once the opening fade finishes.
		AudioListener.volume = 0;
	}

	public void  Start()
	{

		d.posVolante 		= 0;
        d.posAcelerador 	= 0;
        d.juego 			= 3;
        d.rivalLlego 		= false;
        tiempoVolcado 		= 1.5f;
        tiempoTurbos		= 0;
        turboActivo			= false;
        controlCLenta		= false;
        empujando			= 0;

        GameObject.Find("boing1").renderer.enabled = false;
        GameObject.Find("boing2").renderer.enabled = false;

       //El coche de carreras hace un sonido de moneda como arranca 
       GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);

       // nuevos objetos laterales
       nivel21Objeto = GameObject.Find("NIVEL21"); 
       nivel23Objeto = GameObject.Find("NIVEL23"); 
       nivel24Objeto = GameObject.Find("NIVEL24"); 
       nivel25Objeto = GameObject.Find("NIVEL25"); 

       nivel21Objeto.SetActive(false);
       nivel23Objeto.SetActive(false);
       nivel24Objeto.SetActive(false);
       nivel25Objeto.SetActive(false);

       // halos de luz de los turbos
       GameObject.Find("llamaSencilla").renderer.enabled = false;
       GameObject.Find("llamaDoble1").renderer.enabled = false;
       GameObject.Find("llamaDoble2").renderer.enabled = false;
       GameObject.Find("llamaDoble3").renderer.enabled = false;
       GameObject.Find("llamaDoble4").renderer.enabled = false;

       float turbo = d.turbo;
       // Exact float comparisons: turbo 1.0 hides both turbo models, 1.1 keeps turbo1 and 1.2
       // keeps turbo2. Other values hide nothing.
       if (turbo==1.0f)
       	{
       	 	GameObject.Find("turbo1").SetActive(false);
       		GameObject.Find("turbo2").SetActive(false);
       	} else
       	if (turbo==1.1f)
        {
       	 	GameObject.Find("turbo2").SetActive(false);
       	} else
       	if (turbo==1.2f)
        {
       	 	GameObject.Find("turbo1").SetActive(false);
       	}

       //Configure vehicle subsystems
       engineForceValues	= new float[numeroDeCambios]; 
       velocidadesCambio 	= new float[numeroDeCambios];

       miVelocidadRelativa 	= 0;
       rmiVelocidadRelativa	= 0;
       relativeVelocity 	= Vector3.zero;
       
       explosiones 		= 0;
       derrapaje		= false;
       tiempoDerrapaje	= 0;

       //Establece la escala de la pantalla
       float anchoPantalla = Screen.width * 1.0f;
       float altoPantalla = Screen.height * 1.0f;
	   // Scale against a 1280x720 layout. Example: 1920x1080 gives 1.5 on each axis.
	   coefH = 1 + (anchoPantalla - 1280.0f) / 1280.0f;
       coefV = 1 + (altoPantalla - 720.0f) / 720.0f; 

	   float FullW = 1280 * coefH;
       Rect inset;
       inset = GameObject.Find("fondoNegro").guiTexture.pixelInset;
       inset.width = FullW;
       GameObject.Find("fondoNegro").guiTexture.pixelInset = inset;
       inset = GameObject.Find("fondoNegro").guiTexture.pixelInset;
       inset.height = 720 * coefV;
       GameObject.Find("fondoNegro").guiTexture.pixelInset = inset;

       inset = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
       inset.width = 1280 * coefH;
       inset.height = 720 * coefV;
       GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = inset;
       GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;

       // The full-screen insets above were sized with the separate factors. From here both factors
       // are rounded to two decimals and set to the smaller one, so the rest of the GUI scales
       // uniformly.
       coefH = Mathf.Round(coefH * 100.0f) / 100.0f;
       coefV = Mathf.Round(coefV * 100.0f) / 100.0f;
       if ( coefH == coefV)
       	{
       		// nada
       	}
        else
        if ( coefH < coefV )
        {  	// hay mas alto que ancho
        	coefV = coefH; 
        } else
        {	// hay mas ancho que alto
        	coefH = coefV; 
        }

       // Ajustes iniciales
       rotacion 		 = 0.0f;
      	
      	pantalla		 = 0;
      	transpa			 = 0.5f;
      	monedasContador  = 0;
      	d.baseMensajes   = 0;
      	posMensajes		 = 1.5f; 

       accelerationTimer = Time.time; 

       Rueda0 = GameObject.Find("gizmoRueda0");
       Rueda1 = GameObject.Find("gizmoRueda1");
       Rueda2 = GameObject.Find("gizmoRueda2");
       Rueda3 = GameObject.Find("gizmoRueda3");

       GetComponent<Rigidbody>().centerOfMass = centroDeMasa.localPosition;
       SetupCajaCambios();
       SetUpSkidmarks();
       // This keeps the configured lateral drag so it can be restored later.
       initialDragMultiplierX= dragMultiplier.x;	// reinicializar el arrastre

       // luces de frenos
       GameObject.Find("luzFrenos1a").renderer.enabled = true;

       // prepara las capas de menus
       GameObject.Find("fondoNegro").guiTexture.enabled = true;
       float transZ = 0;
       Color colorFondo = GameObject.Find("fondoNegro").guiTexture.color;
       colorFondo.a = transZ;
       GameObject.Find("fondoNegro").guiTexture.color = colorFondo;
       inset = GameObject.Find("baseMensajes").guiTexture.pixelInset;
       inset.width = 700 * coefH;
       inset.height = 380 * coefV; 
       inset.x = -350 * coefH; 
       inset.y = -190 * coefV; 
       GameObject.Find("baseMensajes").guiTexture.pixelInset = inset;
      
       Vector3 posBase = GameObject.Find("baseMensajes").transform.position;
       posBase.x = posMensajes;
       GameObject.Find("baseMensajes").transform.position = posBase;
       GameObject.Find("baseMensajes").guiTexture.enabled = true;


       // prepara los botones laterales de control
       GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
       inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
       inset.width = 170 * coefH; 
       inset.height = 260 * coefV; 
       inset.x = -170 * coefH; 
       GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
       GameObject.Find("GUIacelerador").guiTexture.enabled = false;

       GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
       inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
       inset.width = 170 * coefH; 
       inset.height = 260 * coefV; 
       GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
       GameObject.Find("GUIfreno").guiTexture.enabled = false;

       // Velocimetro
       inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
       inset.width = 200 * coefH; 
       inset.height = 200 * coefV; 
       inset.x = -100 * coefH; 
       inset.y = -200 * coefV; 
       GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;

       // Yes me gusta, no me gusta
       inset = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
       inset.width = 200 * coefH; 
       inset.height = 200 * coefV; 
       inset.x =-100 * coefV; 
       inset.y = -100 * coefV; 
       GameObject.Find("GUIfinalBien").guiTexture.pixelInset = inset;
       GameObject.Find("GUIfinalBien").guiTexture.enabled = false;
       inset = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
       inset.width = 200 * coefH; 
       inset.height = 200 * coefV; 
       inset.x = -100 * coefV; 
       inset.y = -100 * coefV; 
       GameObject.Find("GUIfinalMal").guiTexture.pixelInset = inset;
       GameObject.Find("GUIfinalMal").guiTexture.enabled = false;

       // Vidas y turbos
       inset = GameObject.Find("corazon1").guiTexture.pixelInset;
       inset.width = 50 * coefH; 
       inset.height = 50 * coefV; 
       GameObject.Find("corazon1").guiTexture.pixelInset = inset;
       GameObject.Find("corazon1").guiTexture.enabled = true;
       inset = GameObject.Find("corazon2").guiTexture.pixelInset;
       inset.width = 50 * coefH; 
       inset.height = 50 * coefV; 
       GameObject.Find("corazon2").guiTexture.pixelInset = inset;
       GameObject.Find("corazon2").guiTexture.enabled = true;

       // Botones en cruz
       GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
       inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
       inset.width = 150 * coefH; 
       inset.height = 150 * coefV; 
       GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
       GameObject.Find("GUIreset").guiTexture.enabled = false;

       GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
       inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
       inset.width = 150 * coefH; 
       inset.height = 150 * coefV; 
       GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
       GameObject.Find("GUIcamara").guiTexture.enabled = false;

       GameObject.Find("GUImenu").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
       inset = GameObject.Find("GUImenu").guiTexture.pixelInset;
       inset.width = 100 * coefH; 
       inset.height = 100 * coefV;
       GameObject.Find("GUImenu").guiTexture.pixelInset = inset;
       GameObject.Find("GUImenu").guiTexture.enabled = false;

       // Guitextos, ajuste del tamaño de letra y fuentes para estos dispositivos
       fSize = (int)(Mathf.CeilToInt(36 * coefH));
       GameObject.Find("mensaje1").guiText.fontSize = fSize;
       GameObject.Find("textResumen1").guiText.fontSize = fSize;
       GameObject.Find("textResumen1").guiText.enabled = false; 
       GameObject.Find("textResumen2").guiText.fontSize = fSize;
       GameObject.Find("textResumen2").guiText.enabled = false; 

       fSize = (int)(Mathf.CeilToInt(32 * coefH));
       GameObject.Find("mensaje2").guiText.fontSize = fSize;
       GameObject.Find("mensaje3").guiText.fontSize = fSize;

       //Estipula los datos de los tiempos y los coches según el nivel
       defineNivel ();
       // cronoNivel is set inside defineNivel, so the clock must be read after it. For any other
       // level it stays 0.
       crono = cronoNivel;

       // control de contadores
       fSize = (int)(Mathf.CeilToInt(60 * coefH)); 
       GameObject.Find("textTime").guiText.fontSize = fSize;
       GameObject.Find("textCoin").guiText.fontSize = fSize;

       // Muestra el crono y reinicia los contadores de monedas
       GameObject.Find("textTime").guiText.text = crono.ToString();
       inset = GameObject.Find("GUIcoin").guiTexture.pixelInset;
       inset.width = 100 * coefH; 
       inset.height = 100 * coefV;
       GameObject.Find("GUIcoin").guiTexture.pixelInset = inset;

       // recoloca el icono del reloj
       inset = GameObject.Find("GUIreloj").guiTexture.pixelInset;
       inset.width = 100 * coefH; 
       inset.height = 100 * coefV; 
       GameObject.Find("GUIreloj").guiTexture.pixelInset = inset;

       // apaga las partículas de exploción
       GameObject.Find("explosion").particleEmitter.emit = false;
       explotando 		= false;
       tiempoExplosion 	= 0; 

       timeStars = 0;

       // Texturas 
	   texturasCoche();
		
	} // metodo start


	public  void texturasCoche()
	{	//Texturas coches
		// Cars 1 and 2 share the first body with different textures. Cars 3 and 4 keep only their
		// own body.
		int miCoche = d.coche;
		if (miCoche == 1)
		{
			Destroy(carroceria2); 
			Destroy(carroceria3); 

			Component[] meshChildrens;
			meshChildrens = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer)); 
			foreach (Renderer child in meshChildrens) 
			{ 
				child.material.mainTexture = texturaF1; 
			}
		}

		if (miCoche == 2)
		{
			Destroy(carroceria2); 
			Destroy(carroceria3); 

			Component[] meshChildrens;
			meshChildrens = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer)); 
			foreach (Renderer child in meshChildrens) 
			{ 
				child.material.mainTexture = texturaF2; 
			}
		}

		if (miCoche == 3)
		{
			Destroy(carroceria1); 
			Destroy(carroceria3); 
			//no hace falta cambiar mas
		}

		if (miCoche == 4)
		{
			Destroy(carroceria1); 
			Destroy(carroceria2); 
			//no hace falta cambiar mas
		}

		//fin texturas coches

	}
 
 	public  void  OnGUI ()
 	{
 		// Efectos de aparición progresiva de los mensajes
 		if (d.baseMensajes == 0 && pantalla > 0)
		{	posMensajes -= 0.025f;
			Vector3 posBase = GameObject.Find("baseMensajes").transform.position;
			posBase.x = posMensajes;
			GameObject.Find("baseMensajes").transform.position = posBase;
			// The banner stops at x 0.52, and the texts and countdown state start there.
			if (posMensajes <= 0.52f)
			{	// fin del desplazamiento
				GameObject.Find("mensaje1").guiText.enabled = true;
				GameObject.Find("mensaje2").guiText.enabled = true;
				GameObject.Find("mensaje3").guiText.enabled = true;
				d.baseMensajes = 1;
				d.juego = 2; // cuenta atrás
			}
		}
		if (d.baseMensajes == 2)
		{	// desplaza textos hacia el oeste
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.enabled = false;
			posMensajes -= 0.05f;
			Vector3 posBase = GameObject.Find("baseMensajes").transform.position;
			posBase.x = posMensajes;
			GameObject.Find("baseMensajes").transform.position = posBase;
			// The race starts only once the banner is off screen. cronoAnterior is reset so the
			// first second is not shortened.
			if (posMensajes <= -0.6f)
			{	// ha terminado el ciclo de desplazamiento de los mensajes
				// comienza toda la maquinaria del juego: 
				GameObject.Find("baseMensajes").guiTexture.enabled = false;
				d.baseMensajes = 3;
				d.juego = 1;
				cronoFunciona = true;		// comienza el contador de segundos
				cronoAnterior = Time.time; 	// inicializa contador
				finTiempo = false;

				// actualiza botones de juego con el nuevo tamaño y color
				GameObject.Find("GUImenu").guiTexture.enabled = true;
				GameObject.Find("GUIcamara").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;

			}
		}

		// OnGUI can run several times per frame, each time adding deltaTime, so a reward step
		// comes at most every 0.3 s and may come sooner.
		if (d.baseMensajes >= 10)
		{
			monedasTiempo += Time.deltaTime; 
			if (monedasTiempo > 0.3f)
			{
				resultadosFinales();
				monedasTiempo = 0;
			}

		}

		if (d.baseMensajes == 12)
		{
			StartCoroutine(salida()); 			
		}

	    // aguja del velocimetro girada alrededor de su eje
	    float cruzadoX = Screen.width * 0.5f - (100 * coefH);
	    float cruzadoY = 0;

	    float miManometro;
	    // The needle turns 5 degrees per unit of speed in either direction and stops at 180, which
	    // it reaches at 36 units/s.
	    miManometro 	= Mathf.Abs((miVelocidadRelativa * 5));	
	    if (miManometro > 180) miManometro = 180;
	    // RotateAroundPivot changes the GUI matrix for everything drawn after it in this OnGUI, so
	    // the needle must be drawn last.
	    GUIUtility.RotateAroundPivot(miManometro, new Vector2 (cruzadoX + (100 * coefH), cruzadoY + (100 * coefV)));
  		// aguja
	    GUI.DrawTexture(new Rect(cruzadoX, cruzadoY, 200 * coefH, 200 * coefV), puntero); 


 	}





  	public virtual void  FixedUpdate ()
    {

      	// primero los vfx transversales ( explosion y camaraLenta)
      	empujando += Time.deltaTime;

      	// mientras dura la explosion el coche gira sobre su eje vertical
      	Vector3 nuevaPosicion = new Vector3(0 ,0 ,0);
      	if (explotando)
      	{
      		tiempoExplosion += Time.deltaTime;
      		// anguloRot is in radians, and 57.29578 converts it to degrees per step. 0.3 to 0.6
      		// gives about 17 to 34 degrees per fixed step. flipRot alternates the direction
      		// between bombs.
      		nuevaPosicion = new Vector3( 0, 1, 0) * (anguloRot * 57.29578f) * flipRot;
          	transform.Rotate(nuevaPosicion); // gira
      		// The spin and explosion particles last 0.5 s of game time.
      		if (tiempoExplosion > 0.5f)
      		{
      			GameObject.Find("explosion").particleEmitter.emit = false;
      			explotando = false;
      		}
      	}


      	// VFX CAMARALENTA--------------
      	if (pantalla < 2)
      	{// efecto de fade primero la aparición de la pantalla de selección
      		// The black cover starts at alpha 0.5 and loses 0.02 per step, so it is gone after 25
      		// steps. pantalla then moves to 1.
      		if ( pantalla == 0) if (transpa > 0 )
      		{
      			transpa -= 0.02f;
      			Color colorFondo = GameObject.Find("fondoNegro").guiTexture.color;
      			colorFondo.a = transpa;
      			GameObject.Find("fondoNegro").guiTexture.color = colorFondo;
      		} else
      		{
      			transpa = 0;
      			GameObject.Find("fondoNegro").guiTexture.enabled = false;
      			pantalla = 1;
      			cronoAnterior = Time.time; 	// inicializa contador
      		}
      		// subida progresiva del sonido
      		if (pantalla == 1) if (AudioListener.volume < 1.0f) 
      		{
      			AudioListener.volume += 0.05f;
      		} else
      		{
      			pantalla = 2;
      			AudioListener.volume = 1.0f;
      		}
      	}

  		// baseMensajes 8 fades the volume by 0.01 per step, about 100 steps. The fade waits while
  		// slow motion is active.
  		if ( d.baseMensajes == 8 && controlCLenta == false)
		{	// cuando ha terminado el tiempo, bajada progresiva del sonido
			if (AudioListener.volume > 0)
			{	
				AudioListener.volume -= 0.01f;

				// intercambio de posición de los botones laterales
    			Vector3 posBoton = GameObject.Find("GUIacelerador").transform.position;
    			// During the fade, the accelerate and brake buttons drift 0.01 per step in
    			// opposite directions.
    			posBoton.x = GameObject.Find("GUIacelerador").transform.position.x + 0.01f;
    			GameObject.Find("GUIacelerador").transform.position = posBoton;
    			posBoton = GameObject.Find("GUIfreno").transform.position;
    			posBoton.x = GameObject.Find("GUIfreno").transform.position.x - 0.01f;
    			GameObject.Find("GUIfreno").transform.position = posBoton;
    			// se encienden los freno para avisar
    			GameObject.Find("luzFrenos1a").renderer.enabled = true;

    			GameObject.Find("GUImenu").guiTexture.enabled = false;
    			GameObject.Find("GUIreset").guiTexture.enabled = false;
    			GameObject.Find("GUIcamara").guiTexture.enabled = false;
			} else 
			{	// desencadena la pantalla de resultados y hace mute de los efectos de sonido
				// Once the volume reaches zero, the level-specific finish is chosen by d.nivel.
				// Levels other than 6, 12, 23 and 26 get none.
				d.baseMensajes = 9; 
				pantalla = 2; 
				AudioListener.volume = 0; 
				GameObject.Find("luzFrenos1a").renderer.enabled = false;
				sound.Skid (false, 0);
				int actNivel = d.nivel; 	// d.nivel
				if (actNivel == 06)
				{
					finalizaNivel06();
				} else
				if (actNivel == 12)
				{
					finalizaNivel12();
				} else
				if (actNivel == 23)
				{
					finalizaNivel23();
				} else
				if (actNivel == 26)
				{
					finalizaNivel26();
				} 
			}

		}

		// EFECTO DE CAMARA LENTA
		if (controlCLenta)
		{
			camaraLenta += Time.deltaTime;
			//control de reanudación 
			if (camaraLenta > 0.4f)
			{
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIcamara").guiTexture.enabled = true;
				GameObject.Find("GUImenu").guiTexture.enabled = true;

				Time.timeScale = 1.0f;
				// fixedDeltaTime is kept at 0.03 times timeScale so physics keeps the same number
				// of steps per real second. At normal speed that is 0.03. In slow motion it is
				// 0.006.
				Time.fixedDeltaTime = 0.03f * Time.timeScale; 
				controlCLenta = false;
				GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
			}
		}
		

		if (cronoFunciona)
		{
			timeStars += Time.deltaTime;
			// Whole seconds are counted against Time.time, which is scaled time. The countdown
			// therefore also slows during slow motion.
			if (Time.time > cronoAnterior + 1) 
			{
				crono -= 1; 
				GameObject.Find("textTime").guiText.text = crono.ToString();
				cronoAnterior = Time.time; 	// inicializa contador

				// BIPIBPBIBBBBBBBIPPPPPPP
				if (crono < 6)
				{
					if (crono == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(biplong);		
					} else
					{
						GetComponent<AudioSource>().PlayOneShot(bip);
					}
				} // audios bip
			}
		}

		if(d.turbo > 1.0f)
		{	// si el usuario lleva turbos y han sido activados ...
			if (turboActivo)
			{	
				tiempoTurbos += Time.deltaTime;
				if (tiempoTurbos > 2.2f)
				{
					desactivaTurbos();
				}
			}
		}
		
		// no procesa ningun movimiento
		velAnterior = relativeVelocity.z;	// velAnterior apunta a velocidad en el fotograma anterior
      	
		// During the countdown, speed, drag and wheel visuals update, but no engine force is
		// applied.
		if (d.juego == 2)
      	{
			relativeVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);

        	// y el vector velocidad hacia delante
        	miVelocidadRelativa = relativeVelocity.z; 
        	UpdateDrag ();
        	ActualizaModeloRuedas ();
		}


		// procesa los movimientos necesario durante el juego activo
		if (d.juego == 1)
      	{	
     		relativeVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);

        	// y el vector velocidad hacia delante
        	miVelocidadRelativa = relativeVelocity.z; 
	        DeterminaConduccionGiro(); 
	        UpdateDrag ();
	        CalculateEnginePower ();
	        if (puedoConducir) 
	        {
				AplicaEmpuje ();
	       	}

	       	// gestiona la perdida del control del coche
	       	if(derrapaje)
	       	{
	       		tiempoDerrapaje += Time.deltaTime;
	       		// Oil lasts 3 s of game time. Rear sideways stiffness then returns to 40000 from
	       		// the 400 set on oil.
	       		if (tiempoDerrapaje > 3)
	       		{
	       			derrapaje = false;
	       			tiempoDerrapaje = 0;

		        	int newVel = 40000;
	      			WheelFrictionCurve fc;
	      			fc 				= ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					fc.stiffness	= newVel;
					((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = fc;

					newVel = 40000;
	      			fc 				= ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
					fc.stiffness	= newVel;
					((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = fc;
	       		}
	       	}
		}


		if (d.juego == 0)
		{	// tras finalizar la carrera en curva 
			// After the finish, the pedal is held at -1, so AplicaEmpuje brakes while the car
			// still moves forward.
			d.posAcelerador = -1; 
			if (relativeVelocity.z > 0)
			{
				AplicaEmpuje ();
			}
			relativeVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
        	// y el vector velocidad hacia delante
        	miVelocidadRelativa = relativeVelocity.z;
	        UpdateDrag ();
		}

		// efecto de camara lenta si ha habido un frentazo y no se está dando marcha atras o adelante
		// detecta un frentazo si el rozamiento hace que pierda mas de 7 puntos y el jugador no está empujando
		if (d.juego == 1 && controlCLenta == false)
		{
			VerificaVolcado();

				float diferenciaVel = 0;
				diferenciaVel = rmiVelocidadRelativa - miVelocidadRelativa;
				// Losing more than 7 units/s of forward speed between two steps counts as a
				// head-on hit. rmiVelocidadRelativa is only refreshed further down while d.juego
				// is 1.
				if (diferenciaVel > 7)  // la diferencia de velocidad es por rozamiento con las texturas
				{
					// Ramps reset empujando to 0, so the sudden speed change around a ramp jump
					// cannot trigger slow motion for half a second.
					if (empujando > 0.5f)
					{
						disparaCamaraLenta();
					}
				}
		}

		
		ActualizaModeloRuedas ();

		if (d.juego == 1)
    	{
    		// This stores this step's speed for the crash comparison on the next step, so it must
    		// stay after the crash check.
    		rmiVelocidadRelativa = miVelocidadRelativa;

    		// reaccion al cronómetro
			if (crono < 1)
			{
				cronoFunciona = false;
				d.juego = 0;
				crono = 0;

				d.baseMensajes = 8;
				finTiempo = true;
			}
		}
		

    	// Falling below -30 reloads the scene.
    	if (transform.position.y < -30)
    	{	// caida del coche	
			d.estoyJugando = true;
			sound.Skid (false, 0);       	
			Application.LoadLevel("escena31");
		}

	}	// fin fixedupdate




	public virtual void disparaCamaraLenta()
	{
      		// botones en off	
      		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
      		GameObject.Find("GUIfreno").guiTexture.enabled = false;
      		GameObject.Find("GUIreset").guiTexture.enabled = false;
      		GameObject.Find("GUIcamara").guiTexture.enabled = false;
      		GameObject.Find("GUImenu").guiTexture.enabled = false;

			sound.Skid (false, 0); 
			GetComponent<AudioSource>().PlayOneShot(explosion);		
			// Slow motion runs at one fifth speed. The same formula as the restore path keeps the
			// fixed step proportional.
			Time.timeScale = 0.2f;
			Time.fixedDeltaTime = 0.03f * Time.timeScale; 
			camaraLenta = 0;
			// While controlCLenta is true, FixedUpdate neither checks for another crash nor runs
			// the end-of-time fade.
			controlCLenta = true;
			GameObject.Find("mascaraMenuCL").guiTexture.enabled = true;
			
	}



	public virtual void  OnTriggerEnter ( Collider disparador  )
    {	// dependiendo del GO que dispara el metodo
		string disparadorGO = null;
		string disparadorTAG = null;
		
		// toma el nombre q la tupla del go que ha disparado el trigger
		disparadorGO  = disparador.gameObject.name;
		disparadorTAG = disparador.gameObject.tag;

		// eleccion dependiendo del go percutido
		if (disparadorGO == "triggerLlegada")
		{
			// The finish trigger is destroyed so the finish runs only once.
			Destroy(GameObject.Find("triggerLlegada"));
			GetComponent<AudioSource>().PlayOneShot(espectadores);		
			cronoFunciona = false;
			d.juego = 0; 			
			d.baseMensajes = 8; 

		}

		if (disparadorGO == "way01")
		{
			int mifxRandom = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
			if (mifxRandom == 1)
			{
				GetComponent<AudioSource>().PlayOneShot(fxInicio); 				
			}
		}

		// Time pickups add seconds and are destroyed so they count once.
		if (disparadorGO == "triggerMasTiempo1")
		{
			crono += 40;
			Destroy(disparador.gameObject);
			GetComponent<AudioSource>().PlayOneShot(fxMasTiempo); 
		}					

		if (disparadorGO == "triggerMasTiempo2")
		{
			crono += 30;
			Destroy(disparador.gameObject);
			GetComponent<AudioSource>().PlayOneShot(fxMasTiempo); 
		}


		if (disparadorGO == "rampa1")
		{	// rampa con soniditos
			// The ramp impulse is applied along the car's forward direction, whatever its speed.
			GetComponent<Rigidbody>().AddForce(transform.forward * 50000, ForceMode.Impulse);
			empujando = 0;
			// A turbo below 1.1 means no turbo, and the plain sound plays.
			if (d.turbo<1.1f)
			{
				GetComponent<AudioSource>().PlayOneShot(fxYupi);				
			} else
			{
				GetComponent<AudioSource>().PlayOneShot(fxYupiTurbo);	
			}
			activaTurbos();
		}

		if (disparadorGO == "rampa2")
		{   // rampa
			GetComponent<Rigidbody>().AddForce(transform.forward * 50000, ForceMode.Impulse);
			empujando = 0;
			int miqfxRandom = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
			if (miqfxRandom == 1)
			{
				if (d.turbo<1.1f)
				{
					GetComponent<AudioSource>().PlayOneShot(fxOuLargo);				
				} else
				{
					GetComponent<AudioSource>().PlayOneShot(fxOuLargoTurbo);	
				}
			} else
			{
				if (d.turbo<1.1f)
				{
					GetComponent<AudioSource>().PlayOneShot(fxNana);				
				} else
				{
					GetComponent<AudioSource>().PlayOneShot(fxNanaTurbo);	
				}
			}
			activaTurbos();
		}

	 	//Optimizacion de sonido para intentar hacer un efecto agradable al recoger una moneda, en un solo torton
 	    if (timeStars > 0.8f)
 	    {
 	    	GetComponent<AudioSource>().pitch = 1.0f;
 	    }

		if (disparadorTAG == "moneda")
		{	
			// la moneda se hace invisible y se anima la partícula estrella
			Transform miStar = (Transform)Instantiate(estrellitas, disparador.gameObject.transform.position, Quaternion.identity);
			Destroy(disparador.gameObject);
			// Coins taken less than 0.8 s apart raise the pitch by 0.012 each. After a longer gap
			// the pitch returns to 1 above.
			if (timeStars > 0.8f)
			{
				timeStars = 0;
			} else
			{
				GetComponent<AudioSource>().pitch +=  0.012f;
				timeStars = 0;
			}

			GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);		
			monedasContador++;
			GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
		}

      //-----------alineamiento con capsulas de bombas de espuma-----------
		if (disparadorTAG == "bomba")
		{
			explosiones ++;
			explotando = true;
			flipRot *= -1;
			GameObject.Find("corazon1").guiTexture.enabled = false;
			tiempoExplosion = 0;
			anguloRot = UnityEngine.Random.Range(0.3f, 0.6f);
			GetComponent<AudioSource>().PlayOneShot(explosionSound);
      		GameObject.Find("explosion").particleEmitter.emit = true;
      		Destroy(disparador.gameObject);
      		// The second bomb ends the level. Each bomb hides one heart.
      		if (explosiones > 1)
      		{	// finalizado NIVEL
				d.juego = 0; 			
				d.baseMensajes = 8;
				GameObject.Find("corazon2").guiTexture.enabled = false;
      		}
		}

      //-----------recorrido por artefactos de aceite-----------
		if (disparadorTAG == "aceite")
		{
			derrapaje		= true;
			GetComponent<AudioSource>().PlayOneShot(fxAceite);

        	// Rear sideways grip drops to 1% of normal, so the back end slides until the 3 s timer
        	// in FixedUpdate restores it.
        	int newVel = 400;
      		WheelFrictionCurve fc;
      		fc 				= ((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction;
			fc.stiffness	= newVel;
			((WheelCollider)Rueda2.GetComponent(typeof(WheelCollider))).sidewaysFriction = fc;

			newVel = 400;
      		fc 				= ((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction;
			fc.stiffness	= newVel;
			((WheelCollider)Rueda3.GetComponent(typeof(WheelCollider))).sidewaysFriction = fc;
		}

		// ------- CONTROLES PARA PODER ENTRAR EN ZONAS restringidaS

		if (disparadorGO == "way31")
		{
			tiempoVolcado = 5.0f;
			// way31 and way50 set a strong push (4) and a longer righting delay. way37, way38,
			// way56 and way57 restore the normal values.
			normalMulti = 4.0f;

			if (d.turbo<1.1f)
			{
				GetComponent<AudioSource>().PlayOneShot(fxSubidon);				
			} else
			{
				GetComponent<AudioSource>().PlayOneShot(fxSubidonTurbo);	
			}
			activaTurbos();
		}


		if (disparadorGO == "way37" || disparadorGO == "way38")
		{
			tiempoVolcado = 1.5f;
			// The normal push scales with turbo. Example: 1.6 × 1.2 = 1.92. semiMulti is not
			// changed here.
			normalMulti = 1.6f * d.turbo;
		}

		if (disparadorGO == "way50")
		{
			tiempoVolcado = 5.0f;
			normalMulti = 4.0f;

			if (d.turbo<1.1f)
			{
				GetComponent<AudioSource>().PlayOneShot(fxSubidon);				
			} else
			{
				GetComponent<AudioSource>().PlayOneShot(fxSubidonTurbo);	
			}
			activaTurbos();
		}

		if (disparadorGO == "way56" || disparadorGO == "way57")
		{
			tiempoVolcado = 1.5f;
			normalMulti = 1.6f * d.turbo;
		}

		if (disparadorGO == "triggerInferior")
		{
			// alternativa a la anterior
			d.estoyJugando = true;
			sound.Skid (false, 0);
			Application.LoadLevel("escena31");
		}	
    }// fin disparador

	public virtual void activaTurbos()
	{
		turboActivo = true;
		float turbo = d.turbo;
       	// Exact float comparisons only match when d.turbo holds one of these exact literals. Any
       	// other value shows no flame.
       	if (turbo==1.1f)
        {
			GameObject.Find("llamaSencilla").renderer.enabled = true;       		
        } else
       	if (turbo==1.2f)
        {
       	 	GameObject.Find("llamaDoble1").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble2").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble3").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble4").renderer.enabled = true;
       	} else 
       	if (turbo==1.3f)
        {
			GameObject.Find("llamaSencilla").renderer.enabled = true; 
       	 	GameObject.Find("llamaDoble1").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble2").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble3").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble4").renderer.enabled = true;      		
        } else 
       	if (turbo==1.4f)
        {
			GameObject.Find("llamaSencilla").renderer.enabled = true;       		
       	 	GameObject.Find("llamaDoble1").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble2").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble3").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble4").renderer.enabled = true;
        } else 
       	if (turbo==1.5f)
        {
			GameObject.Find("llamaSencilla").renderer.enabled = true;       		
       	 	GameObject.Find("llamaDoble1").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble2").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble3").renderer.enabled = true;
       	 	GameObject.Find("llamaDoble4").renderer.enabled = true;
        }
    	// Each activation restarts the 2.2 s flame timer checked in FixedUpdate.
    	tiempoTurbos = 0;

	}

	public virtual void desactivaTurbos()
	{
		turboActivo = false;
		float turbo = d.turbo;
       	if (turbo==1.1f)
        {
			GameObject.Find("llamaSencilla").renderer.enabled = false;       		
        } else
       	if (turbo==1.2f)
        {
       	 	GameObject.Find("llamaDoble1").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble2").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble3").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble4").renderer.enabled = false;
       	} else 
       	if (turbo==1.3f)
        {
			GameObject.Find("llamaSencilla").renderer.enabled = false; 
       	 	GameObject.Find("llamaDoble1").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble2").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble3").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble4").renderer.enabled = false;      		
        } else 
       	if (turbo==1.4f)
        {
			GameObject.Find("llamaSencilla").renderer.enabled = false;       		
       	 	GameObject.Find("llamaDoble1").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble2").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble3").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble4").renderer.enabled = false;
        } else 
       	if (turbo==1.5f)
        {
			GameObject.Find("llamaSencilla").renderer.enabled = false;       		
       	 	GameObject.Find("llamaDoble1").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble2").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble3").renderer.enabled = false;
       	 	GameObject.Find("llamaDoble4").renderer.enabled = false;
        }

	}
	
	public virtual void  actualizaCadena ( int n )
    {
		string cadenaRejilla = null;
		int unos = 0;
		int ceros = 0;
		int z;
    	
		cadenaRejilla = d.nivelesHechos;
    	// borra en la cadena el caracter en N y lo inserta un 1
    	cadenaRejilla = cadenaRejilla.Remove(n,1);
    	cadenaRejilla = cadenaRejilla.Insert(n ,"1");
    	d.nivelesHechos = cadenaRejilla;

    	// Verificar si hay dos ceros de diferencia y cambiar el siguiente cero por un uno
    	for (z = 1; z < 30; ++z)
		{     		
    		// Positions 1 to 29 are summed, so both strings need at least 30 characters of digits.
    		unos += UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesHechos.Substring(z ,1));
    		ceros += UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesVisibles.Substring(z ,1));
    	}
    	// unos becomes the number of visible levels not yet completed among those positions.
    	unos = ceros - unos;
    	// When fewer than two visible levels are left unfinished, the first hidden position ('0')
    	// in nivelesVisibles is made visible.
    	if (unos < 2)
    	{	// se ha quedado a uno la diferencia entre los marcados
    		for (z = 0; z < 30; ++z)
    		{
    			if (d.nivelesVisibles.Substring(z ,1) == "0")
    			{	// se muestra el icono del botoncito
    				break;
    			}
    		}
    		cadenaRejilla = d.nivelesVisibles;
    		cadenaRejilla = cadenaRejilla.Remove(z,1);
    		cadenaRejilla = cadenaRejilla.Insert(z ,"1");
    		d.nivelesVisibles = cadenaRejilla;
    	}
	}

	//CALCULOS FINAL NIVEL 06
	public virtual void finalizaNivel06()
	{	// contrarreloj con Rival03, 30 monedas
		// Level 6 keeps only Rival03 and asks for 30 coins in 80 s. The rival arriving first loses
		// whatever the coins say. Otherwise the coins and the clock decide, and the three endings
		// are exclusive. d.nivel stays on the level played: resultadosFinales reads it during the
		// tally that finalizaBien starts.
		if (d.rivalLlego)
		{	// el rival ha llegado antes a la meta
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		} else
		{
			if (monedasContador > 29 && finTiempo == false)
			{	// nivel superado: se marca hecho y se descubre el siguiente
				d.nivel = 6;
				actualizaCadena(6);
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.SetString("hechos", d.nivelesHechos);
				PlayerPrefs.SetString("visibles", d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			}

			if (finTiempo)
			{	// se ha terminado el tiempo
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMalTiempo();
			}

			if (monedasContador < 30 && finTiempo == false)
			{	// no ha conseguido las monedas
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMal();
			}
		}
	}


	//CALCULOS FINAL NIVEL 12
	public virtual void finalizaNivel12()
	{	// competicion contra Rival01, 30 monedas
		// Level 12 races Rival01 for 30 coins in 75 s, with the same three endings as level 6.
		if (d.rivalLlego)
		{	// el rival ha llegado antes a la meta
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		} else
		{
			if (monedasContador > 29 && finTiempo == false)
			{	// nivel superado: se marca hecho y se descubre el siguiente
				d.nivel = 12;
				actualizaCadena(12);
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.SetString("hechos", d.nivelesHechos);
				PlayerPrefs.SetString("visibles", d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			}

			if (finTiempo)
			{	// se ha terminado el tiempo
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMalTiempo();
			}

			if (monedasContador < 30 && finTiempo == false)
			{	// no ha conseguido las monedas
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMal();
			}
		}
	}


	//CALCULOS FINAL NIVEL 23
	public virtual void finalizaNivel23()
	{	// competicion contra Rival01 y Rival02, 50 monedas y bombas
		// Level 23 races two rivals for 50 coins in 150 s, with bombs. The second bomb already ends
		// the race from OnTriggerEnter, and it loses like too few coins.
		if (d.rivalLlego)
		{	// el rival ha llegado antes a la meta
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		} else
		{
			if (monedasContador > 49 && explosiones < 2 && finTiempo == false)
			{	// nivel superado: se marca hecho y se descubre el siguiente
				d.nivel = 23;
				actualizaCadena(23);
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.SetString("hechos", d.nivelesHechos);
				PlayerPrefs.SetString("visibles", d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			}

			if (finTiempo)
			{	// se ha terminado el tiempo
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMalTiempo();
			}

			if ((monedasContador < 50 || explosiones > 1) && finTiempo == false)
			{	// no ha conseguido las monedas
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMal();
			}
		}
	}


	//CALCULOS FINAL NIVEL 26
	public virtual void finalizaNivel26()
	{	// carrera por tramos contra los tres rivales, 50 monedas y bombas
		// Level 26 is the race by sections against all three rivals: 50 coins and no second bomb,
		// with only 70 s that the time pickups stretch.
		if (d.rivalLlego)
		{	// el rival ha llegado antes a la meta
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		} else
		{
			if (monedasContador > 49 && explosiones < 2 && finTiempo == false)
			{	// nivel superado: se marca hecho y se descubre el siguiente
				d.nivel = 26;
				actualizaCadena(26);
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.SetString("hechos", d.nivelesHechos);
				PlayerPrefs.SetString("visibles", d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			}

			if (finTiempo)
			{	// se ha terminado el tiempo
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMalTiempo();
			}

			if ((monedasContador < 50 || explosiones > 1) && finTiempo == false)
			{	// no ha conseguido las monedas
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMal();
			}
		}
	}


	public virtual void finalizaBien()
	{	// nivel superado
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalB;

    	Vector3 posBase = GameObject.Find("baseMensajes").transform.position;
    	posBase.x = 0.5f;
      	// en las ultimas posiciones salen los textos de resultado
       	posBase.y = 0.58f;
       	GameObject.Find("baseMensajes").transform.position = posBase;
      	GameObject.Find("baseMensajes").guiTexture.enabled = true;
      	GameObject.Find("textResumen1").guiText.enabled = true;
      	GameObject.Find("textResumen2").guiText.enabled = true;

      	// textos de resultados
      	GameObject.Find("mensaje1").guiText.text = d.texto04;	// lo has conseguido, busca otro
      	GameObject.Find("mensaje1").guiText.enabled = true;
      	GameObject.Find("mensaje2").guiText.text = " ";
      	GameObject.Find("mensaje2").guiText.enabled = false;
     	GameObject.Find("mensaje3").guiText.text = d.texto05;	// monedas  ganadas
      	GameObject.Find("mensaje3").guiText.enabled = true;

		// actualiza el acumulado de monedas globales y los presenta
    	d.monedasAcumulado = d.monedasAcumulado + monedasNivel;
      	// The surplus shown can be negative when fewer than monedasNivel coins were taken.
      	int monedasFin = monedasContador - monedasNivel;  // resultado de monedas ganadas
      	
      	GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
      	GameObject.Find("textResumen2").guiText.text = monedasFin.ToString();

      	ActualizaModeloRuedas();
      	relativeVelocity = new Vector3(0, 0, 0);

		// Stage 10 hands the reward count to OnGUI and resultadosFinales.
		d.baseMensajes = 10;
		AudioListener.volume = 1;
		int miqfxRandom = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
		if (miqfxRandom == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(finalbien); 				
		} else
		{
			GetComponent<AudioSource>().PlayOneShot(finalbien); 				
		}
	}


	public virtual void finalizaMal()
	{
		AudioListener.volume = 1;
		int miqfxRandom = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
		if (miqfxRandom == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(finalmal); 				
		} else
		{
			GetComponent<AudioSource>().PlayOneShot(finalmal2); 				
		}
      	GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
    	Vector3 posBase = GameObject.Find("baseMensajes").transform.position;
    	posBase.x = 0.5f;
      	posBase.y = 0.58f;
      	GameObject.Find("baseMensajes").transform.position = posBase;
      	GameObject.Find("baseMensajes").guiTexture.enabled = true;
      	GameObject.Find("mensaje1").guiText.text = d.texto06;	// No has conseguido ...
      	GameObject.Find("mensaje1").guiText.enabled = true;
      	GameObject.Find("mensaje2").guiText.text = " ";
      	GameObject.Find("mensaje2").guiText.enabled = false;
     	GameObject.Find("mensaje3").guiText.text = d.texto07;	// monedas obtenidas
      	GameObject.Find("mensaje3").guiText.enabled = true;

    	// On failure every collected coin counts and is saved at once, without the step-by-step
    	// count.
    	d.monedasAcumulado = d.monedasAcumulado + monedasContador;
      	GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
      	GameObject.Find("textResumen1").guiText.enabled = true;
    	PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
		PlayerPrefs.Save();
		ActualizaModeloRuedas();
      	relativeVelocity = new Vector3(0, 0, 0);
		StartCoroutine(salida()); 
	}


	public virtual void finalizaMalTiempo()
	{	// te ha eliminado el tiempo
		AudioListener.volume = 1;
		int miqfxRandom = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
		if (miqfxRandom == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(finalmal); 				
		} else
		{
			GetComponent<AudioSource>().PlayOneShot(finalmal2); 				
		}
      	GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
    	Vector3 posBase = GameObject.Find("baseMensajes").transform.position;
    	posBase.x = 0.5f;
      	posBase.y = 0.58f;
      	GameObject.Find("baseMensajes").transform.position = posBase;
      	GameObject.Find("baseMensajes").guiTexture.enabled = true;
      	GameObject.Find("mensaje1").guiText.text = d.texto06;	// No has conseguido ...
      	GameObject.Find("mensaje1").guiText.enabled = true;
      	GameObject.Find("mensaje2").guiText.text = d.texto08; // has terminado el tiempo
      	GameObject.Find("mensaje2").guiText.enabled = true;
     	GameObject.Find("mensaje3").guiText.text = d.texto07;	// monedas obtenidas
      	GameObject.Find("mensaje3").guiText.enabled = true;

    	// This is the same saving as finalizaMal, plus the out-of-time message in mensaje2.
    	d.monedasAcumulado = d.monedasAcumulado + monedasContador;
      	GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
      	GameObject.Find("textResumen1").guiText.enabled = true;
    	PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
		PlayerPrefs.Save();
		ActualizaModeloRuedas();
      	relativeVelocity = new Vector3(0, 0, 0);
		StartCoroutine(salida()); 
	}

   	public virtual void  resultadosFinales ()
    {   // fin del juego así que estos son los resultados
		int monedasFin = 0;

		if (d.baseMensajes == 10)
		{
			// Each step pays the surplus over monedasNivel one coin at a time, two on level 25,
			// and adds 2 to the global total per step. Example: 35 coins against 30 gives 5 steps
			// and +10.
			monedasFin = monedasContador - monedasNivel;  // resultado de monedas
			if (monedasFin > 0)
			{
				monedasContador -= 1;
				if (d.nivel == 25)
				{
					monedasContador -= 1;
				}
				monedasFin = monedasContador - monedasNivel;	// nuevo valor pintado
				// Level 25 takes two coins per step and can pass below the goal. The displayed
				// value is floored at 0.
				if (monedasFin < 0) monedasFin = 0;
				d.monedasAcumulado = d.monedasAcumulado + 2;	// fondo general
				GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);		
				GameObject.Find("textResumen2").guiText.text = monedasFin.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}
			// When no surplus remains, the reward moves on to the remaining seconds.
			if (monedasFin < 1) d.baseMensajes = 11;
		}
		
		if (d.baseMensajes == 11)
		{
			// Each remaining second is worth one coin. Example: 12 seconds left adds 12, one per
			// step.
			if (crono > 0)
			{
      			crono -= 1;
				d.monedasAcumulado += 1;
				GetComponent<AudioSource>().PlayOneShot(sonidoMoneda); 
				GameObject.Find("textResumen2").guiText.text = crono.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();						
			} 
			// The total is saved only when the clock is used up. Leaving the scene before that
			// keeps the goal coins added in finalizaBien but not the countdown rewards.
			if (crono < 1)
			{	// guarda en disco las monedas acumuladas
	    		PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
				PlayerPrefs.Save();
				d.baseMensajes = 12; 
			}
			// avanza hacia la publicidad
		}
	}



	public virtual IEnumerator  salida ()
	{
     	// gestiona los efectos de finalización
      	yield return new WaitForSeconds (2.5f);
		Application.LoadLevel("publicidad");
	}


 	public virtual void  SetupCajaCambios ()
    {  	// las fuerzas de empuje que definen la fuerza del motor
    	// These five entries bound every gear's power band and the braking force.
    	engineForceValues = new float[ 5] { 100.0f, 140.0f, 200.0f,200.0f,200.0f }; 
    }


   	public virtual void  defineNivel ()
	{	// establece los parámetros del vehiculo según el nivel

    	// Only levels 6, 12, 23 and 26 set the push multipliers. For any other level they stay 0,
    	// and AplicaEmpuje gives no force.
    	if (d.nivel == 06 )
      	{
        	cronoNivel = 80;	// tiempo de juego
        	monedasNivel = 30;	// monedas para completar nivel
        	aAlcanzar = "/30";
        	GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;

       	   	normalMulti = (1.6f * d.turbo);
       	  	// semiMulti is a third of normal and is used when both front wheels are on grass.
       	  	semiMulti  = normalMulti / 3; 			// mas suave
	      	multiplicador = normalMulti;

        	GameObject.Find("META").transform.position = new Vector3(-85.01f, 0.03f, 60.58f);
        	GameObject.Find("META").transform.eulerAngles = new Vector3(0f, 137.37f, 0f);
        	nivel21Objeto.SetActive(true);
        	GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel21;	// la pancarta que avisa del peligro
        	GameObject.Find("mensaje1").guiText.text = d.texto16; 
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto23; 
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03; 
			GameObject.Find("mensaje3").guiText.enabled = false;
			Destroy(GameObject.Find("Rival01"));
			Destroy(GameObject.Find("Rival02"));
			GameObject.Find("corazon1").guiTexture.enabled = false;    	
	        GameObject.Find("corazon2").guiTexture.enabled = false;    	
		} // nivel 06

    	if (d.nivel == 12)
      	{
        	cronoNivel = 75;
        	monedasNivel = 30;
        	aAlcanzar = "/30";

        	GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;

      	    normalMulti = (1.6f * d.turbo);
   			semiMulti  = normalMulti / 3; 			// mas suave
        	multiplicador = normalMulti;

        	GameObject.Find("META").transform.position = new Vector3(-85.01f, 0.03f, 60.58f);
        	GameObject.Find("META").transform.eulerAngles = new Vector3(0f, 137.37f, 0f);
        	nivel21Objeto.SetActive(true);
        	GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel22;
        	GameObject.Find("mensaje1").guiText.text = d.texto17; 
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto23; 
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03; 
			GameObject.Find("mensaje3").guiText.enabled = false;
			Destroy(GameObject.Find("Rival02"));
			Destroy(GameObject.Find("Rival03"));
			GameObject.Find("corazon1").guiTexture.enabled = false;    	
	        GameObject.Find("corazon2").guiTexture.enabled = false;    
      } // nivel 12

		if (d.nivel == 23)
      	{
        	cronoNivel 	  = 150;
        	monedasNivel  = 50;
        	aAlcanzar = "/50";
        	GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;

	   	   	normalMulti = (1.6f * d.turbo);
          	semiMulti  = normalMulti / 3; 			// mas suave
        	multiplicador = normalMulti;

        	GameObject.Find("META").transform.position = new Vector3(270.68f, 0.03f, -55.74f);
        	GameObject.Find("META").transform.eulerAngles = new Vector3(0f, 45.4f, 0f);
        	nivel21Objeto.SetActive(true);
        	nivel23Objeto.SetActive(true);
        	GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel23;
        	GameObject.Find("mensaje1").guiText.text = d.texto17; 
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto10; 
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03; 
			GameObject.Find("mensaje3").guiText.enabled = false;
			Destroy(GameObject.Find("Rival03"));
      } // nivel 23

    	if (d.nivel == 26)
      	{
        	cronoNivel 	  = 70;
        	monedasNivel  = 50;
        	aAlcanzar = "/50";
        	GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;

      	    normalMulti = (1.6f * d.turbo); 
        	semiMulti  = normalMulti / 3; 			// mas suave
        	multiplicador = normalMulti;

        	GameObject.Find("META").transform.position = new Vector3(270.68f, 0.03f, -55.74f);
        	GameObject.Find("META").transform.eulerAngles = new Vector3(0f, 45.4f, 0f);
        	nivel21Objeto.SetActive(true);
        	nivel23Objeto.SetActive(true);
        	nivel24Objeto.SetActive(true);
        	GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel23;
        	GameObject.Find("mensaje1").guiText.text = d.texto18; 
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto10; 
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03; 
			GameObject.Find("mensaje3").guiText.enabled = false;
      } // nivel 26

	} // nivel

   	public virtual float EvaluateNormPower ( float normPower  )
    {
    	// Piecewise gain with normPower from CalculateEnginePower. Below 1 it falls from 10 to 1.
    	// From 1 it falls by 0.9 per unit, so both branches meet at 1 with no jump. Examples: 0
    	// gives 10, 0.5 gives 5.5, 1 gives 1, 2 gives 0.1. Power therefore climbs fast at low revs
    	// and slowly near the top.
    	if (normPower >= 1) {return(1.9f - (normPower * 0.9f));} else {return(10 - (normPower * 9));}
    }



   	// Huellas
    public virtual void  SetUpSkidmarks ()
    {  
    	
    	// Without a Skidmarks object, skidmarks and skidSmoke stay null.
    	if((Skidmarks)(UnityEngine.Object.FindObjectOfType(typeof(Skidmarks))))
		{
			skidmarks = (Skidmarks)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks)); 
            skidSmoke = (ParticleEmitter)((Component)skidmarks).GetComponentInChildren(typeof(ParticleEmitter));
		}
		else
		{	// no se han encontrado losobjetos de huellas
			Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}
		
		skidmarkTime = new float[4];
		
		for (int i = 0; i < skidmarkTime.Length; i++)
			skidmarkTime[i] = 0;
    }


   	//Main functions
   	public virtual void  AplicaEmpuje ()
    {	// se diferencia entre la fuerza de aceleración y de frenada para ser modulables

        FuerzaAceleracion = 0;
        FuerzaFrenada = 0;
        	
        // potencia maxima
		if (Mathf.Sign(relativeVelocity.z) ==  Mathf.Sign(d.posAcelerador))
		{	//posAcelerador -1 o 1
			// Acceleration is scaled by mass and by multiplicador, so grass, ramps and turbo level
			// change the push without retuning the mass.
			FuerzaAceleracion = (Mathf.Sign(d.posAcelerador) * currentEnginePower * GetComponent<Rigidbody>().mass * multiplicador);	
		} else 	//	if in opposite direction
			FuerzaFrenada = (Mathf.Sign(d.posAcelerador) * engineForceValues[0] * GetComponent<Rigidbody>().mass *  multiplicador);
        // The force is multiplied by Time.deltaTime, so the values above are per-second figures.
        // They also shrink during slow motion, because the step size shrinks with it.
        GetComponent<Rigidbody>().AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada)); 

    }

   	public virtual void  DeterminaConduccionGiro ()
    {  	// para que no se mueva en el aire
		puedoConducir = false;
      	puedoGirar = false;
      	WheelCollider tmp = null;
      	// Steering needs a front wheel on the ground, and driving needs any wheel. In the air,
      	// neither force is applied.
      	tmp = (WheelCollider)Rueda0.collider;
            
      	if (tmp.isGrounded)
           	{	// esto mira si la rueda esta en contacto con el suelo
                puedoGirar = true;
               	puedoConducir = true;
             }
			tmp = (WheelCollider)Rueda1.collider;
            
      	if (tmp.isGrounded)
           	{	// esto mira si la rueda esta en contacto con el suelo
                puedoGirar = true;
                puedoConducir = true;
             }

			tmp = (WheelCollider)Rueda2.collider;
            
      	if (tmp.isGrounded)
           	{	// esto mira si la rueda esta en contacto con el suelo
               	puedoConducir = true;
             }
			tmp = (WheelCollider)Rueda3.collider;
            
      	if (tmp.isGrounded)
           	{	// esto mira si la rueda esta en contacto con el suelo
                puedoConducir = true;
             }
    }//
   	
   	public virtual void  CalculateEnginePower ()
    {  	// si activas la marcha equivale a que mantengas el acelerador apretado
    	if (d.posAcelerador ==0) 
     	{
         	currentEnginePower -= Time.deltaTime * 100;  // es como si algo frenase
      	} else 
      	{	// mientras el coche se mueve en la dirección que le imprimes
         	if (Mathf.Sign (relativeVelocity.z) ==  Mathf.Sign(d.posAcelerador))
         	{
          	 	// The divisor is the last entry of engineForceValues, which is 200. So a power of
          	 	// 100 gives normPower 1 and a power of 200 gives normPower 2.
          	 	normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 2; 
           		currentEnginePower += Time.deltaTime * 100 * EvaluateNormPower(normPower);
         	} else 
            	currentEnginePower -= Time.deltaTime * 100;
      	}

        // The gear comes from SoundController31. It is held within engineForceValues (5 entries),
        // so the top gears use its last entry.
        marchaActual = Mathf.Min(SoundController31.gear, engineForceValues.Length - 1);
      	// Each gear limits power to a band between two neighbouring table entries. Gear 0 gives 0
      	// to 100, gear 1 gives 100 to 140, gear 2 gives 140 to 200.
      	if (marchaActual == 0) 
       		currentEnginePower = Mathf.Clamp(currentEnginePower, 0, engineForceValues[0]);
   		else
       		currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
      		
      	// This runs after the clamp, so coasting forward overrides the gear band with a negative
      	// power that grows with speed. Example: 10 units/s gives -200.
      	if 	(d.posAcelerador == 0 && relativeVelocity.z > 0)
         	currentEnginePower = -20.0f * relativeVelocity.z;
         	
    }// fin
    
   	public virtual void  UpdateDrag () // 0.03333 
    {

      	// Drag is quadratic and opposes each local axis. Example: 10 units/s forward gives -100
      	// before dragMultiplier.
      	Vector3 dragAmount = new Vector3 (-(relativeVelocity.x * Mathf.Abs(relativeVelocity.x)), -(relativeVelocity.y * Mathf.Abs (relativeVelocity.y)), -(relativeVelocity.z * Mathf.Abs (relativeVelocity.z))); 
      	Vector3 visDrag = Vector3.Scale (dragMultiplier, (dragAmount));

      	// Lateral drag is raised by velocidadMaxima over the total speed, so sideways slip is
      	// damped harder at low speed. Example: 80 / 20 multiplies it by 4.
      	visDrag.x *= (velocidadMaxima / relativeVelocity.magnitude); 
      	
      	// Below 5 units/s sideways, a linear term replaces the quadratic one. This also covers a
      	// standing car, where the division above is by a zero magnitude and its result is
      	// overwritten here.
      	if (Mathf.Abs(relativeVelocity.x) < 5) 
      		visDrag.x = -relativeVelocity.x * dragMultiplier.x;

    	// Multiplying by mass makes the slowdown the same whatever the Rigidbody mass is.
    	GetComponent<Rigidbody>().AddForce(transform.TransformDirection(visDrag) * GetComponent<Rigidbody>().mass * Time.deltaTime); 
      	//This = Time.deltaTime/0.3333333* Etc..., when Time.deltaTime = 0.033333. Multipled by rigidbody.mass to simulate it "ignoring" mass. 
    }


  	public virtual void  VerificaVolcado ()
    {  	// reseteo tras volcado
      // Local Z between 70 and 290 degrees means the car is rolled more than 70 degrees to either
      // side.
      if (transform.localEulerAngles.z > 70 && transform.localEulerAngles.z < 290)
         {
            resetTimer += Time.deltaTime;
         } else resetTimer = 0;
      // tiempoVolcado is 1.5 s normally and 5 s after way31 or way50, so the car gets longer to
      // right itself on those sections.
      if (resetTimer > tiempoVolcado)
         {
            // LookRotation on the current forward keeps the heading but clears the roll. The car
            // is then lifted one unit, and its velocity and engine power are zeroed so it starts
            // again from rest.
            transform.rotation = Quaternion.LookRotation(transform.forward);
            transform.position = transform.position + (Vector3.up); // las dos instrucciones inmediatamente anteriores podran fallar en algunas pantallas
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().angularVelocity = Vector3.zero; 
			resetTimer = 0;
            currentEnginePower = 0;
         }
    }//


	public virtual void ActualizaModeloRuedas()
	{	// se reorienta el coche y se calcula el giro de las ruedas
		bloqueo = false;
		float miGiro;
		miGiro = 0;
		// giro para las ruedas delanteras
		anguloDireccion = Rueda0.transform.localEulerAngles;
		// Steering narrows with speed. At 0 the full 20 degrees is allowed, and at 40 of 80 only
		// 10. Beyond velocidadMaxima the term turns negative and the steering reverses.
		anguloDireccion.y = d.posVolante * (anguloGiroBajaVel - ((miVelocidadRelativa / velocidadMaxima) * anguloGiroBajaVel));
		// Example: full lock at rest becomes 80 degrees on the wheel gizmos.
		anguloDireccion.y = anguloDireccion.y * 4; // exagerado

		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0, -anguloDireccion.y * 1.5f);

		//  ángulo de las ruedas delanteras ya en el modelo
		Vector3 anguloRueda = GameObject.Find("WheelFL.2").transform.localEulerAngles;
		anguloRueda.y = (anguloDireccion.y * 1.5f);
		GameObject.Find("WheelFL.2").transform.localEulerAngles = anguloRueda;
		GameObject.Find("WheelFR.2").transform.localEulerAngles = GameObject.Find("WheelFL.2").transform.localEulerAngles;

		Vector3 ro = new Vector3(0, 0, 0);

		// rotación de las ruedas (modelo)
		ro = Vector3.right *  (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
		GameObject.Find("WheelFL.2").transform.Rotate(ro);
		GameObject.Find("WheelFR.2").transform.Rotate(ro);
		// Braking above 3 units/s forward freezes the rear wheel models and sets bloqueo for the
		// skid code.
		if (relativeVelocity.z > 3 && d.posAcelerador == -1)
		{
			bloqueo = true;
		} else
		{
           	GameObject.Find("WheelRL.2").transform.Rotate(ro);
	      	GameObject.Find("WheelRR.2").transform.Rotate(ro);
		}

		//--------------RUEDAS ALINEADAS CON EL SUELO pero se deja como estaba
		float miRadio = 0.05f;
		float ySueloC = 0;
		RaycastHit hit = new RaycastHit();
		int contRugoso = 0;

		wheel = (WheelCollider)(Rueda0.GetComponent(typeof(WheelCollider)));
		// The ray reaches the wheel radius plus 0.05. The model is moved by at most ±0.05 from the
		// collider, and by the full 0.05 when nothing is hit.
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hit, ruedaRadio + miRadio))
		{
			ySueloC = hit.distance - ruedaRadio;
			if (ySueloC > miRadio) ySueloC =  miRadio;
			if (ySueloC < -miRadio) ySueloC = -miRadio;


			if (hit.transform.gameObject.name == "cesped") contRugoso ++;

		} else
		{	// esta fuera
			ySueloC = miRadio;
		}
    	GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + (-wheel.transform.up * ySueloC);

		wheel = (WheelCollider)(Rueda1.GetComponent(typeof(WheelCollider)));
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hit, ruedaRadio + miRadio))
		{
			ySueloC = hit.distance - ruedaRadio;
			if (ySueloC > miRadio) ySueloC =  miRadio;
			if (ySueloC < -miRadio) ySueloC = -miRadio;

			if (hit.transform.gameObject.name == "cesped") contRugoso ++;

		} else
		{	// esta fuera
			ySueloC = miRadio;
		}
    	GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + (-wheel.transform.up * ySueloC);

    	// Both front wheels must be on an object named "cesped" to cut the push to semiMulti, a
    	// third of normal.
    	if (contRugoso == 2) 
    	{
    		multiplicador = semiMulti; 
    	} else
    	{
    		multiplicador = normalMulti;
    	}

		wheel = (WheelCollider)(Rueda2.GetComponent(typeof(WheelCollider)));
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hit, ruedaRadio + miRadio)) {  
			ySueloC = hit.distance - ruedaRadio;
			if (ySueloC > miRadio) ySueloC =  miRadio; 
			if (ySueloC < -miRadio) ySueloC = -miRadio; 

			// wheelVelo, groundSpeed and contactoSuelo are shared fields. Each rear wheel
			// overwrites them just before its own skid call reads them.
			wheelVelo = GetComponent<Rigidbody>().GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo); 
			contactoSuelo = hit.point;
      		huellas2 (hit);
		} else {
			// A rear wheel off the ground breaks its strip and stops the skid sound, so marks do
			// not bridge jumps.
			if (lastSkidmark2 != -1) { 
				lastSkidmark2 = -1;
				sound.Skid (false, 0);
			}
			// si no toca suelo
			ySueloC = miRadio;
 		}
    	GameObject.Find("WheelRL.2").transform.position = wheel.transform.position +  (-wheel.transform.up * ySueloC);

		wheel = (WheelCollider)(Rueda3.GetComponent(typeof(WheelCollider)));
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hit, ruedaRadio + miRadio)) {   
			ySueloC = hit.distance - ruedaRadio;
			if (ySueloC > miRadio) ySueloC =  miRadio;
			if (ySueloC < -miRadio) ySueloC = -miRadio;

			wheelVelo = GetComponent<Rigidbody>().GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);

			contactoSuelo = hit.point;

      		huellas3 (hit);
		} else {
			if (lastSkidmark3 != -1) { 
				lastSkidmark3 = -1;
				sound.Skid (false, 0);
			}
			// si no toca suelo
			ySueloC = miRadio;
		}
    	GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + (-wheel.transform.up * ySueloC);
    	//--------------RUEDAS ALINEADAS CON EL SUELO------------------FIN
    }


   	// Huellas
   	public virtual void  huellas2 ( RaycastHit hit )
    {  
		// Skid segments for this wheel are added at most every 0.03 s while a strip is running,
		// which limits how many segments the wheel produces.
		if ((skidmarkTime[2] < 0.03f) && lastSkidmark2 != -1)
		{   // si no ha transcurido el tiempo de huellas rodando por el suelo y ademas lastSkidmark2 != -1
			skidmarkTime[2] = (skidmarkTime[2] + Time.deltaTime);
		} else
		{
			float realSkidmarkTime = ((skidmarkTime[2] != 0.0f)? skidmarkTime[2] : Time.deltaTime);
			skidmarkTime[2] = 0;
			// groundSpeed is in the rear wheel's local frame, so x is the sideways slip at the
			// contact point.
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);

			//Al frenar la velocidad lateral del suelo es 0, lo que generaria una franja negra/huella de frenado sin huella de derrape y es feo
			if (d.posAcelerador == 1 && relativeVelocity.z < 2)
			{	// adelante hasta meta
				velocidadDerrapeLateral = 0.4f; 
				GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right *  50);
			}

			// en caso de frenado en parado para inicializar la marcha
			if (bloqueo) velocidadDerrapeLateral = 0.4f;

			//-----------------		Está frenando o derrapando
			if (velocidadDerrapeLateral > 0.39f)
			{
				//Skids Emit particle effect when there is a new skidmark
				Vector3 emitParticlePos = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity; 

				//Skids Emit particle effect, to avoid discontinuity of smoke
				if (lastSkidmark2 != -1) 
				{ 
					float emitPerSecond = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission); 
						//Get randomized value for particles per second
					float lastEmitCount =  lastEmitTime2*emitPerSecond; //Calculate how many particles we missed since last time
					float currentEmitCount = Time.time*emitPerSecond; //Calculate how many particle there should be if framerate was absolutely perfect
					// Example: 50 particles/s, last emit at 1.00 s and now 1.05 s. The counts are
					// 50 and 52.5, the ceilings give 3, and the loop (<=) emits 4 particles spread
					// between the two positions.
					int extraParticles = Mathf.CeilToInt(currentEmitCount) - Mathf.CeilToInt(lastEmitCount);
					int baseCount = Mathf.CeilToInt(lastEmitCount);
					for (int i = 0; i <= extraParticles; i++) { 
						float t = Mathf.InverseLerp(lastEmitCount, currentEmitCount, (float)(baseCount + i)); 
						//Calculate where we would be between last emit time and now. Used to interpolate particles between two points, 
							//for better visual effect (otherwise, the smoke is all emitted with a delay and looks 'odd')
						skidSmoke.Emit(
							Vector3.Lerp(lastEmitPosition2, contactoSuelo, t) + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), 
							emitParticlePos+wheelVelo*0.05f, 
							(Random.Range(skidSmoke.minSize, skidSmoke.maxSize)*Mathf.Clamp(velocidadDerrapeLateral*0.1f, 0.5f, 1)), 
							//Size depends on current sideways velocity. When drifting with a car at approx. 10 kph sideways speed, 
								//Smoke size clamps at 0.5f to reduce the ugly pop-in effect. 
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), 
							new Color(0.5f, 0.5f, 0.5f, 0.2f)
						);
					}
				} else {
					skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f, 0.1f), 
						Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), emitParticlePos+wheelVelo*0.05f, (Random.Range(skidSmoke.minSize, skidSmoke.maxSize)*Mathf.Clamp(velocidadDerrapeLateral*0.1f, 0.5f, 1)), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
				}
				lastEmitPosition2 = contactoSuelo; 
				lastEmitTime2 = Time.time; //Skids Emit particle effect
				// AddSkidMark returns an index that is passed back on the next call to continue
				// the same strip. -1 starts a new strip.
				lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo+new Vector3(0,0.1f,0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2); 
				//Draw a new skidmark segment, based on the information about last time we were grounded and such

				sound.Skid (true, Mathf.Clamp01(velocidadDerrapeLateral*0.3f)); // Sonido

			} else {
				// Below the threshold the strip ends, so the next skid starts a separate mark.
				lastSkidmark2 = -1;
				sound.Skid (false, 0);
			}
		}
	}

   	public virtual void  huellas3 ( RaycastHit hit )
    {
		// This is the same timing and strip logic as huellas2, for the other rear wheel, using
		// slot 3.
		if ((skidmarkTime[3] < 0.03f) && lastSkidmark3 != -1)
		{   // si no ha transcurido el tiempo de huellas rodando por el suelo y ademas lastSkidmark3 != -1
			skidmarkTime[3] = (skidmarkTime[3] + Time.deltaTime);
		} else
		{
			float realSkidmarkTime = ((skidmarkTime[3] != 0.0f)? skidmarkTime[3] : Time.deltaTime);
			skidmarkTime[3] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);

			//Al frenar la velocidad lateral del suelo es 0, lo que generaria una franja negra/huella de frenado sin huella de derrape y es feo
			if (d.posAcelerador == 1 && relativeVelocity.z < 2)
			{	// adelante hasta meta
				velocidadDerrapeLateral = 0.4f; 
				GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right *  50);
			}
	
			// en caso de frenado en parado para inicializar la marcha
			if (bloqueo) velocidadDerrapeLateral = 0.4f;

			//-----------------		Está frenando o derrapando
			if (velocidadDerrapeLateral > 0.39f)
			{
				//Skids Emit particle effect when there is a new skidmark
				Vector3 emitParticlePos = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity; 

				//Skids Emit particle effect, to avoid discontinuity of smoke
				if (lastSkidmark3 != -1) { 
					float emitPerSecond = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission); 
						//Get randomized value for particles per second
					float lastEmitCount =  lastEmitTime3*emitPerSecond; //Calculate how many particles we missed since last time
					float currentEmitCount = Time.time*emitPerSecond; //Calculate how many particle there should be if framerate was absolutely perfect
					int extraParticles = Mathf.CeilToInt(currentEmitCount) - Mathf.CeilToInt(lastEmitCount);
					int baseCount = Mathf.CeilToInt(lastEmitCount);
					for (int i = 0; i <= extraParticles; i++) { 
						float t = Mathf.InverseLerp(lastEmitCount, currentEmitCount, (float)(baseCount + i)); 
						//Calculate where we would be between last emit time and now. Used to interpolate particles between two points, 
							//for better visual effect (otherwise, the smoke is all emitted with a delay and looks 'odd')
						skidSmoke.Emit(
							Vector3.Lerp(lastEmitPosition3, contactoSuelo, t) + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), 
							emitParticlePos+wheelVelo*0.05f, 
							(Random.Range(skidSmoke.minSize, skidSmoke.maxSize)*Mathf.Clamp(velocidadDerrapeLateral*0.1f, 0.5f, 1)), 
							//Size depends on current sideways velocity. When drifting with a car at approx. 10 kph sideways speed, 
								//Smoke size clamps at 0.5f to reduce the ugly pop-in effect. 
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), 
							new Color(0.5f, 0.5f, 0.5f, 0.2f)
						);
					}
				} else {
					skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f, 0.1f), 
						Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), emitParticlePos+wheelVelo*0.05f, (Random.Range(skidSmoke.minSize, skidSmoke.maxSize)*Mathf.Clamp(velocidadDerrapeLateral*0.1f, 0.5f, 1)), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
				}
				lastEmitPosition3 = contactoSuelo; 
				lastEmitTime3 = Time.time; //Skids Emit particle effect
				// The mark is lifted 0.01 above the contact point, against 0.1 for the other
				// wheel.
				lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo+new Vector3(0,0.01f,0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3); 
				//Draw a new skidmark segment, based on the information about last time we were grounded and such

				sound.Skid (true, Mathf.Clamp01(velocidadDerrapeLateral*0.3f)); // Sonido

			} else {
				lastSkidmark3 = -1;
				sound.Skid (false, 0);
			}
		}
	}

   	public virtual void  Main ()
    {
		// sound stays null until this runs, and many paths call sound.Skid.
		sound = (SoundController31)transform.GetComponent(typeof(SoundController31));
    }

}//
