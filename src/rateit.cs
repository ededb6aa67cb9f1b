/*
 * Runs a rating prompt screen. Start picks localized strings, computes one uniform scale factor,
 * sizes and centres the graphics and texts, and quits at once if d.rateit is already nonzero. Each
 * frame GetPC watches for Escape or a finished first touch. A touch on GUIplaca records 1 in
 * d.rateit and PlayerPrefs and opens a store page. Escape or a touch on GUIplacaNO records 9 in
 * d.rateit only. Every one of these paths ends in salida, which quits the application.
 */
using System;
[System.Serializable]
public class rateit : UnityEngine.MonoBehaviour {
    /// <summary>
    /// After proporcionesPantalla this holds the smaller of the two rounded ratios and equals
    /// coefV, so scaled graphics keep their shape.
    /// </summary>
    private float coefH;
    private float coefV;
    private float fSize;
    private string mensaje01;
    private string mensaje02;
    public rateit () {
        return;
    }
    
    public virtual void Start() {
        // idiomas must come first because the texts set below read mensaje01 and mensaje02.
        // proporcionesPantalla must run before any size is computed from the coefficients.
        this.idiomas();
        this.proporcionesPantalla();
        float pinDx1 = 120 * coefH;
        UnityEngine.Rect pin1 = UnityEngine.GameObject.Find("GUIdedo").guiTexture.pixelInset;
        pin1.width = pinDx1;
        UnityEngine.GameObject.Find("GUIdedo").guiTexture.pixelInset = pin1;
        float pinDy = 120 * coefV;
        UnityEngine.Rect pin2 = UnityEngine.GameObject.Find("GUIdedo").guiTexture.pixelInset;
        pin2.height = pinDy;
        UnityEngine.GameObject.Find("GUIdedo").guiTexture.pixelInset = pin2;
        float pinDx2 = 100 * coefH;
        UnityEngine.Rect pin3 = UnityEngine.GameObject.Find("sonriente").guiTexture.pixelInset;
        pin3.width = pinDx2;
        UnityEngine.GameObject.Find("sonriente").guiTexture.pixelInset = pin3;
        float pinDy2 = 100 * coefV;
        UnityEngine.Rect pin4 = UnityEngine.GameObject.Find("sonriente").guiTexture.pixelInset;
        pin4.height = pinDy2;
        UnityEngine.GameObject.Find("sonriente").guiTexture.pixelInset = pin4;
        float pinDx3 = 512 * coefH;
        UnityEngine.Rect pin5 = UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset;
        pin5.width = pinDx3;
        UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset = pin5;
        float pinDy3 = 200 * coefV;
        UnityEngine.Rect pin6 = UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset;
        pin6.height = pinDy3;
        UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset = pin6;
        // An x of -256c and a y of -100c are half of the 512c by 200c size, so the plate is
        // centred on its anchor. At c = 0.8 it is 409.6 by 160 with its inset at (-204.8, -80).
        // pinDw uses coefV, but the two coefficients are equal by now.
        float pinDw = -256 * coefV;
        UnityEngine.Rect pin7 = UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset;
        pin7.x = pinDw;
        UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset = pin7;
        float pinDz3 = -100 * coefV;
        UnityEngine.Rect pin8 = UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset;
        pin8.y = pinDz3;
        UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset = pin8;
        // fSize is reused for three sizes. At c = 0.8 they come to CeilToInt(28.8) = 29,
        // CeilToInt(25.6) = 26 and 50 * 0.8 = 40.
        this.fSize = UnityEngine.Mathf.CeilToInt(36 * coefH);
        UnityEngine.GameObject.Find("GUImensaje1a").guiText.fontSize = (int)this.fSize;
        UnityEngine.GameObject.Find("GUImensaje1b").guiText.fontSize = (int)this.fSize;
        this.fSize = UnityEngine.Mathf.CeilToInt(32 * coefH);
        UnityEngine.GameObject.Find("GUImensaje2a").guiText.fontSize = (int)this.fSize;
        UnityEngine.GameObject.Find("GUImensaje2b").guiText.fontSize = (int)this.fSize;
        UnityEngine.GameObject.Find("GUImensaje3a").guiText.fontSize = (int)this.fSize;
        UnityEngine.GameObject.Find("GUImensaje3b").guiText.fontSize = (int)this.fSize;
        // Each message goes to an a and a b object that get the same text and the same size.
        UnityEngine.GameObject.Find("GUImensaje1a").guiText.text = mensaje01;
        UnityEngine.GameObject.Find("GUImensaje1b").guiText.text = mensaje01;
        UnityEngine.GameObject.Find("GUImensaje2a").guiText.text = mensaje02;
        UnityEngine.GameObject.Find("GUImensaje2b").guiText.text = mensaje02;
        UnityEngine.GameObject.Find("GUImensaje3a").guiText.text = d.texto39;
        UnityEngine.GameObject.Find("GUImensaje3b").guiText.text = d.texto39;
        this.fSize = UnityEngine.Mathf.CeilToInt(50 * coefH);
        UnityEngine.GameObject.Find("GUImensaje3").guiText.fontSize = (int)this.fSize;
        UnityEngine.GameObject.Find("GUImensaje3").guiText.text = d.texto40;
        // A nonzero d.rateit, such as the 1 or 9 that GetPC writes, makes the screen quit right
        // after setup without waiting for input.
        if (d.rateit != 0) {
            this.salida();
        }
    }
    
    public virtual void Update() {
        this.GetPC();
    }
    
    public virtual void GetPC() {
        // GetKey is true on every frame the key is held, but the first such frame already calls
        // salida.
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape)) {
            d.rateit = 9;
            this.salida();
        }
        // Only the first touch is checked, and only in its Ended phase, so the lift position
        // decides which control counts.
        if (UnityEngine.Input.touchCount > 0) {
            if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended) {
                if (UnityEngine.GameObject.Find("GUIplacaNO").guiTexture.HitTest(UnityEngine.Input.GetTouch(0).position)) {
                    d.rateit = 9;
                    this.salida();
                }
                // This is the only answer that goes to PlayerPrefs. It is saved before the URL
                // opens and the application quits, so the stored value survives.
                if (UnityEngine.GameObject.Find("GUIplaca").guiTexture.HitTest(UnityEngine.Input.GetTouch(0).position)) {
                    d.rateit = 1;
                    UnityEngine.PlayerPrefs.SetInt("rateit", d.rateit);
                    UnityEngine.PlayerPrefs.Save();
                    UnityEngine.Application.OpenURL("market://details?id=com.landefen.kidsracing");
                    this.salida();
                }
            }
        }
    }
    
    /// <summary>
    /// Every exit path of this screen ends here; the editor ignores Application.Quit, so a quit
    /// there leaves the scene running.
    /// </summary>
    public virtual void salida() {
        UnityEngine.Application.Quit();
    }
    
    /// <summary>
    /// Rounds each ratio to two decimals, then sets both to the smaller one. At 1024x768, coefH =
    /// 0.8 and coefV = 1 + 48 / 720 = 1.0667, which rounds to 1.07. Both become 0.8, so the
    /// graphics fit the narrower axis.
    /// </summary>
    public virtual void proporcionesPantalla() {
        var aw01 = UnityEngine.Screen.width * 1f;
        var ah01 = UnityEngine.Screen.height * 1f;
        coefH = 1 + (aw01 - 1280 * 1f) / 1280 * 1f;
        coefV = 1 + (ah01 - 720 * 1f) / 720 * 1f;
        coefH = UnityEngine.Mathf.Round(coefH * 100f) / 100f;
        coefV = UnityEngine.Mathf.Round(coefV * 100f) / 100f;
        // Equal ratios need no change; 1920x1080 gives 1.5 for both.
        if (coefH == coefV) {
            return;
        }
        if (coefH >= coefV) {
            coefH = coefV;
        } else {
            coefV = coefH;
        }
    }
    
    /// <summary>
    /// English is the default, so any d.idiomaTipo that no branch matches keeps the English text.
    /// The \n in mensaje01 splits the question over two lines.
    /// </summary>
    public virtual void idiomas() {
        mensaje01 = "DO YOU LIKE \n THIS GAME?";
        mensaje02 = "Give us 5 stars";
        if (d.idiomaTipo == "Spanish") {
            mensaje01 = "¿TE GUSTA \n ESTE JUEGO?";
            mensaje02 = "Danos 5 estrellas";
        } else {
            if (d.idiomaTipo == "Portuguese") {
                mensaje01 = "VOCÊ GOSTA \n DESTE JOGO?";
                mensaje02 = "Dê-nos 5 estrelas";
            } else {
                if (d.idiomaTipo == "French") {
                    mensaje01 = "VOUS AIMEZ \n CE JEU?";
                    mensaje02 = "Nous donner 5 étoiles";
                } else {
                    if (d.idiomaTipo == "Italian") {
                        mensaje01 = "TI PIACE \n QUESTO GIOCO?";
                        mensaje02 = "Danni 5 stelle";
                    } else {
                        if (d.idiomaTipo == "German") {
                            mensaje01 = "MAGST DU \n DIESES SPIEL?";
                            mensaje02 = "Gib uns 5 Sterne";
                        } else {
                            if (d.idiomaTipo == "Russian") {
                                mensaje01 = "ТЕБЕ НРАВИТСЯ \n ЭТА ИГРА?";
                                mensaje02 = "Дайте нам 5 звезд";
                            } else {
                                if (d.idiomaTipo == "Japanese") {
                                    mensaje01 = "あなたはこのゲー \n ムが好きですか？";
                                    mensaje02 = "5つ星をあげてください";
                                } else {
                                    if (d.idiomaTipo == "Indonesian") {
                                        mensaje01 = "APAKAH ANDA \n SEPERTI INI GAME?";
                                        mensaje02 = "Beri kami 5";
                                    } else {
                                        mensaje01 = "DO YOU LIKE \n THIS GAME?";
                                        mensaje02 = "Give us 5 stars";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    public virtual void Main() {
    }
}
