/*
 * Runs the pre-game menu: a car-picking screen over a spinning 3D model, and a level browser that
 * slides between scenarios, then fades the audio out and loads the chosen level's scene. Start
 * reads shared progress from d (finished levels, coins, turbo, chosen car) and derives the current
 * level and scenario from it. It then scales the GUI to the screen through the fija helpers and
 * inicializa, spends coins on turbo upgrades and opens one of the two screens. Update dispatches
 * on pantalla: 1 polls seleccionaCoche, 3 polls seleccionaNivel or steps a slide, and 4 fades out
 * and calls cargaNiveles. Screens change through elimina/reinicia pairs, and retraso, reset on
 * most changes, holds input off for 0.3 s; when d.testV is 2, Update first times the frame rate to
 * choose a quality level.
 */
using UnityEngine;
using System;

[System.Serializable]
public partial class menuPrevio : MonoBehaviour
{
	private int textura;
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public Texture2D texturaF3;
	public Texture2D texturaF4;
	public Texture2D candado0a;
	public Texture2D candado0b;
	public Texture2D candado1a;
	public Texture2D candado1b;
	public Texture2D candado2a;
	public Texture2D candado2b;
	public Texture2D candado3a;
	public Texture2D candado3b;
	public Texture2D candado4a;
	public Texture2D candado4b;
	public Texture2D candado5a;
	public Texture2D candado5b;
	public Texture2D candado6a;
	public Texture2D candado6b;
	/// <summary>
	/// Scale from a 1280x720 layout: coefH is width/1280 and coefV is height/720. Start gives both
	/// the smaller of the two, rounded to hundredths, before inicializa runs, so fixed-size boxes
	/// keep their shape.
	/// </summary>
	private float coefH;
	private float coefV;
	/// <summary>
	/// Screen state read by Update: 1 is car selection, 3 the level browser, 4 the fade before
	/// cargaNiveles; it is 0 only until Start opens a screen.
	/// </summary>
	private int pantalla;
	/// <summary>
	/// Seconds since the last screen change or accepted tap. Update ignores taps until it passes
	/// 0.3 and, in state 4, waits for it to pass 2 before loading.
	/// </summary>
	private float retraso;
	/// <summary>
	/// 1 while a scenario slide runs; Update then calls desplazaDerecha (direccion 1) or
	/// desplazaIzquierda instead of seleccionaNivel.
	/// </summary>
	private int animacion;
	private int direccion;
	private float tiempoIntro;
	private float fSize;
	/// <summary>
	/// frames, tframes and testVelo drive the speed test in Update: frames counted in the current
	/// second, time spent in that second, and seconds completed (stops at 3).
	/// </summary>
	private int frames;
	private float tframes;
	private int testVelo;
	private float anchura;
	private float altura;
	public AudioClip fxMasTurbo;
	/// <summary>
	/// Steps taken in the current slide, from 0 to 11; it goes back to 0 on the twelfth step.
	/// </summary>
	private int veces;
	/// <summary>
	/// Cached in Start while all three bodies are still active, because GameObject.Find does not
	/// return inactive objects and texturasCoche must be able to reactivate them.
	/// </summary>
	private GameObject carroceria1;
	private GameObject carroceria2;
	private GameObject carroceria3;

	//=======================================================================
	public virtual void Awake()
	{
		// AudioListener.volume is a static, global setting, and Update fades it to 0 before a
		// level loads, so it is put back to 1 each time this menu wakes.
		AudioListener.volume = 1;
	}

	/// <summary>
	/// fijaAncho, fijaAlto, fijaX and fijaY each change one field of a named GUITexture's
	/// pixelInset. Rect is a struct, so the inset is copied, edited and assigned back; editing the
	/// returned copy would not reach the element. A missing or inactive object makes Find return
	/// null and the .guiTexture access throw.
	/// </summary>
	private void fijaAncho(string nombre, float valor)
	{
		GUITexture elemento = GameObject.Find(nombre).guiTexture;
		Rect inset = elemento.pixelInset;
		inset.width = valor;
		elemento.pixelInset = inset;
	}

	private void fijaAlto(string nombre, float valor)
	{
		GUITexture elemento = GameObject.Find(nombre).guiTexture;
		Rect inset = elemento.pixelInset;
		inset.height = valor;
		elemento.pixelInset = inset;
	}

	private void fijaX(string nombre, float valor)
	{
		GUITexture elemento = GameObject.Find(nombre).guiTexture;
		Rect inset = elemento.pixelInset;
		inset.x = valor;
		elemento.pixelInset = inset;
	}

	private void fijaY(string nombre, float valor)
	{
		GUITexture elemento = GameObject.Find(nombre).guiTexture;
		Rect inset = elemento.pixelInset;
		inset.y = valor;
		elemento.pixelInset = inset;
	}

	/// <summary>
	/// Same copy-edit-assign pattern for the color's alpha: 0 makes an enabled element invisible,
	/// and 0.5 is the dimmed look of the level buttons.
	/// </summary>
	private void fijaAlfa(string nombre, float valor)
	{
		GUITexture elemento = GameObject.Find(nombre).guiTexture;
		Color color = elemento.color;
		color.a = valor;
		elemento.color = color;
	}

	/// <summary>
	/// Lays out the menu for the current coefH/coefV and sets which elements start visible; Start
	/// calls it after making the two scales equal. Width w with x = -w/2 (and likewise for height)
	/// centres the inset on the element's position: at scale 1.5, desbloqueo becomes 840x780 at
	/// (-420, -390).
	/// </summary>
	public void inicializa()
	{
		int a;
		// Below 2 the speed test is not running, so its plane is removed at once; otherwise Update
		// removes it when the test ends.
		if (d.testV < 2)
		{
			Destroy(GameObject.Find("planoBorrar"));
		}
		fijaAncho("desbloqueo", 560 * coefH);
		fijaAlto("desbloqueo", 520 * coefV);
		fijaX("desbloqueo", -280 * coefH);
		fijaY("desbloqueo", -260 * coefV);
		((UnityEngine.Behaviour)GameObject.Find("desbloqueo").guiTexture).enabled = true;
		fijaAncho("instrucciones", 740 * coefH);
		fijaAlto("instrucciones", 254 * coefV);
		fijaX("instrucciones", -370 * coefH);
		fijaY("instrucciones", -127 * coefV);
		((UnityEngine.Behaviour)GameObject.Find("instrucciones").guiTexture).enabled = false;
		fijaAncho("irCoches", 500 * coefH);
		fijaAlto("irCoches", 300 * coefV);
		fijaX("irCoches", -250 * coefH);
		fijaY("irCoches", -150 * coefV);
		// Alpha 0 keeps irCoches invisible even after reiniciaPantalla1 enables it, while
		// seleccionaCoche still tests taps against it.
		fijaAlfa("irCoches", 0);
		((UnityEngine.Behaviour)GameObject.Find("irCoches").guiTexture).enabled = false;
		// Full screen in unscaled pixels, as Start also sets it.
		fijaAncho("pantallaIntro", anchura);
		fijaAlto("pantallaIntro", altura);
		((UnityEngine.Behaviour)GameObject.Find("pantallaIntro").guiTexture).enabled = false;
		fijaAncho("titulo", 390 * coefH);
		fijaAlto("titulo", 130 * coefV);
		fijaX("titulo", -195 * coefH);
		((UnityEngine.Behaviour)GameObject.Find("titulo").guiTexture).enabled = false;
		fijaAncho("titulo", 390 * coefH);
		fijaAlto("titulo", 130 * coefV);
		fijaX("titulo", -195 * coefH);
		fijaAncho("GUIcambioMas", 128 * coefH);
		fijaAlto("GUIcambioMas", 128 * coefV);
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMas").guiTexture).enabled = true;
		fijaX("GUIcambioMas", -128 * coefH);
		fijaAncho("GUIcambioMenos", 128 * coefH);
		fijaAlto("GUIcambioMenos", 128 * coefV);
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMenos").guiTexture).enabled = true;
		fijaAncho("GUInextF", 200 * coefH);
		fijaAlto("GUInextF", 80 * coefV);
		fijaX("GUInextF", -200 * coefH);
		((UnityEngine.Behaviour)GameObject.Find("GUInextF").guiTexture).enabled = true;
		fijaAncho("GUInext2", 200 * coefH);
		fijaAlto("GUInext2", 80 * coefV);
		fijaX("GUInext2", -200 * coefH);
		((UnityEngine.Behaviour)GameObject.Find("GUInext2").guiTexture).enabled = false;
		fijaAncho("GUInext1", 200 * coefH);
		fijaAlto("GUInext1", 80 * coefV);
		fijaX("GUInext1", -200 * coefH);
		((UnityEngine.Behaviour)GameObject.Find("GUInext1").guiTexture).enabled = false;
		fijaAncho("GUIturbo1", 256 * coefH);
		fijaAlto("GUIturbo1", 64 * coefV);
		fijaAncho("GUIturbo2", 256 * coefH);
		fijaAlto("GUIturbo2", 64 * coefV);
		fijaAncho("GUIturbo3", 256 * coefH);
		fijaAlto("GUIturbo3", 64 * coefV);
		fijaAncho("GUIturbo4", 256 * coefH);
		fijaAlto("GUIturbo4", 64 * coefV);
		((UnityEngine.Behaviour)GameObject.Find("GUIturbo1").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("GUIturbo2").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("GUIturbo3").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("GUIturbo4").guiTexture).enabled = false;
		fijaAncho("estrellita", 75 * coefH);
		fijaAlto("estrellita", 50 * coefV);
		// Font sizes round up, so a small positive scale never gives size 0: 50 x 1.5 = 75, and 50
		// x 0.53 = 26.5 becomes 27.
		fSize = Mathf.CeilToInt(50 * coefH);
		GameObject.Find("monedasTotal").guiText.text = d.monedasAcumulado.ToString();
		GameObject.Find("monedasTotal").guiText.fontSize = ((int)fSize);
		GameObject.Find("mensajeFinal").guiText.text = d.texto31;
		GameObject.Find("mensajeFinal").guiText.fontSize = ((int)fSize);
		((UnityEngine.Behaviour)GameObject.Find("mensajeFinal").guiText).enabled = false;
		// Level buttons and textN labels exist for 01 to 09 and 12 to 35; all start as 200-pixel
		// scaled squares at half opacity.
		fijaAncho("GUInivel01", 200 * coefH);
		fijaAncho("GUInivel02", 200 * coefH);
		fijaAncho("GUInivel03", 200 * coefH);
		fijaAncho("GUInivel04", 200 * coefH);
		fijaAncho("GUInivel05", 200 * coefH);
		fijaAncho("GUInivel06", 200 * coefH);
		fijaAncho("GUInivel07", 200 * coefH);
		fijaAncho("GUInivel08", 200 * coefH);
		fijaAncho("GUInivel09", 200 * coefH);
		fijaAncho("GUInivel12", 200 * coefH);
		fijaAncho("GUInivel13", 200 * coefH);
		fijaAncho("GUInivel14", 200 * coefH);
		fijaAncho("GUInivel15", 200 * coefH);
		fijaAncho("GUInivel16", 200 * coefH);
		fijaAncho("GUInivel17", 200 * coefH);
		fijaAncho("GUInivel18", 200 * coefH);
		fijaAncho("GUInivel19", 200 * coefH);
		fijaAncho("GUInivel20", 200 * coefH);
		fijaAncho("GUInivel21", 200 * coefH);
		fijaAncho("GUInivel22", 200 * coefH);
		fijaAncho("GUInivel23", 200 * coefH);
		fijaAncho("GUInivel24", 200 * coefH);
		fijaAncho("GUInivel25", 200 * coefH);
		fijaAncho("GUInivel26", 200 * coefH);
		fijaAncho("GUInivel27", 200 * coefH);
		fijaAncho("GUInivel28", 200 * coefH);
		fijaAncho("GUInivel29", 200 * coefH);
		fijaAncho("GUInivel30", 200 * coefH);
		fijaAncho("GUInivel31", 200 * coefH);
		fijaAncho("GUInivel32", 200 * coefH);
		fijaAncho("GUInivel33", 200 * coefH);
		fijaAncho("GUInivel34", 200 * coefH);
		fijaAncho("GUInivel35", 200 * coefH);
		fijaAlto("GUInivel01", 200 * coefV);
		fijaAlto("GUInivel02", 200 * coefV);
		fijaAlto("GUInivel03", 200 * coefV);
		fijaAlto("GUInivel04", 200 * coefV);
		fijaAlto("GUInivel05", 200 * coefV);
		fijaAlto("GUInivel06", 200 * coefV);
		fijaAlto("GUInivel07", 200 * coefV);
		fijaAlto("GUInivel08", 200 * coefV);
		fijaAlto("GUInivel09", 200 * coefV);
		fijaAlto("GUInivel12", 200 * coefV);
		fijaAlto("GUInivel13", 200 * coefV);
		fijaAlto("GUInivel14", 200 * coefV);
		fijaAlto("GUInivel15", 200 * coefV);
		fijaAlto("GUInivel16", 200 * coefV);
		fijaAlto("GUInivel17", 200 * coefV);
		fijaAlto("GUInivel18", 200 * coefV);
		fijaAlto("GUInivel19", 200 * coefV);
		fijaAlto("GUInivel20", 200 * coefV);
		fijaAlto("GUInivel21", 200 * coefV);
		fijaAlto("GUInivel22", 200 * coefV);
		fijaAlto("GUInivel23", 200 * coefV);
		fijaAlto("GUInivel24", 200 * coefV);
		fijaAlto("GUInivel25", 200 * coefV);
		fijaAlto("GUInivel26", 200 * coefV);
		fijaAlto("GUInivel27", 200 * coefV);
		fijaAlto("GUInivel28", 200 * coefV);
		fijaAlto("GUInivel29", 200 * coefV);
		fijaAlto("GUInivel30", 200 * coefV);
		fijaAlto("GUInivel31", 200 * coefV);
		fijaAlto("GUInivel32", 200 * coefV);
		fijaAlto("GUInivel33", 200 * coefV);
		fijaAlto("GUInivel34", 200 * coefV);
		fijaAlto("GUInivel35", 200 * coefV);
		fijaAlfa("GUInivel01", 0.5f);
		fijaAlfa("GUInivel02", 0.5f);
		fijaAlfa("GUInivel03", 0.5f);
		fijaAlfa("GUInivel04", 0.5f);
		fijaAlfa("GUInivel05", 0.5f);
		fijaAlfa("GUInivel06", 0.5f);
		fijaAlfa("GUInivel07", 0.5f);
		fijaAlfa("GUInivel08", 0.5f);
		fijaAlfa("GUInivel09", 0.5f);
		fijaAlfa("GUInivel12", 0.5f);
		fijaAlfa("GUInivel13", 0.5f);
		fijaAlfa("GUInivel14", 0.5f);
		fijaAlfa("GUInivel15", 0.5f);
		fijaAlfa("GUInivel16", 0.5f);
		fijaAlfa("GUInivel17", 0.5f);
		fijaAlfa("GUInivel18", 0.5f);
		fijaAlfa("GUInivel19", 0.5f);
		fijaAlfa("GUInivel20", 0.5f);
		fijaAlfa("GUInivel21", 0.5f);
		fijaAlfa("GUInivel22", 0.5f);
		fijaAlfa("GUInivel23", 0.5f);
		fijaAlfa("GUInivel24", 0.5f);
		fijaAlfa("GUInivel25", 0.5f);
		fijaAlfa("GUInivel26", 0.5f);
		fijaAlfa("GUInivel27", 0.5f);
		fijaAlfa("GUInivel28", 0.5f);
		fijaAlfa("GUInivel29", 0.5f);
		fijaAlfa("GUInivel30", 0.5f);
		fijaAlfa("GUInivel31", 0.5f);
		fijaAlfa("GUInivel32", 0.5f);
		fijaAlfa("GUInivel33", 0.5f);
		fijaAlfa("GUInivel34", 0.5f);
		fijaAlfa("GUInivel35", 0.5f);
		fijaAncho("estrellita01", 100 * coefH);
		fijaAlto("estrellita01", 100 * coefV);
		fijaAncho("estrellita02", 100 * coefH);
		fijaAlto("estrellita02", 100 * coefV);
		fijaAncho("estrellita03", 100 * coefH);
		fijaAlto("estrellita03", 100 * coefV);
		fijaAncho("estrellita04", 100 * coefH);
		fijaAlto("estrellita04", 100 * coefV);
		fijaAncho("estrellita05", 100 * coefH);
		fijaAlto("estrellita05", 100 * coefV);
		fijaAncho("estrellita06", 100 * coefH);
		fijaAlto("estrellita06", 100 * coefV);
		fijaAncho("estrellita07", 100 * coefH);
		fijaAlto("estrellita07", 100 * coefV);
		fijaAncho("estrellita08", 100 * coefH);
		fijaAlto("estrellita08", 100 * coefV);
		// One size is shared by every textN number label: 76 x 1.5 = 114.
		a = Mathf.CeilToInt(76 * coefH);
		GameObject.Find("textN01").guiText.fontSize = a;
		GameObject.Find("textN02").guiText.fontSize = a;
		GameObject.Find("textN03").guiText.fontSize = a;
		GameObject.Find("textN04").guiText.fontSize = a;
		GameObject.Find("textN05").guiText.fontSize = a;
		GameObject.Find("textN06").guiText.fontSize = a;
		GameObject.Find("textN07").guiText.fontSize = a;
		GameObject.Find("textN08").guiText.fontSize = a;
		GameObject.Find("textN09").guiText.fontSize = a;
		GameObject.Find("textN12").guiText.fontSize = a;
		GameObject.Find("textN13").guiText.fontSize = a;
		GameObject.Find("textN14").guiText.fontSize = a;
		GameObject.Find("textN15").guiText.fontSize = a;
		GameObject.Find("textN16").guiText.fontSize = a;
		GameObject.Find("textN17").guiText.fontSize = a;
		GameObject.Find("textN18").guiText.fontSize = a;
		GameObject.Find("textN19").guiText.fontSize = a;
		GameObject.Find("textN20").guiText.fontSize = a;
		GameObject.Find("textN21").guiText.fontSize = a;
		GameObject.Find("textN22").guiText.fontSize = a;
		GameObject.Find("textN23").guiText.fontSize = a;
		GameObject.Find("textN24").guiText.fontSize = a;
		GameObject.Find("textN25").guiText.fontSize = a;
		GameObject.Find("textN26").guiText.fontSize = a;
		GameObject.Find("textN27").guiText.fontSize = a;
		GameObject.Find("textN28").guiText.fontSize = a;
		GameObject.Find("textN29").guiText.fontSize = a;
		GameObject.Find("textN30").guiText.fontSize = a;
		GameObject.Find("textN31").guiText.fontSize = a;
		GameObject.Find("textN32").guiText.fontSize = a;
		GameObject.Find("textN33").guiText.fontSize = a;
		GameObject.Find("textN34").guiText.fontSize = a;
		GameObject.Find("textN35").guiText.fontSize = a;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario1").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario2").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario3").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario4").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario5").guiTexture).enabled = false;
		// The loading message is prepared here but stays hidden until seleccionaNivel accepts a
		// level.
		a = Mathf.CeilToInt(70 * coefH);
		GameObject.Find("mensajeCarga").guiText.fontSize = a;
		GameObject.Find("mensajeCarga").guiText.text = d.texto02;
		((UnityEngine.Behaviour)GameObject.Find("mensajeCarga").guiText).enabled = false;
		a = Mathf.CeilToInt(50 * coefH);
		GameObject.Find("salida").guiText.fontSize = a;
		// salida starts blank; Start writes the turbo message into it when coins buy an upgrade.
		GameObject.Find("salida").guiText.text = " ";
		a = Mathf.CeilToInt(36 * coefH);
		GameObject.Find("tdesbloqueo").guiText.fontSize = a;
		GameObject.Find("tdesbloqueo").guiText.text = d.texto38;
		((UnityEngine.Behaviour)GameObject.Find("tdesbloqueo").guiText).enabled = true;
	}

	public virtual void Start()
	{
		carroceria1 = GameObject.Find("carroceria1");
		carroceria2 = GameObject.Find("carroceria2");
		carroceria3 = GameObject.Find("carroceria3");
		// Body 1 is the default; texturasCoche then picks the body from d.coche.
		carroceria1.SetActive(true);
		carroceria2.SetActive(false);
		carroceria3.SetActive(false);
		int nivelPasado;
		nivelPasado = 0;
		// Index 0 never holds '0', so the loop stops at the lowest level n with '0' at index n, or
		// gives 33 when levels 1 to 32 are all done. Example: '-110...' gives nivel 3.
		// nivelesHechos needs at least 33 characters or Substring throws.
		for (; nivelPasado < 33; nivelPasado += 1)
		{
			if (d.nivelesHechos.Substring(nivelPasado, 1) == "0")
			{
				break;
			}
		}
		d.nivel = nivelPasado;
		// Screen size as floats, so the divisions below are not integer divisions.
		anchura = (Screen.width * 1);
		altura = (Screen.height * 1);
		// Written as 1 plus the relative excess, this equals width/1280 and height/720: 1920x1080
		// gives 1.5 and 1.5, while 1280x800 gives 1 and about 1.111.
		coefH = (1 + (anchura - 1280) / ((float)(1280)));
		coefV = (1 + (((float)altura)-720)/((float)(720)));
		fijaAncho("mascaraMenu", anchura);
		fijaAlto("mascaraMenu", altura);
		fijaAncho("pantallaIntro", anchura);
		fijaAlto("pantallaIntro", altura);
		// Backgrounds are sized before the scales are made equal, so 1280*coefH and 720*coefV
		// match the screen exactly and the images stretch to fill it.
		fijaAncho("CargaEscenario1", 1280 * coefH);
		fijaAlto("CargaEscenario1", 720 * coefV);
		fijaAncho("CargaEscenario2", 1280 * coefH);
		fijaAlto("CargaEscenario2", 720 * coefV);
		fijaAncho("CargaEscenario3", 1280 * coefH);
		fijaAlto("CargaEscenario3", 720 * coefV);
		fijaAncho("CargaEscenario4", 1280 * coefH);
		fijaAlto("CargaEscenario4", 720 * coefV);
		fijaAncho("CargaEscenario5", 1280 * coefH);
		fijaAlto("CargaEscenario5", 720 * coefV);
		// Rounds to hundredths, then gives both scales the smaller value so scaled boxes keep
		// their proportions and fit the shorter side; 1280x800 ends with both at 1.
		coefH = ((float)(Mathf.Round(coefH * 100)/100));
		coefV = ((float)(Mathf.Round(coefV * 100)/100));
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
		frames = 0;
		tframes = 0;
		testVelo = 0;
		texturasCoche();
		// Four levels per scenario: levels 1-4 are scenario 0, 5-8 are 1, 29-32 are 7, and 33 (all
		// done) is 8; nivel 0 also maps to 0.
		if (d.nivel > 32)
		{
			d.escenario = 8;
		}
		else if (d.nivel > 28)
		{
			d.escenario = 7;
		}
		else if (d.nivel > 24)
		{
			d.escenario = 6;
		}
		else if (d.nivel > 20)
		{
			d.escenario = 5;
		}
		else if (d.nivel > 16)
		{
			d.escenario = 4;
		}
		else if (d.nivel > 12)
		{
			d.escenario = 3;
		}
		else if (d.nivel > 8)
		{
			d.escenario = 2;
		}
		else if (d.nivel > 4)
		{
			d.escenario = 1;
		}
		else
		{
			d.escenario = 0;
		}
		// Runs after the scales are equal. The turbo block below may overwrite the monedasTotal
		// and salida texts set here.
		inicializa();
		// The four upgrades are separate ifs in rising order, so one Start can buy several.
		// Example: 5000 coins at turbo 1 buy 1.1 (4000 left), 1.2 (2500 left) and 1.3 (500 left),
		// then stop because 500 is not over 1000. Each purchase saves coins and turbo to
		// PlayerPrefs at once.
		if (d.monedasAcumulado > 999 && d.turbo == 1)
		{
			audio.PlayOneShot(fxMasTurbo);
			d.monedasAcumulado -= 1000;
			GameObject.Find("monedasTotal").guiText.text = d.monedasAcumulado.ToString();
			GameObject.Find("salida").guiText.text = d.texto29;
			// Turbo levels are compared with == against the same float literals they are set to,
			// so every value must stay written exactly as 1, 1.1f, 1.2f, 1.3f or 1.5f.
			d.turbo = 1.1f;
			PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
			PlayerPrefs.SetFloat("turbo", d.turbo);
			PlayerPrefs.Save();
		}
		if (d.monedasAcumulado > 1499 && d.turbo == 1.1f)
		{
			audio.PlayOneShot(fxMasTurbo);
			d.monedasAcumulado -= 1500;
			GameObject.Find("monedasTotal").guiText.text = d.monedasAcumulado.ToString();
			GameObject.Find("salida").guiText.text = d.texto29;
			d.turbo = 1.2f;
			PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
			PlayerPrefs.SetFloat("turbo", d.turbo);
			PlayerPrefs.Save();
		}
		if (d.monedasAcumulado > 1999 && d.turbo == 1.2f)
		{
			audio.PlayOneShot(fxMasTurbo);
			d.monedasAcumulado -= 2000;
			GameObject.Find("monedasTotal").guiText.text = d.monedasAcumulado.ToString();
			GameObject.Find("salida").guiText.text = d.texto29;
			d.turbo = 1.3f;
			PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
			PlayerPrefs.SetFloat("turbo", d.turbo);
			PlayerPrefs.Save();
		}
		// The last step costs 1000 and shows texto37 instead of texto29. It leads to 1.5, which
		// none of the GUIturbo icons below matches.
		if (d.monedasAcumulado > 1000 && d.turbo == 1.3f)
		{
			audio.PlayOneShot(fxMasTurbo);
			d.monedasAcumulado -= 1000;
			GameObject.Find("monedasTotal").guiText.text = d.monedasAcumulado.ToString();
			GameObject.Find("salida").guiText.text = d.texto37;
			d.turbo = 1.5f;
			PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
			PlayerPrefs.SetFloat("turbo", d.turbo);
			PlayerPrefs.Save();
		}
		// Shows the icon for the current turbo level. inicializa hid all four, so at 1.5 none is
		// shown.
		if (d.turbo == 1)
		{
			((UnityEngine.Behaviour)GameObject.Find("GUIturbo1").guiTexture).enabled = true;
		}
		if (d.turbo == 1.1f)
		{
			((UnityEngine.Behaviour)GameObject.Find("GUIturbo2").guiTexture).enabled = true;
		}
		if (d.turbo == 1.2f)
		{
			((UnityEngine.Behaviour)GameObject.Find("GUIturbo3").guiTexture).enabled = true;
		}
		if (d.turbo == 1.3f)
		{
			((UnityEngine.Behaviour)GameObject.Find("GUIturbo4").guiTexture).enabled = true;
		}
		// turbo1 and turbo2 objects: both hidden at 1, only turbo1 kept at 1.1, only turbo2 kept
		// at 1.2, and both kept at 1.3 or 1.5.
		float nivelTurbo = d.turbo;
		if (nivelTurbo == 1)
		{
			GameObject.Find("turbo1").SetActive(false);
			GameObject.Find("turbo2").SetActive(false);
		}
		else if (nivelTurbo == 1.1f)
		{
			GameObject.Find("turbo2").SetActive(false);
		}
		else if (nivelTurbo == 1.2f)
		{
			GameObject.Find("turbo1").SetActive(false);
		}
		textura = 1;
		animacion = 0;
		pantalla = 0;
		retraso = 0;
		// While the speed test is pending, the intro covers the screen until Update ends the test;
		// otherwise the title shows at once.
		if (d.testV == 2)
		{
			((UnityEngine.Behaviour)GameObject.Find("pantallaIntro").guiTexture).enabled = true;
		}
		else
		{
			((UnityEngine.Behaviour)GameObject.Find("pantallaIntro").guiTexture).enabled = false;
			((UnityEngine.Behaviour)GameObject.Find("titulo").guiTexture).enabled = true;
		}
		// The first arrival opens the car screen. Coming back from a level, after cargaNiveles has
		// set estoyJugando, opens the level browser on the saved scenario.
		if (!d.estoyJugando)
		{
			eliminaPantalla3();
			reiniciaPantalla1();
		}
		else
		{
			eliminaPantalla1();
			reiniciaPantalla3();
		}
		tiempoIntro = 0;
		// The test runs with a 60 fps target and quality 1, so a second's frame count can reach
		// the 50 that Update checks.
		if (d.testV == 2)
		{
			Application.targetFrameRate = 60;
			QualitySettings.SetQualityLevel(1, true);
		}
	}

	/// <summary>
	/// Hides all five scenario backgrounds; reiniciaPantalla3 calls it before enabling the one for
	/// d.escenario.
	/// </summary>
	public void ocultaFondos()
	{
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario1").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario2").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario3").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario4").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario5").guiTexture).enabled = false;
	}

	/// <summary>
	/// Takes the level browser off screen by moving GUI3 to x = 5, outside the 0 to -8 stops that
	/// reiniciaPantalla3 and the slides use; nothing under GUI3 is disabled.
	/// </summary>
	public void eliminaPantalla3()
	{
		int posicionX = 5;
		Vector3 posicion = GameObject.Find("GUI3").transform.position;
		posicion.x = posicionX;
		GameObject.Find("GUI3").transform.position = posicion;
	}

	/// <summary>
	/// Hides the car screen by turning off the 3D scene's mesh renderers and its buttons.
	/// GUIcambioMas and GUIcambioMenos stay on because the level browser reuses them for paging.
	/// </summary>
	public void eliminaPantalla1()
	{
		oculta(GameObject.Find("ESCENA3D"));
		((UnityEngine.Behaviour)GameObject.Find("GUInext1").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("GUInextF").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("irCoches").guiTexture).enabled = false;
	}

	/// <summary>
	/// Opens the car screen. visualiza also hides any scenario background the browser left on, and
	/// GUInext2, the browser's back button, is turned off.
	/// </summary>
	public void reiniciaPantalla1()
	{
		pantalla = 1;
		retraso = 0;
		visualiza(GameObject.Find("ESCENA3D"));
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMas").guiTexture).enabled = true;
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMenos").guiTexture).enabled = true;
		((UnityEngine.Behaviour)GameObject.Find("GUInextF").guiTexture).enabled = true;
		((UnityEngine.Behaviour)GameObject.Find("GUInext1").guiTexture).enabled = true;
		((UnityEngine.Behaviour)GameObject.Find("irCoches").guiTexture).enabled = true;
		((UnityEngine.Behaviour)GameObject.Find("GUInext2").guiTexture).enabled = false;
	}

	/// <summary>
	/// Opens the level browser on the current scenario. GUI3 is put at x = -escenario, where the
	/// slides snap it, with that scenario's background and the paging buttons as the slides leave
	/// them. nivelesVisibles and nivelesHechos hold one character per level after the '-' at index
	/// 0: a visible level shows its number, a level not yet visible shows its candado face, and a
	/// finished level shows its star.
	/// </summary>
	public void reiniciaPantalla3()
	{
		pantalla = 3;
		retraso = 0;
		int posicionX = -d.escenario;
		Vector3 posicion = GameObject.Find("GUI3").transform.position;
		posicion.x = posicionX;
		GameObject.Find("GUI3").transform.position = posicion;
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMas").guiTexture).enabled = true;
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMenos").guiTexture).enabled = true;
		// No forward button at the last scenario and no back button at the first.
		if (d.escenario == 8)
		{
			((UnityEngine.Behaviour)GameObject.Find("GUIcambioMas").guiTexture).enabled = false;
		}
		if (d.escenario == 0)
		{
			((UnityEngine.Behaviour)GameObject.Find("GUIcambioMenos").guiTexture).enabled = false;
		}
		((UnityEngine.Behaviour)GameObject.Find("GUInext2").guiTexture).enabled = true;
		ocultaFondos();
		// Two scenarios share each background: 0-1 use CargaEscenario1, 2-3 use 2, 4-5 use 3, 6-7
		// use 4, and 8 uses 5.
		if (d.escenario > 7)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario5").guiTexture).enabled = true;
		}
		else if (d.escenario > 5)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario4").guiTexture).enabled = true;
		}
		else if (d.escenario > 3)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario3").guiTexture).enabled = true;
		}
		else if (d.escenario > 1)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario2").guiTexture).enabled = true;
		}
		else
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario1").guiTexture).enabled = true;
		}
		// One candado face per level, in the order they are declared. This menu offers levels 1
		// to 8, the ones cargaNiveles loads.
		Texture2D[] candados = new Texture2D[] { candado0a, candado0b, candado1a, candado1b, candado2a, candado2b, candado3a, candado3b, candado4a, candado4b, candado5a, candado5b, candado6a, candado6b };
		int n = 1;
		for (; n < 9; n += 1)
		{
			// Two-digit suffix, e.g. 3 becomes "03", matching the names GUInivel03, textN03 and
			// estrellita03.
			string numero = n.ToString("00");
			((UnityEngine.Behaviour)GameObject.Find("GUInivel" + numero).guiTexture).enabled = true;
			if (d.nivelesVisibles.Substring(n, 1) == "1")
			{
				GameObject.Find("textN" + numero).guiText.text = n.ToString();
				((UnityEngine.Behaviour)GameObject.Find("textN" + numero).guiText).enabled = true;
			}
			else
			{
				// candados[n - 1]: level 1 gets candado0a, level 2 gets candado0b, and level 8
				// gets candado3b.
				GameObject.Find("GUInivel" + numero).guiTexture.texture = candados[n - 1];
				((UnityEngine.Behaviour)GameObject.Find("textN" + numero).guiText).enabled = false;
			}
			if (d.nivelesHechos.Substring(n, 1) == "1")
			{
				((UnityEngine.Behaviour)GameObject.Find("estrellita" + numero).guiTexture).enabled = true;
			}
			else
			{
				((UnityEngine.Behaviour)GameObject.Find("estrellita" + numero).guiTexture).enabled = false;
			}
		}
	}

	/// <summary>
	/// Only a touch that has just ended is handled, as in seleccionaCoche. The paging buttons start
	/// a slide that Update carries on: direccion 1 slides right, back to the previous scenario. A
	/// visible level's button starts the fade that ends in cargaNiveles; a level not yet visible
	/// does nothing.
	/// </summary>
	public void seleccionaNivel()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// A paging button that is off (first or last scenario) does not slide.
				if (((UnityEngine.Behaviour)GameObject.Find("GUIcambioMas").guiTexture).enabled && GameObject.Find("GUIcambioMas").guiTexture.HitTest(((Vector3)Input.GetTouch(0).position)))
				{
					animacion = 1;
					direccion = 0;
				}
				if (((UnityEngine.Behaviour)GameObject.Find("GUIcambioMenos").guiTexture).enabled && GameObject.Find("GUIcambioMenos").guiTexture.HitTest(((Vector3)Input.GetTouch(0).position)))
				{
					animacion = 1;
					direccion = 1;
				}
				int n = 1;
				for (; n < 9; n += 1)
				{
					if (GameObject.Find("GUInivel" + n.ToString("00")).guiTexture.HitTest(((Vector3)Input.GetTouch(0).position)))
					{
						if (d.nivelesVisibles.Substring(n, 1) == "1")
						{
							// d.nivel takes the button's number directly. d.escenario is left as
							// browsed, and that is the value cargaNiveles saves.
							d.nivel = n;
							pantalla = 4;
							retraso = 0;
							((UnityEngine.Behaviour)GameObject.Find("mensajeCarga").guiText).enabled = true;
						}
					}
				}
				if (GameObject.Find("GUInext2").guiTexture.HitTest(((Vector3)Input.GetTouch(0).position)))
				{
					eliminaPantalla3();
					reiniciaPantalla1();
				}
			}
		}
		// Escape (Android's back key) returns to the car screen as GUInext2 does.
		if (Input.GetKey(KeyCode.Escape))
		{
			// GetKey is true on every frame the key is held. reiniciaPantalla1 resets retraso, so
			// seleccionaCoche starts reading the key again 0.3 s later.
			eliminaPantalla3();
			reiniciaPantalla1();
		}
	}

	/// <summary>
	/// Turns on every MeshRenderer under objeto and hides the scenario backgrounds.
	/// GetComponentsInChildren with only a type skips inactive children.
	/// </summary>
	public void visualiza(GameObject objeto)
	{
		Component[] componentes = objeto.GetComponentsInChildren(typeof(MeshRenderer));
		int j = 0;
		for (int total = componentes.Length; j < total; j += 1)
		{
			Renderer render = ((Renderer)componentes[j]);
			render.enabled = true;
		}
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario1").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario2").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario3").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario4").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario5").guiTexture).enabled = false;
	}

	/// <summary>
	/// Disables the renderers instead of deactivating the objects, so transforms and scripts under
	/// objeto keep running and visualiza can undo it.
	/// </summary>
	public void oculta(GameObject objeto)
	{
		Component[] componentes = objeto.GetComponentsInChildren(typeof(MeshRenderer));
		int k = 0;
		for (int total = componentes.Length; k < total; k += 1)
		{
			Renderer render = ((Renderer)componentes[k]);
			render.enabled = false;
		}
	}

	public virtual void Update()
	{
		if (d.testV == 2)
		{
			// Speed test: frames are counted one second at a time. After the third second, fewer
			// than 50 frames in that second selects quality 0, otherwise 1; for example, 42 frames
			// gives testV 0.
			if (testVelo < 3)
			{
				frames += 1;
				tframes += Time.deltaTime;
				if (!(tframes <= 1))
				{
					tframes = 0;
					testVelo += 1;
					if (testVelo == 3)
					{
						if (frames < 50)
						{
							d.testV = 0;
						}
						else
						{
							d.testV = 1;
						}
						Destroy(GameObject.Find("planoBorrar"));
						Application.targetFrameRate = 30;
						QualitySettings.SetQualityLevel(d.testV, true);
						((UnityEngine.Behaviour)GameObject.Find("pantallaIntro").guiTexture).enabled = false;
						((UnityEngine.Behaviour)GameObject.Find("titulo").guiTexture).enabled = true;
						// Sets the quaternion's x component to 0 directly, not an Euler angle, and
						// writes the rotation back.
						int rotacionX = 0;
						Quaternion rotacion = GameObject.Find("Eje").transform.rotation;
						rotacion.x = rotacionX;
						GameObject.Find("Eje").transform.rotation = rotacion;
					}
					// frames restarts every second, so only the third second's count decides.
					frames = 0;
				}
			}
		}
		else
		{
			// Without the test, these settings are applied again on every frame.
			Application.targetFrameRate = 30;
			QualitySettings.SetQualityLevel(d.testV, true);
			((UnityEngine.Behaviour)GameObject.Find("pantallaIntro").guiTexture).enabled = false;
			((UnityEngine.Behaviour)GameObject.Find("titulo").guiTexture).enabled = true;
			int rotacionX = 0;
			Quaternion rotacion = GameObject.Find("Eje").transform.rotation;
			rotacion.x = rotacionX;
			GameObject.Find("Eje").transform.rotation = rotacion;
		}
		retraso += Time.deltaTime;
		if (pantalla == 1)
		{
			// Spins the car model 2 degrees per frame about its local up axis, so the speed
			// follows the frame rate: 60 degrees per second at 30 fps.
			GameObject.Find("Eje").transform.Rotate(Vector3.up * (-2));
		}
		if (pantalla == 1 && !(retraso <= 0.3f))
		{
			seleccionaCoche();
		}
		if (pantalla == 3 && !(retraso <= 0.3f))
		{
			if (animacion == 0)
			{
				seleccionaNivel();
			}
			else
			{
				if (direccion == 1)
				{
					desplazaDerecha();
				}
				else
				{
					desplazaIzquierda();
				}
			}
		}
		if (pantalla == 4)
		{
			// Volume drops 0.02 per frame, reaching 0 from 1 after about 50 frames. The load then
			// waits until 2 s have passed since the level was picked.
			if (!(AudioListener.volume <= 0))
			{
				AudioListener.volume -= 0.02f;
			}
			else
			{
				if (!(retraso <= 2))
				{
					// Once set, the next Start of this menu opens the level browser.
					d.estoyJugando = true;
					cargaNiveles();
				}
			}
		}
	}

	/// <summary>
	/// Maps d.coche to a body: 1 and 2 share carroceria1 with texturaF1 or texturaF2, 3 shows
	/// carroceria2, and 4 shows carroceria3; any other value changes nothing. Renderer.material
	/// gives each renderer its own material instance, so the texture swap does not alter the shared
	/// asset.
	/// </summary>
	public void texturasCoche()
	{
		int coche = d.coche;
		if (coche == 1)
		{
			carroceria1.SetActive(true);
			carroceria2.SetActive(false);
			carroceria3.SetActive(false);
			// Found by name again; this works only because carroceria1 was just activated.
			Component[] componentes = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
			int m = 0;
			for (int total = componentes.Length; m < total; m += 1)
			{
				Material material = ((Renderer)componentes[m]).material;
				material.mainTexture = texturaF1;
			}
		}
		if (coche == 2)
		{
			carroceria1.SetActive(true);
			carroceria2.SetActive(false);
			carroceria3.SetActive(false);
			Component[] componentes = GameObject.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
			int q = 0;
			for (int total = componentes.Length; q < total; q += 1)
			{
				Material material = ((Renderer)componentes[q]).material;
				material.mainTexture = texturaF2;
			}
		}
		if (coche == 3)
		{
			carroceria1.SetActive(false);
			carroceria2.SetActive(true);
			carroceria3.SetActive(false);
		}
		if (coche == 4)
		{
			carroceria1.SetActive(false);
			carroceria2.SetActive(false);
			carroceria3.SetActive(true);
		}
	}

	public void seleccionaCoche()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if (GameObject.Find("GUIcambioMas").guiTexture.HitTest(((Vector3)Input.GetTouch(0).position)))
				{
					retraso = 0;
					// Cycles 1 to 4 with wrap-around: forward from 4 goes to 1, back from 1 goes
					// to 4.
					d.coche += 1;
					if (d.coche > 4)
					{
						d.coche = 1;
					}
					texturasCoche();
				}
				if (GameObject.Find("GUIcambioMenos").guiTexture.HitTest(((Vector3)Input.GetTouch(0).position)))
				{
					retraso = 0;
					d.coche -= 1;
					if (d.coche < 1)
					{
						d.coche = 4;
					}
					texturasCoche();
				}
				if (GameObject.Find("GUInext1").guiTexture.HitTest(((Vector3)Input.GetTouch(0).position)))
				{
					retraso = 0;
					// reiniciaPantalla3 sets pantalla to 3 right after this, so the 1 does not
					// stand.
					pantalla = 1;
					eliminaPantalla1();
					reiniciaPantalla3();
				}
				if (GameObject.Find("irCoches").guiTexture.HitTest(((Vector3)Input.GetTouch(0).position)))
				{
					retraso = 0;
					pantalla = 1;
					eliminaPantalla1();
					reiniciaPantalla3();
				}
				if (GameObject.Find("GUInextF").guiTexture.HitTest(((Vector3)Input.GetTouch(0).position)))
				{
					// rateit 1 quits the app; any other value loads the zrate scene.
					if (d.rateit == 1)
					{
						Application.Quit();
					}
					else
					{
						Application.LoadLevel("zrate");
					}
				}
				if (GameObject.Find("desbloqueo").guiTexture.HitTest(((Vector3)Input.GetTouch(0).position)))
				{
					// Loads the compraPre scene.
					Application.LoadLevel("compraPre");
				}
			}
		}
		// Escape (Android's back key) leaves as GUInextF does.
		if (Input.GetKey(KeyCode.Escape))
		{
			if (d.rateit == 1)
			{
				Application.Quit();
			}
			else
			{
				Application.LoadLevel("zrate");
			}
		}
	}

	/// <summary>
	/// Saves the browsed scenario, hides the paging buttons and loads the scene for d.nivel. Levels
	/// 1-4 share escena10, and 5 to 8 each have their own; any other level loads nothing.
	/// </summary>
	public void cargaNiveles()
	{
		PlayerPrefs.SetInt("escenario", d.escenario);
		PlayerPrefs.Save();
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMas").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMenos").guiTexture).enabled = false;
		d.estoyJugando = true;
		if (d.nivel > 0 && d.nivel < 5)
		{
			Application.LoadLevel("escena10");
		}
		if (d.nivel == 5)
		{
			Application.LoadLevel("escena21");
		}
		if (d.nivel == 6)
		{
			Application.LoadLevel("escena31");
		}
		if (d.nivel == 7)
		{
			Application.LoadLevel("escena11");
		}
		if (d.nivel == 8)
		{
			Application.LoadLevel("escena30");
		}
	}

	public void desplazaIzquierda()
	{
		// Moves GUI3 0.08 left per frame. After 12 frames (0.96) it snaps to x = -(escenario + 1),
		// which removes the 0.04 shortfall and any float drift. Example from scenario 2: x goes
		// -2.08 ... -2.96, then -3 with escenario 3.
		float nuevaX = GameObject.Find("GUI3").transform.position.x - 0.08f;
		Vector3 posicion = GameObject.Find("GUI3").transform.position;
		posicion.x = nuevaX;
		GameObject.Find("GUI3").transform.position = posicion;
		veces += 1;
		if (veces == 12)
		{
			animacion = 0;
			veces = 0;
			// Resetting retraso makes the browser wait 0.3 s after the slide before it takes the
			// next tap.
			retraso = 0;
			d.escenario += 1;
			int posicionFinal = -d.escenario;
			Vector3 posicionAjustada = GameObject.Find("GUI3").transform.position;
			posicionAjustada.x = posicionFinal;
			GameObject.Find("GUI3").transform.position = posicionAjustada;
		}
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMas").guiTexture).enabled = true;
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMenos").guiTexture).enabled = true;
		if (d.escenario == 8)
		{
			((UnityEngine.Behaviour)GameObject.Find("GUIcambioMas").guiTexture).enabled = false;
		}
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario1").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario2").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario3").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario4").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario5").guiTexture).enabled = false;
		// Until the snap, this mapping still uses the old escenario, so the background changes
		// only on the twelfth frame.
		if (d.escenario > 7)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario5").guiTexture).enabled = true;
		}
		else if (d.escenario > 5)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario4").guiTexture).enabled = true;
		}
		else if (d.escenario > 3)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario3").guiTexture).enabled = true;
		}
		else if (d.escenario > 1)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario2").guiTexture).enabled = true;
		}
		else
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario1").guiTexture).enabled = true;
		}
	}

	public void desplazaDerecha()
	{
		// Mirror of desplazaIzquierda: +0.08 per frame, and after 12 frames escenario drops by one
		// and GUI3 snaps to its stop. Unlike desplazaIzquierda, it leaves retraso unchanged.
		float nuevaX = GameObject.Find("GUI3").transform.position.x + 0.08f;
		Vector3 posicion = GameObject.Find("GUI3").transform.position;
		posicion.x = nuevaX;
		GameObject.Find("GUI3").transform.position = posicion;
		veces += 1;
		if (veces == 12)
		{
			animacion = 0;
			veces = 0;
			d.escenario -= 1;
			int posicionFinal = -d.escenario;
			Vector3 posicionAjustada = GameObject.Find("GUI3").transform.position;
			posicionAjustada.x = posicionFinal;
			GameObject.Find("GUI3").transform.position = posicionAjustada;
		}
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMas").guiTexture).enabled = true;
		((UnityEngine.Behaviour)GameObject.Find("GUIcambioMenos").guiTexture).enabled = true;
		// Paging back turns GUIcambioMas back on, and reaching scenario 0 turns GUIcambioMenos
		// off.
		if (d.escenario == 0)
		{
			((UnityEngine.Behaviour)GameObject.Find("GUIcambioMenos").guiTexture).enabled = false;
		}
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario1").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario2").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario3").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario4").guiTexture).enabled = false;
		((UnityEngine.Behaviour)GameObject.Find("CargaEscenario5").guiTexture).enabled = false;
		if (d.escenario > 7)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario5").guiTexture).enabled = true;
		}
		else if (d.escenario > 5)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario4").guiTexture).enabled = true;
		}
		else if (d.escenario > 3)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario3").guiTexture).enabled = true;
		}
		else if (d.escenario > 1)
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario2").guiTexture).enabled = true;
		}
		else
		{
			((UnityEngine.Behaviour)GameObject.Find("CargaEscenario1").guiTexture).enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}
