/*
 * Drives one player car through a single timed race scene. Start sizes the HUD for the screen and
 * prepares the car; FixedUpdate runs physics, timers and the race phases; OnGUI animates the
 * message panel, runs the end-of-race coin tally and draws the speed needle; OnTriggerEnter reacts
 * to track triggers, coins, bombs and oil. The values d.juego and d.baseMensajes carry the phase
 * between these callbacks. d.juego selects free rolling (2), full driving (1) or forced braking
 * (0). d.baseMensajes moves from 0 to 3 while the intro panel slides in and out, to 8 and 9 when
 * the race ends, and through 10, 11 and 12 on a win. Engine force flows from CalculateEnginePower
 * through AplicaEmpuje, and drag comes from UpdateDrag; ActualizaModeloRuedas poses the visible
 * wheels, picks the power multiplier and feeds huellas2 and huellas3 for skid marks, smoke and
 * skid sound.
 */
#pragma warning disable 618
using UnityEngine;

[System.Serializable]
public partial class Car40 : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Mutes the whole listener before Start runs. FixedUpdate raises it again by 0.05 per step
	/// once the black screen has faded, and the end-of-race fade lowers it.
	/// </summary>
	public virtual void Awake()
	{
		UnityEngine.AudioListener.volume = 0;
	}
	/// <summary>
	/// Resets per-race state, scales every HUD element for the current screen, loads the level data
	/// through defineNivel and picks the body through texturasCoche. GUI objects are looked up by
	/// name each time, so every named object must exist in the scene or the access throws. Order
	/// matters where a later line reads an earlier result, such as crono taking cronoNivel after
	/// defineNivel.
	/// </summary>
	public virtual void Start()
	{
		d.posVolante = 0;
		d.posAcelerador = 0;
		d.juego = 3;
		d.rivalLlego = false;
		// tiempoVolcado is static, so every Car40 shares it. At 1.5 s the car must stay overturned
		// that long before VerificaVolcado rights it, until a track trigger raises the limit to 5.
		tiempoVolcado = 1.5f;
		tiempoTurbos = 0;
		turboActivo = false;
		controlCLenta = false;
		vuelta = 0;
		totalVueltas = 1;
		empujando = 0;
		UnityEngine.GameObject.Find("boing1").renderer.enabled = false;
		UnityEngine.GameObject.Find("boing2").renderer.enabled = false;
		((((UnityEngine.Component)(this))).audio).PlayOneShot(sonidoMoneda);
		UnityEngine.GameObject.Find("llamaSencilla").renderer.enabled = false;
		UnityEngine.GameObject.Find("llamaDoble1").renderer.enabled = false;
		UnityEngine.GameObject.Find("llamaDoble2").renderer.enabled = false;
		UnityEngine.GameObject.Find("llamaDoble3").renderer.enabled = false;
		UnityEngine.GameObject.Find("llamaDoble4").renderer.enabled = false;
		// d.turbo is compared by exact float equality. 1 hides both turbo objects, 1.1 hides only
		// turbo2 and 1.2 hides only turbo1; any other value, 1.3 to 1.5 included, leaves both
		// shown.
		float VarTurbo = d.turbo;
		if (VarTurbo == 1f) {
			UnityEngine.GameObject.Find("turbo1").SetActive(false);
			UnityEngine.GameObject.Find("turbo2").SetActive(false);
		}
		else if (VarTurbo == 1.1f) {
			UnityEngine.GameObject.Find("turbo2").SetActive(false);
		}
		else if (VarTurbo == 1.2f) {
			UnityEngine.GameObject.Find("turbo1").SetActive(false);
		}
		// numeroDeCambios is 6 here, but SetupCajaCambios later replaces engineForceValues with a
		// 7-entry array.
		engineForceValues = new float[numeroDeCambios];
		velocidadesCambio = new float[numeroDeCambios];
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		relativeVelocity = UnityEngine.Vector3.zero;
		explosiones = 0;
		derrapaje = false;
		tiempoDerrapaje = 0;
		// coefH and coefV scale a 1280 by 720 layout. 1 + (w - 1280) / 1280 is simply w / 1280, so
		// a 1920 by 1080 screen gives 1.5 and 1.5, and 1024 by 768 gives 0.8 and about 1.067.
		float VarancAvertical = UnityEngine.Screen.width * 1f;
		float VarancVertical = UnityEngine.Screen.height * 1f;
		coefH = 1 + (VarancAvertical - 1280) / 1280;
		coefV = 1 + (VarancVertical - 720) / 720;
		// Rect and Color are structs, so each pixelInset or color is copied out, one field is
		// changed and the copy is written back; changing only the copy would not reach the
		// GUITexture. The black background and the slow-motion mask use the two separate unrounded
		// factors, so they cover the whole screen.
		UnityEngine.Rect VarInsetPixel;
		float VarAncho = 1280 * coefH;
		VarInsetPixel = UnityEngine.GameObject.Find("fondoNegro").guiTexture.pixelInset;
		float VarAlto;
		VarInsetPixel.width = VarAncho;
		UnityEngine.GameObject.Find("fondoNegro").guiTexture.pixelInset = VarInsetPixel;
		VarAlto = 720 * coefV;
		VarInsetPixel = UnityEngine.GameObject.Find("fondoNegro").guiTexture.pixelInset;
		float VarAncho2;
		VarInsetPixel.height = VarAlto;
		UnityEngine.GameObject.Find("fondoNegro").guiTexture.pixelInset = VarInsetPixel;
		VarAncho2 = 1280 * coefH;
		VarInsetPixel = UnityEngine.GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		float VarAlto2;
		VarInsetPixel.width = VarAncho2;
		UnityEngine.GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = VarInsetPixel;
		VarAlto2 = 720 * coefV;
		VarInsetPixel = UnityEngine.GameObject.Find("mascaraMenuCL").guiTexture.pixelInset;
		VarInsetPixel.height = VarAlto2;
		UnityEngine.GameObject.Find("mascaraMenuCL").guiTexture.pixelInset = VarInsetPixel;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mascaraMenuCL").guiTexture)).enabled = false;
		// After the full-screen layers are sized, both factors are rounded to two decimals and the
		// smaller one wins, so every later widget keeps its 1280 by 720 proportions. For 1024 by
		// 768, 0.8 and 1.07 both become 0.8.
		coefH = UnityEngine.Mathf.Round(coefH * 100f) / 100f;
		coefV = UnityEngine.Mathf.Round(coefV * 100f) / 100f;
		if (coefH == coefV) {
		}
		else if (coefH < coefV) {
			coefV = coefH;
		}
		else {
			coefH = coefV;
		}
		// pantalla 0 means the black screen is fading, 1 means the audio is fading in, and 2 means
		// both are done. transpa is the alpha that FixedUpdate lowers from 0.5.
		rotacion = 0;
		pantalla = 0;
		transpa = 0.5f;
		monedasContador = 0;
		d.baseMensajes = 0;
		// posMensajes is the message panel's viewport x. At 1.5 the panel sits off the right edge,
		// and OnGUI slides it left once pantalla leaves 0.
		posMensajes = 1.5f;
		accelerationTimer = UnityEngine.Time.time;
		// Each of these four objects must carry a WheelCollider. Rueda0 and Rueda1 act as the
		// steering pair, and Rueda2 and Rueda3 as the pair whose sideways friction oil changes.
		Rueda0 = UnityEngine.GameObject.Find("gizmoRueda0");
		Rueda1 = UnityEngine.GameObject.Find("gizmoRueda1");
		Rueda2 = UnityEngine.GameObject.Find("gizmoRueda2");
		Rueda3 = UnityEngine.GameObject.Find("gizmoRueda3");
		// The Rigidbody's center of mass comes from the local position of centroDeMasa, which must
		// be assigned in the inspector.
		float VarX = centroDeMasa.localPosition.x;
		UnityEngine.Vector3 VarVector3;
		float VarY = centroDeMasa.localPosition.y;
		float VarZ = centroDeMasa.localPosition.z;
		VarVector3 = new UnityEngine.Vector3(VarX, VarY, VarZ);
		GetComponent<UnityEngine.Rigidbody>().centerOfMass = VarVector3;
		// SetupCajaCambios must run before FixedUpdate calls CalculateEnginePower, and
		// SetUpSkidmarks must run before the first rear-wheel raycast hit reaches huellas2 or
		// huellas3.
		SetupCajaCambios();
		SetUpSkidmarks();
		initialDragMultiplierX = dragMultiplier.x;
		UnityEngine.GameObject.Find("luzFrenos1a").renderer.enabled = true;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("fondoNegro").guiTexture)).enabled = true;
		float VarColorAlpha;
		UnityEngine.Color VarColor;
		float VarancHorizontal;
		UnityEngine.Rect VarInsetPixel6;
		float VarancHorizontal2;
		UnityEngine.Rect VarInsetPixel7;
		float VarancVertical2;
		UnityEngine.Rect VarInsetPixel8;
		float VarancVertical3;
		UnityEngine.Rect VarInsetPixel9;
		float VarancHorizontal3;
		float VarancHorizontal4;
		UnityEngine.Rect VarInsetPixel12;
		float VarancHorizontal5;
		UnityEngine.Rect VarInsetPixel13;
		float VarancVertical5;
		UnityEngine.Rect VarInsetPixel14;
		float VarancHorizontal7;
		UnityEngine.Rect VarInsetPixel15;
		float VarancVertical6;
		UnityEngine.Rect VarInsetPixel16;
		float VarancHorizontal8;
		UnityEngine.Rect VarInsetPixel19;
		UnityEngine.Rect VarInsetPixel20;
		float VarancHorizontal10;
		UnityEngine.Rect VarInsetPixel21;
		UnityEngine.Rect VarInsetPixel22;
		float VarancHorizontal11;
		UnityEngine.Rect VarInsetPixel23;
		float VarancHorizontal12;
		UnityEngine.Rect VarInsetPixel24;
		float VarancHorizontal13;
		float VarancHorizontal14;
		UnityEngine.Rect VarInsetPixel27;
		float VarancVertical11;
		UnityEngine.Rect VarInsetPixel28;
		float VarancVertical12;
		UnityEngine.Rect VarInsetPixel29;
		float VarancHorizontal15;
		UnityEngine.Rect VarInsetPixel30;
		float VarancVertical13;
		UnityEngine.Rect VarInsetPixel31;
		float VarancHorizontal16;
		UnityEngine.Rect VarInsetPixel32;
		float VarancVertical14;
		UnityEngine.Rect VarInsetPixel33;
		float VarancHorizontal17;
		UnityEngine.Rect VarInsetPixel34;
		float VarancHorizontal18;
		UnityEngine.Rect VarInsetPixel36;
		UnityEngine.Rect VarInsetPixel37;
		UnityEngine.Rect VarInsetPixel38;
		UnityEngine.Rect VarInsetPixel39;
		float VarancHorizontal20;
		UnityEngine.Rect VarInsetPixel40;
		UnityEngine.Rect VarInsetPixel41;
		float VarancHorizontal21;
		UnityEngine.Rect VarInsetPixel42;
		float VarancVertical19;
		UnityEngine.Rect VarInsetPixel43;
		float VarancHorizontal22;
		UnityEngine.Rect VarInsetPixel44;
		float VarancVertical20;
		UnityEngine.Rect VarInsetPixel45;
		float VarancVertical21;
		UnityEngine.Rect VarInsetPixel46;
		float VarancVertical22;
		UnityEngine.Rect VarInsetPixel47;
		float VarancHorizontal24;
		float VarancHorizontal26;
		float VarancHorizontal27;
		float VarancHorizontal28;
		float VarancVertical23;
		// fondoNegro is enabled with alpha 0 here. On its first step, FixedUpdate writes transpa
		// into the alpha, starting from 0.48.
		VarColorAlpha = 0;
		VarColor = UnityEngine.GameObject.Find("fondoNegro").guiTexture.color;
		VarColor.a = VarColorAlpha;
		UnityEngine.GameObject.Find("fondoNegro").guiTexture.color = VarColor;
		// The message panel is 700 by 380 reference pixels with an inset of minus half its size,
		// so it is centered on its transform position.
		VarancHorizontal = 700 * coefH;
		VarInsetPixel6 = UnityEngine.GameObject.Find("baseMensajes").guiTexture.pixelInset;
		VarInsetPixel6.width = VarancHorizontal;
		UnityEngine.GameObject.Find("baseMensajes").guiTexture.pixelInset = VarInsetPixel6;
		VarancHorizontal2 = 380 * coefV;
		VarInsetPixel7 = UnityEngine.GameObject.Find("baseMensajes").guiTexture.pixelInset;
		VarInsetPixel7.height = VarancHorizontal2;
		UnityEngine.GameObject.Find("baseMensajes").guiTexture.pixelInset = VarInsetPixel7;
		VarancVertical2 = -350 * coefH;
		VarInsetPixel8 = UnityEngine.GameObject.Find("baseMensajes").guiTexture.pixelInset;
		VarInsetPixel8.x = VarancVertical2;
		UnityEngine.GameObject.Find("baseMensajes").guiTexture.pixelInset = VarInsetPixel8;
		VarancVertical3 = -190 * coefV;
		VarInsetPixel9 = UnityEngine.GameObject.Find("baseMensajes").guiTexture.pixelInset;
		VarInsetPixel9.y = VarancVertical3;
		UnityEngine.GameObject.Find("baseMensajes").guiTexture.pixelInset = VarInsetPixel9;
		VarancHorizontal3 = posMensajes;
		UnityEngine.Vector3 VarVector35;
		VarVector35 = UnityEngine.GameObject.Find("baseMensajes").transform.position;
		VarVector35.x = VarancHorizontal3;
		UnityEngine.GameObject.Find("baseMensajes").transform.position = VarVector35;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("baseMensajes").guiTexture)).enabled = true;
		// The pedal buttons start grey at alpha 0.2 and disabled. OnGUI shows them only after the
		// intro panel has slid out.
		UnityEngine.GameObject.Find("GUIacelerador").guiTexture.color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 0.2f);
		VarancHorizontal4 = 170 * coefH;
		VarInsetPixel12 = UnityEngine.GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		VarInsetPixel12.width = VarancHorizontal4;
		UnityEngine.GameObject.Find("GUIacelerador").guiTexture.pixelInset = VarInsetPixel12;
		VarancHorizontal5 = 260 * coefV;
		VarInsetPixel13 = UnityEngine.GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		VarInsetPixel13.height = VarancHorizontal5;
		UnityEngine.GameObject.Find("GUIacelerador").guiTexture.pixelInset = VarInsetPixel13;
		VarancVertical5 = -170 * coefH;
		VarInsetPixel14 = UnityEngine.GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		VarInsetPixel14.x = VarancVertical5;
		UnityEngine.GameObject.Find("GUIacelerador").guiTexture.pixelInset = VarInsetPixel14;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIacelerador").guiTexture)).enabled = false;
		UnityEngine.GameObject.Find("GUIfreno").guiTexture.color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 0.2f);
		VarancHorizontal7 = 170 * coefH;
		VarInsetPixel15 = UnityEngine.GameObject.Find("GUIfreno").guiTexture.pixelInset;
		VarInsetPixel15.width = VarancHorizontal7;
		UnityEngine.GameObject.Find("GUIfreno").guiTexture.pixelInset = VarInsetPixel15;
		VarancHorizontal8 = 260 * coefV;
		VarInsetPixel16 = UnityEngine.GameObject.Find("GUIfreno").guiTexture.pixelInset;
		VarInsetPixel16.height = VarancHorizontal8;
		UnityEngine.GameObject.Find("GUIfreno").guiTexture.pixelInset = VarInsetPixel16;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIfreno").guiTexture)).enabled = false;
		// The speedometer face is 200 reference pixels square, centered horizontally on its anchor
		// and hanging below it. OnGUI draws the needle over a matching 200 by 200 area.
		VarancHorizontal10 = 200 * coefH;
		VarInsetPixel19 = UnityEngine.GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		VarInsetPixel19.width = VarancHorizontal10;
		UnityEngine.GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = VarInsetPixel19;
		VarancHorizontal11 = 200 * coefV;
		VarInsetPixel20 = UnityEngine.GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		VarInsetPixel20.height = VarancHorizontal11;
		UnityEngine.GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = VarInsetPixel20;
		VarancHorizontal12 = -100 * coefH;
		VarInsetPixel21 = UnityEngine.GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		VarInsetPixel21.x = VarancHorizontal12;
		UnityEngine.GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = VarInsetPixel21;
		VarancVertical6 = -200 * coefV;
		VarInsetPixel22 = UnityEngine.GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		VarInsetPixel22.y = VarancVertical6;
		UnityEngine.GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = VarInsetPixel22;
		VarancHorizontal13 = 200 * coefH;
		VarInsetPixel23 = UnityEngine.GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		VarInsetPixel23.width = VarancHorizontal13;
		UnityEngine.GameObject.Find("GUIfinalBien").guiTexture.pixelInset = VarInsetPixel23;
		VarancHorizontal14 = 200 * coefV;
		VarInsetPixel24 = UnityEngine.GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		VarInsetPixel24.height = VarancHorizontal14;
		UnityEngine.GameObject.Find("GUIfinalBien").guiTexture.pixelInset = VarInsetPixel24;
		VarancVertical11 = -100 * coefV;
		VarInsetPixel27 = UnityEngine.GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		VarInsetPixel27.x = VarancVertical11;
		UnityEngine.GameObject.Find("GUIfinalBien").guiTexture.pixelInset = VarInsetPixel27;
		VarancVertical12 = -100 * coefV;
		VarInsetPixel28 = UnityEngine.GameObject.Find("GUIfinalBien").guiTexture.pixelInset;
		VarInsetPixel28.y = VarancVertical12;
		UnityEngine.GameObject.Find("GUIfinalBien").guiTexture.pixelInset = VarInsetPixel28;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIfinalBien").guiTexture)).enabled = false;
		VarancHorizontal15 = 200 * coefH;
		VarInsetPixel29 = UnityEngine.GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		VarInsetPixel29.width = VarancHorizontal15;
		UnityEngine.GameObject.Find("GUIfinalMal").guiTexture.pixelInset = VarInsetPixel29;
		VarancHorizontal16 = 200 * coefV;
		VarInsetPixel30 = UnityEngine.GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		VarInsetPixel30.height = VarancHorizontal16;
		UnityEngine.GameObject.Find("GUIfinalMal").guiTexture.pixelInset = VarInsetPixel30;
		VarancVertical13 = -100 * coefV;
		VarInsetPixel31 = UnityEngine.GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		VarInsetPixel31.x = VarancVertical13;
		UnityEngine.GameObject.Find("GUIfinalMal").guiTexture.pixelInset = VarInsetPixel31;
		VarancVertical14 = -100 * coefV;
		VarInsetPixel32 = UnityEngine.GameObject.Find("GUIfinalMal").guiTexture.pixelInset;
		VarInsetPixel32.y = VarancVertical14;
		UnityEngine.GameObject.Find("GUIfinalMal").guiTexture.pixelInset = VarInsetPixel32;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIfinalMal").guiTexture)).enabled = false;
		// The two heart icons match the two bombs the car can take. Each bomb hides one, and the
		// second bomb ends the race.
		VarancHorizontal17 = 50 * coefH;
		VarInsetPixel33 = UnityEngine.GameObject.Find("corazon1").guiTexture.pixelInset;
		VarInsetPixel33.width = VarancHorizontal17;
		UnityEngine.GameObject.Find("corazon1").guiTexture.pixelInset = VarInsetPixel33;
		VarancHorizontal18 = 50 * coefV;
		VarInsetPixel34 = UnityEngine.GameObject.Find("corazon1").guiTexture.pixelInset;
		VarInsetPixel34.height = VarancHorizontal18;
		UnityEngine.GameObject.Find("corazon1").guiTexture.pixelInset = VarInsetPixel34;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("corazon1").guiTexture)).enabled = true;
		VarancHorizontal20 = 50 * coefH;
		VarInsetPixel36 = UnityEngine.GameObject.Find("corazon2").guiTexture.pixelInset;
		VarInsetPixel36.width = VarancHorizontal20;
		UnityEngine.GameObject.Find("corazon2").guiTexture.pixelInset = VarInsetPixel36;
		VarancHorizontal21 = 50 * coefV;
		VarInsetPixel37 = UnityEngine.GameObject.Find("corazon2").guiTexture.pixelInset;
		VarInsetPixel37.height = VarancHorizontal21;
		UnityEngine.GameObject.Find("corazon2").guiTexture.pixelInset = VarInsetPixel37;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("corazon2").guiTexture)).enabled = true;
		// The reset, camera and menu buttons are half grey at alpha 0.25 and stay hidden until the
		// race phase begins.
		UnityEngine.GameObject.Find("GUIreset").guiTexture.color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 0.25f);
		VarancHorizontal22 = 150 * coefH;
		VarInsetPixel38 = UnityEngine.GameObject.Find("GUIreset").guiTexture.pixelInset;
		VarInsetPixel38.width = VarancHorizontal22;
		UnityEngine.GameObject.Find("GUIreset").guiTexture.pixelInset = VarInsetPixel38;
		VarancVertical19 = 150 * coefV;
		VarInsetPixel39 = UnityEngine.GameObject.Find("GUIreset").guiTexture.pixelInset;
		VarInsetPixel39.height = VarancVertical19;
		UnityEngine.GameObject.Find("GUIreset").guiTexture.pixelInset = VarInsetPixel39;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIreset").guiTexture)).enabled = false;
		UnityEngine.GameObject.Find("GUIcamara").guiTexture.color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 0.25f);
		VarancHorizontal24 = 150 * coefH;
		VarInsetPixel40 = UnityEngine.GameObject.Find("GUIcamara").guiTexture.pixelInset;
		VarInsetPixel40.width = VarancHorizontal24;
		UnityEngine.GameObject.Find("GUIcamara").guiTexture.pixelInset = VarInsetPixel40;
		VarancVertical20 = 150 * coefV;
		VarInsetPixel41 = UnityEngine.GameObject.Find("GUIcamara").guiTexture.pixelInset;
		VarInsetPixel41.height = VarancVertical20;
		UnityEngine.GameObject.Find("GUIcamara").guiTexture.pixelInset = VarInsetPixel41;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIcamara").guiTexture)).enabled = false;
		UnityEngine.GameObject.Find("GUImenu").guiTexture.color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 0.25f);
		VarancHorizontal26 = 100 * coefH;
		VarInsetPixel42 = UnityEngine.GameObject.Find("GUImenu").guiTexture.pixelInset;
		VarInsetPixel42.width = VarancHorizontal26;
		UnityEngine.GameObject.Find("GUImenu").guiTexture.pixelInset = VarInsetPixel42;
		VarancVertical21 = 100 * coefV;
		VarInsetPixel43 = UnityEngine.GameObject.Find("GUImenu").guiTexture.pixelInset;
		VarInsetPixel43.height = VarancVertical21;
		UnityEngine.GameObject.Find("GUImenu").guiTexture.pixelInset = VarInsetPixel43;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUImenu").guiTexture)).enabled = false;
		// Font sizes round up after scaling, so 36 at coefH 0.8 gives 28.8 and then 29.
		fSize = (int)(UnityEngine.Mathf.CeilToInt(36 * coefH));
		UnityEngine.GameObject.Find("mensaje1").guiText.fontSize = fSize;
		UnityEngine.GameObject.Find("textResumen1").guiText.fontSize = fSize;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("textResumen1").guiText)).enabled = false;
		UnityEngine.GameObject.Find("textResumen2").guiText.fontSize = fSize;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("textResumen2").guiText)).enabled = false;
		fSize = (int)(UnityEngine.Mathf.CeilToInt(46 * coefH));
		fSize = (int)(UnityEngine.Mathf.CeilToInt(32 * coefH));
		UnityEngine.GameObject.Find("mensaje2").guiText.fontSize = fSize;
		UnityEngine.GameObject.Find("mensaje3").guiText.fontSize = fSize;
		// defineNivel fills cronoNivel, monedasNivel, the multipliers and the panel texts, so it
		// must run before crono is copied and shown.
		defineNivel();
		crono = cronoNivel;
		fSize = (int)(UnityEngine.Mathf.CeilToInt(60 * coefH));
		UnityEngine.GameObject.Find("textTime").guiText.fontSize = fSize;
		UnityEngine.GameObject.Find("textCoin").guiText.fontSize = fSize;
		UnityEngine.GameObject.Find("textTime").guiText.text = crono.ToString();
		VarancHorizontal27 = 100 * coefH;
		VarInsetPixel44 = UnityEngine.GameObject.Find("GUIcoin").guiTexture.pixelInset;
		VarInsetPixel44.width = VarancHorizontal27;
		UnityEngine.GameObject.Find("GUIcoin").guiTexture.pixelInset = VarInsetPixel44;
		VarancVertical22 = 100 * coefV;
		VarInsetPixel45 = UnityEngine.GameObject.Find("GUIcoin").guiTexture.pixelInset;
		VarInsetPixel45.height = VarancVertical22;
		UnityEngine.GameObject.Find("GUIcoin").guiTexture.pixelInset = VarInsetPixel45;
		VarancHorizontal28 = 100 * coefH;
		VarInsetPixel46 = UnityEngine.GameObject.Find("GUIreloj").guiTexture.pixelInset;
		VarInsetPixel46.width = VarancHorizontal28;
		UnityEngine.GameObject.Find("GUIreloj").guiTexture.pixelInset = VarInsetPixel46;
		VarancVertical23 = 100 * coefV;
		VarInsetPixel47 = UnityEngine.GameObject.Find("GUIreloj").guiTexture.pixelInset;
		VarInsetPixel47.height = VarancVertical23;
		UnityEngine.GameObject.Find("GUIreloj").guiTexture.pixelInset = VarInsetPixel47;
		// The explosion emitter stays silent until a bomb turns it on for half a second.
		UnityEngine.GameObject.Find("explosion").particleEmitter.emit = false;
		explotando = false;
		tiempoExplosion = 0;
		timeStars = 0;
		texturasCoche();
	}
	/// <summary>
	/// d.coche 1 and 2 keep carroceria1 and paint every MeshRenderer under it with texturaF1 or
	/// texturaF2. 3 keeps only carroceria2, and 4 keeps only carroceria3. Any other value destroys
	/// nothing and changes no texture. Assigning through renderer.material gives each renderer its
	/// own material instance, so the shared material asset is not altered.
	/// </summary>
	public virtual void texturasCoche()
	{
		int VarCoche = d.coche;
		if (VarCoche == 1) {
			UnityEngine.Object.Destroy(carroceria2);
			UnityEngine.Object.Destroy(carroceria3);
			UnityEngine.Component[] VarRenderers;
			// The lookup is by object name, so an object named carroceria1 must exist. Destroy of
			// the other two bodies takes effect only at the end of the frame.
			VarRenderers = UnityEngine.GameObject.Find("carroceria1").GetComponentsInChildren(typeof(UnityEngine.MeshRenderer));
			UnityEngine.Renderer VarRenderer;
			{
				UnityEngine.Component[] VarArray = (UnityEngine.Component[]) VarRenderers;
				for (int VarIndex = 0; VarIndex < VarArray.Length; ++VarIndex)
				{
					VarRenderer = ((UnityEngine.Renderer) VarArray[VarIndex]);
					VarRenderer.material.mainTexture = texturaF1;
				}
			}
		}
		if (VarCoche == 2) {
			UnityEngine.Object.Destroy(carroceria2);
			UnityEngine.Object.Destroy(carroceria3);
			UnityEngine.Component[] VarRenderers2;
			VarRenderers2 = UnityEngine.GameObject.Find("carroceria1").GetComponentsInChildren(typeof(UnityEngine.MeshRenderer));
			UnityEngine.Renderer VarRenderer2;
			{
				UnityEngine.Component[] VarArray2 = (UnityEngine.Component[]) VarRenderers2;
				for (int VarIndex2 = 0; VarIndex2 < VarArray2.Length; ++VarIndex2)
				{
					VarRenderer2 = ((UnityEngine.Renderer) VarArray2[VarIndex2]);
					VarRenderer2.material.mainTexture = texturaF2;
				}
			}
		}
		if (VarCoche == 3) {
			UnityEngine.Object.Destroy(carroceria1);
			UnityEngine.Object.Destroy(carroceria3);
		}
		if (VarCoche == 4) {
			UnityEngine.Object.Destroy(carroceria1);
			UnityEngine.Object.Destroy(carroceria2);
		}
	}
	/// <summary>
	/// Advances the message panel through d.baseMensajes and draws the speed needle. Unity can call
	/// OnGUI several times per frame, once per GUI event. The fixed steps below therefore advance
	/// per call rather than per frame, and the deltaTime sum for the tally grows on each call.
	/// </summary>
	public virtual void OnGUI()
	{
		// Phase 0, after the screen fade: the panel slides left 0.025 per call. From 1.5 it
		// reaches 0.5 after 40 calls and passes the 0.52 test. The three texts then appear, and
		// d.juego becomes 2, so the car can roll but gets no engine force.
		if (d.baseMensajes == 0 && pantalla > 0) {
			posMensajes -= 0.025f;
			float VarancHorizontal;
			UnityEngine.Vector3 VarVector3;
			VarancHorizontal = posMensajes;
			VarVector3 = UnityEngine.GameObject.Find("baseMensajes").transform.position;
			VarVector3.x = VarancHorizontal;
			UnityEngine.GameObject.Find("baseMensajes").transform.position = VarVector3;
			if (posMensajes <= 0.52f) {
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje1").guiText)).enabled = true;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje2").guiText)).enabled = true;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje3").guiText)).enabled = true;
				d.baseMensajes = 1;
				d.juego = 2;
			}
		}
		// Phase 2 hides the texts and slides the panel out twice as fast, about 22 calls from 0.5
		// to -0.6. The race then starts: the phase becomes 3, d.juego becomes 1, the clock begins
		// counting from now and all driving buttons appear.
		if (d.baseMensajes == 2) {
			((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje1").guiText)).enabled = false;
			((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje2").guiText)).enabled = false;
			((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje3").guiText)).enabled = false;
			posMensajes -= 0.05f;
			float VarancHorizontal3;
			UnityEngine.Vector3 VarVector34;
			VarancHorizontal3 = posMensajes;
			VarVector34 = UnityEngine.GameObject.Find("baseMensajes").transform.position;
			VarVector34.x = VarancHorizontal3;
			UnityEngine.GameObject.Find("baseMensajes").transform.position = VarVector34;
			if (posMensajes <= -0.6f) {
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("baseMensajes").guiTexture)).enabled = false;
				d.baseMensajes = 3;
				d.juego = 1;
				cronoFunciona = true;
				// cronoAnterior is reset here so the first second of the countdown is measured
				// from the race start, not from the screen fade.
				cronoAnterior = UnityEngine.Time.time;
				finTiempo = false;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUImenu").guiTexture)).enabled = true;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIcamara").guiTexture)).enabled = true;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIreset").guiTexture)).enabled = true;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIacelerador").guiTexture)).enabled = true;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIfreno").guiTexture)).enabled = true;
			}
		}
		// Values above 9 come only from a win. Each time monedasTiempo sums past 0.3 s,
		// resultadosFinales moves one coin or one second into the total.
		if (d.baseMensajes > 9) {
			monedasTiempo += UnityEngine.Time.deltaTime;
			if (monedasTiempo > 0.3f) {
				resultadosFinales();
				monedasTiempo = 0;
			}
		}
		// At 12 the tally has been saved. salida waits 2.5 s and loads the next scene; this test
		// repeats on every call while the value stays 12.
		if (d.baseMensajes == 12) {
			StartCoroutine_Auto(salida());
		}
		// The dial is 200 reference pixels wide, centered across the top. The needle turns five
		// degrees per unit of forward speed, capped at 180, so a speed of 36 or more pins it;
		// reverse speed turns it too because of Abs. RotateAroundPivot rotates the GUI matrix
		// about the dial center, so the following DrawTexture is drawn turned.
		float VarPosDial1 = UnityEngine.Screen.width * 0.5f - 100 * coefH;
		float VarPosDial2 = 0;
		float VarAguja;
		VarAguja = Mathf.Abs(miVelocidadRelativa * 5);
		if (VarAguja > 180) {
			VarAguja = 180;
		}
		UnityEngine.GUIUtility.RotateAroundPivot(VarAguja, new Vector2(VarPosDial1 + 100 * coefH, VarPosDial2 + (100 * coefV)));
		UnityEngine.GUI.DrawTexture(new Rect(VarPosDial1, VarPosDial2, 200 * coefH, 200 * coefV), puntero);
	}
	/// <summary>
	/// Runs once per physics step, in this order: explosion spin, screen and audio fades,
	/// end-of-race fade, slow-motion timer, countdown and turbo timer. Next come the physics for
	/// the current d.juego, then the overturn and crash checks, the time-up test and the fall-out
	/// reload. Time.deltaTime here is the fixed step, which disparaCamaraLenta shrinks to 0.006
	/// during slow motion.
	/// </summary>
	public virtual void FixedUpdate()
	{
		bool IsActive;
		IsActive = true;
		// empujando counts time since the last ramp impulse. Ramps reset it, so a speed change
		// right after a ramp cannot start slow motion.
		empujando += UnityEngine.Time.deltaTime;
		UnityEngine.Vector3 VarVector3;
		VarVector3 = default(UnityEngine.Vector3);
		// While a bomb spin lasts, anguloRot is converted as radians. Values of 0.3 to 0.6 give
		// about 17 to 34 degrees of yaw per step, in the direction flipRot alternates per bomb;
		// after 0.5 s the emitter stops.
		if (explotando) {
			tiempoExplosion += UnityEngine.Time.deltaTime;
			VarVector3 = new Vector3(0, 1, 0) * (anguloRot * (180 / Mathf.PI)) * flipRot;
			transform.Rotate(VarVector3);
			if (tiempoExplosion > 0.5f) {
				UnityEngine.GameObject.Find("explosion").particleEmitter.emit = false;
				explotando = false;
			}
		}
		// Intro fades: transpa drops 0.02 per step, 25 steps from 0.5. The listener volume then
		// climbs 0.05 per step, about 20 steps from 0, before pantalla reaches 2 and both fades
		// stop.
		if (pantalla < 2) {
			if (pantalla == 0) {
				if (transpa > 0) {
					transpa -= 0.02f;
					float VarColorAlpha;
					UnityEngine.Color VarColor;
					VarColorAlpha = transpa;
					VarColor = UnityEngine.GameObject.Find("fondoNegro").guiTexture.color;
					VarColor.a = VarColorAlpha;
					UnityEngine.GameObject.Find("fondoNegro").guiTexture.color = VarColor;
				}
				else {
					transpa = 0;
					((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("fondoNegro").guiTexture)).enabled = false;
					pantalla = 1;
					cronoAnterior = UnityEngine.Time.time;
				}
			}
			if (pantalla == 1) {
				if (UnityEngine.AudioListener.volume < 1) {
					UnityEngine.AudioListener.volume += 0.05f;
				}
				else {
					pantalla = 2;
					UnityEngine.AudioListener.volume = 1;
				}
			}
		}
		// End of race: for about 100 steps the volume drops by 0.01 while the pedal buttons slide
		// off to the sides and the other buttons hide. Slow motion holds this back until it ends.
		// When the volume reaches 0 the phase becomes 9, and on level 16 the result is decided.
		if (d.baseMensajes == 8 && !controlCLenta) {
			if (UnityEngine.AudioListener.volume > 0) {
				UnityEngine.AudioListener.volume -= 0.01f;
				float VarancHorizontal;
				UnityEngine.Vector3 VarVector32;
				VarancHorizontal = UnityEngine.GameObject.Find("GUIacelerador").transform.position.x + 0.01f;
				VarVector32 = UnityEngine.GameObject.Find("GUIacelerador").transform.position;
				VarVector32.x = VarancHorizontal;
				UnityEngine.GameObject.Find("GUIacelerador").transform.position = VarVector32;
				float VarancHorizontal3;
				UnityEngine.Vector3 VarVector35;
				VarancHorizontal3 = UnityEngine.GameObject.Find("GUIfreno").transform.position.x - 0.01f;
				VarVector35 = UnityEngine.GameObject.Find("GUIfreno").transform.position;
				VarVector35.x = VarancHorizontal3;
				UnityEngine.GameObject.Find("GUIfreno").transform.position = VarVector35;
				UnityEngine.GameObject.Find("luzFrenos1a").renderer.enabled = true;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUImenu").guiTexture)).enabled = false;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIreset").guiTexture)).enabled = false;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIcamara").guiTexture)).enabled = false;
			}
			else {
				d.baseMensajes = 9;
				pantalla = 2;
				UnityEngine.AudioListener.volume = 0;
				UnityEngine.GameObject.Find("luzFrenos1a").renderer.enabled = false;
				sound.Skid(false, 0);
				int VarNivel = d.nivel;
				if (VarNivel == 16) {
					finalizaNivel16();
				}
			}
		}
		// Slow motion ends after 0.6 s of scaled time. At the 0.2 time scale that is 100 steps of
		// 0.006 s, about 3 s of real time. The normal time scale and a 0.03 s fixed step are then
		// restored.
		if (controlCLenta == IsActive) {
			camaraLenta += UnityEngine.Time.deltaTime;
			if (camaraLenta > 0.6f) {
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIacelerador").guiTexture)).enabled = true;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIfreno").guiTexture)).enabled = true;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIreset").guiTexture)).enabled = true;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIcamara").guiTexture)).enabled = true;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUImenu").guiTexture)).enabled = true;
				UnityEngine.Time.timeScale = 1f;
				UnityEngine.Time.fixedDeltaTime = 0.03f * UnityEngine.Time.timeScale;
				controlCLenta = false;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mascaraMenuCL").guiTexture)).enabled = false;
			}
		}
		// The countdown uses scaled Time.time, so it runs five times slower during slow motion.
		// Each whole second lowers crono by 1 and redraws it: values 5 to 1 beep, and 0 plays the
		// long beep. timeStars, the coin-chain timer, also advances only while the clock runs.
		if (cronoFunciona == IsActive) {
			timeStars += UnityEngine.Time.deltaTime;
			if (UnityEngine.Time.time > (cronoAnterior + 1)) {
				crono -= 1;
				UnityEngine.GameObject.Find("textTime").guiText.text = crono.ToString();
				cronoAnterior = UnityEngine.Time.time;
				if (crono < 6) {
					if (crono == 0) {
						((((UnityEngine.Component)(this))).audio).PlayOneShot(biplong);
					}
					else {
						((((UnityEngine.Component)(this))).audio).PlayOneShot(bip);
					}
				}
			}
		}
		// Turbo flames stay lit for 2.2 s after the last activaTurbos call; a new ramp resets
		// tiempoTurbos and keeps them lit. At d.turbo 1 nothing is timed.
		if (d.turbo > 1f && turboActivo) {
			tiempoTurbos += UnityEngine.Time.deltaTime;
			if (tiempoTurbos > 2.2f) {
				desactivaTurbos();
			}
		}
		velAnterior = relativeVelocity.z;
		// Phase 2 (intro): velocity is tracked and drag and wheel poses update, but no engine
		// force is applied, so the car can only settle or roll.
		if (d.juego == 2) {
			relativeVelocity = ((transform)).InverseTransformDirection(GetComponent<UnityEngine.Rigidbody>().velocity);
			miVelocidadRelativa = relativeVelocity.z;
			UpdateDrag();
			ActualizaModeloRuedas();
		}
		// Phase 1 (racing): grounded check, drag and engine power run in turn, and thrust is
		// applied only while at least one wheel touches the ground.
		if (d.juego == 1) {
			relativeVelocity = ((transform)).InverseTransformDirection(GetComponent<UnityEngine.Rigidbody>().velocity);
			miVelocidadRelativa = relativeVelocity.z;
			DeterminaConduccionGiro();
			UpdateDrag();
			CalculateEnginePower();
			if (puedoConducir) {
				AplicaEmpuje();
			}
			// Oil drops the rear sideways stiffness to 400; three seconds later it goes back to
			// 40000. This timer advances only while racing.
			if (derrapaje == IsActive) {
				tiempoDerrapaje += UnityEngine.Time.deltaTime;
				if (tiempoDerrapaje > 3) {
					derrapaje = false;
					tiempoDerrapaje = 0;
					int VarRigidez;
					UnityEngine.WheelFrictionCurve VarFriccion;
					int VarRigidez2;
					UnityEngine.WheelFrictionCurve VarFriccion2;
					VarRigidez = 40000;
					VarFriccion = ((UnityEngine.WheelCollider) Rueda2.GetComponent(typeof(UnityEngine.WheelCollider))).sidewaysFriction;
					VarFriccion.stiffness = VarRigidez;
					((UnityEngine.WheelCollider) Rueda2.GetComponent(typeof(UnityEngine.WheelCollider))).sidewaysFriction = VarFriccion;
					VarRigidez2 = 40000;
					VarFriccion2 = ((UnityEngine.WheelCollider) Rueda3.GetComponent(typeof(UnityEngine.WheelCollider))).sidewaysFriction;
					VarFriccion2.stiffness = VarRigidez2;
					((UnityEngine.WheelCollider) Rueda3.GetComponent(typeof(UnityEngine.WheelCollider))).sidewaysFriction = VarFriccion2;
				}
			}
		}
		// Phase 0 (race over): the pedal is held at -1, so while the car still moves forward
		// AplicaEmpuje takes its braking branch. That test uses the previous step's velocity,
		// because the velocity is updated only afterwards.
		if (d.juego == 0) {
			d.posAcelerador = -1;
			if (relativeVelocity.z > 0) {
				AplicaEmpuje();
			}
			relativeVelocity = ((transform)).InverseTransformDirection(GetComponent<UnityEngine.Rigidbody>().velocity);
			miVelocidadRelativa = relativeVelocity.z;
			UpdateDrag();
		}
		// A drop in forward speed of more than 7 in one step, such as 20 to 12, counts as a crash
		// and starts slow motion, unless a ramp impulse came within the last 0.5 s.
		// rmiVelocidadRelativa holds the previous step's speed and is updated after the check.
		if (d.juego == 1 && !controlCLenta) {
			VerificaVolcado();
			float VarDif;
			VarDif = default(float);
			VarDif = rmiVelocidadRelativa - miVelocidadRelativa;
			if (VarDif > 7 && empujando > 0.5f) {
				disparaCamaraLenta();
			}
		}
		// Wheel poses update in every phase; in phase 2 this is the second update in the same
		// step.
		ActualizaModeloRuedas();
		if (d.juego == 1) {
			rmiVelocidadRelativa = miVelocidadRelativa;
			// Time up: crono below 1 stops the clock, switches to phase 0 and starts the end fade.
			// finTiempo tells finalizaNivel16 to show the time-out loss.
			if (crono < 1) {
				cronoFunciona = false;
				d.juego = 0;
				crono = 0;
				d.baseMensajes = 8;
				finTiempo = true;
			}
		}
		// Falling below y -80 sets d.estoyJugando and reloads the same scene, as the trigger named
		// triggerInferior also does.
		if (transform.position.y < -80) {
			d.estoyJugando = true;
			sound.Skid(false, 0);
			UnityEngine.Application.LoadLevel("escena40");
		}
	}
	/// <summary>
	/// Hides every touch button, silences the skid sound, plays the crash clip and slows time to
	/// 0.2. fixedDeltaTime is scaled with it, so physics still takes about 33 steps per real
	/// second. FixedUpdate undoes all of this after 0.6 s of scaled time.
	/// </summary>
	public virtual void disparaCamaraLenta()
	{
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIacelerador").guiTexture)).enabled = false;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIfreno").guiTexture)).enabled = false;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIreset").guiTexture)).enabled = false;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUIcamara").guiTexture)).enabled = false;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("GUImenu").guiTexture)).enabled = false;
		sound.Skid(false, 0);
		((((UnityEngine.Component)(this))).audio).PlayOneShot(explosion);
		UnityEngine.Time.timeScale = 0.2f;
		UnityEngine.Time.fixedDeltaTime = 0.03f * UnityEngine.Time.timeScale;
		camaraLenta = 0;
		controlCLenta = true;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mascaraMenuCL").guiTexture)).enabled = true;
	}
	/// <summary>
	/// Dispatches on the entered object's name for track triggers and on its tag for pickups. The
	/// tests are separate ifs rather than an else chain, so one collider can match more than one.
	/// </summary>
	public virtual void OnTriggerEnter(UnityEngine.Collider disparador)
	{
		string VarNombre = null;
		string VarTag = null;
		VarNombre = ((UnityEngine.Object) disparador.gameObject).name;
		VarTag = disparador.gameObject.tag;
		// Crossing the finish stops the clock and starts the end fade; finalizaNivel16 later
		// weighs coins, bombs and rivals.
		if (VarNombre == "triggerLlegada") {
			((((UnityEngine.Component)(this))).audio).PlayOneShot(espectadores);
			cronoFunciona = false;
			d.juego = 0;
			d.baseMensajes = 8;
		}
		if (VarNombre == "way01") {
			// Random.Range with int arguments excludes the maximum, so this returns 0 or 1 and the
			// clip plays half the time.
			int VarSonido = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
			if (VarSonido == 1) {
				((((UnityEngine.Component)(this))).audio).PlayOneShot(fxInicio);
			}
		}
		if (VarNombre == "wway06") {
			((((UnityEngine.Component)(this))).audio).PlayOneShot(fxYupi);
		}
		if (VarNombre == "wway11") {
			((((UnityEngine.Component)(this))).audio).PlayOneShot(fxOuLargo);
		}
		if (VarNombre == "wway02" || VarNombre == "wway16") {
			((((UnityEngine.Component)(this))).audio).PlayOneShot(fxToma);
		}
		// Ramps add an instant impulse of 50000 along the car's forward axis, which raises speed
		// by 50000 divided by the Rigidbody mass: a mass of 1000 gains 50. Resetting empujando
		// keeps the jump from triggering slow motion.
		if (VarNombre == "rampa1") {
			GetComponent<UnityEngine.Rigidbody>().AddForce(((UnityEngine.Component)(this)).transform.forward * 50000, UnityEngine.ForceMode.Impulse);
			empujando = 0;
			// A d.turbo below 1.1 picks the plain clip, and any higher value picks the turbo
			// version.
			if (d.turbo < 1.1f) {
				((((UnityEngine.Component)(this))).audio).PlayOneShot(fxYupi);
			}
			else {
				((((UnityEngine.Component)(this))).audio).PlayOneShot(fxYupiTurbo);
			}
			activaTurbos();
		}
		if (VarNombre == "rampa2") {
			GetComponent<UnityEngine.Rigidbody>().AddForce(((UnityEngine.Component)(this)).transform.forward * 50000, UnityEngine.ForceMode.Impulse);
			empujando = 0;
			int VarSonido2 = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
			if (VarSonido2 == 1) {
				if (d.turbo < 1.1f) {
					((((UnityEngine.Component)(this))).audio).PlayOneShot(fxOuLargo);
				}
				else {
					((((UnityEngine.Component)(this))).audio).PlayOneShot(fxOuLargoTurbo);
				}
			}
			else {
				if (d.turbo < 1.1f) {
					((((UnityEngine.Component)(this))).audio).PlayOneShot(fxNana);
				}
				else {
					((((UnityEngine.Component)(this))).audio).PlayOneShot(fxNanaTurbo);
				}
			}
			activaTurbos();
		}
		// Any trigger entered more than 0.8 s after the last coin resets the audio pitch that a
		// coin chain had raised.
		if (timeStars > 0.8f) {
			((((UnityEngine.Component)(this))).audio).pitch = 1f;
		}
		// A coin spawns the estrellitas effect, is destroyed and is counted. Each coin within 0.8
		// s of the previous one raises the pitch by 0.012, so three quick coins after a pause play
		// at 1, 1.012 and 1.024.
		if (VarTag == "moneda") {
			UnityEngine.Transform VarEstrellitas;
			VarEstrellitas = (UnityEngine.Transform) UnityEngine.Object.Instantiate(estrellitas, ((UnityEngine.Component) disparador).gameObject.transform.position, UnityEngine.Quaternion.identity);
			UnityEngine.Object.Destroy(((UnityEngine.Component) disparador).gameObject);
			if (timeStars > 0.8f) {
				timeStars = 0;
			}
			else {
				((((UnityEngine.Component)(this))).audio).pitch = ((((UnityEngine.Component)(this))).audio).pitch + 0.012f;
				timeStars = 0;
			}
			((((UnityEngine.Component)(this))).audio).PlayOneShot(sonidoMoneda);
			monedasContador++;
			// The counter text is the count followed by aAlcanzar, for example 12/40 on level 16.
			UnityEngine.GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
		}
		// The first bomb hides one heart and starts a 0.5 s spin and explosion. The second bomb
		// ends the race as the finish line does, but finalizaNivel16 counts it as a loss because
		// explosiones is above 1.
		if (VarTag == "bomba") {
			explosiones++;
			explotando = true;
			flipRot *= -1;
			((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("corazon1").guiTexture)).enabled = false;
			tiempoExplosion = 0;
			anguloRot = UnityEngine.Random.Range(0.3f, 0.6f);
			((((UnityEngine.Component)(this))).audio).PlayOneShot(explosionSound);
			UnityEngine.GameObject.Find("explosion").particleEmitter.emit = true;
			UnityEngine.Object.Destroy(((UnityEngine.Component) disparador).gameObject);
			if (explosiones > 1) {
				d.juego = 0;
				d.baseMensajes = 8;
				((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("corazon2").guiTexture)).enabled = false;
			}
		}
		// Oil cuts the rear sideways stiffness from 40000 to 400 so the back slides, and
		// FixedUpdate restores it after 3 s. WheelFrictionCurve is a struct, so it is copied,
		// changed and assigned back.
		if (VarTag == "aceite") {
			derrapaje = true;
			((((UnityEngine.Component)(this))).audio).PlayOneShot(fxAceite);
			int VarRigidez;
			UnityEngine.WheelFrictionCurve VarFriccion;
			int VarRigidez2;
			UnityEngine.WheelFrictionCurve VarFriccion2;
			VarRigidez = 400;
			VarFriccion = ((UnityEngine.WheelCollider) Rueda2.GetComponent(typeof(UnityEngine.WheelCollider))).sidewaysFriction;
			VarFriccion.stiffness = VarRigidez;
			((UnityEngine.WheelCollider) Rueda2.GetComponent(typeof(UnityEngine.WheelCollider))).sidewaysFriction = VarFriccion;
			VarRigidez2 = 400;
			VarFriccion2 = ((UnityEngine.WheelCollider) Rueda3.GetComponent(typeof(UnityEngine.WheelCollider))).sidewaysFriction;
			VarFriccion2.stiffness = VarRigidez2;
			((UnityEngine.WheelCollider) Rueda3.GetComponent(typeof(UnityEngine.WheelCollider))).sidewaysFriction = VarFriccion2;
		}
		// Named track sections change normalMulti and tiempoVolcado. way18 and way19 raise the
		// multiplier to 5, and way19 also allows 5 s overturned. way27/28 and way43/44 return to
		// 1.6 times d.turbo and 1.5 s. The engine sees the change at the next
		// ActualizaModeloRuedas, which copies normalMulti into multiplicador; semiMulti keeps its
		// defineNivel value.
		if (VarNombre == "way18") {
			normalMulti = 5f;
		}
		if (VarNombre == "way19") {
			normalMulti = 5f;
			tiempoVolcado = 5f;
		}
		if (VarNombre == "way20") {
			if (d.turbo < 1.1f) {
				((((UnityEngine.Component)(this))).audio).PlayOneShot(fxSubidon);
			}
			else {
				((((UnityEngine.Component)(this))).audio).PlayOneShot(fxSubidonTurbo);
			}
			activaTurbos();
		}
		if (VarNombre == "way27" || VarNombre == "way28") {
			tiempoVolcado = 1.5f;
			normalMulti = 1.6f * d.turbo;
		}
		if (VarNombre == "way37") {
			tiempoVolcado = 5f;
			normalMulti = 4f;
			if (d.turbo < 1.1f) {
				((((UnityEngine.Component)(this))).audio).PlayOneShot(fxSubidon);
			}
			else {
				((((UnityEngine.Component)(this))).audio).PlayOneShot(fxSubidonTurbo);
			}
			activaTurbos();
		}
		if (VarNombre == "way43" || VarNombre == "way44") {
			tiempoVolcado = 1.5f;
			normalMulti = 1.6f * d.turbo;
		}
		if (VarNombre == "triggerInferior") {
			d.estoyJugando = true;
			sound.Skid(false, 0);
			UnityEngine.Application.LoadLevel("escena40");
		}
	}
	/// <summary>
	/// Lights flames according to d.turbo: 1.1 lights only llamaSencilla, 1.2 the four llamaDoble
	/// objects, and 1.3 to 1.5 all five; 1 lights nothing. Resetting tiempoTurbos restarts the 2.2
	/// s window counted in FixedUpdate.
	/// </summary>
	public virtual void activaTurbos()
	{
		turboActivo = true;
		float VarTurbo = d.turbo;
		if (VarTurbo == 1.1f) {
			UnityEngine.GameObject.Find("llamaSencilla").renderer.enabled = true;
		}
		else if (VarTurbo == 1.2f) {
			UnityEngine.GameObject.Find("llamaDoble1").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble2").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble3").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		else if (VarTurbo == 1.3f) {
			UnityEngine.GameObject.Find("llamaSencilla").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble1").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble2").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble3").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		else if (VarTurbo == 1.4f) {
			UnityEngine.GameObject.Find("llamaSencilla").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble1").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble2").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble3").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		else if (VarTurbo == 1.5f) {
			UnityEngine.GameObject.Find("llamaSencilla").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble1").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble2").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble3").renderer.enabled = true;
			UnityEngine.GameObject.Find("llamaDoble4").renderer.enabled = true;
		}
		tiempoTurbos = 0;
	}
	/// <summary>
	/// Turns off the same set of flames that activaTurbos lights for the current d.turbo value.
	/// </summary>
	public virtual void desactivaTurbos()
	{
		turboActivo = false;
		float VarTurbo = d.turbo;
		if (VarTurbo == 1.1f) {
			UnityEngine.GameObject.Find("llamaSencilla").renderer.enabled = false;
		}
		else if (VarTurbo == 1.2f) {
			UnityEngine.GameObject.Find("llamaDoble1").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble2").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble3").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
		else if (VarTurbo == 1.3f) {
			UnityEngine.GameObject.Find("llamaSencilla").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble1").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble2").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble3").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
		else if (VarTurbo == 1.4f) {
			UnityEngine.GameObject.Find("llamaSencilla").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble1").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble2").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble3").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
		else if (VarTurbo == 1.5f) {
			UnityEngine.GameObject.Find("llamaSencilla").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble1").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble2").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble3").renderer.enabled = false;
			UnityEngine.GameObject.Find("llamaDoble4").renderer.enabled = false;
		}
	}
	/// <summary>
	/// Marks level VarIndice as done in d.nivelesHechos, a string of '0' and '1' characters, then
	/// sums positions 1 to 31 of both strings. When fewer than two levels are visible but not done,
	/// the first '0' among positions 0 to 31 of d.nivelesVisibles becomes '1', revealing one more
	/// level. Both strings need at least 32 characters for the Substring calls.
	/// </summary>
	public virtual void actualizaCadena(int VarIndice)
	{
		string VarCadena = null;
		int VarOcultos;
		VarOcultos = default(int);
		int VarHechos;
		VarHechos = default(int);
		int VarVisibles;
		VarVisibles = default(int);
		VarCadena = d.nivelesHechos;
		// Strings are immutable, so one character is replaced by removing it and inserting '1' at
		// the same index.
		VarCadena = VarCadena.Remove(VarIndice, 1);
		VarCadena = VarCadena.Insert(VarIndice, "1");
		d.nivelesHechos = VarCadena;
		VarCadena = d.nivelesVisibles;
		{
			for (int VarContador = 1; VarContador < 32; VarContador++) {
				VarHechos += ((int) UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesHechos.Substring(VarContador, 1)));
				VarVisibles += ((int) UnityScript.Lang.UnityBuiltins.parseInt(d.nivelesVisibles.Substring(VarContador, 1)));
			}
		}
		// Example: with positions 1 to 16 done and 1 to 17 visible, 17 - 16 = 1, below 2, so one
		// more level is revealed. With 1 to 18 visible the result is 2, and nothing changes.
		VarOcultos = VarVisibles - VarHechos;
		if (VarOcultos < 2) {
			int VarUpdater;
			VarUpdater = default(int);
			while (VarUpdater < 32) {
				if (d.nivelesVisibles.Substring(VarUpdater, 1) == "0") {
					break;
				}
				++VarUpdater;
			}
			VarCadena = d.nivelesVisibles;
			VarCadena = VarCadena.Remove(VarUpdater, 1);
			VarCadena = VarCadena.Insert(VarUpdater, "1");
		}
		// When nothing is revealed, VarCadena still holds the copy read before the loop, so
		// writing it back leaves d.nivelesVisibles unchanged.
		d.nivelesVisibles = VarCadena;
	}
	/// <summary>
	/// Runs once the end fade has reached phase 9. The camera choice is saved on every path. Only
	/// the win also saves the level strings, after d.nivel moves to 17 and actualizaCadena(16)
	/// marks level 16.
	/// </summary>
	public virtual void finalizaNivel16()
	{
		// Level 16 (competition, two rivals, two hearts, one lap) is won by crossing the line
		// before the rivals with the 40 coins of defineNivel. A rival that arrived first or a
		// second bomb loses whatever the coins; the clock running out shows the time-out loss.
		if (finTiempo) {
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMalTiempo();
		}
		else if (d.rivalLlego || explosiones > 1 || monedasContador < monedasNivel) {
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.Save();
			finalizaMal();
		}
		else {
			d.nivel = 17;
			actualizaCadena(16);
			// Progress and camera are saved at once, so a win survives leaving the scene straight
			// away.
			PlayerPrefs.SetInt("camara", d.camara);
			PlayerPrefs.SetString("hechos", d.nivelesHechos);
			PlayerPrefs.SetString("visibles", d.nivelesVisibles);
			PlayerPrefs.Save();
			finalizaBien();
		}
	}
	/// <summary>
	/// Shows the win panel at the center and adds the level's monedasNivel coins to
	/// d.monedasAcumulado at once. textResumen2 shows the surplus coins. Phase 10 then lets OnGUI's
	/// tally convert the surplus and the remaining seconds. Nothing is saved here;
	/// resultadosFinales saves the total when the tally ends.
	/// </summary>
	public virtual void finalizaBien()
	{
		UnityEngine.GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalB;
		int VarVictoria;
		float VarancVertical = 0.5f;
		UnityEngine.Vector3 VarVector3;
		UnityEngine.Vector3 VarVector32;
		float VarancHorizontal;
		float VarancHorizontal2;
		VarancHorizontal = VarancVertical;
		VarVector3 = UnityEngine.GameObject.Find("baseMensajes").transform.position;
		VarVector3.x = VarancHorizontal;
		UnityEngine.GameObject.Find("baseMensajes").transform.position = VarVector3;
		VarancHorizontal2 = 0.58f;
		VarVector32 = UnityEngine.GameObject.Find("baseMensajes").transform.position;
		VarVector32.y = VarancHorizontal2;
		UnityEngine.GameObject.Find("baseMensajes").transform.position = VarVector32;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("baseMensajes").guiTexture)).enabled = true;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("textResumen1").guiText)).enabled = true;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("textResumen2").guiText)).enabled = true;
		UnityEngine.GameObject.Find("mensaje1").guiText.text = d.texto04;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje1").guiText)).enabled = true;
		UnityEngine.GameObject.Find("mensaje2").guiText.text = " ";
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje2").guiText)).enabled = false;
		UnityEngine.GameObject.Find("mensaje3").guiText.text = d.texto05;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje3").guiText)).enabled = true;
		d.monedasAcumulado += monedasNivel;
		// VarVictoria is the surplus over the target: 45 coins against 40 shows 5.
		VarVictoria = monedasContador - monedasNivel;
		UnityEngine.GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		UnityEngine.GameObject.Find("textResumen2").guiText.text = VarVictoria.ToString();
		ActualizaModeloRuedas();
		relativeVelocity = new UnityEngine.Vector3(0, 0, 0);
		d.baseMensajes = 10;
		UnityEngine.AudioListener.volume = 1f;
		int VarSonidoFin = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
		if (VarSonidoFin == 1) {
			((((UnityEngine.Component)(this))).audio).PlayOneShot(finalbien);
		}
		else {
			((((UnityEngine.Component)(this))).audio).PlayOneShot(finalbien);
		}
	}
	/// <summary>
	/// Loss ending: plays one of two clips at random and shows the loss panel with two texts. It
	/// adds only the coins actually collected to d.monedasAcumulado, saves that total and starts
	/// salida directly, so no tally runs.
	/// </summary>
	public virtual void finalizaMal()
	{
		UnityEngine.AudioListener.volume = 1f;
		int VarSonidoFin = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
		if (VarSonidoFin == 1) {
			((((UnityEngine.Component)(this))).audio).PlayOneShot(finalmal);
		}
		else {
			((((UnityEngine.Component)(this))).audio).PlayOneShot(finalmal2);
		}
		UnityEngine.GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
		float VarancVertical = 0.5f;
		UnityEngine.Vector3 VarVector3;
		UnityEngine.Vector3 VarVector32;
		float VarancHorizontal;
		float VarancHorizontal2;
		VarancHorizontal = VarancVertical;
		VarVector3 = UnityEngine.GameObject.Find("baseMensajes").transform.position;
		VarVector3.x = VarancHorizontal;
		UnityEngine.GameObject.Find("baseMensajes").transform.position = VarVector3;
		VarancHorizontal2 = 0.58f;
		VarVector32 = UnityEngine.GameObject.Find("baseMensajes").transform.position;
		VarVector32.y = VarancHorizontal2;
		UnityEngine.GameObject.Find("baseMensajes").transform.position = VarVector32;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("baseMensajes").guiTexture)).enabled = true;
		UnityEngine.GameObject.Find("mensaje1").guiText.text = d.texto06;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje1").guiText)).enabled = true;
		UnityEngine.GameObject.Find("mensaje2").guiText.text = " ";
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje2").guiText)).enabled = false;
		UnityEngine.GameObject.Find("mensaje3").guiText.text = d.texto07;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje3").guiText)).enabled = true;
		d.monedasAcumulado += monedasContador;
		UnityEngine.GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("textResumen1").guiText)).enabled = true;
		PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
		PlayerPrefs.Save();
		ActualizaModeloRuedas();
		relativeVelocity = new UnityEngine.Vector3(0, 0, 0);
		StartCoroutine_Auto(salida());
	}
	/// <summary>
	/// Works like finalizaMal, but mensaje2 also shows d.texto08, which sets the time-out loss
	/// apart from the other losses.
	/// </summary>
	public virtual void finalizaMalTiempo()
	{
		UnityEngine.AudioListener.volume = 1f;
		int VarSonidoFin = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
		if (VarSonidoFin == 1) {
			((((UnityEngine.Component)(this))).audio).PlayOneShot(finalmal);
		}
		else {
			((((UnityEngine.Component)(this))).audio).PlayOneShot(finalmal2);
		}
		UnityEngine.GameObject.Find("baseMensajes").guiTexture.texture = texturaFinalM;
		float VarancVertical = 0.5f;
		UnityEngine.Vector3 VarVector3;
		UnityEngine.Vector3 VarVector32;
		float VarancHorizontal;
		float VarancHorizontal2;
		VarancHorizontal = VarancVertical;
		VarVector3 = UnityEngine.GameObject.Find("baseMensajes").transform.position;
		VarVector3.x = VarancHorizontal;
		UnityEngine.GameObject.Find("baseMensajes").transform.position = VarVector3;
		VarancHorizontal2 = 0.58f;
		VarVector32 = UnityEngine.GameObject.Find("baseMensajes").transform.position;
		VarVector32.y = VarancHorizontal2;
		UnityEngine.GameObject.Find("baseMensajes").transform.position = VarVector32;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("baseMensajes").guiTexture)).enabled = true;
		UnityEngine.GameObject.Find("mensaje1").guiText.text = d.texto06;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje1").guiText)).enabled = true;
		UnityEngine.GameObject.Find("mensaje2").guiText.text = d.texto08;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje2").guiText)).enabled = true;
		UnityEngine.GameObject.Find("mensaje3").guiText.text = d.texto07;
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje3").guiText)).enabled = true;
		d.monedasAcumulado += monedasContador;
		UnityEngine.GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
		((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("textResumen1").guiText)).enabled = true;
		PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
		PlayerPrefs.Save();
		ActualizaModeloRuedas();
		relativeVelocity = new UnityEngine.Vector3(0, 0, 0);
		StartCoroutine_Auto(salida());
	}
	/// <summary>
	/// One tally tick, called every 0.3 s from OnGUI. Phase 10 moves one surplus coin into the
	/// total, worth 2 each. When none remain, the phase becomes 11 within the same call, and phase
	/// 11 turns each remaining second into 1 coin. With crono at 0 the total is saved and the phase
	/// becomes 12.
	/// </summary>
	public virtual void resultadosFinales()
	{
		int VarVictoria2;
		VarVictoria2 = default(int);
		if (d.baseMensajes == 10) {
			// Example with 45 coins, target 40 and 30 s left: the win already added 40. Five ticks
			// add 2 each, and the fifth also switches to 11 and converts the first second. The
			// remaining seconds add the rest of the 30, for 80 in all.
			VarVictoria2 = monedasContador - monedasNivel;
			if (VarVictoria2 > 0) {
				monedasContador--;
				VarVictoria2 = monedasContador - monedasNivel;
				if (VarVictoria2 < 0) {
					VarVictoria2 = 0;
				}
				d.monedasAcumulado += 2;
				((((UnityEngine.Component)(this))).audio).PlayOneShot(sonidoMoneda);
				UnityEngine.GameObject.Find("textResumen2").guiText.text = VarVictoria2.ToString();
				UnityEngine.GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}
			// At exactly the target, VarVictoria2 is 0 from the start, so the tally goes straight
			// to the seconds.
			if (VarVictoria2 < 1) {
				d.baseMensajes = 11;
			}
		}
		if (d.baseMensajes == 11) {
			if (crono > 0) {
				crono -= 1;
				d.monedasAcumulado += 1;
				((((UnityEngine.Component)(this))).audio).PlayOneShot(sonidoMoneda);
				UnityEngine.GameObject.Find("textResumen2").guiText.text = crono.ToString();
				UnityEngine.GameObject.Find("textResumen1").guiText.text = d.monedasAcumulado.ToString();
			}
			// A clock already at 0 skips the seconds step and saves at once.
			if (crono < 1) {
				PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
				PlayerPrefs.Save();
				d.baseMensajes = 12;
			}
		}
	}
	/// <summary>
	/// Waits 2.5 s of scaled time, then loads the scene named publicidad.
	/// </summary>
	public virtual System.Collections.IEnumerator salida()
	{
		yield return new WaitForSeconds(2.5f);
		UnityEngine.Application.LoadLevel("publicidad");
	}
	/// <summary>
	/// Gear force table: entries rise through 100, 140, 200 and 280 and stay at 280.
	/// CalculateEnginePower clamps power between the entry below the current gear and the entry at
	/// it, and uses the last entry as the top of its curve. AplicaEmpuje uses entry 0 as the
	/// braking force.
	/// </summary>
	public virtual void SetupCajaCambios()
	{
		engineForceValues = new float[7];
		engineForceValues[0] = 100;
		engineForceValues[1] = 140;
		engineForceValues[2] = 200;
		engineForceValues[3] = 280;
		engineForceValues[4] = 280;
		engineForceValues[5] = 280;
		engineForceValues[6] = 280;
	}
	/// <summary>
	/// Only level 16 is defined: one lap, 100 s, a 40-coin target, and a base multiplier of 1.6
	/// times d.turbo with half of that on grass. The intro texture and texts are loaded but hidden,
	/// Rival03 is removed and both hearts are shown. Any other d.nivel leaves the clock, the coin
	/// target and the multipliers at 0.
	/// </summary>
	public virtual void defineNivel()
	{
		int VarNivel;
		VarNivel = d.nivel;
		if (VarNivel == 16) {
			totalVueltas = 1;
			cronoNivel = 100;
			monedasNivel = 40;
			aAlcanzar = "/40";
			// monedasContador is still 0 here, so the counter starts as 0/40.
			UnityEngine.GameObject.Find("textCoin").guiText.text = monedasContador.ToString() + aAlcanzar;
			normalMulti = 1.6f * d.turbo;
			semiMulti = normalMulti / 2;
			multiplicador = normalMulti;
			UnityEngine.GameObject.Find("baseMensajes").guiTexture.texture = texturaNivel29;
			UnityEngine.GameObject.Find("mensaje1").guiText.text = d.texto17;
			((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje1").guiText)).enabled = false;
			UnityEngine.GameObject.Find("mensaje2").guiText.text = d.texto21;
			((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje2").guiText)).enabled = false;
			UnityEngine.GameObject.Find("mensaje3").guiText.text = d.texto03;
			((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("mensaje3").guiText)).enabled = false;
			UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Rival03"));
			((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("corazon1").guiTexture)).enabled = true;
			((UnityEngine.Behaviour)(UnityEngine.GameObject.Find("corazon2").guiTexture)).enabled = true;
		}
	}
	/// <summary>
	/// Acceleration curve factor. Below 1 it falls from 10 to 1 along 10 - 9n; from 1 upward it
	/// falls from 1 along 1.9 - 0.9n, reaching 0.1 at n = 2. Power therefore builds fast while low
	/// and slowly near the top.
	/// </summary>
	public virtual float EvaluateNormPower(float normPower)
	{
		if (normPower >= 1) {
			normPower = 1.9f - normPower * 0.9f;
		}
		else {
			normPower = 10 - normPower * 9;
		}
		return normPower;
	}
	/// <summary>
	/// Finds the scene's Skidmarks object and the ParticleEmitter under it for smoke; without one
	/// it only logs a message. huellas2 and huellas3 use both without a check, so they are needed
	/// as soon as a rear wheel slips past the threshold. skidmarkTime holds one timer per wheel
	/// index.
	/// </summary>
	public virtual void SetUpSkidmarks()
	{
		// The bool cast uses Unity's object test, which is false for a missing or destroyed
		// object.
		if (((bool)((Skidmarks) UnityEngine.Object.FindObjectOfType(typeof(Skidmarks))))) {
			skidmarks = (Skidmarks) UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
			skidSmoke = (UnityEngine.ParticleEmitter) ((UnityEngine.Component) skidmarks).GetComponentInChildren(typeof(UnityEngine.ParticleEmitter));
		}
		else {
			UnityEngine.Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}
		skidmarkTime = new float[4];
		{
			float[] VarArray =  (float[]) skidmarkTime;
			for (int VarIndex = 0; VarIndex < VarArray.Length; ++VarIndex)
			{
				VarArray[VarIndex] = 0;
			}
		}
	}
	/// <summary>
	/// When forward velocity and pedal have the same sign, the drive force is the pedal sign times
	/// engine power, mass and multiplicador. Otherwise table entry 0, which is 100, pushes in the
	/// pedal's direction as a brake. Mathf.Sign returns 1 for 0, so a standing car takes the drive
	/// branch with pedal 0 or 1. Example: power 200, mass 1000 and multiplier 1.6 give 320000,
	/// times a 0.03 step gives 9600 along forward.
	/// </summary>
	public virtual void AplicaEmpuje()
	{
		FuerzaAceleracion = 0;
		FuerzaFrenada = 0;
		if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador)) {
			FuerzaAceleracion = Mathf.Sign(d.posAcelerador) * currentEnginePower * GetComponent<UnityEngine.Rigidbody>().mass * multiplicador;
		}
		else {
			FuerzaFrenada = Mathf.Sign(d.posAcelerador) * engineForceValues[0] * GetComponent<UnityEngine.Rigidbody>().mass * multiplicador;
		}
		GetComponent<UnityEngine.Rigidbody>().AddForce(((UnityEngine.Component)(this)).transform.forward * UnityEngine.Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada));
	}
	/// <summary>
	/// Either front collider touching the ground allows steering and driving; a grounded rear
	/// collider allows only driving.
	/// </summary>
	public virtual void DeterminaConduccionGiro()
	{
		puedoConducir = false;
		puedoGirar = false;
		UnityEngine.WheelCollider VarWheel;
		VarWheel = (UnityEngine.WheelCollider) Rueda0.collider;
		if (VarWheel.isGrounded) {
			puedoGirar = true;
			puedoConducir = true;
		}
		VarWheel = (UnityEngine.WheelCollider) Rueda1.collider;
		if (VarWheel.isGrounded) {
			puedoGirar = true;
			puedoConducir = true;
		}
		VarWheel = (UnityEngine.WheelCollider) Rueda2.collider;
		if (VarWheel.isGrounded) {
			puedoConducir = true;
		}
		VarWheel = (UnityEngine.WheelCollider) Rueda3.collider;
		if (VarWheel.isGrounded) {
			puedoConducir = true;
		}
	}
	/// <summary>
	/// Power falls 100 per second when the pedal is released or opposes motion. Otherwise it rises
	/// at 100 times the EvaluateNormPower factor, where n is power over the top table entry, times
	/// 2. Example: power 70 gives n 0.5, a factor of 5.5 and 550 per second; power 210 gives n 1.5,
	/// a factor of 0.55 and 55 per second.
	/// </summary>
	public virtual void CalculateEnginePower()
	{
		if (d.posAcelerador == 0) {
			currentEnginePower -= UnityEngine.Time.deltaTime * 100;
		}
		else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(d.posAcelerador)) {
			{
				normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 2;
				currentEnginePower += UnityEngine.Time.deltaTime * 100 * EvaluateNormPower(normPower);
			}
		}
		else {
			currentEnginePower -= UnityEngine.Time.deltaTime * 100;
		}
		// The gear comes from SoundController40.gear, capped at 6. Gear 0 keeps power within 0 to
		// 100, gear 2 within 140 to 200 and gear 3 within 200 to 280; gear 4 and above pin it at
		// 280.
		marchaActual = Mathf.Min(SoundController40.gear, engineForceValues.Length - 1);
		if (marchaActual == 0) {
			currentEnginePower = Mathf.Clamp(currentEnginePower, 0.0f, engineForceValues[0]);
		}
		else {
			currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
		}
		// Coasting forward replaces the clamped value with engine braking. At speed 10 the power
		// becomes -200, which AplicaEmpuje applies backwards because pedal 0 has sign 1.
		if (d.posAcelerador == 0 && relativeVelocity.z > 0) {
			currentEnginePower = -20 * relativeVelocity.z;
		}
	}
	/// <summary>
	/// Applies quadratic drag in the car's local frame: each axis gets -v|v|, scaled by
	/// dragMultiplier. The sideways part is multiplied by velocidadMaxima over total speed, so it
	/// is strongest when slow, and below 5 sideways it becomes linear at -vx times
	/// dragMultiplier.x. At (2, 0, 20) that gives -3 sideways and -400 forward. The result is
	/// turned to world space and scaled by mass and deltaTime.
	/// </summary>
	public virtual void UpdateDrag()
	{
		UnityEngine.Vector3 VarFuerza;
		VarFuerza = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
		UnityEngine.Vector3 VarVelocidad;
		VarVelocidad = UnityEngine.Vector3.Scale(dragMultiplier, VarFuerza);
		// At zero speed this divides by zero, but a sideways speed of 0 is under 5, so the next
		// test replaces the value.
		VarVelocidad.x *= (velocidadMaxima / relativeVelocity.magnitude);
		if (Mathf.Abs(relativeVelocity.x) < 5) {
			VarVelocidad.x = -relativeVelocity.x * dragMultiplier.x;
		}
		GetComponent<UnityEngine.Rigidbody>().AddForce(((transform)).TransformDirection(VarVelocidad) * GetComponent<UnityEngine.Rigidbody>().mass * UnityEngine.Time.deltaTime);
	}
	/// <summary>
	/// A roll angle between 70 and 290 degrees, more than 70 either way, counts as overturned, and
	/// any upright step restarts the timer. After tiempoVolcado seconds of continuous overturn, the
	/// car is set level facing its current forward, lifted 1 unit and stopped, and its engine power
	/// is cleared.
	/// </summary>
	public virtual void VerificaVolcado()
	{
		if (transform.localEulerAngles.z > 70 && transform.localEulerAngles.z < 290) {
			resetTimer += UnityEngine.Time.deltaTime;
		}
		else {
			resetTimer = 0;
		}
		if (resetTimer > tiempoVolcado) {
			transform.rotation = Quaternion.LookRotation(transform.forward);
			transform.position = transform.position + Vector3.up;
			GetComponent<UnityEngine.Rigidbody>().velocity = Vector3.zero;
			GetComponent<UnityEngine.Rigidbody>().angularVelocity = Vector3.zero;
			resetTimer = 0;
			currentEnginePower = 0;
		}
	}
	/// <summary>
	/// Steers the front gizmo transforms and the visual wheels, then rolls the visual wheels. Each
	/// visual wheel is placed along a suspension raycast. The front rays pick the grass multiplier,
	/// and the rear contacts go to huellas2 and huellas3.
	/// </summary>
	public virtual void ActualizaModeloRuedas()
	{
		bloqueo = false;
		float VarAlto;
		VarAlto = default(float);
		anguloDireccion = Rueda0.transform.localEulerAngles;
		// Steering narrows with speed: posVolante times 20 times (1 - speed / 80), then times 4.
		// Full lock gives 80 degrees at rest, 40 at speed 40 and 0 at speed 80; above 80 the sign
		// flips.
		anguloDireccion.y = d.posVolante * (anguloGiroBajaVel - miVelocidadRelativa / velocidadMaxima * anguloGiroBajaVel);
		anguloDireccion.y = anguloDireccion.y * 4;
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		// The object named cubo turns the opposite way at 1.5 times the angle, and the visual
		// front wheels turn the same way at 1.5 times.
		UnityEngine.GameObject.Find("cubo").transform.localEulerAngles = new Vector3(0, -anguloDireccion.y * 1.5f);
		float VarGiroRuedas = anguloDireccion.y * 1.5f;
		UnityEngine.Vector3 VarAngulosRueda = UnityEngine.GameObject.Find("WheelFL.2").transform.localEulerAngles;
		VarAngulosRueda.y = VarGiroRuedas;
		UnityEngine.GameObject.Find("WheelFL.2").transform.localEulerAngles = VarAngulosRueda;
		UnityEngine.GameObject.Find("WheelFR.2").transform.localEulerAngles = UnityEngine.GameObject.Find("WheelFL.2").transform.localEulerAngles;
		UnityEngine.Vector3 VarRodadura;
		// Roll per step in degrees is forward speed times 1.9 times deltaTime, converted from
		// radians. Speed 10 with a 0.03 step gives about 33 degrees.
		VarRodadura = UnityEngine.Vector3.right * (relativeVelocity.z * 1.9f * UnityEngine.Time.deltaTime * (180 / Mathf.PI));
		UnityEngine.GameObject.Find("WheelFL.2").transform.Rotate(VarRodadura);
		UnityEngine.GameObject.Find("WheelFR.2").transform.Rotate(VarRodadura);
		// Braking at a forward speed above 3 locks the rear wheels: they stop rolling, and
		// huellas2 and huellas3 treat them as slipping.
		if (relativeVelocity.z > 3 && d.posAcelerador == -1) {
			bloqueo = true;
		}
		else {
			UnityEngine.GameObject.Find("WheelRL.2").transform.Rotate(VarRodadura);
			UnityEngine.GameObject.Find("WheelRR.2").transform.Rotate(VarRodadura);
		}
		float VarExtensionSuspension;
		// Each ray reaches the wheel radius plus 0.05. The hit distance minus the radius, clamped
		// to ±0.05, is how far the visual wheel sits below its collider; with no hit it is fully
		// dropped at 0.05. For example, a hit at 0.42 places the wheel 0.02 lower.
		VarExtensionSuspension = 0.05f;
		VarAlto = 0;
		UnityEngine.RaycastHit VarHit;
		VarHit = default(UnityEngine.RaycastHit);
		int VarCesped;
		VarCesped = 0;
		wheel = (UnityEngine.WheelCollider) Rueda0.GetComponent(typeof(UnityEngine.WheelCollider));
		if (UnityEngine.Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out VarHit, ruedaRadio + VarExtensionSuspension)) {
			VarAlto = (float) (VarHit.distance - ruedaRadio);
			if (VarAlto > VarExtensionSuspension) {
				VarAlto = VarExtensionSuspension;
			}
			if (VarAlto < -VarExtensionSuspension) {
				VarAlto = -VarExtensionSuspension;
			}
			// VarCesped counts the front wheels standing on an object named cesped.
			if (((UnityEngine.Object) ((UnityEngine.Component) VarHit.transform).gameObject).name == "cesped") {
				VarCesped++;
			}
		}
		else {
			VarAlto = VarExtensionSuspension;
		}
		UnityEngine.GameObject.Find("WheelFL.2").transform.position = (wheel.transform.position + -wheel.transform.up * VarAlto);
		wheel = (UnityEngine.WheelCollider) Rueda1.GetComponent(typeof(UnityEngine.WheelCollider));
		if (UnityEngine.Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out VarHit, ruedaRadio + VarExtensionSuspension)) {
			VarAlto = (float) (VarHit.distance - ruedaRadio);
			if (VarAlto > VarExtensionSuspension) {
				VarAlto = VarExtensionSuspension;
			}
			if (VarAlto < -VarExtensionSuspension) {
				VarAlto = -VarExtensionSuspension;
			}
			if (((UnityEngine.Object) ((UnityEngine.Component) VarHit.transform).gameObject).name == "cesped") {
				VarCesped++;
			}
		}
		else {
			VarAlto = VarExtensionSuspension;
		}
		UnityEngine.GameObject.Find("WheelFR.2").transform.position = (wheel.transform.position + -wheel.transform.up * VarAlto);
		{
			// Only with both front wheels on grass is power halved. Otherwise normalMulti is
			// copied back every step, which is how trigger changes to it take effect.
			if (VarCesped == 2) multiplicador = semiMulti;
			else multiplicador = normalMulti;
		}
		wheel = (UnityEngine.WheelCollider) Rueda2.GetComponent(typeof(UnityEngine.WheelCollider));
		if (UnityEngine.Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out VarHit, ruedaRadio + VarExtensionSuspension)) {
			VarAlto = (float) (VarHit.distance - ruedaRadio);
			if (VarAlto > VarExtensionSuspension) {
				VarAlto = VarExtensionSuspension;
			}
			if (VarAlto < -VarExtensionSuspension) {
				VarAlto = -VarExtensionSuspension;
			}
			// For a rear hit, the body's velocity at the contact point is turned into the visual
			// wheel's frame as groundSpeed, whose x is the sideways slip huellas2 reads.
			wheelVelo = GetComponent<UnityEngine.Rigidbody>().GetPointVelocity(VarHit.point);
			groundSpeed = UnityEngine.GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = VarHit.point;
			huellas2(VarHit);
		}
		else {
			// A rear wheel leaving the ground ends its skid-mark chain and stops the skid sound
			// once.
			if (lastSkidmark2 != -1) {
				lastSkidmark2 = -1;
				sound.Skid(false, 0);
			}
			VarAlto = VarExtensionSuspension;
		}
		UnityEngine.GameObject.Find("WheelRL.2").transform.position = (wheel.transform.position + -wheel.transform.up * VarAlto);
		wheel = (UnityEngine.WheelCollider) Rueda3.GetComponent(typeof(UnityEngine.WheelCollider));
		if (UnityEngine.Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out VarHit, ruedaRadio + VarExtensionSuspension)) {
			VarAlto = (float) (VarHit.distance - ruedaRadio);
			if (VarAlto > VarExtensionSuspension) {
				VarAlto = VarExtensionSuspension;
			}
			if (VarAlto < -VarExtensionSuspension) {
				VarAlto = -VarExtensionSuspension;
			}
			wheelVelo = GetComponent<UnityEngine.Rigidbody>().GetPointVelocity(VarHit.point);
			groundSpeed = UnityEngine.GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = VarHit.point;
			huellas3(VarHit);
		}
		else {
			if (lastSkidmark3 != -1) {
				lastSkidmark3 = -1;
				sound.Skid(false, 0);
			}
			VarAlto = VarExtensionSuspension;
		}
		UnityEngine.GameObject.Find("WheelRR.2").transform.position = (wheel.transform.position + -wheel.transform.up * VarAlto);
	}
	/// <summary>
	/// Skid marks, smoke and skid sound for Rueda2 and WheelRL.2. While a mark is in progress it
	/// refreshes at most every 0.03 s. A slip above 0.39 extends or starts the mark. Full pedal
	/// below forward speed 2, or locked wheels, force the slip to 0.4 and so always mark; the pedal
	/// case also spins the visual wheel 50 degrees.
	/// </summary>
	public virtual void huellas2(UnityEngine.RaycastHit hit)
	{
		if (skidmarkTime[2] < 0.03f && lastSkidmark2 != -1) {
			skidmarkTime[2] = (float) (skidmarkTime[2] + UnityEngine.Time.deltaTime);
		}
		else {
			skidmarkTime[2] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if (d.posAcelerador == 1 && relativeVelocity.z < 2) {
				velocidadDerrapeLateral = 0.4f;
				UnityEngine.GameObject.Find("WheelRL.2").transform.Rotate(UnityEngine.Vector3.right * 50);
			}
			if (bloqueo) {
				velocidadDerrapeLateral = 0.4f;
			}
			if (velocidadDerrapeLateral > 0.39f) {
				UnityEngine.Vector3 VarEmitterVelocity;
				VarEmitterVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				// Continuing a mark fills the path since the last emit with smoke; the puff count
				// is the difference of ceilings of time times a random rate. At rate 20, last emit
				// 10.00 s and now 10.03 s, the values 200 and 200.6 give 201 - 200 = 1. The loop
				// then runs for i 0 and 1 and emits two puffs, at the start and the end of the
				// segment.
				if (lastSkidmark2 != -1) {
					float VarCountPerMeter;
					VarCountPerMeter = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					float VarEmittedBefore;
					VarEmittedBefore = lastEmitTime2 * VarCountPerMeter;
					float VarEmittedNow;
					VarEmittedNow = UnityEngine.Time.time * VarCountPerMeter;
					int VarCount;
					VarCount = (int)(UnityEngine.Mathf.CeilToInt(VarEmittedNow) - UnityEngine.Mathf.CeilToInt(VarEmittedBefore));
					int VarBase;
					VarBase = (int)(UnityEngine.Mathf.CeilToInt(VarEmittedBefore));
					for(int i = 0; i <= VarCount; i++) {
						float VarI;
						VarI = Mathf.InverseLerp(VarEmittedBefore, VarEmittedNow, VarBase + i);
						skidSmoke.Emit(UnityEngine.Vector3.Lerp(lastEmitPosition2, contactoSuelo, VarI) + new UnityEngine.Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), VarEmitterVelocity + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new UnityEngine.Color(0.5F, 0.5F, 0.5F, 0.2F));
					}
				}
				else {
					// A new mark emits a single, more opaque puff at the contact point.
					skidSmoke.Emit(contactoSuelo + new UnityEngine.Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), VarEmitterVelocity + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new UnityEngine.Color(0.5F, 0.5F, 0.5F, 0.5F));
				}
				lastEmitPosition2 = contactoSuelo;
				lastEmitTime2 = UnityEngine.Time.time;
				// AddSkidMark chains from the previous index, and -1 starts a new mark. Skid
				// volume is 0.3 times the slip, capped at 1, so a slip of 2 gives 0.6.
				lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new UnityEngine.Vector3(0, 0.1f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			}
			else {
				// Below the threshold the chain breaks and the skid sound stops. Both rear wheels
				// share the sound, so in each step the call from huellas3, which runs later,
				// decides.
				lastSkidmark2 = -1;
				sound.Skid(false, 0);
			}
		}
	}
	/// <summary>
	/// Same steps as huellas2, for Rueda3 and WheelRR.2, with its own timer, chain index and last
	/// emit point.
	/// </summary>
	public virtual void huellas3(UnityEngine.RaycastHit hit)
	{
		if (skidmarkTime[3] < 0.03f && lastSkidmark3 != -1) {
			skidmarkTime[3] = (float) (skidmarkTime[3] + UnityEngine.Time.deltaTime);
		}
		else {
			skidmarkTime[3] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if (d.posAcelerador == 1 && relativeVelocity.z < 2) {
				velocidadDerrapeLateral = 0.4f;
				UnityEngine.GameObject.Find("WheelRR.2").transform.Rotate(UnityEngine.Vector3.right * 50);
			}
			if (bloqueo) {
				velocidadDerrapeLateral = 0.4f;
			}
			if (velocidadDerrapeLateral > 0.39f) {
				UnityEngine.Vector3 VarEmitterVelocity;
				VarEmitterVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				if (lastSkidmark3 != -1) {
					float VarCountPerMeter;
					VarCountPerMeter = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					float VarEmittedBefore;
					VarEmittedBefore = lastEmitTime3 * VarCountPerMeter;
					float VarEmittedNow;
					VarEmittedNow = UnityEngine.Time.time * VarCountPerMeter;
					int VarCount;
					VarCount = (int)(UnityEngine.Mathf.CeilToInt(VarEmittedNow) - UnityEngine.Mathf.CeilToInt(VarEmittedBefore));
					int VarBase;
					VarBase = (int)(UnityEngine.Mathf.CeilToInt(VarEmittedBefore));
					for(int i = 0; i <= VarCount; i++) {
						float VarI;
						VarI = Mathf.InverseLerp(VarEmittedBefore, VarEmittedNow, VarBase + i);
						skidSmoke.Emit(UnityEngine.Vector3.Lerp(lastEmitPosition3, contactoSuelo, VarI) + new UnityEngine.Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), VarEmitterVelocity + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new UnityEngine.Color(0.5F, 0.5F, 0.5F, 0.2F));
					}
				}
				else {
					skidSmoke.Emit(contactoSuelo + new UnityEngine.Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), VarEmitterVelocity + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new UnityEngine.Color(0.5F, 0.5F, 0.5F, 0.5F));
				}
				lastEmitPosition3 = contactoSuelo;
				lastEmitTime3 = UnityEngine.Time.time;
				lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new UnityEngine.Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			}
			else {
				lastSkidmark3 = -1;
				sound.Skid(false, 0);
			}
		}
	}
	/// <summary>
	/// Fetches the SoundController40 on this transform into sound, which the skid, fall and
	/// slow-motion code calls.
	/// </summary>
	public virtual void Main()
	{
		sound = (SoundController40) ((UnityEngine.Component)((UnityEngine.Component)(transform)).GetComponent(typeof(SoundController40)));
	}
	/// <summary>
	/// Clips played through PlayOneShot on this object's AudioSource.
	/// </summary>
	public UnityEngine.AudioClip explosionSound;
	public UnityEngine.AudioClip espectadores;
	public UnityEngine.AudioClip sonidoMoneda;
	public UnityEngine.AudioClip fxYupi;
	public UnityEngine.AudioClip fxYupiTurbo;
	public UnityEngine.AudioClip fxOuLargo;
	public UnityEngine.AudioClip fxOuLargoTurbo;
	public UnityEngine.AudioClip fxAceite;
	public UnityEngine.AudioClip fxMasTiempo;
	public UnityEngine.AudioClip bip;
	public UnityEngine.AudioClip biplong;
	public UnityEngine.AudioClip finalmal;
	public UnityEngine.AudioClip finalmal2;
	public UnityEngine.AudioClip finalbien;
	public UnityEngine.AudioClip finalbien2;
	public UnityEngine.AudioClip fxNana;
	public UnityEngine.AudioClip fxNanaTurbo;
	public UnityEngine.AudioClip fxSubidon;
	public UnityEngine.AudioClip fxSubidonTurbo;
	public UnityEngine.AudioClip fxInicio;
	public UnityEngine.AudioClip fxToma;
	public UnityEngine.AudioClip fxMambo;
	public UnityEngine.AudioClip explosion;
	/// <summary>
	/// derrapaje and tiempoDerrapaje drive the 3 s oil-slide timer in FixedUpdate.
	/// </summary>
	private bool derrapaje;
	private float tiempoDerrapaje;
	private int totalVueltas;
	private int vuelta;
	private float avance;
	private float rotacion;
	private bool finTiempo;
	private UnityEngine.GameObject Rueda0;
	private UnityEngine.GameObject Rueda1;
	private UnityEngine.GameObject Rueda2;
	private UnityEngine.GameObject Rueda3;
	private bool acelera;
	/// <summary>
	/// Radius subtracted from each suspension ray hit when posing the visual wheels.
	/// </summary>
	private float ruedaRadio = 0.4f;
	/// <summary>
	/// Per-axis drag scale used by UpdateDrag, in local x, y and z.
	/// </summary>
	public UnityEngine.Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1);
	private float initialDragMultiplierX = 10f;
	private bool humo;
	private UnityEngine.WheelCollider wheel;
	public UnityEngine.Transform centroDeMasa;
	/// <summary>
	/// Divides speed in both the steering-angle and sideways-drag formulas.
	/// </summary>
	public float velocidadMaxima = 80;
	private int numeroDeCambios = 6;
	/// <summary>
	/// Base steering angle at rest, before the factor of 4 in ActualizaModeloRuedas.
	/// </summary>
	public int anguloGiroBajaVel = 20;
	/// <summary>
	/// cronoFunciona gates the countdown and the coin-chain timer in FixedUpdate.
	/// </summary>
	private bool cronoFunciona;
	private float cronoNivel;
	private float crono;
	private int reintento;
	private int fSize;
	/// <summary>
	/// Seconds of continuous overturn counted by VerificaVolcado.
	/// </summary>
	private float resetTimer;
	/// <summary>
	/// Static and shared by every instance; Start and the track triggers set it, and
	/// VerificaVolcado compares against it.
	/// </summary>
	[System.NonSerialized]
	public static float tiempoVolcado;
	private float anguloRot;
	private float[] engineForceValues;
	private float[] velocidadesCambio;
	private bool puedoGirar;
	private bool puedoConducir;
	/// <summary>
	/// Switches between 1 and -1 with each bomb to flip the spin direction.
	/// </summary>
	private int flipRot = 1;
	public UnityEngine.Vector3 relativeVelocity = UnityEngine.Vector3.zero;
	private float velAnterior;
	/// <summary>
	/// Engine power built by CalculateEnginePower and consumed by AplicaEmpuje; VerificaVolcado
	/// zeroes it.
	/// </summary>
	public float currentEnginePower;
	private int marchaActual;
	private string aAlcanzar;
	public UnityEngine.Texture puntero;
	/// <summary>
	/// Static forward speed from the last physics step, read by the needle, the steering and the
	/// crash check.
	/// </summary>
	[System.NonSerialized]
	public static float miVelocidadRelativa;
	/// <summary>
	/// Forward speed of the previous racing step, used for the sudden-drop test.
	/// </summary>
	private float rmiVelocidadRelativa;
	private Skidmarks skidmarks;
	private UnityEngine.ParticleEmitter skidSmoke;
	/// <summary>
	/// Per-wheel timers that throttle skid-mark updates to one every 0.03 s.
	/// </summary>
	private float[] skidmarkTime;
	/// <summary>
	/// -1 means no mark is in progress; otherwise the value is the index AddSkidMark returned.
	/// </summary>
	private int lastSkidmark0 = -1;
	private int lastSkidmark1 = -1;
	private int lastSkidmark2 = -1;
	private int lastSkidmark3 = -1;
	private float velocidadDerrapeLateral;
	private UnityEngine.Vector3 lastEmitPosition0;
	private float lastEmitTime0;
	private UnityEngine.Vector3 lastEmitPosition1;
	private float lastEmitTime1;
	private UnityEngine.Vector3 lastEmitPosition2;
	private float lastEmitTime2;
	private UnityEngine.Vector3 lastEmitPosition3;
	private float lastEmitTime3;
	private SoundController40 sound;
	private float FuerzaAceleracion;
	private float FuerzaFrenada;
	float accelerationTimer;
	float normPower;
	float anguloGiroAct;
	float miRadioDeGiro;
	UnityEngine.Vector3 anguloDireccion;
	bool bloqueo;
	bool tocaSuelo;
	float miGiro;
	float coefH;
	float coefV;
	UnityEngine.Vector3 wheelVelo;
	UnityEngine.Vector3 groundSpeed;
	public UnityEngine.Vector3 contactoSuelo;
	float rinclinacion;
	UnityEngine.Transform posOriginal;
	float inc;
	/// <summary>
	/// Scales engine and brake force. ActualizaModeloRuedas sets it to semiMulti on grass and to
	/// normalMulti otherwise.
	/// </summary>
	float multiplicador;
	float semiMulti;
	float normalMulti;
	/// <summary>
	/// Intro state: 0 while fading the screen, 1 while raising the audio, 2 when done.
	/// </summary>
	int pantalla;
	float transpa;
	int monedasContador;
	/// <summary>
	/// Coin target from defineNivel; the win checks against it and the tally pays 2 for each coin
	/// above it.
	/// </summary>
	int monedasNivel;
	/// <summary>
	/// Sums deltaTime across OnGUI calls during the tally and resets each 0.3 s.
	/// </summary>
	float monedasTiempo;
	float posMensajes;
	public UnityEngine.Transform estrellitas;
	public UnityEngine.Transform humito;
	/// <summary>
	/// Time since the last coin; more than 0.8 s breaks the pitch chain.
	/// </summary>
	float timeStars;
	/// <summary>
	/// Bomb hits this race; above 1 the race ends as a loss.
	/// </summary>
	int explosiones;
	float cronoAnterior;
	float tiempoExplosion;
	bool explotando;
	float tiempoTurbos;
	bool turboActivo;
	public UnityEngine.Texture texturaNivel29;
	public UnityEngine.Texture texturaNivel30;
	public UnityEngine.Texture texturaFinalB;
	public UnityEngine.Texture texturaFinalM;
	public UnityEngine.Texture2D texturaF1;
	public UnityEngine.Texture2D texturaF2;
	public UnityEngine.GameObject carroceria1;
	public UnityEngine.GameObject carroceria2;
	public UnityEngine.GameObject carroceria3;
	/// <summary>
	/// Scaled seconds since slow motion started, counted in FixedUpdate.
	/// </summary>
	float camaraLenta;
	/// <summary>
	/// Static slow-motion flag; while it is true, the end fade and the crash check wait.
	/// </summary>
	[System.NonSerialized]
	public static bool controlCLenta;
	/// <summary>
	/// Seconds since the last ramp impulse, reset by rampa1 and rampa2.
	/// </summary>
	float empujando;
}
