using UnityEngine;
using System.Collections;


[System.Serializable]
public partial class Car32 : MonoBehaviour
{
	
	private GameObject nivel23Objeto;			
	private GameObject nivel26Objeto;				
	private GameObject nivel27Objeto;		
	private GameObject nivel28Objeto;		
	
	private bool derrapaje = false;						
	private float tiempoDerrapaje = 0;	
	
	private float avance;								
	private float rotacion;
	
	private bool finTiempo;								
	private bool acelera;								
	
	private float ruedaRadio = 0.4f;
	private bool humo;
	private bool cronoFunciona = false;
	private float cronoNivel;							
	private float crono;
	private int	reintento;
	
	private float velAnterior;
	
	
	GameObject Rueda0;
	GameObject Rueda1;
	GameObject Rueda2;
	GameObject Rueda3;
	

	public Vector3 dragMultiplier = new Vector3(1.5f,1.5f,1f);			//Amplificador de drag para ajustar la aceleración del vehículo
	private float initialDragMultiplierX = 10f;	
	
	private WheelCollider wheel;
	public Transform centroDeMasa;
	
	public float velocidadMaxima=80;

	private int 	numeroDeCambios =6;					//La relación de cambio
	public int		anguloGiroBajaVel=20;				//Ángulo de volanteo. Cuadno no te mueves
	private int fSize;
	private float resetTimer;
	[System.NonSerialized] public static float tiempoVolcado;
	
	
	private float[] engineForceValues;
	private float[] velocidadesCambio;
	
	
	[HideInInspector()] public float currentEnginePower;
	
	private int marchaActual;
	private string aAlcanzar;
	
	private Skidmarks skidmarks;
	private ParticleEmitter skidSmoke;
	private float[] skidmarkTime;
	private int lastSkidmark0 = -1;
	private int lastSkidmark1 = -1;
	private int lastSkidmark2 = -1;
	private int lastSkidmark3 = -1;
	
	private float velocidadDerrapeLateral;
	private Vector3	lastEmitPosition0;
	private float lastEmitTime0;
	private Vector3	lastEmitPosition1;
	private float lastEmitTime1;
	private Vector3	lastEmitPosition2;
	private float lastEmitTime2;
	private Vector3	lastEmitPosition3;
	private float lastEmitTime3;
	
	private SoundController32 sound;
	

	//Sonidos del juego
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

	//Explosiones
	private float anguloRot = 0;
	private bool  puedoGirar;
	private bool  puedoConducir;
	private int   flipRot = 1;
	
	public Vector3 relativeVelocity = Vector3.zero;
	
	public Texture puntero;
	[System.NonSerialized] public static float miVelocidadRelativa;
	private float rmiVelocidadRelativa;
	private float FuerzaAceleracion;
	private float FuerzaFrenada;
	
	private float accelerationTimer = 0;
	private float normPower;
	private float anguloGiroAct;
	private float miRadioDeGiro;
	
	private Vector3 anguloDireccion;
	
	private bool  bloqueo;
	private bool tocaSuelo;
	
	private float miGiro;
	private float coefH = 0;
	private float coefV = 0;
	
	private  Vector3 wheelVelo;
	private  Vector3 groundSpeed;
	
	public Vector3 contactoSuelo;
	
	private float rinclinacion;
	
	private Transform posOriginal;
	
	//inicio
	private float inc;
	
	
	private float multiplicador;
	private float semiMulti;
	private float normalMulti;
	private int pantalla = 0;
	private float transpa = 0;
	
	private int monedasContador = 0;
	private int monedasNivel = 0;
	private float monedasTiempo;
	private float posMensajes = 1.5f;
	
	public Transform estrellitas;
	
	public Transform humito;
	
	//Estrellitas cuando atrapamos una moneda
	private float timeStars = 0;
	
	//Explosiones del personaje
	private int explosiones = 0;
	
	//Cuenta atrás
	private float cronoAnterior = 0;					
	private float tiempoExplosion = 0;					
	private bool explotando = false;					
			
	
	private float tiempoTurbos=0;
	private bool turboActivo=false;						
	
	//Finales
	public Texture texturaNivel26;						
	public Texture texturaNivel27;						
	public Texture texturaNivel28;						
	public Texture texturaFinalB;						
	public Texture texturaFinalM;						
	
	public Texture2D texturaF1;							
	public Texture2D texturaF2;							
	public GameObject carroceria1;						
	public GameObject carroceria2;						
	public GameObject carroceria3;						
	
	//camara lenta
	private float camaraLenta = 0;						
	[System.NonSerialized] public static bool controlCLenta;					
	private float empujando;							//indica si estamos empujando el coche para forzar la camara lenta
	
	public void Awake () 
	{
				// Audio starts muted and is raised in FixedUpdate once the black screen has faded.
				AudioListener.volume = 0;
	}
	
	public void Start () 
	{
		d.posVolante= 0;
		d.posAcelerador = 0;
		d.juego = 3;					//Indica que estamos en modo Intro. Letrero inicial
		d.rivalLlego = false;
		tiempoVolcado = 1.5f;
		tiempoTurbos = 0;
		turboActivo = false;
		controlCLenta = false;
		empujando = 0;
		
		//LLamaturbo
		GameObject.Find("boing1").renderer.enabled = false;
		GameObject.Find("boing2").renderer.enabled = false;
		
		//Inicializa el primer sonido
		audio.PlayOneShot(sonidoMoneda);
		
		
		//Todos los dibujos de fondo se desactivan
		nivel23Objeto= GameObject.Find("NIVEL23");					
		nivel26Objeto= GameObject.Find("NIVEL26");					
		nivel27Objeto= GameObject.Find("NIVEL27");					
		nivel28Objeto= GameObject.Find("NIVEL28");					
		nivel23Objeto.SetActive(false);	
		nivel26Objeto.SetActive(false);
		nivel27Objeto.SetActive(false);
		nivel28Objeto.SetActive(false);
		
		GameObject.Find("llamaSencilla").renderer.enabled = false;
		GameObject.Find("llamaDoble1").renderer.enabled = false;
		GameObject.Find("llamaDoble2").renderer.enabled = false;
		GameObject.Find("llamaDoble3").renderer.enabled = false;
		GameObject.Find("llamaDoble4").renderer.enabled = false;
		
		
			float capacidad = d.turbo;
			// Exact float comparison. Turbo values of 1.0, 1.1 and 1.2 hide one or both turbo
			// parts; any other value keeps both.
			if (capacidad == 1.0f)
			{
				GameObject.Find("turbo1").SetActive(false);
				GameObject.Find("turbo2").SetActive(false);
			}
			else if (capacidad ==1.1f)
			{
				GameObject.Find("turbo2").SetActive(false);
			}
			else if (capacidad ==1.2f)
			{
				GameObject.Find("turbo1").SetActive(false);
			}
		
		
		// These sizes are provisional. SetupCajaCambios, called later in Start, replaces
		// engineForceValues with a five-element array.
		engineForceValues 	= new float[numeroDeCambios];
		velocidadesCambio 	= new float[numeroDeCambios];
		
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		
		relativeVelocity = Vector3.zero;
		explosiones = 0;
		
		derrapaje = false;
		tiempoDerrapaje = 0;
		
		

		float anchudura = Screen.width*1.0f;								//Optemizacion
		float largura = Screen.height*1.0f;									//Optemizacion
		//estas dos líneas sirven para optimizar la anchura de todos los elementos, haciéndolos


		coefH = 1 + (anchudura-1280)/1280;										//Optemizacion horizontal
		coefV = 1 + (largura-720)/720;											//Optemizacion vertical
	

		float optiAlto;
		Rect optiDimensiones = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		optiAlto  = 1280 * coefH;
		optiDimensiones.width = optiAlto;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = optiDimensiones;
		optiAlto  = 720 * coefV;
		optiDimensiones = GameObject.Find("fondoNegro").guiTexture.pixelInset;
		optiDimensiones.height = optiAlto;
		GameObject.Find("fondoNegro").guiTexture.pixelInset = optiDimensiones;
		
		optiAlto  = 1280 * coefH;
		optiDimensiones = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		optiDimensiones.width = optiAlto;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = optiDimensiones;
		optiAlto  = 720 * coefV;
		optiDimensiones = GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		optiDimensiones.height = optiAlto;
		GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = optiDimensiones;	
		GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
		
		
		//Ajusto los dos coeficientes de optimización a un único valor para que el proceso no de
		//valores diferentes H y V.
		coefH = Mathf.Round(coefH*100)/100;
		coefV = Mathf.Round(coefV*100)/100;
		if (coefH == coefV){}
		else if (coefH >= coefV) coefH = coefV; 
		else coefV = coefH;
		

		rotacion = 0;	
		pantalla = 0;										//La pantalla está toda en negor
		transpa = 0.5f;

		//Pones a cero las monedas que tenemos
		monedasContador = 0;	
		
		// La base de mensajes muestra que toque
		d.baseMensajes = 0;									//Letrero inicial
		posMensajes = 1.5f;

		accelerationTimer = Time.time;
		

		Rueda0 = GameObject.Find("gizmoRueda0");
		Rueda1 = GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");
		
		rigidbody.centerOfMass = centroDeMasa.localPosition;
		
		SetupCajaCambios();
		SetUpSkidmarks();
		
		
		initialDragMultiplierX = dragMultiplier.x;
		
		
		
		
		//Activa la luz de frenados
		GameObject.Find("luzFrenos1a").renderer.enabled = true;
		
		
		//Activa la pantalla negra para que no se vea nada al principio
		GameObject.Find("fondoNegro").guiTexture.enabled = true;
		float opti;
		opti = 0;
		Color optiColor = GameObject.Find("fondoNegro").guiTexture.color;
		optiColor.a = opti;
		GameObject.Find("fondoNegro").guiTexture.color = optiColor;
		
		
		//Ajusta la base de mensajes
		opti = 700*coefH;
		Rect optiPosicion = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		optiPosicion.width  = opti;
		GameObject.Find("baseMensajes").guiTexture.pixelInset = optiPosicion;	
		opti  = 380 * coefV;
		optiPosicion = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		optiPosicion.height = opti;
		GameObject.Find("baseMensajes").guiTexture.pixelInset =optiPosicion;
		opti  = -350 * coefH;
		optiPosicion = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		optiPosicion.x = opti;
		GameObject.Find("baseMensajes").guiTexture.pixelInset =optiPosicion;
		opti  = -190 * coefV;
		optiPosicion = GameObject.Find("baseMensajes").guiTexture.pixelInset;
		optiPosicion.y = opti;
		GameObject.Find("baseMensajes").guiTexture.pixelInset =optiPosicion;
		opti  = posMensajes;
		
		Vector3 optiVector = GameObject.Find("baseMensajes").transform.position;
		optiVector.x = opti;
		GameObject.Find("baseMensajes").transform.position = optiVector;
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		
		
		//Ajusta el tamaño del botón de aceleración(invisible)
		GameObject.Find("GUIacelerador").guiTexture.color = new Color (0.5f,0.5f,0.5f,0.2f);
		opti = 170*coefH;
		optiPosicion = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		optiPosicion.width  = opti;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = optiPosicion;
		opti  = 260 * coefV;
		optiPosicion = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		optiPosicion.height = opti;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset =optiPosicion;
		opti  = -170 * coefH;
		optiPosicion = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		optiPosicion.x = opti;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset =optiPosicion;
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		
		//Ajusta el tamaño del botón de frenada
		GameObject.Find("GUIfreno").guiTexture.color = new Color (0.5f,0.5f,0.5f,0.2f);
		opti = 170*coefH;
		optiPosicion = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		optiPosicion.width  = opti;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = optiPosicion;
		opti  = 260 * coefV;
		optiPosicion = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		optiPosicion.height = opti;
		GameObject.Find("GUIfreno").guiTexture.pixelInset =optiPosicion;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		
	
			
		//Ajusta el tamaño del velocímetro
		
		//velocímetro
		opti  = 200 * coefH;
		optiPosicion = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		optiPosicion.width = opti;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = optiPosicion;
		opti  = 200 * coefV;
		optiPosicion = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		optiPosicion.height= opti;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = optiPosicion;
		opti  = -100 * coefH;
		optiPosicion = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		optiPosicion.x = opti;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = optiPosicion;
		opti  = -200 * coefV;
		optiPosicion = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		optiPosicion.y = opti;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = optiPosicion;
		
		
		//final bien
		opti  = 200 * coefH;
		optiPosicion = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		optiPosicion.width = opti;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = optiPosicion;
		opti  = 200 * coefV;
		optiPosicion = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		optiPosicion.height= opti;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = optiPosicion;
		opti  = -100 * coefV;
		optiPosicion = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		optiPosicion.x = opti;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = optiPosicion;
		opti  = -100 * coefV;
		optiPosicion = GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		optiPosicion.y = opti;
		GameObject.Find("GUIfinalBien").guiTexture.pixelInset = optiPosicion;
		GameObject.Find("GUIfinalBien").guiTexture.enabled = false;
		
		//final mal
		opti  = 200 * coefH;
		optiPosicion = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		optiPosicion.width = opti;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = optiPosicion;
		opti  = 200 * coefV;
		optiPosicion = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		optiPosicion.height= opti;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = optiPosicion;
		opti  = -100 * coefV;
		optiPosicion = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		optiPosicion.x = opti;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = optiPosicion;
		opti  = -100 * coefV;
		optiPosicion = GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		optiPosicion.y = opti;
		GameObject.Find("GUIfinalMal").guiTexture.pixelInset = optiPosicion;
		GameObject.Find("GUIfinalMal").guiTexture.enabled = false;
		
		//Ajusta el tamaño del boton de Vidas
		opti  = 50 * coefH;
		optiPosicion = GameObject.Find("corazon1").guiTexture.pixelInset;
		optiPosicion.width = opti;
		GameObject.Find("corazon1").guiTexture.pixelInset = optiPosicion;
		opti  = 50 * coefV;
		optiPosicion = GameObject.Find("corazon1").guiTexture.pixelInset;
		optiPosicion.height= opti;
		GameObject.Find("corazon1").guiTexture.pixelInset = optiPosicion;
		GameObject.Find("corazon1").guiTexture.enabled = true;
		
		opti  = 50 * coefH;
		optiPosicion = GameObject.Find("corazon2").guiTexture.pixelInset;
		optiPosicion.width = opti;
		GameObject.Find("corazon2").guiTexture.pixelInset = optiPosicion;
		opti  = 50 * coefV;
		optiPosicion = GameObject.Find("corazon2").guiTexture.pixelInset;
		optiPosicion.height= opti;
		GameObject.Find("corazon2").guiTexture.pixelInset = optiPosicion;
		GameObject.Find("corazon2").guiTexture.enabled = true;
		
		//Ajusta el tamaño del boton de reset
		GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);
		opti = 150*coefH;
		optiPosicion = GameObject.Find("GUIreset").guiTexture.pixelInset;
		optiPosicion.width  = opti;
		GameObject.Find("GUIreset").guiTexture.pixelInset = optiPosicion;
		opti  = 150 * coefV;
		optiPosicion = GameObject.Find("GUIreset").guiTexture.pixelInset;
		optiPosicion.height = opti;
		GameObject.Find("GUIreset").guiTexture.pixelInset =optiPosicion;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		
		//Ajusta el tamaño del boton de Camara
		GameObject.Find("GUIcamara").guiTexture.color = new Color (0.5f,0.5f,0.5f,0.25f);
		opti = 150*coefH;
		optiPosicion = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		optiPosicion.width  = opti;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = optiPosicion;
		opti  = 150 * coefV;
		optiPosicion = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		optiPosicion.height = opti;
		GameObject.Find("GUIcamara").guiTexture.pixelInset =optiPosicion;
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		
		//Ajusta el tamaño del boton de Menu
		GameObject.Find("GUImenu").guiTexture.color = new Color (0.5f,0.5f,0.5f,0.25f);
		opti = 100*coefH;
		optiPosicion = GameObject.Find("GUImenu").guiTexture.pixelInset;
		optiPosicion.width  = opti;
		GameObject.Find("GUImenu").guiTexture.pixelInset = optiPosicion;
		opti  = 100 * coefV;
		optiPosicion = GameObject.Find("GUImenu").guiTexture.pixelInset;
		optiPosicion.height = opti;
		GameObject.Find("GUImenu").guiTexture.pixelInset =optiPosicion;
		GameObject.Find("GUImenu").guiTexture.enabled = false;
		

		//Ajusta los 3 textos de inicio y final
		fSize = Mathf.CeilToInt(36 * coefH);
		GameObject.Find("mensaje1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.fontSize = fSize;
		GameObject.Find("textResumen1").guiText.enabled = false;
		GameObject.Find("textResumen2").guiText.fontSize = fSize;
		GameObject.Find("textResumen2").guiText.enabled = false;
		
		
		fSize = Mathf.CeilToInt(32 * coefH);
		GameObject.Find("mensaje2").guiText.fontSize = fSize;
		GameObject.Find("mensaje3").guiText.fontSize = fSize;
		
		
		defineNivel();
		crono = cronoNivel;
	
		
		//Ajusta el tamaño de los textos y del indicador de monedas
		fSize = Mathf.CeilToInt(60 * coefH);
		GameObject.Find("textTime").guiText.fontSize = fSize;
		GameObject.Find("textCoin").guiText.fontSize = fSize;
		
		
		//Agnrosa los textos del juego
		GameObject.Find("textTime").guiText.text = crono.ToString();
		
		//Ajusta el indicador de monedas
		opti = 100*coefH;
		optiPosicion = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		optiPosicion.width  = opti;
		GameObject.Find("GUIcoin").guiTexture.pixelInset = optiPosicion;
		opti  = 100 * coefV;
		optiPosicion = GameObject.Find("GUIcoin").guiTexture.pixelInset;
		optiPosicion.height = opti;
		GameObject.Find("GUIcoin").guiTexture.pixelInset =optiPosicion;
		
		//Ajusta el indicador del reloj
		opti = 100*coefH;
		optiPosicion = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		optiPosicion.width  = opti;
		GameObject.Find("GUIreloj").guiTexture.pixelInset = optiPosicion;
		opti  = 100 * coefV;
		optiPosicion = GameObject.Find("GUIreloj").guiTexture.pixelInset;
		optiPosicion.height = opti;
		GameObject.Find("GUIreloj").guiTexture.pixelInset =optiPosicion;
		
		//Estado inicial del juego
		GameObject.Find("explosion").particleEmitter.emit = false;
		explotando = false;
		tiempoExplosion = 0;
		timeStars = 0;
		
		
		
		//Poner la textura del coche
		texturasCoche();
	}
	
	public virtual void texturasCoche (){
				int textura = d.coche;
				if (textura == 1)
				{
					//Destruye el mesh del resto
					Destroy(carroceria2);
					Destroy(carroceria3);
					//pone la textura del coche 1
					Component[] meshs = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
					
					foreach ( Renderer s in meshs )
					{
						s.material.mainTexture = texturaF1;
					}
				}
				if (textura == 2)
				{
					//Destruye el mesh del resto
					Destroy(carroceria2);
					Destroy(carroceria3);
					//pone la textura del coche 2
					Component[] meshs = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
					foreach ( Renderer s in meshs )
					{
						s.material.mainTexture = texturaF2;
					}
				}
				if (textura == 3)
				{
					//Destruye el mesh del resto
					Destroy(carroceria1);
					Destroy(carroceria3);
				}
				if (textura == 4)
				{
					//Destruye el mesh del resto
					Destroy(carroceria1);
					Destroy(carroceria2);
				}
	}
		
	public virtual void OnGUI(){
		//La base de mensajes entra en pantalla con el letrero inicial
		if (d.baseMensajes == 0 && pantalla > 0) {
			// This is a fixed step per OnGUI call, not per unit of time, so the slide speed
			// depends on how often OnGUI runs.
			posMensajes -= 0.025f;
			Vector3 optiVector = GameObject.Find("baseMensajes").transform.position;
			optiVector.x = posMensajes;
			GameObject.Find("baseMensajes").transform.position = optiVector;
			if (posMensajes <= 0.52f) {
				GameObject.Find("mensaje1").guiText.enabled = true;
				GameObject.Find("mensaje2").guiText.enabled = true;
				GameObject.Find("mensaje3").guiText.enabled = true;
				d.baseMensajes = 1;
				d.juego = 2;
			}
		}
		
		//La base de mensajes sale de pantalla y empieza el juego
		if (d.baseMensajes == 2) {
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.enabled = false;
			posMensajes -= 0.05f;
			Vector3 optiVector = GameObject.Find("baseMensajes").transform.position;
			optiVector.x = posMensajes;
			GameObject.Find("baseMensajes").transform.position = optiVector;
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
		
		//Recuento de los resultados finales
		if (d.baseMensajes > 9) {
			monedasTiempo += Time.deltaTime;
			if (monedasTiempo > 0.3f) {
				resultadosFinales();
				monedasTiempo = 0;
			}
		}
		
		// OnGUI runs more than once per frame, so while in state 12 a new salida coroutine starts
		// on every call. Each one waits 2.5 s before loading the level.
		if (d.baseMensajes == 12) StartCoroutine(salida());
		
		//centro de pantSUtalla
		float centrox = Screen.width * 0.5f - 100 * coefH;
		
		//en esquinaSuperiorIzuqierda
		
		float centroy = 0;
		
		//transforma los grados por segundo en valores de rotación de la aguja
		float angulo = Mathf.Abs(miVelocidadRelativa*5);
		if (angulo > 180) angulo = 180;
		
		//Rota lo que viene detrás de la línea con el método RotateAroundPivot
		GUIUtility.RotateAroundPivot(angulo,new Vector2 (centrox + 100 * coefH, centroy + 100 * coefV) );
		
		//calcula la posición de la aguja según la resolución
		GUI.DrawTexture(new Rect(centrox , centroy, 200*coefH, 200*coefV),puntero);
	}
			
			
	public virtual void FixedUpdate () 
	{
		//tiempo que llevamos empujando
		empujando += Time.deltaTime;
		
		
		//La nave vuelve a girar y dando vueltas sobre sí misma si ha tenido una explosión
		Vector3 rotacion;
		if (explotando) {
			tiempoExplosion += Time.deltaTime;
			rotacion = new Vector3 (0, 1, 0) * (anguloRot * 57.29578f) * flipRot;
			transform.Rotate (rotacion);
			
			//pasados los 0.5 segundos se apaga el efecto de partículas de la explosión
			if (tiempoExplosion > 0.5f) {
				GameObject.Find ("explosion").particleEmitter.emit = false;
				explotando = false;
			}
		}
		
		// The fade in runs in two stages. First the black screen fades at 0.02 per step, then the
		// audio rises 0.05 per step. Only after both does pantalla reach 2, and OnGUI starts
		// sliding in the intro sign while pantalla > 0.
		if (pantalla < 2) {	
			if (pantalla == 0) {
			//Si estamos en la pantalla de cuenta atrás comenzamos a devolver las texturas y los sonidos
				if (transpa > 0) {
					transpa -= 0.02f;
					Color optiColor = GameObject.Find ("fondoNegro").guiTexture.color;
					optiColor.a = transpa;
					GameObject.Find ("fondoNegro").guiTexture.color = optiColor;
				} else {
					transpa = 0;
					GameObject.Find ("fondoNegro").guiTexture.enabled = false;
					pantalla = 1;
					cronoAnterior = Time.time;
				}
			}
			if (pantalla == 1) {
				if (AudioListener.volume < 1) AudioListener.volume += 0.05f;
				else {
					pantalla = 2;					
					AudioListener.volume = 1;
				}
			}
		}
		
		
		
		//Nada más empezar a recorrer el trayecto la base de mensajes entra en escena
		if (d.baseMensajes == 8 && controlCLenta == false) {
			if (AudioListener.volume > 0) {
				AudioListener.volume -= 0.01f;
				
				float optiMenu = GameObject.Find ("GUIacelerador").transform.position.x+0.01f;
				Vector3 optiVector = GameObject.Find ("GUIacelerador").transform.position;
				optiVector.x = optiMenu;
				GameObject.Find ("GUIacelerador").transform.position = optiVector;
				optiMenu = GameObject.Find ("GUIfreno").transform.position.x-0.01f;
				optiVector = GameObject.Find ("GUIfreno").transform.position;
				optiVector.x = optiMenu;
				GameObject.Find ("GUIfreno").transform.position = optiVector;
				
				GameObject.Find("luzFrenos1a").renderer.enabled = true;
				
				
				
				GameObject.Find ("GUImenu").guiTexture.enabled = false;
				GameObject.Find ("GUIreset").guiTexture.enabled = false;
				GameObject.Find ("GUIcamara").guiTexture.enabled = false;

				
				
			} else {
				d.baseMensajes = 9;
				
				pantalla = 2;
				AudioListener.volume = 0;
				GameObject.Find("luzFrenos1a").renderer.enabled = false;
				
				
				
				
				sound.Skid (false, 0);
				int cualNivel = d.nivel;
				// Only levels 18 and 29 have a finaliser here. Another level number would stay in
				// state 9 with no result screen.
				if (cualNivel == 18) finalizaNivel18 ();
				else if (cualNivel == 29) finalizaNivel29 ();
			}
		}
		
		if (controlCLenta) {
			camaraLenta += Time.deltaTime;
			if (camaraLenta > 0.4f) {
				GameObject.Find ("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find ("GUIfreno").guiTexture.enabled = true;
				GameObject.Find ("GUIreset").guiTexture.enabled = true;
				GameObject.Find ("GUIcamara").guiTexture.enabled = true;
				GameObject.Find ("GUImenu").guiTexture.enabled = true;
				
				// fixedDeltaTime follows timeScale (0.03 × scale), so physics keeps the same
				// number of steps per real second during slow motion and after it ends.
				Time.timeScale = 1f;
				Time.fixedDeltaTime = 0.03f * Time.timeScale;
				controlCLenta = false;
				GameObject.Find("mascaraMenuCL").guiTexture.enabled = false;
			}
		}
		
		//Controlas el tiempo del niuvel
		if (cronoFunciona) {
			timeStars += Time.deltaTime;
			// The countdown drops one second per real second based on Time.time. Under the last 6
			// seconds it beeps, with the long beep at 0.
			if (Time.time > cronoAnterior + 1) {
				crono--;
				GameObject.Find("textTime").guiText.text = crono.ToString();
				cronoAnterior = Time.time;
				
				if (crono < 6){
					if (crono == 0) audio.PlayOneShot(biplong);
					else audio.PlayOneShot(bip);
				}
				
			}
		}
		
		//Control del turbo
		if (d.turbo > 1 && turboActivo) {
			
			tiempoTurbos += Time.deltaTime;
			
			if (tiempoTurbos > 2.2f) {
					desactivaTurbos();
			}
		}
		
		//La velocidad en el eje vertical del coche
		velAnterior = relativeVelocity.z;
		
		//Control del coche en modo Menu
		if (d.juego == 2) {
			relativeVelocity = transform.InverseTransformDirection (rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
			
			UpdateDrag ();
			ActualizaModeloRuedas ();
		}
		
		//Control del coche en modo Juego
		if (d.juego == 1) {
			relativeVelocity = transform.InverseTransformDirection (rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
			
			DeterminaConduccionGiro ();
			
			UpdateDrag ();
			CalculateEnginePower ();
			if (puedoConducir)
				AplicaEmpuje ();
			
					//Comprueba si el derrape a acabado
			if (derrapaje) {
						tiempoDerrapaje += Time.deltaTime;
						if (tiempoDerrapaje > 3) {
							derrapaje = false;
							tiempoDerrapaje = 0;
							int optiGrip = 40000;
							WheelFrictionCurve optiWFC = ((WheelCollider)Rueda2.GetComponent (typeof(WheelCollider))).sidewaysFriction;
							optiWFC.stiffness = optiGrip;
							((WheelCollider)Rueda2.GetComponent (typeof(WheelCollider))).sidewaysFriction = optiWFC;
									
							int optiGrip2 = 40000;
							WheelFrictionCurve optiWFC2 = ((WheelCollider)Rueda3.GetComponent (typeof(WheelCollider))).sidewaysFriction;
							optiWFC2.stiffness = optiGrip2;
							((WheelCollider)Rueda3.GetComponent (typeof(WheelCollider))).sidewaysFriction = optiWFC2;
						}
			}
		}
				
		//Control del coche Parado. Letreros iniciales
		if (d.juego == 0) {
			d.posAcelerador = -1;
			
			//Si se tiene que aplicar empuje le quitas al coche la inercia que lleva
			if (relativeVelocity.z > 0)
				AplicaEmpuje ();
			
			relativeVelocity = transform.InverseTransformDirection (rigidbody.velocity);
			miVelocidadRelativa = relativeVelocity.z;
			
			UpdateDrag ();
		}
		
		//control de Volcado del coche del modo juego
		if (d.juego == 1 && controlCLenta == false) {
			VerificaVolcado ();
			
			//control de la camara lenta. Detectamos que el coche choca contra algo y que empujamos para forzarlo
			//la diferencia entre al velocidad anterior y la actual es superior a un mínimo
			float dif;
			dif = 0;
			// A sudden drop of more than 7 in forward speed means a crash. The 0.5 s empujando
			// guard stops ramp impulses (which reset empujando) from counting as one.
			dif = rmiVelocidadRelativa - miVelocidadRelativa;
			if (dif > 7 && empujando > 0.5f) disparaCamaraLenta();
			
		}
		
		
		ActualizaModeloRuedas ();
		
		
		if (d.juego == 1) {
			
			
			//El empuje todavía no puede  ser el empuje del frame anterior
			rmiVelocidadRelativa = miVelocidadRelativa;
			
			
			//Si se  ha llegado al limite de tiempo se termina. Todavía no ha llegado a la meta
			if (crono < 1) {
				cronoFunciona = false;
				d.juego = 0;
				crono = 0;
				d.baseMensajes = 8;
				finTiempo = true;
			}
		}
		
		//Control de caida en precipicio. Reaparicion del coche en el punto inferior
		if (transform.position.y < -30) {
			d.estoyJugando = true;
			sound.Skid (false, 0);
			Application.LoadLevel("escena32");
		}
	}
	
	public virtual void disparaCamaraLenta (){
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		// The controls are hidden and the game slowed to 0.2×. FixedUpdate restores all of this
		// after 0.4 s of scaled time, which is about 2 s of real time.
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		GameObject.Find("GUImenu").guiTexture.enabled = false;
		sound.Skid (false, 0);
		audio.PlayOneShot(explosion);
		Time.timeScale = 0.2f;
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		camaraLenta = 0;
		controlCLenta = true;
		GameObject.Find("mascaraMenuCL").guiTexture.enabled = true;
	}
	
	
	
	//FUNCION QUE CONTROLA LAS COLISIONES CON EL CIRCUITO
	public virtual void OnTriggerEnter (Collider disparador)
	{
		//define el nombre del objeto con el que se colisiona
		string nombreDisparador = null;
		
		//define el tag del objeto con el que se colisiona
		string tagObjeto = null;
		
		//da un valor a los anteriores valores según el objeto con el que se choca
		nombreDisparador = disparador.gameObject.name;
		tagObjeto = disparador.gameObject.tag;
		
		//Choque con el final del nivel
		if (nombreDisparador == "triggerLlegada") {
			// The finish trigger is destroyed by name so the car cannot enter it again and restart
			// the ending.
			Destroy (GameObject.Find ("triggerLlegada"));
			audio.PlayOneShot (espectadores);
			cronoFunciona = false;
			d.juego = 0;
			d.baseMensajes = 8;
		}
		
		//Choque con el eventMover01
		if (nombreDisparador=="way01"){
			int yupi = Mathf.FloorToInt(Random.Range(0,2));
			if (yupi == 1) audio.PlayOneShot(fxInicio);
		}

		//Choque con las cajas que dan más tiempo
		if (nombreDisparador == "triggerMasTiempo1") {
			crono += 40;
			Destroy (disparador.gameObject);
			audio.PlayOneShot (fxMasTiempo);
		}
		if (nombreDisparador == "triggerMasTiempo2") {
			crono += 40;
			Destroy (disparador.gameObject);
			audio.PlayOneShot (fxMasTiempo);
		}
		
		//Choque con las rampas que lanzan chutes
		if (nombreDisparador == "rampa1") {
			// The impulse is 50000 along the car's forward direction, whatever the mass. empujando
			// is reset so the sharp speed change that follows is not taken as a crash.
			rigidbody.AddForce (transform.forward * 50000, ForceMode.Impulse);
			empujando = 0;
			if (d.turbo < 1.1f) audio.PlayOneShot (fxYupi);
			else audio.PlayOneShot (fxYupiTurbo);
			activaTurbos();
		}
		if (nombreDisparador == "rampa2") {
			rigidbody.AddForce (transform.forward * 50000, ForceMode.Impulse);
			empujando = 0;
			int optiEntero = Mathf.FloorToInt(Random.Range(0,2));
			if (optiEntero == 1) {
				if (d.turbo < 1.1f) audio.PlayOneShot (fxOuLargo);
				else audio.PlayOneShot (fxOuLargoTurbo);
			}
			else {
				if (d.turbo < 1.1f) audio.PlayOneShot (fxNana);
				else audio.PlayOneShot (fxNanaTurbo);
			}
			activaTurbos();
		}
		
		//dispara las estrellitas sonoras
		if (timeStars > 0.8f) audio.pitch = 1;
		
		//choque con las monedas
		if (tagObjeto == "moneda") {
			Transform optiEstrella = (Transform)Instantiate (estrellitas, disparador.gameObject.transform.position, Quaternion.identity);
			Destroy (disparador.gameObject);
			
			if (timeStars > 0.8f) timeStars = 0;
			else {
				audio.pitch = audio.pitch + 0.012f;
				timeStars = 0;
			}
			audio.PlayOneShot (sonidoMoneda);
			
			
			//aumentando el colector
			monedasContador += 1;
			GameObject.Find ("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
		}
		
		//choque con las bombas
		if (tagObjeto == "bomba") {
			// Two bombs end the level. The first hides one heart and the second hides the other
			// and goes to ending state 8.
			explosiones += 1;
			explotando = true;
			
			//Aquí hemos de poner la rotacion del coche
			flipRot *= -1;
			
			GameObject.Find ("corazon1").guiTexture.enabled = false;
			
			tiempoExplosion = 0;
			anguloRot = Random.Range (0.3f, 0.6f);
			
			audio.PlayOneShot (explosionSound);
			GameObject.Find ("explosion").particleEmitter.emit = true;
			
			Destroy (disparador.gameObject);
			if (explosiones > 1) {
				d.juego = 0;
				d.baseMensajes = 8;
				GameObject.Find ("corazon2").guiTexture.enabled = false;
			}
		}
		
		//Choque con el aceite
		if (tagObjeto == "aceite") {
			// Oil drops the rear wheels' sideways stiffness from 40000 to 400. FixedUpdate
			// restores it after 3 s in play state. A second oil patch sets derrapaje again but
			// does not reset the timer.
			derrapaje = true;
			audio.PlayOneShot (fxAceite);
			int optiGrip = 400;
			WheelFrictionCurve optiWFC = ((WheelCollider)Rueda2.GetComponent (typeof(WheelCollider))).sidewaysFriction;
			optiWFC.stiffness = optiGrip;
			((WheelCollider)Rueda2.GetComponent (typeof(WheelCollider))).sidewaysFriction = optiWFC;
			
			int optiGrip2 = 400;
			WheelFrictionCurve optiWFC2 = ((WheelCollider)Rueda3.GetComponent (typeof(WheelCollider))).sidewaysFriction;
			optiWFC2.stiffness = optiGrip2;
			((WheelCollider)Rueda3.GetComponent (typeof(WheelCollider))).sidewaysFriction = optiWFC2;
		}
		
		//Choque con los tobogganes
		if (nombreDisparador == "way31") {
			tiempoVolcado = 5;
			normalMulti = 4;
			if (d.turbo < 1.1f) audio.PlayOneShot (fxSubidon);
			else audio.PlayOneShot (fxSubidonTurbo);
			activaTurbos();
		}
		if (nombreDisparador == "way37" || nombreDisparador == "way38") {
			tiempoVolcado = 1.5f;
			// This sets the multiplier back to the level base (1.6 × turbo) after the ramp boost
			// of 4. semiMulti is not recomputed here.
			normalMulti = 1.6f * d.turbo;
		}
		if (nombreDisparador == "way50") {
			tiempoVolcado = 5;
			normalMulti = 4;
			if (d.turbo < 1.1f) audio.PlayOneShot (fxSubidon);
			else audio.PlayOneShot (fxSubidonTurbo);
			activaTurbos();
		}
		if (nombreDisparador == "way56" || nombreDisparador == "way57") {
			tiempoVolcado = 1.5f;
			normalMulti = 1.6f * d.turbo;
		}
		
		
		
		//Choque con el triggerInferior
		if (nombreDisparador == "triggerInferior") {
			d.estoyJugando = true;
			sound.Skid (false, 0);
			Application.LoadLevel("escena32");
		}
	}
	
	public virtual void activaTurbos (){
		turboActivo = true;
		float capacidad = d.turbo;
		// d.turbo is compared exactly with float literals such as 1.1f. The flames only show if
		// the stored value matches that float exactly.
		if (capacidad==1.1f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = true;
		}
		else if (capacidad ==1.2f)
		{
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		else if (capacidad ==1.3f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = true;
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		else if (capacidad ==1.4f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = true;
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		else if (capacidad ==1.5f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = true;
			GameObject.Find("llamaDoble1").renderer.enabled = true;
			GameObject.Find("llamaDoble2").renderer.enabled = true;
			GameObject.Find("llamaDoble3").renderer.enabled = true;
			GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		tiempoTurbos = 0;
	}
	
	public virtual void desactivaTurbos (){
		turboActivo = false;
		float capacidad = d.turbo;
		if (capacidad==1.1f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = false;
		}
		else if (capacidad ==1.2f)
		{
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
		else if (capacidad ==1.3f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = false;
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
		else if (capacidad ==1.4f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = false;
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
		else if (capacidad ==1.5f)
		{
			GameObject.Find("llamaSencilla").renderer.enabled = false;
			GameObject.Find("llamaDoble1").renderer.enabled = false;
			GameObject.Find("llamaDoble2").renderer.enabled = false;
			GameObject.Find("llamaDoble3").renderer.enabled = false;
			GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
	}
	
	

		
	//FUNCION PARA ACTUALIZAR LA CADENA DE NIVELES VISIBLES. CUANDO ACABA UN NIVEL SE AÑADE UN 1 EN la cadena
	//nivelesHechos, sitio indicado por el nivel.
	public virtual void actualizaCadena (int n){
		string cadena = null;
		int optiResta = 0;
		int optiSuma1 = 0;
		int optiSuma2 = 0;
		cadena = d.nivelesHechos;
		// Marks level n done by replacing character n with "1". n must be less than the string
		// length.
		cadena = cadena.Remove(n,1);
		cadena = cadena.Insert(n,"1");
		d.nivelesHechos = cadena;
		
		//Sumamos las versiones de nivelesHechos y nivelesVisibles para calcular cuantos nivelesSonVisibles
		//a la vez son diferentes de nivelesHechos
		for(int i=1; i<30; i++){
			optiSuma1 += int.Parse(d.nivelesHechos.Substring(i,1));
			optiSuma2 += int.Parse(d.nivelesVisibles.Substring(i,1));
		}
		optiResta = optiSuma2 - optiSuma1;
		
		
		//Si se cumple la resta de arriba es que queda uno más por aparecer
		if (optiResta < 2){
			int optiTerna;
			for(optiTerna = 0; optiTerna < 30; optiTerna ++){
				if (d.nivelesVisibles.Substring(optiTerna,1) == "0") break;
			}
			cadena = d.nivelesVisibles;
			// If no "0" is found, optiTerna ends at 30 and the edit acts at index 30, which needs
			// the string to be longer than 30.
			cadena = cadena.Remove(optiTerna,1);
			cadena = cadena.Insert(optiTerna,"1");
			d.nivelesVisibles = cadena;
		}
	}
	
	//CALCULOS FINAL NIVEL 18. Contrarreloj: 30 monedas antes de que acabe el tiempo. No hay rivales ni bombas
	public virtual void finalizaNivel18 (){
		
		if (monedasContador > 29 && finTiempo == false){
			d.nivel = 19;
			actualizaCadena(18);
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.SetString("hechos", d.nivelesHechos);
			PlayerPrefs.SetString("visibles", d.nivelesVisibles);
			PlayerPrefs.Save();
			finalizaBien();
		}
		
		if (finTiempo){
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMalTiempo();
		}
		
		if (monedasContador < 30 && finTiempo == false){
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		}
	}
	
	//CALCULOS FINAL NIVEL 29. Carrera por tramos: llegar antes que los rivales con 60 monedas.
	//Las dos bombas (corazones) también acaban la carrera
	public virtual void finalizaNivel29 (){
		
		//Si un rival ha llegado antes se pierde
		if (d.rivalLlego){
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		}
		else {
			if (monedasContador > 59 && explosiones < 2 && finTiempo == false){
				d.nivel = 30;
				actualizaCadena(29);
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.SetString("hechos", d.nivelesHechos);
				PlayerPrefs.SetString("visibles", d.nivelesVisibles);
				PlayerPrefs.Save();
				finalizaBien();
			}
			
			if (finTiempo){
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMalTiempo();
			}
			
			if ((monedasContador < 60 || explosiones > 1) && finTiempo == false){
				PlayerPrefs.SetInt("camara", d.camara);
				PlayerPrefs.Save();
				finalizaMal();
			}
		}
	}
	
	
	
	
	public virtual void finalizaBien (){
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalB;
		int aleatorio;
		
		
		float valor = 0.5f;
		Vector3 optiVector = GameObject.Find("baseMensajes").transform.position;
		optiVector.x = valor;
		GameObject.Find("baseMensajes").transform.position = optiVector;
		valor  = 0.58f;
		optiVector = GameObject.Find("baseMensajes").transform.position;
		optiVector.y = valor;
		GameObject.Find("baseMensajes").transform.position = optiVector;	
		GameObject.Find("baseMensajes").guiTexture.enabled = true;
		GameObject.Find("textResumen1").guiText.enabled = true;
		GameObject.Find("textResumen2").guiText.enabled = true;
		GameObject.Find("mensaje1").guiText.text = d.texto04;
		GameObject.Find("mensaje1").guiText.enabled = true;
		GameObject.Find("mensaje2").guiText.text = " ";
		GameObject.Find("mensaje2").guiText.enabled = false;
		GameObject.Find("mensaje3").guiText.text = d.texto05;
		GameObject.Find("mensaje3").guiText.enabled = true;
		// The target coins go to the total now. The extra coins over the target are shown and
		// counted out by resultadosFinales.
		d.monedasAcumulado += monedasNivel;
		int optiCaja = monedasContador - monedasNivel;
		GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("textResumen2").guiText.text = optiCaja.ToString();
		
		
		
		ActualizaModeloRuedas();
		relativeVelocity = new Vector3(0,0,0);
		
		d.baseMensajes = 10;
		AudioListener.volume = 1;
		aleatorio = Mathf.FloorToInt(Random.Range(0,2));
		if (aleatorio == 1) audio.PlayOneShot (finalbien);
		else audio.PlayOneShot (finalbien);
	}
	
	public virtual void finalizaMal (){
		AudioListener.volume = 1;
		int aleatorio;
		aleatorio = Mathf.FloorToInt(Random.Range(0,2));
		if (aleatorio == 1) audio.PlayOneShot (finalmal);
		else audio.PlayOneShot (finalmal2);
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
		
		float valor = 0.5f;
		Vector3 optiVector = GameObject.Find("baseMensajes").transform.position;
		optiVector.x = valor;
		GameObject.Find("baseMensajes").transform.position = optiVector;
		valor  = 0.58f;
		optiVector = GameObject.Find("baseMensajes").transform.position;
		optiVector.y = valor;
		GameObject.Find("baseMensajes").transform.position = optiVector;	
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
		
		PlayerPrefs.SetInt("monedasAcumulado",d.monedasAcumulado);
		PlayerPrefs.Save();
		
		ActualizaModeloRuedas();
		relativeVelocity = new Vector3(0,0,0);
		
		StartCoroutine(salida());
	}
	
	public virtual void finalizaMalTiempo (){
		AudioListener.volume = 1;
		int aleatorio;
		aleatorio = Mathf.FloorToInt(Random.Range(0,2));
		if (aleatorio == 1) audio.PlayOneShot (finalmal);
		else audio.PlayOneShot (finalmal2);
		GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
		
		float valor = 0.5f;
		Vector3 optiVector = GameObject.Find("baseMensajes").transform.position;
		optiVector.x = valor;
		GameObject.Find("baseMensajes").transform.position = optiVector;
		valor  = 0.58f;
		optiVector = GameObject.Find("baseMensajes").transform.position;
		optiVector.y = valor;
		GameObject.Find("baseMensajes").transform.position = optiVector;	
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
		
		PlayerPrefs.SetInt("monedasAcumulado",d.monedasAcumulado);
		PlayerPrefs.Save();
		
		ActualizaModeloRuedas();
		relativeVelocity = new Vector3(0,0,0);
		
		StartCoroutine(salida());
	}
	

	
	public virtual void resultadosFinales (){
		int optiCaja;
		optiCaja = 0;
		// Stage 10 turns each extra coin into 2 total coins every 0.3 s. Stage 11 turns each
		// remaining second into 1 coin. Then the total is saved and stage 12 starts the exit.
		if (d.baseMensajes == 10){
			optiCaja = monedasContador - monedasNivel;
			if (optiCaja>0){
				monedasContador--;
				optiCaja = monedasContador - monedasNivel;
				if (optiCaja < 0) optiCaja = 0;
				d.monedasAcumulado += 2;
				// Example: 35 coins against a target of 30 gives 5 steps of +2, which is +10. Then
				// with 12 s left, 12 steps of +1 follow.
				audio.PlayOneShot (sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text = optiCaja.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}
			if (optiCaja < 1) d.baseMensajes = 11; 
		}
		
		
		if (d.baseMensajes == 11){
			if (crono > 0){
				crono--;
				d.monedasAcumulado++;
				audio.PlayOneShot (sonidoMoneda);
				GameObject.Find("textResumen2").guiText.text = crono.ToString();
				GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}
			if (crono < 1) {
				PlayerPrefs.SetInt("monedasAcumulado",d.monedasAcumulado);
				PlayerPrefs.Save();
				d.baseMensajes = 12;
			}
		}
	}
	
	//Control del tiempo que el programa muestra el resumen
    IEnumerator salida(){
    	yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("publicidad");
	}
	
	public virtual void SetupCajaCambios (){
		
		// Five force steps indexed by gear. The last entry (200) is also the scale used to
		// normalise power in CalculateEnginePower, so changing it changes the shape of the
		// acceleration curve.
		engineForceValues = new float[]{100,140,200,200,200};
		
	}
	
	public virtual void defineNivel(){
		// Each level sets its time, coin target and the "/N" suffix shown after the coin count.
		// The rivals and hearts are removed only on level 18.
		if (d.nivel == 18){
			cronoNivel = 60;
			monedasNivel = 30;
			aAlcanzar = "/30";
			GameObject.Find("textCoin").guiText.text = monedasContador.ToString()+aAlcanzar;
			normalMulti = 1.6f * d.turbo;
			semiMulti = normalMulti / 3;
			multiplicador = normalMulti;
			GameObject.Find("META").transform.position =  new Vector3(-85.01f,0.03f,60.58f);
			GameObject.Find("META").transform.eulerAngles =  new Vector3(0,137.37f,0);
			
			
			//Aquí activamos los dibujos del fondo
			nivel26Objeto.SetActive(true);
			nivel23Objeto.SetActive(false);
			
			
			//aquí el letrero inicial
			GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel26;
			GameObject.Find("mensaje1").guiText.text = d.texto16;
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto30;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03;
			GameObject.Find("mensaje3").guiText.enabled = false;
			
			
			Destroy (GameObject.Find ("Rival01"));
			Destroy (GameObject.Find ("Rival02"));
			Destroy (GameObject.Find ("Rival03"));
			
			GameObject.Find("corazon1").guiTexture.enabled = false;
			GameObject.Find("corazon2").guiTexture.enabled = false;
			
			
			
			
		}
		
		
		if (d.nivel == 29){
			cronoNivel = 60;
			monedasNivel = 60;
			aAlcanzar = "/60";
			GameObject.Find("textCoin").guiText.text = monedasContador.ToString()+aAlcanzar;
			normalMulti = 1.6f * d.turbo;
			semiMulti = normalMulti/3;
			multiplicador = normalMulti;
			GameObject.Find("META").transform.position =  new Vector3(270.68f,0.03f,-55.74f);
			GameObject.Find("META").transform.eulerAngles =  new Vector3(0,45.4f,0);
			
			
			//Aquí activamos los dibujos del fondo
			nivel23Objeto.SetActive(true);
			nivel26Objeto.SetActive(true);
			nivel27Objeto.SetActive(true);
			
			
			//aquí el letrero inicial
			GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel27;
			GameObject.Find("mensaje1").guiText.text = d.texto18;
			GameObject.Find("mensaje1").guiText.enabled = false;
			GameObject.Find("mensaje2").guiText.text = d.texto24;
			GameObject.Find("mensaje2").guiText.enabled = false;
			GameObject.Find("mensaje3").guiText.text = d.texto03;
			GameObject.Find("mensaje3").guiText.enabled = false;
			
		}
	}
	
	public virtual float EvaluateNormPower (float normPower) {
		
		///Curva no lineal para evaluar el valor final de la aceleración
		
		float result;
		
		// Two straight pieces that meet at 1. Below 1 the gain falls from 10 to 1 (e.g. 0.5 gives
		// 5.5); from 1 up it falls from 1 to 0.1 at 2, so power builds quickly at first and then
		// flattens out.
		if (normPower >= 1) result =  1.9f - normPower * 0.9f;
		else result = 10 - normPower * 9;
	
		return(result);
	}
	
	public virtual void SetUpSkidmarks () {
		
		//Comprobamos si existe un gizmo para las huellas. en el caso de que exista asignamos una variable a ese valor
		if(FindObjectOfType(typeof(Skidmarks))){
			skidmarks = (Skidmarks) FindObjectOfType(typeof(Skidmarks));
			skidSmoke = (ParticleEmitter) skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
		}
		else{
			//sino aparece nada en la consola
			Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}
			
		skidmarkTime = new float[4];
		for(int i = 0; i < skidmarkTime.Length; i++){
			skidmarkTime[i] = 0;	
		}
	}
	
	public virtual void AplicaEmpuje () {

		FuerzaAceleracion = 0;
		FuerzaFrenada = 0;
		
		// When the velocity sign matches the pedal sign the engine pushes with the current power.
		// Otherwise the fixed first-gear force is applied against the motion as braking.
		// Mathf.Sign returns 1 for 0, so a car at rest counts as moving forward.
		if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador))
			FuerzaAceleracion =  Mathf.Sign(d.posAcelerador) * currentEnginePower * rigidbody.mass * multiplicador;
		else
			FuerzaFrenada =  Mathf.Sign(d.posAcelerador) * engineForceValues[0] * rigidbody.mass * multiplicador;
		
		
		// The force is scaled by deltaTime and mass, so one pedal value gives the same change in
		// speed whatever the car weighs.
		rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada));
	}
	
	/// <summary>
	/// Only the front wheels (Rueda0 and Rueda1) allow steering, but any grounded wheel allows
	/// driving. If all four are in the air, no thrust is applied in that step.
	/// </summary>
	public virtual void DeterminaConduccionGiro () {
		
		//control de cuando el coche puede girar
		puedoConducir = false;
		puedoGirar = false;
		
		//los 4 Raycast para ver si estamos encima del suelo, por lo que podemos accionar las ruedas
		WheelCollider wheel;
		wheel = (WheelCollider)Rueda0.collider;
		if (wheel.isGrounded){
			puedoGirar = true;
			puedoConducir = true;
		}
		wheel = (WheelCollider)Rueda1.collider;
		if (wheel.isGrounded){
			puedoGirar = true;
			puedoConducir = true;
		}
		wheel = (WheelCollider)Rueda2.collider;
		if (wheel.isGrounded){
			puedoConducir = true;
		}
		wheel = (WheelCollider)Rueda3.collider;
		if (wheel.isGrounded){
			puedoConducir = true;
		}
	}
	
	
	public virtual void CalculateEnginePower () {
		
		if (d.posAcelerador == 0 ) currentEnginePower -=Time.deltaTime * 100;
		else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador)){
			
			// normPower is the current power over the top gear value (200), doubled, so it runs 0
			// to 2. Example: power 100 gives 100/200*2 = 1.0, which is the switch point of
			// EvaluateNormPower.
			normPower =(currentEnginePower / engineForceValues[engineForceValues.Length - 1]) * 2;
			// The gain per second is 100 times the curve value. Example: at normPower 0.5 the
			// power rises by 550 per second, before the gear clamp below.
			currentEnginePower +=Time.deltaTime * 100 * EvaluateNormPower(normPower);
		}
		
		else currentEnginePower -=Time.deltaTime * 100;
			
		
		marchaActual = Mathf.Min(SoundController32.gear, engineForceValues.Length - 1);
		
		// The gear comes from SoundController32.gear. Gear 0 keeps power within 0..100; gear n
		// keeps it between engineForceValues[n-1] and engineForceValues[n]. The array holds only
		// five entries (indices 0..4); the gear is held within them, so the top gears use the last one.
		if (marchaActual == 0) currentEnginePower = Mathf.Clamp(currentEnginePower, 0 ,engineForceValues[0]);
		else currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual-1] ,engineForceValues[marchaActual]);
		
		// With no throttle and forward motion, power is set to a braking value proportional to
		// speed. Example: at z = 10 the power is -200. This replaces the clamp result from the
		// line above.
		if (d.posAcelerador == 0 && relativeVelocity.z > 0 ) currentEnginePower = -20 * relativeVelocity.z;
		
	}
	
	public virtual void UpdateDrag () {
		
			//Implementa un drag en ambos sentidos.
			
			//Calculo de resistencia por velocidad
		Vector3 	 velocity = new Vector3(
		-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), 
		-relativeVelocity.y * Mathf.Abs(relativeVelocity.y),
		-relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
		
			//Escala para ajustar la aceleración
		Vector3 currentDrag = Vector3.Scale(dragMultiplier,velocity);
		
			//Perfila la deceleración para que siga una curva de igualdad con la aceleración
		currentDrag.x *= (velocidadMaxima / relativeVelocity.magnitude);
		// Under 5 of sideways speed the lateral drag is linear in speed, so small slides damp out
		// steadily instead of through the tiny quadratic term.
		if(Mathf.Abs(relativeVelocity.x) < 5)
			currentDrag.x = -relativeVelocity.x * dragMultiplier.x;
		
		rigidbody.AddForce(transform.TransformDirection(currentDrag)*rigidbody.mass*Time.deltaTime);
			
	}
	
	public virtual void VerificaVolcado () {
		//Si el coche esta volcado pone un tiempo de control en el cual se resetea el coche

		//el tiempo
		if (transform.localEulerAngles.z > 70 && transform.localEulerAngles.z < 290)
			resetTimer += Time.deltaTime;
		else
			resetTimer = 0;
		
		//resetea el coche
		if (resetTimer > tiempoVolcado) {
			// Rebuilding the rotation from the forward direction alone keeps the heading and
			// clears the roll. The car is lifted one unit and stopped so it does not flip again on
			// landing.
			transform.rotation = Quaternion.LookRotation(transform.forward);
			transform.position = transform.position + Vector3.up;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			resetTimer = 0;
			currentEnginePower=0;
		}
	}
	
	
	
	
	public virtual void ActualizaModeloRuedas () {
		
		bloqueo = false;
		float optiSuma;															//este suma a la rueda lo de la cuerda, para que la sona rueda.
		optiSuma = 0;
		
		//Colision con el GiZ. transforma los giros del giz en rotaciones del modelo en general
	
		anguloDireccion = Rueda0.transform.localEulerAngles;
		// Steering shrinks linearly with forward speed. Example: with anguloGiroBajaVel 20 at
		// speed 40 of 80, full lock gives 20 - 10 = 10 degrees, times 4 on the next line = 40. At
		// speed 80 it reaches 0, and above 80 the steering inverts.
		anguloDireccion.y = d.posVolante * (anguloGiroBajaVel - (((miVelocidadRelativa / velocidadMaxima) * anguloGiroBajaVel)) );
		
		
		//HACE QUE EL VOLANTEO SEA MENOR A MEDIDA QUE VA AUMENTANDO LA VELOCIDAD DEL VEHICULO, CON ESTO SE EVITA QUE EL COCHE DEJE LA CALZADA AL GIRAR
		//A VELOCIDADES ELEVADAS
		anguloDireccion.y = anguloDireccion.y * 4;
		
		
		//no hay rotación en el eje de las ruedas (por tanto no hay crujidos)
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		////cuando giramos un cuerpo específico se mueve de forma relativa
		GameObject.Find ("cubo").transform.localEulerAngles =  new Vector3(0,-anguloDireccion.y*1.5f,0);
		Vector3 optiAngulos = GameObject.Find ("WheelFL.2").transform.localEulerAngles;
		optiAngulos.y = anguloDireccion.y*1.5f;
		GameObject.Find ("WheelFL.2").transform.localEulerAngles = optiAngulos;
		GameObject.Find ("WheelFR.2").transform.localEulerAngles = GameObject.Find ("WheelFL.2").transform.localEulerAngles;
		
		
		// Rotacion de las ruedas
		Vector3 velocity;
		velocity = Vector3.zero;
		// This is the forward speed times 1.9 times deltaTime, converted from radians to degrees
		// (57.29578), so the visual wheels spin in step with the ground.
		velocity = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
		
		GameObject.Find ("WheelFL.2").transform.Rotate(velocity);
		GameObject.Find ("WheelFR.2").transform.Rotate(velocity);
		
		//EN EL CASO DE QUE SE ESTÉ FRENANDO ANTES DE LLEGAR A 0 KM LA RUEDA TRASERA SE QUEDA FIJA HASTA QUE SE LLEGA A 0
		//DESPUÉS COMIENZA A MOVERSE HACIA atrás DE NUEVO
		if(relativeVelocity.z > 3 && d.posAcelerador == -1){
			bloqueo = true;
		}
		else{	
			GameObject.Find ("WheelRL.2").transform.Rotate(velocity);
			GameObject.Find ("WheelRR.2").transform.Rotate(velocity);
		}
		
		
		
		//Despues de recuperar las rotaciones resultado de los Gizmos se coloca colisionando con el terreno
		float hquedadoParriba;
		hquedadoParriba = 0.05f;
		
		float posvertical = 0;
		RaycastHit colision;
		
		//Esta var me sirve para comprobar que el coche se ha salido de la calzada
		int salirDeCalzada;
		salirDeCalzada = 0;
		
		//Segmento de RayCast 0
		wheel = (WheelCollider)Rueda0.GetComponent(typeof(WheelCollider));
		//lanza el RayCast y lo coloca en el lugar del suelo en el que debería estar si fuese ese el suelo, en vez del suelo del modelo instalado
		if (Physics.Raycast (Rueda0.transform.position, -Rueda0.transform.up, out colision, ruedaRadio + hquedadoParriba)) {
			posvertical = colision.distance - ruedaRadio;
			if (posvertical > hquedadoParriba) posvertical = hquedadoParriba;
			if(posvertical < -hquedadoParriba)posvertical = -hquedadoParriba;
			
			//Si la rueda toca el cesped se cuenta como fuera de la calzada
			if(colision.transform.gameObject.name == "cesped")salirDeCalzada += 1;
			
		}
		else posvertical = hquedadoParriba;
			
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * posvertical;
		
		
		
		//Segmento de RayCast 1
		wheel = (WheelCollider)Rueda1.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast (Rueda1.transform.position, -Rueda1.transform.up, out colision, ruedaRadio + hquedadoParriba)) {
			posvertical = colision.distance - ruedaRadio;
			if (posvertical > hquedadoParriba) posvertical = hquedadoParriba;
			if(posvertical < -hquedadoParriba)posvertical = -hquedadoParriba;
			
			
			//Si la rueda toca el cesped se cuenta como fuera de la calzada
			if(colision.transform.gameObject.name == "cesped")salirDeCalzada += 1;
			
		}
		else posvertical = hquedadoParriba;
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + -wheel.transform.up * posvertical;
		
		
		//Segmento de RayCast 2
		wheel = (WheelCollider)Rueda2.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast (Rueda2.transform.position, -Rueda2.transform.up, out colision, ruedaRadio + hquedadoParriba)) {
			posvertical = colision.distance - ruedaRadio;
			if (posvertical > hquedadoParriba) posvertical = hquedadoParriba;
			if(posvertical < -hquedadoParriba)posvertical = -hquedadoParriba;
			
			
			//Si la rueda toca el cesped se cuenta como fuera de la calzada
			if(colision.transform.gameObject.name == "cesped")salirDeCalzada += 1;
			
			wheelVelo = this.rigidbody.GetPointVelocity(colision.point);
			groundSpeed = GameObject.Find ("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = colision.point;
			huellas2(colision);
		}
		else{
			//Para detectar si está apoyado en el suelo y ha dibujado huellas, des pues de esto se forza a -1 para que no sigan dibujandose
			if(lastSkidmark2 != -1){	
				lastSkidmark2 = -1;
				sound.Skid(false, 0);
			}
			posvertical = hquedadoParriba;
		}
			
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * posvertical;

		
		//Segmento de RayCast 3
		
		wheel =(WheelCollider)Rueda3.GetComponent(typeof(WheelCollider));
		if (Physics.Raycast (Rueda3.transform.position, -Rueda3.transform.up, out colision, ruedaRadio + hquedadoParriba)) {
			posvertical = colision.distance - ruedaRadio;
			if (posvertical > hquedadoParriba) posvertical = hquedadoParriba;
			if(posvertical < -hquedadoParriba)posvertical = -hquedadoParriba;
			
			
			//Si la rueda toca el cesped se cuenta como fuera de la calzada
			if(colision.transform.gameObject.name == "cesped")salirDeCalzada += 1;
			
			wheelVelo = this.rigidbody.GetPointVelocity(colision.point);
			groundSpeed = GameObject.Find ("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = colision.point;
			
			huellas3(colision);
		}
		else{
			//Para detectar si está apoyado en el suelo y ha dibujado huellas, des pues de esto se forza a -1 para que no sigan dibujandose
			if(lastSkidmark3 != -1){	
				lastSkidmark3 = -1;
				sound.Skid(false, 0);
			}
			posvertical = hquedadoParriba;
		}
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * posvertical;
		
		//y por fin aplicamos el salirdeCalzada
		if (salirDeCalzada == 4)multiplicador = semiMulti;
		else multiplicador = normalMulti;
	}
	
	
	// Traza de huellas DERECHA
	public virtual void huellas2(RaycastHit hit) {
		//Si aparecen las huellas no aumenta el tiempo
		if (!(skidmarkTime[2] >= 0.03f) && lastSkidmark2 != -1)
			skidmarkTime[2] += Time.deltaTime;
		//si el coche no está tocando suelo el tiempo se resetea y no rompe las cadenas de las huellas
		else  {  

			float acum;
			if (skidmarkTime[2] == 0) acum = Time.deltaTime;
			else acum = skidmarkTime[2];
			skidmarkTime[2] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x); 
		
				//truquillo para que no hayan huellas al arranear suavemente
				if (d.posAcelerador == 1 && relativeVelocity.z < 2){
					velocidadDerrapeLateral = 0.4f;
		
					//Como las ruedas se estan quedando clavadas cuando se arranca sin gran empuje, las forzamos a que giren
					GameObject.Find ("WheelRL.2").transform.Rotate(Vector3.right * 50);
		
				}
				
				if(bloqueo)velocidadDerrapeLateral = 0.4f;
														


			//Las huellas sólo aparecen si la velocidad es mayor de 0.4 m/s
			if (velocidadDerrapeLateral > 0.39f) {
						Vector3 velLocal = transform.TransformDirection (skidSmoke.localVelocity) + skidSmoke.worldVelocity;
						
						//IF HAY UN GENERADOR DE HUMO. Genera el humito las huellas3
						//IF HAY UN GES HUELLAS SIGUE CON LAS SIGUIENTES. si es -1 es que es el primer punti, si es 0 es el 2 y el 3
						if (lastSkidmark2 != -1) {
							float amt = Random.Range (skidSmoke.minEmission, skidSmoke.maxEmission);
							// Emission times are scaled by a random rate. Example: 20 per second
							// from 1.00 s to 1.05 s gives ceil(21) - ceil(20) = 1, and the loop (i
							// <= si) emits 2 puffs placed along the path from the last contact.
							float last_i = lastEmitTime2 * amt;
							float i_i = Time.time * amt;

							int si = Mathf.CeilToInt (i_i) - Mathf.CeilToInt (last_i);
							int startI = Mathf.CeilToInt (last_i);
					
							for (int i=0; i<=si; i++) {
								float f = Mathf.InverseLerp (last_i, i_i, startI + i);
								skidSmoke.Emit (Vector3.Lerp (lastEmitPosition2, contactoSuelo, f) + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f)), velLocal + wheelVelo * 0.05f, Random.Range (skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp (velocidadDerrapeLateral * 0.1f, 0.5f, 1f), Random.Range (skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color (0.5f, 0.5f, 0.5f, 0.2f));//color humito
							}
						}
						else
							skidSmoke.Emit (contactoSuelo + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f)), velLocal + wheelVelo * 0.05f, Random.Range (skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp (velocidadDerrapeLateral * 0.1f, 0.5f, 1f), Random.Range (skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color (0.5f, 0.5f, 0.5f, 0.5f));//color humito
				
						lastEmitPosition2 = contactoSuelo;
						lastEmitTime2 = Time.time;



						// AddSkidMark returns the index that chains the next segment. The right
						// mark is raised 0.1 and the left one (huellas3) only 0.01.
						lastSkidmark2 = skidmarks.AddSkidMark (contactoSuelo + new Vector3 (0, 0.1f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
						// Skid volume is 0.3 per unit of slip, capped at 1. Example: a slip of 2
						// gives 0.6.
						sound.Skid (true, Mathf.Clamp01 (velocidadDerrapeLateral * 0.3f));
			} else {
						lastSkidmark2 = -1;
						sound.Skid (false, 0);
			}
				
		}
	}
	
	// Traza de Huellas IZQ
	public virtual void huellas3(RaycastHit hit) {
		//Si aparecen las huellas no aumenta el tiempo
		if (!(skidmarkTime[3] >= 0.03f) && lastSkidmark3 != -1)
			skidmarkTime[3] += Time.deltaTime;
		//si el coche no está tocando suelo el tiempo se resetea y no rompe las cadenas de las huellas
		else  {
			float acum;
			if (skidmarkTime[3] == 0) acum = Time.deltaTime;
			else acum = skidmarkTime[3];
			skidmarkTime[3] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x); 

				//truquillo para que no hayan huellas al arranear suavemente
				if (d.posAcelerador == 1 && relativeVelocity.z < 2){
					velocidadDerrapeLateral = 0.4f;
		
					//Como las ruedas se estan quedando clavadas cuando se arranca sin gran empuje, las forzamos a que giren
					GameObject.Find ("WheelRR.2").transform.Rotate(Vector3.right * 50);
				}
				
				if(bloqueo)velocidadDerrapeLateral = 0.4f;
				
			//Las huellas sólo aparecen si la velocidad es mayor de 0.4 rad/s
			if (velocidadDerrapeLateral > 0.39f) {
						Vector3 velLocal = transform.TransformDirection (skidSmoke.localVelocity) + skidSmoke.worldVelocity;
						if (lastSkidmark3 != -1) {
							float amt = Random.Range (skidSmoke.minEmission, skidSmoke.maxEmission);
							float last_i = lastEmitTime3 * amt;
							float i_i = Time.time * amt;

							int si = Mathf.CeilToInt (i_i) - Mathf.CeilToInt (last_i);
							int startI = Mathf.CeilToInt (last_i);
					
							for (int i=0; i<=si; i++) {
								float f = Mathf.InverseLerp (last_i, i_i, startI + i);
								skidSmoke.Emit (Vector3.Lerp (lastEmitPosition3, contactoSuelo, f) + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f)), velLocal + wheelVelo * 0.05f, Random.Range (skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp (velocidadDerrapeLateral * 0.1f, 0.5f, 1f), Random.Range (skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color (0.5f, 0.5f, 0.5f, 0.2f));//color humito
							}
						}
						else
							skidSmoke.Emit (contactoSuelo + new Vector3 (Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f), Random.Range (-0.1f, 0.1f)), velLocal + wheelVelo * 0.05f, Random.Range (skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp (velocidadDerrapeLateral * 0.1f, 0.5f, 1f), Random.Range (skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color (0.5f, 0.5f, 0.5f, 0.5f));//color humito
				
						lastEmitPosition3 = contactoSuelo;
						lastEmitTime3 = Time.time;
						lastSkidmark3 = skidmarks.AddSkidMark (contactoSuelo + new Vector3 (0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
						sound.Skid (true, Mathf.Clamp01 (velocidadDerrapeLateral * 0.3f));
			} else {
						lastSkidmark3 = -1;
						sound.Skid (false, 0);
			}
				
		}
	}
	
	//FUNCIÓN QUE ENCUENTRA EL SONIDO!!!
	public virtual void Main () {
		
		// sound is assigned here rather than in Start. Skid calls made before Main has run would
		// use a null reference.
		sound = (SoundController32)transform.GetComponent(typeof(SoundController32));
	}
	
	
}
