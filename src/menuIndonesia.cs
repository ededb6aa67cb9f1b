/*
 * Runs a two-screen menu: a car picker over a 3D scene, and a sliding strip of level buttons
 * grouped into stages. Choosing a level fades out the audio and then loads a scene for that level.
 * Start finds the first unfinished level and derives a stage from it. It also scales every GUI
 * element to the screen, spends saved coins on turbo steps, and opens one screen or the other
 * depending on d.estoyJugando. Update then dispatches each frame on pantalla: 1 rotates the car
 * and reads touches, 3 reads level touches or advances a slide, and 4 fades the volume before
 * cargaNiveles. The retraso timer is shared by all screens and is reset on each action. When
 * d.testV is 2, the first seconds also count frames to pick a quality level.
 */
using System; 

[Serializable]
public partial class menuIndonesia : UnityEngine.MonoBehaviour
{
	private int textura;
	/// <summary>
	/// Cars 1 and 2 share the carroceria1 body and differ only by texture: texturasCoche puts
	/// texturaF1 or texturaF2 on every MeshRenderer under it.
	/// </summary>
	public UnityEngine.Texture2D texturaF1;
	public UnityEngine.Texture2D texturaF2;
	/// <summary>
	/// Fourteen lock faces. reiniciaPantalla3 indexes them by level number minus one, so the twelve
	/// levels it shows use the first twelve.
	/// </summary>
	public UnityEngine.Texture2D candado0a;
	public UnityEngine.Texture2D candado0b;
	public UnityEngine.Texture2D candado1a;
	public UnityEngine.Texture2D candado1b;
	public UnityEngine.Texture2D candado2a;
	public UnityEngine.Texture2D candado2b;
	public UnityEngine.Texture2D candado3a;
	public UnityEngine.Texture2D candado3b;
	public UnityEngine.Texture2D candado4a;
	public UnityEngine.Texture2D candado4b;
	public UnityEngine.Texture2D candado5a;
	public UnityEngine.Texture2D candado5b;
	public UnityEngine.Texture2D candado6a;
	public UnityEngine.Texture2D candado6b;
	/// <summary>
	/// Horizontal scale against a 1280-pixel-wide layout. Start later sets coefH and coefV to the
	/// same value, the smaller of the two.
	/// </summary>
	private float coefH;
	private float coefV;
	/// <summary>
	/// Screen state read by Update: 1 is car selection, 3 is the level strip, and 4 is the fade
	/// before a scene loads. No branch handles any other value.
	/// </summary>
	private int pantalla;
	/// <summary>
	/// Seconds since the last screen change or button action. Screens 1 and 3 read input only once
	/// it passes 0.3, and screen 4 uses it to time the wait after the fade.
	/// </summary>
	private float retraso;
	/// <summary>
	/// 0 while the level strip is idle, 1 while a slide runs. direccion picks desplazaDerecha (1)
	/// or desplazaIzquierda (0).
	/// </summary>
	private int animacion;
	private int direccion;
	private float tiempoIntro;
	/// <summary>
	/// Font size from 50*coefH, rounded up, shared by the coin total and the final message.
	/// </summary>
	private float fSize;
	/// <summary>
	/// frames and tframes count frames and seconds for the speed test; testVelo counts the whole
	/// seconds that have passed.
	/// </summary>
	private int frames;
	private float tframes;
	private int testVelo;
	/// <summary>
	/// Screen size in pixels as floats, set in Start before inicializa reads them.
	/// </summary>
	private float anchura;
	private float altura;
	public UnityEngine.AudioClip fxMasTurbo;
	/// <summary>
	/// Frames into the current slide. Twelve steps of 0.08 move GUI3 by 0.96, and then the slide
	/// snaps it to a whole position.
	/// </summary>
	private int veces;
	/// <summary>
	/// The three car bodies, found by name in Start. texturasCoche leaves exactly one of them
	/// active.
	/// </summary>
	private UnityEngine.GameObject carroceria1;
	private UnityEngine.GameObject carroceria2;
	private UnityEngine.GameObject carroceria3;
	/// <summary>
	/// GUITexture.pixelInset is a Rect struct, so the helper copies it, changes one field and
	/// assigns it back. Changing a field on the returned value alone would not reach the texture.
	/// The object is looked up by name on every call.
	/// </summary>
	private void ponAncho(string nombre, float valor) {
		UnityEngine.GUITexture textura2D = UnityEngine.GameObject.Find(nombre).guiTexture;
		UnityEngine.Rect marco = textura2D.pixelInset;
		marco.width = valor;
		textura2D.pixelInset = marco;
	}
	/// <summary>
	/// Same copy, change and assign pattern as ponAncho, for the height.
	/// </summary>
	private void ponAlto(string nombre, float valor) {
		UnityEngine.GUITexture textura2D = UnityEngine.GameObject.Find(nombre).guiTexture;
		UnityEngine.Rect marco = textura2D.pixelInset;
		marco.height = valor;
		textura2D.pixelInset = marco;
	}
	/// <summary>
	/// Same pattern as ponAncho, for the left offset.
	/// </summary>
	private void ponX(string nombre, float valor) {
		UnityEngine.GUITexture textura2D = UnityEngine.GameObject.Find(nombre).guiTexture;
		UnityEngine.Rect marco = textura2D.pixelInset;
		marco.x = valor;
		textura2D.pixelInset = marco;
	}
	/// <summary>
	/// Same pattern as ponAncho, for the bottom offset.
	/// </summary>
	private void ponY(string nombre, float valor) {
		UnityEngine.GUITexture textura2D = UnityEngine.GameObject.Find(nombre).guiTexture;
		UnityEngine.Rect marco = textura2D.pixelInset;
		marco.y = valor;
		textura2D.pixelInset = marco;
	}
	/// <summary>
	/// Restores full volume, which the fade at pantalla 4 lowers to zero before a scene loads.
	/// </summary>
	public virtual void Awake() {
		UnityEngine.AudioListener.volume = 1;
	}
	/// <summary>
	/// Order matters here. The bodies must be found before texturasCoche runs, and coefH and coefV
	/// must be final before inicializa. The turbo blocks come after inicializa because they
	/// overwrite the monedasTotal and salida texts that inicializa sets.
	/// </summary>
	public virtual void Start() {
		carroceria1 = UnityEngine.GameObject.Find("carroceria1");
		carroceria2 = UnityEngine.GameObject.Find("carroceria2");
		carroceria3 = UnityEngine.GameObject.Find("carroceria3");
		carroceria1.SetActive(true);
		carroceria2.SetActive(false);
		carroceria3.SetActive(false);
		// Scans nivelesHechos from index 0 for the first '0'. Index 0 holds '-', so the scan moves
		// past it. For "-1110…" the loop stops at 4, and with no '0' in indices 0 to 32 it ends at
		// 33. The string needs at least 33 characters unless a '0' comes earlier, or Substring
		// throws.
		int cicloBusca = (int)(0f);
		for (; ((float)cicloBusca) < 33; ++cicloBusca) {
			if (d.nivelesHechos.Substring(cicloBusca, 1) == "0") {
				break;
			}
		}
		d.nivel = (int)(cicloBusca);
		anchura = (UnityEngine.Screen.width*1.0f);
		altura = (UnityEngine.Screen.height*1.0f);
		// 1 + (w - 1280)/1280 equals w/1280. A 1024x600 screen gives coefH 0.8 and coefV about
		// 0.8333.
		coefH = (1 + (((float)anchura) - 1280)/1280);
		coefV = (1 + (((float)altura) - 720)/720);
		// The full-screen layers and the five backdrops are sized before the rounding below. At
		// this point 1280*coefH still equals the screen width exactly.
		ponAncho("mascaraMenu", (float)anchura);
		ponAlto("mascaraMenu", (float)altura);
		ponAncho("pantallaIntro", (float)anchura);
		ponAlto("pantallaIntro", (float)altura);
		ponAncho("CargaEscenario1", (float)(1280*coefH));
		ponAlto("CargaEscenario1", (float)(720*coefV));
		ponAncho("CargaEscenario2", (float)(1280*coefH));
		ponAlto("CargaEscenario2", (float)(720*coefV));
		ponAncho("CargaEscenario3", (float)(1280*coefH));
		ponAlto("CargaEscenario3", (float)(720*coefV));
		ponAncho("CargaEscenario4", (float)(1280*coefH));
		ponAlto("CargaEscenario4", (float)(720*coefV));
		ponAncho("CargaEscenario5", (float)(1280*coefH));
		ponAlto("CargaEscenario5", (float)(720*coefV));
		// Rounds both factors to two decimals and keeps the smaller one for both axes. For
		// 1024x600 this gives 0.8 and 0.83, and both become 0.8. Everything inicializa lays out
		// therefore keeps its 1280x720 aspect.
		coefH = ((float)UnityEngine.Mathf.Round(coefH*100)/100);
		coefV = ((float)UnityEngine.Mathf.Round(coefV*100)/100);
		if (coefH == coefV) {
		} else if (!(coefH >= coefV)) {
			coefV = ((float)coefH);
		} else {
			coefH = ((float)coefV);
		}
		frames = (int)0;
		tframes = (float)0;
		testVelo = (int)0;
		texturasCoche();
		// Four levels per stage: levels 1 to 4 give stage 0, 5 to 8 give 1, and so on up to 29 to
		// 32, which give 7. Level 33 gives 8. Level 0 also falls to stage 0. For example, level 10
		// passes "> 8" and gets stage 2.
		if (d.nivel > 32) {
			d.escenario = (int)8;
		} else if (d.nivel > 28) {
			d.escenario = (int)7;
		} else if (d.nivel > 24) {
			d.escenario = (int)6;
		} else if (d.nivel > 20) {
			d.escenario = (int)5;
		} else if (d.nivel > 16) {
			d.escenario = (int)4;
		} else if (d.nivel > 12) {
			d.escenario = (int)3;
		} else if (d.nivel > 8) {
			d.escenario = (int)2;
		} else if (d.nivel > 4) {
			d.escenario = (int)1;
		} else {
			d.escenario = (int)0;
		}
		inicializa();
		// Chino para el turbo
		if (d.monedasAcumulado > 999 && d.turbo == 1) {
			audio.PlayOneShot(fxMasTurbo);
			d.monedasAcumulado -= 1000;
			UnityEngine.GameObject.Find("monedasTotal").guiText.text = (System.Convert.ToString(d.monedasAcumulado));
			UnityEngine.GameObject.Find("salida").guiText.text = d.texto29;
			d.turbo = 1.1f;
			// Each step writes the coins and the turbo to PlayerPrefs and saves them immediately.
			UnityEngine.PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
			UnityEngine.PlayerPrefs.SetFloat("turbo", d.turbo);
			UnityEngine.PlayerPrefs.Save();
		}
		if (d.monedasAcumulado > 1499 && d.turbo == 1.1f) {
			audio.PlayOneShot(fxMasTurbo);
			d.monedasAcumulado -= 1500;
			UnityEngine.GameObject.Find("monedasTotal").guiText.text = (System.Convert.ToString(d.monedasAcumulado));
			UnityEngine.GameObject.Find("salida").guiText.text = d.texto29;
			d.turbo = 1.2f;
			UnityEngine.PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
			UnityEngine.PlayerPrefs.SetFloat("turbo", d.turbo);
			UnityEngine.PlayerPrefs.Save();
		}
		if (d.monedasAcumulado > 1999 && d.turbo == 1.2f) {
			audio.PlayOneShot(fxMasTurbo);
			d.monedasAcumulado -= 2000;
			UnityEngine.GameObject.Find("monedasTotal").guiText.text = (System.Convert.ToString(d.monedasAcumulado));
			UnityEngine.GameObject.Find("salida").guiText.text = d.texto29;
			d.turbo = 1.3f;
			UnityEngine.PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
			UnityEngine.PlayerPrefs.SetFloat("turbo", d.turbo);
			UnityEngine.PlayerPrefs.Save();
		}
		// The last step costs 1000, jumps from 1.3 straight to 1.5, and shows texto37 instead of
		// texto29.
		if (d.monedasAcumulado > 999 && d.turbo == 1.3f) {
			audio.PlayOneShot(fxMasTurbo);
			d.monedasAcumulado -= 1000;
			UnityEngine.GameObject.Find("monedasTotal").guiText.text = (System.Convert.ToString(d.monedasAcumulado));
			UnityEngine.GameObject.Find("salida").guiText.text = d.texto37;
			d.turbo = 1.5f;
			UnityEngine.PlayerPrefs.SetInt("monedasAcumulado", d.monedasAcumulado);
			UnityEngine.PlayerPrefs.SetFloat("turbo", d.turbo);
			UnityEngine.PlayerPrefs.Save();
		}
		// One indicator each for 1, 1.1, 1.2 and 1.3. At 1.5 all four stay off, as inicializa left
		// them.
		if (d.turbo == 1) {
			UnityEngine.GameObject.Find("GUIturbo1").guiTexture.enabled = true;
		}
		if (d.turbo == 1.1f) {
			UnityEngine.GameObject.Find("GUIturbo2").guiTexture.enabled = true;
		}
		if (d.turbo == 1.2f) {
			UnityEngine.GameObject.Find("GUIturbo3").guiTexture.enabled = true;
		}
		if (d.turbo == 1.3f) {
			UnityEngine.GameObject.Find("GUIturbo4").guiTexture.enabled = true;
		}
		// At turbo 1 both turbo objects are turned off; at 1.1 only turbo2 is; at 1.2 only turbo1
		// is. Any other value leaves both active. GameObject.Find returns only active objects, so
		// these must still be active here.
		if (d.turbo == 1) {
			UnityEngine.GameObject.Find("turbo1").SetActive(false);
			UnityEngine.GameObject.Find("turbo2").SetActive(false);
		} else if (d.turbo == 1.1f) {
			UnityEngine.GameObject.Find("turbo2").SetActive(false);
		} else if (d.turbo == 1.2f) {
			UnityEngine.GameObject.Find("turbo1").SetActive(false);
		}
		textura = (int)1;
		animacion = (int)0;
		pantalla = (int)0;
		retraso = (float)0;
		// With testV 2 the intro cover stays up while Update measures the frame rate. Otherwise
		// the title shows at once.
		if (d.testV == 2) {
			UnityEngine.GameObject.Find("pantallaIntro").guiTexture.enabled = true;
		} else {
			UnityEngine.GameObject.Find("pantallaIntro").guiTexture.enabled = false;
			UnityEngine.GameObject.Find("titulo").guiTexture.enabled = true;
		}
		// estoyJugando false opens the car screen. True goes straight to the level strip, at the
		// stage computed above.
		if (!d.estoyJugando) {
			eliminaPantalla3();
			reiniciaPantalla1();
		} else {
			eliminaPantalla1();
			reiniciaPantalla3();
		}
		tiempoIntro = (float)0;
		// During the speed test the frame cap is raised to 60 with quality level 1. Update lowers
		// it to 30 when the test ends.
		if (d.testV == 2) {
			UnityEngine.Application.targetFrameRate = 60;
			UnityEngine.QualitySettings.SetQualityLevel(1, true);
		}
	}
	/// <summary>
	/// Maps d.coche to a body. Cars 1 and 2 activate carroceria1 with texture F1 or F2, car 3 shows
	/// carroceria2, and car 4 shows carroceria3. Any other value matches no branch and changes
	/// nothing. carroceria1 is activated before it is found by name, because Find skips inactive
	/// objects.
	/// </summary>
	public virtual void texturasCoche() {
		int cocheCambia = (int)d.coche;
		if (cocheCambia == 1) {
			carroceria1.SetActive(true);
			carroceria2.SetActive(false);
			carroceria3.SetActive(false);
			UnityEngine.Component[] texturaCambia = UnityEngine.GameObject.Find("carroceria1").GetComponentsInChildren(typeof(UnityEngine.MeshRenderer));
			int texturaCabia2 = (int)0;
			UnityEngine.Component[] componentes = (UnityEngine.Component[])(texturaCambia);
			for (int texturaCabia2Len = (int)componentes.Length; texturaCabia2 < texturaCabia2Len; ++texturaCabia2) {
				((UnityEngine.Renderer)componentes[texturaCabia2]).material.mainTexture = (UnityEngine.Texture2D)texturaF1;
			}
		}
		if (cocheCambia == 2) {
			carroceria1.SetActive(true);
			carroceria2.SetActive(false);
			carroceria3.SetActive(false);
			UnityEngine.Component[] texturaCambia = UnityEngine.GameObject.Find("carroceria1").GetComponentsInChildren(typeof(UnityEngine.MeshRenderer));
			int texturaCabia2 = (int)0;
			UnityEngine.Component[] componentes2 = (UnityEngine.Component[])(texturaCambia);
			for (int texturaCabia2Len = (int)componentes2.Length; texturaCabia2 < texturaCabia2Len; ++texturaCabia2) {
				((UnityEngine.Renderer)componentes2[texturaCabia2]).material.mainTexture = (UnityEngine.Texture2D)texturaF2;
			}
		}
		if (cocheCambia == 3) {
			carroceria1.SetActive(false);
			carroceria2.SetActive(true);
			carroceria3.SetActive(false);
		}
		if (cocheCambia == 4) {
			carroceria1.SetActive(false);
			carroceria2.SetActive(false);
			carroceria3.SetActive(true);
		}
	}
	/// <summary>
	/// When testV is 2, frames are counted and the count resets every second. After the third
	/// second only that last second's count decides: for example, 45 frames sets testV 0 and 55
	/// sets testV 1. The result becomes the quality level, the cap drops to 30, and the intro cover
	/// gives way to the title. The else branch applies the same settings on every frame.
	/// </summary>
	public virtual void Update() {
		if (d.testV == 2) {
			if (testVelo < 3) {
				// Comprobar velocidad
				frames++;
				tframes += UnityEngine.Time.deltaTime;
				if (((float)tframes) > 1) {
					tframes = (float)0;
					testVelo++;
					if (testVelo == 3) {
						if (frames < 50) {
							d.testV = 0;
						} else {
							d.testV = 1;
						}
						UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("planoBorrar"));
						UnityEngine.Application.targetFrameRate = 30;
						UnityEngine.QualitySettings.SetQualityLevel(d.testV, true);
						UnityEngine.GameObject.Find("pantallaIntro").guiTexture.enabled = false;
						UnityEngine.GameObject.Find("titulo").guiTexture.enabled = true;
						int euler = (int)0;
						UnityEngine.Quaternion rotacion = (UnityEngine.GameObject.Find("Eje").transform.rotation);
						rotacion.x = ((float)euler);
						UnityEngine.GameObject.Find("Eje").transform.rotation = rotacion;
					}
					frames = (int)0;
				}
			}
		} else {
			UnityEngine.Application.targetFrameRate = 30;
			UnityEngine.QualitySettings.SetQualityLevel(d.testV, true);
			UnityEngine.GameObject.Find("pantallaIntro").guiTexture.enabled = false;
			UnityEngine.GameObject.Find("titulo").guiTexture.enabled = true;
			int euler = (int)0;
			UnityEngine.Quaternion rotacion2 = (UnityEngine.GameObject.Find("Eje").transform.rotation);
			rotacion2.x = ((float)euler);
			UnityEngine.GameObject.Find("Eje").transform.rotation = rotacion2;
		}
		// The same timer serves all screens. Actions reset it, and it grows every frame regardless
		// of the screen.
		retraso += UnityEngine.Time.deltaTime;
		if (pantalla == 1) {
			// The car turns 2 degrees per frame, so its speed follows the frame rate: about 60
			// degrees a second at the 30 fps cap.
			UnityEngine.GameObject.Find("Eje").transform.Rotate(UnityEngine.Vector3.up*-2);
		}
		if (pantalla == 1 && (((float)retraso) > 0.3f)) {
			seleccionaCoche();
		}
		// A slide advances one step per frame but only after the 0.3 second wait. While animacion
		// is 1, no level input is read.
		if (pantalla == 3 && (((float)retraso) > 0.3f)) {
			if (animacion == 0) {
				seleccionaNivel();
			} else {
				if (direccion == 1) {
					desplazaDerecha();
				} else {
					desplazaIzquierda();
				}
			}
		}
		// Volume drops 0.02 per frame, so from 1 it takes about 50 frames, near 1.7 seconds at 30
		// fps. After it reaches zero, the scene loads once retraso, reset when the level was
		// tapped, passes 2 seconds.
		if (pantalla == 4) {
			if (!(UnityEngine.AudioListener.volume <= 0)) {
				UnityEngine.AudioListener.volume -= 0.02f;
			} else if (!(((float)retraso) <= 2)) {
				d.estoyJugando = true;
				cargaNiveles();
			}
		}
	}
	/// <summary>
	/// Every button is hit-tested on its own against the same touch, so overlapping buttons all
	/// act. The arrows cycle d.coche through 1 to 4 and wrap at both ends, with 4 + 1 becoming 1
	/// and 1 - 1 becoming 4.
	/// </summary>
	public virtual void seleccionaCoche() {
		if (UnityEngine.Input.touchCount > 0) {
			// Only the first touch is read, and only when it is released.
			if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended) {
				if (UnityEngine.GameObject.Find("GUIcambioMas").guiTexture.HitTest((UnityEngine.Vector3)UnityEngine.Input.GetTouch(0).position)) {
					retraso = (float)0;
					d.coche++;
					if (d.coche > 4) {
						d.coche = (int)1;
					}
					texturasCoche();
				}
				if (UnityEngine.GameObject.Find("GUIcambioMenos").guiTexture.HitTest((UnityEngine.Vector3)UnityEngine.Input.GetTouch(0).position)) {
					retraso = (float)0;
					d.coche--;
					if (d.coche < 1) {
						d.coche = (int)4;
					}
					texturasCoche();
				}
				if (UnityEngine.GameObject.Find("GUInext1").guiTexture.HitTest((UnityEngine.Vector3)UnityEngine.Input.GetTouch(0).position)) {
					retraso = (float)0;
					// reiniciaPantalla3 immediately sets pantalla to 3, so this value of 1 does
					// not last.
					pantalla = (int)1;
					eliminaPantalla1();
					reiniciaPantalla3();
				}
				if (UnityEngine.GameObject.Find("irCoches").guiTexture.HitTest((UnityEngine.Vector3)UnityEngine.Input.GetTouch(0).position)) {
					retraso = (float)0;
					pantalla = (int)1;
					eliminaPantalla1();
					reiniciaPantalla3();
				}
				// GUInextF quits when d.rateit is 1 and otherwise loads the "zrate" scene. The
				// back key below does the same.
				if (UnityEngine.GameObject.Find("GUInextF").guiTexture.HitTest((UnityEngine.Vector3)UnityEngine.Input.GetTouch(0).position)) {
					if (d.rateit == 1) {
						UnityEngine.Application.Quit();
					} else {
						UnityEngine.Application.LoadLevel("zrate");
					}
				}
				// Loads the "compraPre" scene.
				if (UnityEngine.GameObject.Find("desbloqueo").guiTexture.HitTest((UnityEngine.Vector3)UnityEngine.Input.GetTouch(0).position)) {
					UnityEngine.Application.LoadLevel("compraPre");
				}
			}
		}
		// GetKey stays true on every frame while the key is held, and it is read only after the
		// 0.3 second wait.
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape)) {
			if (d.rateit == 1) {
				UnityEngine.Application.Quit();
			} else {
				UnityEngine.Application.LoadLevel("zrate");
			}
		}
	}
	/// <summary>
	/// Saves the stage and picks a scene by level number. Levels 1 to 4 share one scene, and 5 to
	/// 12 each name a scene, some of them repeated. Any other level matches no branch and loads
	/// nothing. In that case pantalla stays 4 and Update calls this again on each frame.
	/// </summary>
	public virtual void cargaNiveles() {
		UnityEngine.PlayerPrefs.SetInt("escenario", d.escenario);
		UnityEngine.PlayerPrefs.Save();
		UnityEngine.GameObject.Find("GUIcambioMas").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("GUIcambioMenos").guiTexture.enabled = false;
		d.estoyJugando = true;
		// The strict bounds leave out level 0, which Start can produce when index 0 of
		// nivelesHechos is '0'.
		if (d.nivel > 0 && d.nivel < 5) {
			UnityEngine.Application.LoadLevel("escena10");
		}
		if (d.nivel == 5) {
			UnityEngine.Application.LoadLevel("escena21");
		}
		if (d.nivel == 6) {
			UnityEngine.Application.LoadLevel("escena31");
		}
		if (d.nivel == 7) {
			UnityEngine.Application.LoadLevel("escena11");
		}
		if (d.nivel == 8) {
			UnityEngine.Application.LoadLevel("escena30");
		}
		if (d.nivel == 9) {
			UnityEngine.Application.LoadLevel("escena11");
		}
		if (d.nivel == 10) {
			UnityEngine.Application.LoadLevel("escena60");
		}
		if (d.nivel == 11) {
			UnityEngine.Application.LoadLevel("escena21");
		}
		if (d.nivel == 12) {
			UnityEngine.Application.LoadLevel("escena31");
		}
	}
	/// <summary>
	/// One step of a slide toward higher stages: GUI3 moves 0.08 left per frame. On the twelfth
	/// step the stage rises, and GUI3 snaps to x = -escenario to drop the float drift. Starting at
	/// stage 2 (x = -2), the twelve steps reach -2.96 and then snap to -3. The arrows and backdrop
	/// are refreshed on every step.
	/// </summary>
	public virtual void desplazaIzquierda() {
		float euler = ((float)UnityEngine.GameObject.Find("GUI3").transform.position.x - 0.08f);
		UnityEngine.Vector3 posicion = (UnityEngine.GameObject.Find("GUI3").transform.position);
		posicion.x = ((float)euler);
		UnityEngine.GameObject.Find("GUI3").transform.position = posicion;
		veces++;
		if (veces == 12) {
			animacion = (int)0;
			veces = (int)0;
			retraso = (float)0;
			// Only this slide resets retraso when it finishes.
			d.escenario++;
			int euler2 = (int)(-d.escenario);
			UnityEngine.Vector3 posicion2 = (UnityEngine.GameObject.Find("GUI3").transform.position);
			posicion2.x = ((float)euler2);
			UnityEngine.GameObject.Find("GUI3").transform.position = posicion2;
		}
		UnityEngine.GameObject.Find("GUIcambioMas").guiTexture.enabled = true;
		UnityEngine.GameObject.Find("GUIcambioMenos").guiTexture.enabled = true;
		// The last stage, 8, has no next arrow. seleccionaNivel ignores a disabled arrow.
		if (d.escenario == 8) {
			UnityEngine.GameObject.Find("GUIcambioMas").guiTexture.enabled = false;
		}
		UnityEngine.GameObject.Find("CargaEscenario1").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario2").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario3").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario4").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario5").guiTexture.enabled = false;
		// The backdrop changes with the stage: 0-1 uses 1, 2-3 uses 2, 4-5 uses 3, 6-7 uses 4, and
		// 8 uses 5.
		if (d.escenario > 7) {
			UnityEngine.GameObject.Find("CargaEscenario5").guiTexture.enabled = true;
		} else if (d.escenario > 5) {
			UnityEngine.GameObject.Find("CargaEscenario4").guiTexture.enabled = true;
		} else if (d.escenario > 3) {
			UnityEngine.GameObject.Find("CargaEscenario3").guiTexture.enabled = true;
		} else if (d.escenario > 1) {
			UnityEngine.GameObject.Find("CargaEscenario2").guiTexture.enabled = true;
		} else {
			UnityEngine.GameObject.Find("CargaEscenario1").guiTexture.enabled = true;
		}
	}
	/// <summary>
	/// Mirror of desplazaIzquierda: GUI3 moves 0.08 right per frame, and after 12 steps the stage
	/// drops by one and snaps to x = -escenario.
	/// </summary>
	public virtual void desplazaDerecha() {
		float euler = ((float)UnityEngine.GameObject.Find("GUI3").transform.position.x + 0.08f);
		UnityEngine.Vector3 posicion = (UnityEngine.GameObject.Find("GUI3").transform.position);
		posicion.x = ((float)euler);
		UnityEngine.GameObject.Find("GUI3").transform.position = posicion;
		veces++;
		if (veces == 12) {
			animacion = (int)0;
			veces = (int)0;
			d.escenario--;
			int euler2 = (int)(-d.escenario);
			UnityEngine.Vector3 posicion2 = (UnityEngine.GameObject.Find("GUI3").transform.position);
			posicion2.x = ((float)euler2);
			UnityEngine.GameObject.Find("GUI3").transform.position = posicion2;
		}
		UnityEngine.GameObject.Find("GUIcambioMas").guiTexture.enabled = true;
		UnityEngine.GameObject.Find("GUIcambioMenos").guiTexture.enabled = true;
		// Stage 0 has no previous arrow, so sliding cannot go below it.
		if (d.escenario == 0) {
			UnityEngine.GameObject.Find("GUIcambioMenos").guiTexture.enabled = false;
		}
		UnityEngine.GameObject.Find("CargaEscenario1").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario2").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario3").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario4").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario5").guiTexture.enabled = false;
		// Same backdrop bands as desplazaIzquierda.
		if (d.escenario > 7) {
			UnityEngine.GameObject.Find("CargaEscenario5").guiTexture.enabled = true;
		} else if (d.escenario > 5) {
			UnityEngine.GameObject.Find("CargaEscenario4").guiTexture.enabled = true;
		} else if (d.escenario > 3) {
			UnityEngine.GameObject.Find("CargaEscenario3").guiTexture.enabled = true;
		} else if (d.escenario > 1) {
			UnityEngine.GameObject.Find("CargaEscenario2").guiTexture.enabled = true;
		} else {
			UnityEngine.GameObject.Find("CargaEscenario1").guiTexture.enabled = true;
		}
	}
	/// <summary>
	/// Hides all five backdrops, leaving the caller to turn on at most one.
	/// </summary>
	public virtual void ocultaFondos() {
		UnityEngine.GameObject.Find("CargaEscenario1").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario2").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario3").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario4").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario5").guiTexture.enabled = false;
	}
	/// <summary>
	/// Opens car selection. It turns on the 3D scene's renderers (visualiza also hides the
	/// backdrops) and the car arrows. GUInext2, the strip's back button, is turned off.
	/// </summary>
	public virtual void reiniciaPantalla1() {
		pantalla = (int)1;
		retraso = (float)0;
		visualiza(UnityEngine.GameObject.Find("ESCENA3D"));
		UnityEngine.GameObject.Find("GUIcambioMas").guiTexture.enabled = true;
		UnityEngine.GameObject.Find("GUIcambioMenos").guiTexture.enabled = true;
		UnityEngine.GameObject.Find("GUInextF").guiTexture.enabled = true;
		UnityEngine.GameObject.Find("GUInext1").guiTexture.enabled = true;
		UnityEngine.GameObject.Find("irCoches").guiTexture.enabled = true;
		UnityEngine.GameObject.Find("GUInext2").guiTexture.enabled = false;
	}
	/// <summary>
	/// Opens the level strip on the current stage. GUI3 is put at x = -escenario, where the slides
	/// snap it, with that stage's backdrop and the arrows as the slides leave them. nivelesVisibles
	/// and nivelesHechos hold one character per level after the '-' at index 0: a visible level
	/// shows its number, a level not yet visible shows its candado face, and a finished level
	/// shows its star.
	/// </summary>
	public virtual void reiniciaPantalla3() {
		pantalla = (int)3;
		retraso = (float)0;
		float euler = (float)(-d.escenario);
		UnityEngine.Vector3 posicion = (UnityEngine.GameObject.Find("GUI3").transform.position);
		posicion.x = ((float)euler);
		UnityEngine.GameObject.Find("GUI3").transform.position = posicion;
		UnityEngine.GameObject.Find("GUIcambioMas").guiTexture.enabled = true;
		UnityEngine.GameObject.Find("GUIcambioMenos").guiTexture.enabled = true;
		// Stage 8 has no "next" arrow and stage 0 no "previous" one.
		if (d.escenario == 8) {
			UnityEngine.GameObject.Find("GUIcambioMas").guiTexture.enabled = false;
		}
		if (d.escenario == 0) {
			UnityEngine.GameObject.Find("GUIcambioMenos").guiTexture.enabled = false;
		}
		UnityEngine.GameObject.Find("GUInext2").guiTexture.enabled = true;
		ocultaFondos();
		// Same backdrop bands as the slides: 0-1 uses 1, 2-3 uses 2, 4-5 uses 3, 6-7 uses 4, and 8
		// uses 5.
		if (d.escenario > 7) {
			UnityEngine.GameObject.Find("CargaEscenario5").guiTexture.enabled = true;
		} else if (d.escenario > 5) {
			UnityEngine.GameObject.Find("CargaEscenario4").guiTexture.enabled = true;
		} else if (d.escenario > 3) {
			UnityEngine.GameObject.Find("CargaEscenario3").guiTexture.enabled = true;
		} else if (d.escenario > 1) {
			UnityEngine.GameObject.Find("CargaEscenario2").guiTexture.enabled = true;
		} else {
			UnityEngine.GameObject.Find("CargaEscenario1").guiTexture.enabled = true;
		}
		// One candado face per level, in the order they are declared. This menu offers levels 1
		// to 12, the ones cargaNiveles loads.
		UnityEngine.Texture2D[] candados = new UnityEngine.Texture2D[] { candado0a, candado0b, candado1a, candado1b, candado2a, candado2b, candado3a, candado3b, candado4a, candado4b, candado5a, candado5b, candado6a, candado6b };
		// Levels 1 to 12 only, so nivelesVisibles and nivelesHechos each need at least 13
		// characters. ToString("00") gives "01" to "12", matching the object names.
		for (int cicloNivel = (int)1; cicloNivel < 13; ++cicloNivel) {
			string numero = cicloNivel.ToString("00");
			UnityEngine.GameObject.Find("GUInivel" + numero).guiTexture.enabled = true;
			if (d.nivelesVisibles.Substring(cicloNivel, 1) == "1") {
				UnityEngine.GameObject.Find("textN" + numero).guiText.text = (System.Convert.ToString(cicloNivel));
				UnityEngine.GameObject.Find("textN" + numero).guiText.enabled = true;
			} else {
				// Level n takes entry n - 1: level 1 gets candado0a, level 2 gets candado0b, and
				// level 12 gets candado5b.
				UnityEngine.GameObject.Find("GUInivel" + numero).guiTexture.texture = candados[cicloNivel - 1];
				UnityEngine.GameObject.Find("textN" + numero).guiText.enabled = false;
			}
			// The star follows nivelesHechos on its own, independent of whether the level is
			// visible.
			UnityEngine.GameObject.Find("estrellita" + numero).guiTexture.enabled = (d.nivelesHechos.Substring(cicloNivel, 1) == "1");
		}
	}
	/// <summary>
	/// Like seleccionaCoche, only a released first touch is read. The arrows start a slide that
	/// Update carries on: direccion 1 slides right, back one stage. A visible level's button starts
	/// the fade that ends in cargaNiveles; a level not yet visible does nothing.
	/// </summary>
	public virtual void seleccionaNivel() {
		if (UnityEngine.Input.touchCount > 0) {
			if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended) {
				// An arrow that is off (first or last stage) does not slide.
				if (UnityEngine.GameObject.Find("GUIcambioMas").guiTexture.enabled && UnityEngine.GameObject.Find("GUIcambioMas").guiTexture.HitTest((UnityEngine.Vector3)UnityEngine.Input.GetTouch(0).position)) {
					animacion = (int)1;
					direccion = (int)0;
				}
				if (UnityEngine.GameObject.Find("GUIcambioMenos").guiTexture.enabled && UnityEngine.GameObject.Find("GUIcambioMenos").guiTexture.HitTest((UnityEngine.Vector3)UnityEngine.Input.GetTouch(0).position)) {
					animacion = (int)1;
					direccion = (int)1;
				}
				// All twelve buttons are hit-tested against the touch in screen space. A tap on a
				// visible level records it in d.nivel and switches to pantalla 4, where Update
				// fades out and loads. A tap on a level not yet visible is ignored.
				for (int cicloNivel = (int)1; cicloNivel < 13; ++cicloNivel) {
					if (UnityEngine.GameObject.Find("GUInivel" + cicloNivel.ToString("00")).guiTexture.HitTest((UnityEngine.Vector3)UnityEngine.Input.GetTouch(0).position)) {
						if (d.nivelesVisibles.Substring(cicloNivel, 1) == "1") {
							d.nivel = (int)cicloNivel;
							pantalla = (int)4;
							retraso = (float)0;
							UnityEngine.GameObject.Find("mensajeCarga").guiText.enabled = true;
						}
					}
				}
				// Back to car selection. eliminaPantalla3 moves the strip away before
				// reiniciaPantalla1 resets the screen.
				if (UnityEngine.GameObject.Find("GUInext2").guiTexture.HitTest((UnityEngine.Vector3)UnityEngine.Input.GetTouch(0).position)) {
					eliminaPantalla3();
					reiniciaPantalla1();
				}
			}
		}
		// The back key returns to car selection as GUInext2 does.
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape)) {
			eliminaPantalla3();
			reiniciaPantalla1();
		}
	}
	/// <summary>
	/// GetComponentsInChildren without includeInactive returns only renderers on active objects, so
	/// only those are turned on. The backdrops are then hidden, so the 3D scene shows without one.
	/// </summary>
	public virtual void visualiza(UnityEngine.GameObject objeto) {
		UnityEngine.Component[] texturaCambia = objeto.GetComponentsInChildren(typeof(UnityEngine.MeshRenderer));
		int texturaCabia2 = (int)0;
		UnityEngine.Component[] componentes = (UnityEngine.Component[])(texturaCambia);
		for (int texturaCabia2Len = (int)componentes.Length; texturaCabia2 < texturaCabia2Len; ++texturaCabia2) {
			((UnityEngine.Renderer)componentes[texturaCabia2]).enabled = true;
		}
		UnityEngine.GameObject.Find("CargaEscenario1").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario2").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario3").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario4").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario5").guiTexture.enabled = false;
	}
	/// <summary>
	/// Hides the 3D scene and the three buttons owned by the car screen. The arrows stay on because
	/// the level strip reuses them.
	/// </summary>
	public virtual void eliminaPantalla1() {
		oculta(UnityEngine.GameObject.Find("ESCENA3D"));
		UnityEngine.GameObject.Find("GUInext1").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("GUInextF").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("irCoches").guiTexture.enabled = false;
	}
	/// <summary>
	/// Counterpart of visualiza. It turns renderers off rather than deactivating objects, so
	/// texturasCoche's active body choice is kept.
	/// </summary>
	public virtual void oculta(UnityEngine.GameObject objeto) {
		UnityEngine.Component[] texturaCambia = objeto.GetComponentsInChildren(typeof(UnityEngine.MeshRenderer));
		int texturaCabia2 = (int)0;
		UnityEngine.Component[] componentes = (UnityEngine.Component[])(texturaCambia);
		for (int texturaCabia2Len = (int)componentes.Length; texturaCabia2 < texturaCabia2Len; ++texturaCabia2) {
			((UnityEngine.Renderer)componentes[texturaCabia2]).enabled = false;
		}
	}
	/// <summary>
	/// Parks GUI3 at x = 5, away from the 0 to -8 range the strip uses for stages. The level
	/// buttons are not disabled here.
	/// </summary>
	public virtual void eliminaPantalla3() {
		float euler = (float)5;
		UnityEngine.Vector3 posicion = (UnityEngine.GameObject.Find("GUI3").transform.position);
		posicion.x = ((float)euler);
		UnityEngine.GameObject.Find("GUI3").transform.position = posicion;
	}
	/// <summary>
	/// Lays out every GUI element as a pixel inset scaled by the equalized coef. Negative x and y
	/// offsets of half the size centre an element on its anchor: desbloqueo at coef 0.8 is 448x416
	/// with offsets -224 and -208. It also sets each element's starting visibility, part of which
	/// Start changes afterward.
	/// </summary>
	public virtual void inicializa() {
		// Without the speed test, planoBorrar goes now. With it, Update destroys the object when
		// the test ends.
		if (d.testV < 2) {
			UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("planoBorrar"));
		}
		ponAncho("desbloqueo", 560*coefH);
		ponAlto("desbloqueo", 520*coefV);
		ponX("desbloqueo", -280*coefH);
		ponY("desbloqueo", -260*coefV);
		UnityEngine.GameObject.Find("desbloqueo").guiTexture.enabled = true;
		ponAncho("instrucciones", 740*coefH);
		ponAlto("instrucciones", 254*coefV);
		ponX("instrucciones", -370*coefH);
		ponY("instrucciones", -127*coefV);
		UnityEngine.GameObject.Find("instrucciones").guiTexture.enabled = false;
		ponAncho("irCoches", 500*coefH);
		ponAlto("irCoches", 300*coefV);
		ponX("irCoches", -250*coefH);
		ponY("irCoches", -150*coefV);
		// irCoches is made fully transparent and disabled. reiniciaPantalla1 enables it again,
		// still at alpha 0.
		int temp = 0;
		UnityEngine.Color color = (UnityEngine.GameObject.Find("irCoches").guiTexture.color);
		color.a = ((float)temp);
		UnityEngine.GameObject.Find("irCoches").guiTexture.color = color;
		UnityEngine.GameObject.Find("irCoches").guiTexture.enabled = false;
		ponAncho("pantallaIntro", (float)anchura);
		ponAlto("pantallaIntro", (float)altura);
		UnityEngine.GameObject.Find("pantallaIntro").guiTexture.enabled = false;
		ponAncho("titulo", 390*coefH);
		ponAlto("titulo", 130*coefV);
		ponX("titulo", -195*coefH);
		UnityEngine.GameObject.Find("titulo").guiTexture.enabled = false;
		ponAncho("titulo", 390*coefH);
		ponAlto("titulo", 130*coefV);
		ponX("titulo", -195*coefH);
		ponAncho("GUIcambioMas", 128*coefH);
		ponAlto("GUIcambioMas", 128*coefV);
		ponX("GUIcambioMas", -128*coefH);
		UnityEngine.GameObject.Find("GUIcambioMas").guiTexture.enabled = true;
		ponAncho("GUIcambioMenos", 128*coefH);
		ponAlto("GUIcambioMenos", 128*coefV);
		UnityEngine.GameObject.Find("GUIcambioMenos").guiTexture.enabled = true;
		ponAncho("GUInextF", 200*coefH);
		ponAlto("GUInextF", 80*coefV);
		ponX("GUInextF", -200*coefH);
		UnityEngine.GameObject.Find("GUInextF").guiTexture.enabled = true;
		ponAncho("GUInext2", 200*coefH);
		ponAlto("GUInext2", 80*coefV);
		ponX("GUInext2", -200*coefH);
		UnityEngine.GameObject.Find("GUInext2").guiTexture.enabled = false;
		ponAncho("GUInext1", 200*coefH);
		ponAlto("GUInext1", 80*coefV);
		ponX("GUInext1", -200*coefH);
		UnityEngine.GameObject.Find("GUInext1").guiTexture.enabled = false;
		ponAncho("GUIturbo1", 256*coefH);
		ponAlto("GUIturbo1", 64*coefV);
		ponAncho("GUIturbo2", 256*coefH);
		ponAlto("GUIturbo2", 64*coefV);
		ponAncho("GUIturbo3", 256*coefH);
		ponAlto("GUIturbo3", 64*coefV);
		ponAncho("GUIturbo4", 256*coefH);
		ponAlto("GUIturbo4", 64*coefV);
		UnityEngine.GameObject.Find("GUIturbo1").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("GUIturbo2").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("GUIturbo3").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("GUIturbo4").guiTexture.enabled = false;
		ponAncho("estrellita", 75*coefH);
		ponAlto("estrellita", 50*coefV);
		// At coef 0.8 this is 40. CeilToInt rounds up, so 0.83 would give 41.5 and then 42.
		fSize = (float)UnityEngine.Mathf.CeilToInt(50*coefH);
		UnityEngine.GameObject.Find("monedasTotal").guiText.text = (System.Convert.ToString(d.monedasAcumulado));
		UnityEngine.GameObject.Find("monedasTotal").guiText.fontSize = ((int)fSize);
		UnityEngine.GameObject.Find("mensajeFinal").guiText.text = d.texto31;
		UnityEngine.GameObject.Find("mensajeFinal").guiText.fontSize = ((int)fSize);
		UnityEngine.GameObject.Find("mensajeFinal").guiText.enabled = false;
		// All 35 level buttons are sized to 200 by 200 scaled, though the strip populates only 01
		// to 12.
		ponAncho("GUInivel01", 200*coefH);
		ponAncho("GUInivel02", 200*coefH);
		ponAncho("GUInivel03", 200*coefH);
		ponAncho("GUInivel04", 200*coefH);
		ponAncho("GUInivel05", 200*coefH);
		ponAncho("GUInivel06", 200*coefH);
		ponAncho("GUInivel07", 200*coefH);
		ponAncho("GUInivel08", 200*coefH);
		ponAncho("GUInivel09", 200*coefH);
		ponAncho("GUInivel10", 200*coefH);
		ponAncho("GUInivel11", 200*coefH);
		ponAncho("GUInivel12", 200*coefH);
		ponAncho("GUInivel13", 200*coefH);
		ponAncho("GUInivel14", 200*coefH);
		ponAncho("GUInivel15", 200*coefH);
		ponAncho("GUInivel16", 200*coefH);
		ponAncho("GUInivel17", 200*coefH);
		ponAncho("GUInivel18", 200*coefH);
		ponAncho("GUInivel19", 200*coefH);
		ponAncho("GUInivel20", 200*coefH);
		ponAncho("GUInivel21", 200*coefH);
		ponAncho("GUInivel22", 200*coefH);
		ponAncho("GUInivel23", 200*coefH);
		ponAncho("GUInivel24", 200*coefH);
		ponAncho("GUInivel25", 200*coefH);
		ponAncho("GUInivel26", 200*coefH);
		ponAncho("GUInivel27", 200*coefH);
		ponAncho("GUInivel28", 200*coefH);
		ponAncho("GUInivel29", 200*coefH);
		ponAncho("GUInivel30", 200*coefH);
		ponAncho("GUInivel31", 200*coefH);
		ponAncho("GUInivel32", 200*coefH);
		ponAncho("GUInivel33", 200*coefH);
		ponAncho("GUInivel34", 200*coefH);
		ponAncho("GUInivel35", 200*coefH);
		ponAlto("GUInivel01", 200*coefV);
		ponAlto("GUInivel02", 200*coefV);
		ponAlto("GUInivel03", 200*coefV);
		ponAlto("GUInivel04", 200*coefV);
		ponAlto("GUInivel05", 200*coefV);
		ponAlto("GUInivel06", 200*coefV);
		ponAlto("GUInivel07", 200*coefV);
		ponAlto("GUInivel08", 200*coefV);
		ponAlto("GUInivel09", 200*coefV);
		ponAlto("GUInivel10", 200*coefV);
		ponAlto("GUInivel11", 200*coefV);
		ponAlto("GUInivel12", 200*coefV);
		ponAlto("GUInivel13", 200*coefV);
		ponAlto("GUInivel14", 200*coefV);
		ponAlto("GUInivel15", 200*coefV);
		ponAlto("GUInivel16", 200*coefV);
		ponAlto("GUInivel17", 200*coefV);
		ponAlto("GUInivel18", 200*coefV);
		ponAlto("GUInivel19", 200*coefV);
		ponAlto("GUInivel20", 200*coefV);
		ponAlto("GUInivel21", 200*coefV);
		ponAlto("GUInivel22", 200*coefV);
		ponAlto("GUInivel23", 200*coefV);
		ponAlto("GUInivel24", 200*coefV);
		ponAlto("GUInivel25", 200*coefV);
		ponAlto("GUInivel26", 200*coefV);
		ponAlto("GUInivel27", 200*coefV);
		ponAlto("GUInivel28", 200*coefV);
		ponAlto("GUInivel29", 200*coefV);
		ponAlto("GUInivel30", 200*coefV);
		ponAlto("GUInivel31", 200*coefV);
		ponAlto("GUInivel32", 200*coefV);
		ponAlto("GUInivel33", 200*coefV);
		ponAlto("GUInivel34", 200*coefV);
		ponAlto("GUInivel35", 200*coefV);
		// Level buttons are drawn at half alpha. Each one needs its colour struct copied, changed
		// and assigned back, as with pixelInset.
		float alpha = (float)0.5f;
		UnityEngine.Color color2 = (UnityEngine.GameObject.Find("GUInivel01").guiTexture.color);
		color2.a = ((float)alpha);
		UnityEngine.GameObject.Find("GUInivel01").guiTexture.color = color2;
		float alpha2 = (float)0.5f;
		UnityEngine.Color color3 = (UnityEngine.GameObject.Find("GUInivel02").guiTexture.color);
		color3.a = ((float)alpha2);
		UnityEngine.GameObject.Find("GUInivel02").guiTexture.color = color3;
		float alpha3 = (float)0.5f;
		UnityEngine.Color color4 = (UnityEngine.GameObject.Find("GUInivel03").guiTexture.color);
		color4.a = ((float)alpha3);
		UnityEngine.GameObject.Find("GUInivel03").guiTexture.color = color4;
		float alpha4 = (float)0.5f;
		UnityEngine.Color color5 = (UnityEngine.GameObject.Find("GUInivel04").guiTexture.color);
		color5.a = ((float)alpha4);
		UnityEngine.GameObject.Find("GUInivel04").guiTexture.color = color5;
		float alpha5 = (float)0.5f;
		UnityEngine.Color color6 = (UnityEngine.GameObject.Find("GUInivel05").guiTexture.color);
		color6.a = ((float)alpha5);
		UnityEngine.GameObject.Find("GUInivel05").guiTexture.color = color6;
		float alpha6 = (float)0.5f;
		UnityEngine.Color color7 = (UnityEngine.GameObject.Find("GUInivel06").guiTexture.color);
		color7.a = ((float)alpha6);
		UnityEngine.GameObject.Find("GUInivel06").guiTexture.color = color7;
		float alpha7 = (float)0.5f;
		UnityEngine.Color color8 = (UnityEngine.GameObject.Find("GUInivel07").guiTexture.color);
		color8.a = ((float)alpha7);
		UnityEngine.GameObject.Find("GUInivel07").guiTexture.color = color8;
		float alpha8 = (float)0.5f;
		UnityEngine.Color color9 = (UnityEngine.GameObject.Find("GUInivel08").guiTexture.color);
		color9.a = ((float)alpha8);
		UnityEngine.GameObject.Find("GUInivel08").guiTexture.color = color9;
		float alpha9 = (float)0.5f;
		UnityEngine.Color color10 = (UnityEngine.GameObject.Find("GUInivel09").guiTexture.color);
		color10.a = ((float)alpha9);
		UnityEngine.GameObject.Find("GUInivel09").guiTexture.color = color10;
		float alpha10 = (float)0.5f;
		UnityEngine.Color color11 = (UnityEngine.GameObject.Find("GUInivel10").guiTexture.color);
		color11.a = ((float)alpha10);
		UnityEngine.GameObject.Find("GUInivel10").guiTexture.color = color11;
		float alpha11 = (float)0.5f;
		UnityEngine.Color color12 = (UnityEngine.GameObject.Find("GUInivel11").guiTexture.color);
		color12.a = ((float)alpha11);
		UnityEngine.GameObject.Find("GUInivel11").guiTexture.color = color12;
		float alpha12 = (float)0.5f;
		UnityEngine.Color color13 = (UnityEngine.GameObject.Find("GUInivel12").guiTexture.color);
		color13.a = ((float)alpha12);
		UnityEngine.GameObject.Find("GUInivel12").guiTexture.color = color13;
		float alpha13 = (float)0.5f;
		UnityEngine.Color color14 = (UnityEngine.GameObject.Find("GUInivel13").guiTexture.color);
		color14.a = ((float)alpha13);
		UnityEngine.GameObject.Find("GUInivel13").guiTexture.color = color14;
		float alpha14 = (float)0.5f;
		UnityEngine.Color color15 = (UnityEngine.GameObject.Find("GUInivel16").guiTexture.color);
		color15.a = ((float)alpha14);
		UnityEngine.GameObject.Find("GUInivel16").guiTexture.color = color15;
		float alpha15 = (float)0.5f;
		UnityEngine.Color color16 = (UnityEngine.GameObject.Find("GUInivel17").guiTexture.color);
		color16.a = ((float)alpha15);
		UnityEngine.GameObject.Find("GUInivel17").guiTexture.color = color16;
		float alpha16 = (float)0.5f;
		UnityEngine.Color color17 = (UnityEngine.GameObject.Find("GUInivel18").guiTexture.color);
		color17.a = ((float)alpha16);
		UnityEngine.GameObject.Find("GUInivel18").guiTexture.color = color17;
		float alpha17 = (float)0.5f;
		UnityEngine.Color color18 = (UnityEngine.GameObject.Find("GUInivel19").guiTexture.color);
		color18.a = ((float)alpha17);
		UnityEngine.GameObject.Find("GUInivel19").guiTexture.color = color18;
		float alpha18 = (float)0.5f;
		UnityEngine.Color color19 = (UnityEngine.GameObject.Find("GUInivel20").guiTexture.color);
		color19.a = ((float)alpha18);
		UnityEngine.GameObject.Find("GUInivel20").guiTexture.color = color19;
		float alpha19 = (float)0.5f;
		UnityEngine.Color color20 = (UnityEngine.GameObject.Find("GUInivel21").guiTexture.color);
		color20.a = ((float)alpha19);
		UnityEngine.GameObject.Find("GUInivel21").guiTexture.color = color20;
		float alpha20 = (float)0.5f;
		UnityEngine.Color color21 = (UnityEngine.GameObject.Find("GUInivel22").guiTexture.color);
		color21.a = ((float)alpha20);
		UnityEngine.GameObject.Find("GUInivel22").guiTexture.color = color21;
		float alpha21 = (float)0.5f;
		UnityEngine.Color color22 = (UnityEngine.GameObject.Find("GUInivel23").guiTexture.color);
		color22.a = ((float)alpha21);
		UnityEngine.GameObject.Find("GUInivel23").guiTexture.color = color22;
		float alpha22 = (float)0.5f;
		UnityEngine.Color color23 = (UnityEngine.GameObject.Find("GUInivel24").guiTexture.color);
		color23.a = ((float)alpha22);
		UnityEngine.GameObject.Find("GUInivel24").guiTexture.color = color23;
		float alpha23 = (float)0.5f;
		UnityEngine.Color color24 = (UnityEngine.GameObject.Find("GUInivel25").guiTexture.color);
		color24.a = ((float)alpha23);
		UnityEngine.GameObject.Find("GUInivel25").guiTexture.color = color24;
		float alpha24 = (float)0.5f;
		UnityEngine.Color color25 = (UnityEngine.GameObject.Find("GUInivel26").guiTexture.color);
		color25.a = ((float)alpha24);
		UnityEngine.GameObject.Find("GUInivel26").guiTexture.color = color25;
		float alpha25 = (float)0.5f;
		UnityEngine.Color color26 = (UnityEngine.GameObject.Find("GUInivel27").guiTexture.color);
		color26.a = ((float)alpha25);
		UnityEngine.GameObject.Find("GUInivel27").guiTexture.color = color26;
		float alpha26 = (float)0.5f;
		UnityEngine.Color color27 = (UnityEngine.GameObject.Find("GUInivel28").guiTexture.color);
		color27.a = ((float)alpha26);
		UnityEngine.GameObject.Find("GUInivel28").guiTexture.color = color27;
		float alpha27 = (float)0.5f;
		UnityEngine.Color color28 = (UnityEngine.GameObject.Find("GUInivel29").guiTexture.color);
		color28.a = ((float)alpha27);
		UnityEngine.GameObject.Find("GUInivel29").guiTexture.color = color28;
		float alpha28 = (float)0.5f;
		UnityEngine.Color color29 = (UnityEngine.GameObject.Find("GUInivel30").guiTexture.color);
		color29.a = ((float)alpha28);
		UnityEngine.GameObject.Find("GUInivel30").guiTexture.color = color29;
		float alpha29 = (float)0.5f;
		UnityEngine.Color color30 = (UnityEngine.GameObject.Find("GUInivel31").guiTexture.color);
		color30.a = ((float)alpha29);
		UnityEngine.GameObject.Find("GUInivel31").guiTexture.color = color30;
		float alpha30 = (float)0.5f;
		UnityEngine.Color color31 = (UnityEngine.GameObject.Find("GUInivel32").guiTexture.color);
		color31.a = ((float)alpha30);
		UnityEngine.GameObject.Find("GUInivel32").guiTexture.color = color31;
		float alpha31 = (float)0.5f;
		UnityEngine.Color color32 = (UnityEngine.GameObject.Find("GUInivel33").guiTexture.color);
		color32.a = ((float)alpha31);
		UnityEngine.GameObject.Find("GUInivel33").guiTexture.color = color32;
		float alpha32 = (float)0.5f;
		UnityEngine.Color color33 = (UnityEngine.GameObject.Find("GUInivel34").guiTexture.color);
		color33.a = ((float)alpha32);
		UnityEngine.GameObject.Find("GUInivel34").guiTexture.color = color33;
		float alpha33 = (float)0.5f;
		UnityEngine.Color color34 = (UnityEngine.GameObject.Find("GUInivel35").guiTexture.color);
		color34.a = ((float)alpha33);
		UnityEngine.GameObject.Find("GUInivel35").guiTexture.color = color34;
		// The twelve stars are 100 by 100 scaled, one per level shown on the strip.
		float estSize = (float)(100*coefH);
		ponAncho("estrellita01", (float)estSize);
		ponAlto("estrellita01", 100*coefV);
		ponAncho("estrellita02", (float)estSize);
		ponAlto("estrellita02", 100*coefV);
		ponAncho("estrellita03", (float)estSize);
		ponAlto("estrellita03", 100*coefV);
		ponAncho("estrellita04", (float)estSize);
		ponAlto("estrellita04", 100*coefV);
		ponAncho("estrellita05", (float)estSize);
		ponAlto("estrellita05", 100*coefV);
		ponAncho("estrellita06", (float)estSize);
		ponAlto("estrellita06", 100*coefV);
		ponAncho("estrellita07", (float)estSize);
		ponAlto("estrellita07", 100*coefV);
		ponAncho("estrellita08", (float)estSize);
		ponAlto("estrellita08", 100*coefV);
		ponAncho("estrellita09", (float)estSize);
		ponAlto("estrellita09", 100*coefV);
		ponAncho("estrellita10", (float)estSize);
		ponAlto("estrellita10", 100*coefV);
		ponAncho("estrellita11", (float)estSize);
		ponAlto("estrellita11", 100*coefV);
		ponAncho("estrellita12", (float)estSize);
		ponAlto("estrellita12", 100*coefV);
		// Level numbers use 76*coef, rounded up: 60.8 at coef 0.8 becomes 61.
		int tamFuente = (int)UnityEngine.Mathf.CeilToInt(76*coefH);
		UnityEngine.GameObject.Find("textN01").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN02").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN03").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN04").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN05").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN06").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN07").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN08").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN09").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN10").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN11").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN12").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN13").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN14").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN15").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN16").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN17").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN18").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN19").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN20").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN21").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN22").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN23").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN24").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN25").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN26").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN27").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN28").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN29").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN30").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN31").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN32").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN33").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN34").guiText.fontSize = ((int)tamFuente);
		UnityEngine.GameObject.Find("textN35").guiText.fontSize = ((int)tamFuente);
		// All backdrops start hidden; reiniciaPantalla3 or a slide shows the right one.
		UnityEngine.GameObject.Find("CargaEscenario1").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario2").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario3").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario4").guiTexture.enabled = false;
		UnityEngine.GameObject.Find("CargaEscenario5").guiTexture.enabled = false;
		// mensajeCarga stays hidden until seleccionaNivel accepts a level tap.
		UnityEngine.GameObject.Find("mensajeCarga").guiText.fontSize = (int)UnityEngine.Mathf.CeilToInt(70*coefH);
		UnityEngine.GameObject.Find("mensajeCarga").guiText.text = d.texto02;
		UnityEngine.GameObject.Find("mensajeCarga").guiText.enabled = false;
		UnityEngine.GameObject.Find("salida").guiText.fontSize = (int)UnityEngine.Mathf.CeilToInt(50*coefH);
		// salida is cleared to a single space; a turbo step in Start may then replace it with
		// texto29 or texto37.
		UnityEngine.GameObject.Find("salida").guiText.text = " ";
		UnityEngine.GameObject.Find("tdesbloqueo").guiText.fontSize = (int)UnityEngine.Mathf.CeilToInt(36*coefH);
		UnityEngine.GameObject.Find("tdesbloqueo").guiText.text = d.texto38;
		UnityEngine.GameObject.Find("tdesbloqueo").guiText.enabled = true;
	}
	public virtual void Main() {
	}
	public menuIndonesia() {
	}
}
