/*
 * Shows one of eleven full-screen images for a short time, then moves on to a menu scene. Start
 * sizes every image from imagen01 to imagen11 to the screen and hides it. It then advances the
 * rotation counter d.publicidad with wrap-around, enables the matching image, shows a text line
 * and saves the counter to PlayerPrefs. Last, it starts the esperando coroutine, which sets espera
 * after 1.5 seconds. Update polls that flag and, once it is set, loads a menu scene chosen from
 * d.compraFull and d.idiomaTipo.
 */
using System;
[System.Serializable]
public class publicidad : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Width ratio against a 1280-pixel reference: 1 + (w - 1280) / 1280, which equals w / 1280, so
    /// a 1920-wide screen gives 1.5.
    /// </summary>
    private float coefH;
    /// <summary>
    /// Height ratio against a 720-pixel reference, built the same way; a 1080-tall screen gives
    /// 1.5.
    /// </summary>
    private float coefV;
    /// <summary>
    /// Font size worked out in Start, held as a float and cast to int when applied.
    /// </summary>
    private float fSize;
    /// <summary>
    /// Stays false until esperando finishes its delay; Update leaves the scene only once it is
    /// true.
    /// </summary>
    private bool espera;
    public publicidad () {
        return;
    }
    
    public virtual void Start() {
        this.espera = false;
        var aw01 = UnityEngine.Screen.width * 1f;
        var ah01 = UnityEngine.Screen.height * 1f;
        // The two ratios are not made equal here, so each image stretches on both axes to fill the
        // screen whatever its aspect.
        coefH = 1 + (aw01 - 1280 * 1f) / 1280 * 1f;
        coefV = 1 + (ah01 - 720 * 1f) / 720 * 1f;
        // 1280 * coefH gives back the full screen width, for example 1280 * 1.5 = 1920; the height
        // below works the same with 720 * coefV.
        float pinDx1 = 1280 * coefH;
        // pixelInset returns a copy of the Rect struct, so each size is changed on a local copy
        // and assigned back; a field of the returned value cannot be edited in place.
        UnityEngine.Rect pin1 = UnityEngine.GameObject.Find("imagen01").guiTexture.pixelInset;
        pin1.width = pinDx1;
        UnityEngine.GameObject.Find("imagen01").guiTexture.pixelInset = pin1;
        float pinDy1 = 720 * coefV;
        UnityEngine.Rect pin2 = UnityEngine.GameObject.Find("imagen01").guiTexture.pixelInset;
        pin2.height = pinDy1;
        UnityEngine.GameObject.Find("imagen01").guiTexture.pixelInset = pin2;
        // Each image is hidden after it is sized, so that only the one chosen below becomes
        // visible.
        UnityEngine.GameObject.Find("imagen01").guiTexture.enabled = false;
        float pinDx2 = 1280 * coefH;
        UnityEngine.Rect pin3 = UnityEngine.GameObject.Find("imagen02").guiTexture.pixelInset;
        pin3.width = pinDx2;
        UnityEngine.GameObject.Find("imagen02").guiTexture.pixelInset = pin3;
        float pinDy2 = 720 * coefV;
        UnityEngine.Rect pin4 = UnityEngine.GameObject.Find("imagen02").guiTexture.pixelInset;
        pin4.height = pinDy2;
        UnityEngine.GameObject.Find("imagen02").guiTexture.pixelInset = pin4;
        UnityEngine.GameObject.Find("imagen02").guiTexture.enabled = false;
        float pinDx3 = 1280 * coefH;
        UnityEngine.Rect pin5 = UnityEngine.GameObject.Find("imagen03").guiTexture.pixelInset;
        pin5.width = pinDx3;
        UnityEngine.GameObject.Find("imagen03").guiTexture.pixelInset = pin5;
        float pinDy3 = 720 * coefV;
        UnityEngine.Rect pin6 = UnityEngine.GameObject.Find("imagen03").guiTexture.pixelInset;
        pin6.height = pinDy3;
        UnityEngine.GameObject.Find("imagen03").guiTexture.pixelInset = pin6;
        UnityEngine.GameObject.Find("imagen03").guiTexture.enabled = false;
        float pinDx4 = 1280 * coefH;
        UnityEngine.Rect pin7 = UnityEngine.GameObject.Find("imagen04").guiTexture.pixelInset;
        pin7.width = pinDx4;
        UnityEngine.GameObject.Find("imagen04").guiTexture.pixelInset = pin7;
        float pinDy4 = 720 * coefV;
        UnityEngine.Rect pin8 = UnityEngine.GameObject.Find("imagen04").guiTexture.pixelInset;
        pin8.height = pinDy4;
        UnityEngine.GameObject.Find("imagen04").guiTexture.pixelInset = pin8;
        UnityEngine.GameObject.Find("imagen04").guiTexture.enabled = false;
        float pinDx5 = 1280 * coefH;
        UnityEngine.Rect pin9 = UnityEngine.GameObject.Find("imagen05").guiTexture.pixelInset;
        pin9.width = pinDx5;
        UnityEngine.GameObject.Find("imagen05").guiTexture.pixelInset = pin9;
        float pinDy5 = 720 * coefV;
        UnityEngine.Rect pin10 = UnityEngine.GameObject.Find("imagen05").guiTexture.pixelInset;
        pin10.height = pinDy5;
        UnityEngine.GameObject.Find("imagen05").guiTexture.pixelInset = pin10;
        UnityEngine.GameObject.Find("imagen05").guiTexture.enabled = false;
        float pinDx6 = 1280 * coefH;
        UnityEngine.Rect pin11 = UnityEngine.GameObject.Find("imagen06").guiTexture.pixelInset;
        pin11.width = pinDx6;
        UnityEngine.GameObject.Find("imagen06").guiTexture.pixelInset = pin11;
        float pinDy6 = 720 * coefV;
        UnityEngine.Rect pin12 = UnityEngine.GameObject.Find("imagen06").guiTexture.pixelInset;
        pin12.height = pinDy6;
        UnityEngine.GameObject.Find("imagen06").guiTexture.pixelInset = pin12;
        UnityEngine.GameObject.Find("imagen06").guiTexture.enabled = false;
        float pinDx7 = 1280 * coefH;
        UnityEngine.Rect pin13 = UnityEngine.GameObject.Find("imagen07").guiTexture.pixelInset;
        pin13.width = pinDx7;
        UnityEngine.GameObject.Find("imagen07").guiTexture.pixelInset = pin13;
        float pinDy7 = 720 * coefV;
        UnityEngine.Rect pin14 = UnityEngine.GameObject.Find("imagen07").guiTexture.pixelInset;
        pin14.height = pinDy7;
        UnityEngine.GameObject.Find("imagen07").guiTexture.pixelInset = pin14;
        UnityEngine.GameObject.Find("imagen07").guiTexture.enabled = false;
        float pinDx8 = 1280 * coefH;
        UnityEngine.Rect pin15 = UnityEngine.GameObject.Find("imagen08").guiTexture.pixelInset;
        pin15.width = pinDx8;
        UnityEngine.GameObject.Find("imagen08").guiTexture.pixelInset = pin15;
        float pinDy8 = 720 * coefV;
        UnityEngine.Rect pin16 = UnityEngine.GameObject.Find("imagen08").guiTexture.pixelInset;
        pin16.height = pinDy8;
        UnityEngine.GameObject.Find("imagen08").guiTexture.pixelInset = pin16;
        UnityEngine.GameObject.Find("imagen08").guiTexture.enabled = false;
        float pinDx9 = 1280 * coefH;
        UnityEngine.Rect pin17 = UnityEngine.GameObject.Find("imagen09").guiTexture.pixelInset;
        pin17.width = pinDx9;
        UnityEngine.GameObject.Find("imagen09").guiTexture.pixelInset = pin17;
        float pinDy9 = 720 * coefV;
        UnityEngine.Rect pin18 = UnityEngine.GameObject.Find("imagen09").guiTexture.pixelInset;
        pin18.height = pinDy9;
        UnityEngine.GameObject.Find("imagen09").guiTexture.pixelInset = pin18;
        UnityEngine.GameObject.Find("imagen09").guiTexture.enabled = false;
        float pinDx10 = 1280 * coefH;
        UnityEngine.Rect pin19 = UnityEngine.GameObject.Find("imagen10").guiTexture.pixelInset;
        pin19.width = pinDx10;
        UnityEngine.GameObject.Find("imagen10").guiTexture.pixelInset = pin19;
        float pinDy10 = 720 * coefV;
        UnityEngine.Rect pin20 = UnityEngine.GameObject.Find("imagen10").guiTexture.pixelInset;
        pin20.height = pinDy10;
        UnityEngine.GameObject.Find("imagen10").guiTexture.pixelInset = pin20;
        UnityEngine.GameObject.Find("imagen10").guiTexture.enabled = false;
        float pinDx11 = 1280 * coefH;
        UnityEngine.Rect pin21 = UnityEngine.GameObject.Find("imagen11").guiTexture.pixelInset;
        pin21.width = pinDx11;
        UnityEngine.GameObject.Find("imagen11").guiTexture.pixelInset = pin21;
        float pinDy11 = 720 * coefV;
        UnityEngine.Rect pin22 = UnityEngine.GameObject.Find("imagen11").guiTexture.pixelInset;
        pin22.height = pinDy11;
        UnityEngine.GameObject.Find("imagen11").guiTexture.pixelInset = pin22;
        UnityEngine.GameObject.Find("imagen11").guiTexture.enabled = false;
        // The counter advances before it is used, so a stored 0 shows image 1, and 11 becomes 12
        // and wraps to 1. A value that is still below 1 after the increment matches no branch and
        // leaves every image hidden.
        d.publicidad++;
        if (d.publicidad > 11) {
            d.publicidad = 1;
        }
        int v = d.publicidad;
        // Maps v from 1 to 11 onto imagen01 to imagen11, one image per value.
        if (v == 1) {
            UnityEngine.GameObject.Find("imagen01").guiTexture.enabled = true;
        } else {
            if (v == 2) {
                UnityEngine.GameObject.Find("imagen02").guiTexture.enabled = true;
            } else {
                if (v == 3) {
                    UnityEngine.GameObject.Find("imagen03").guiTexture.enabled = true;
                } else {
                    if (v == 4) {
                        UnityEngine.GameObject.Find("imagen04").guiTexture.enabled = true;
                    } else {
                        if (v == 5) {
                            UnityEngine.GameObject.Find("imagen05").guiTexture.enabled = true;
                        } else {
                            if (v == 6) {
                                UnityEngine.GameObject.Find("imagen06").guiTexture.enabled = true;
                            } else {
                                if (v == 7) {
                                    UnityEngine.GameObject.Find("imagen07").guiTexture.enabled = true;
                                } else {
                                    if (v == 8) {
                                        UnityEngine.GameObject.Find("imagen08").guiTexture.enabled = true;
                                    } else {
                                        if (v == 9) {
                                            UnityEngine.GameObject.Find("imagen09").guiTexture.enabled = true;
                                        } else {
                                            if (v == 10) {
                                                UnityEngine.GameObject.Find("imagen10").guiTexture.enabled = true;
                                            } else {
                                                if (v == 11) {
                                                    UnityEngine.GameObject.Find("imagen11").guiTexture.enabled = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // The font scales with width only: at 1920 wide, CeilToInt(30 * 1.5) = 45.
        this.fSize = UnityEngine.Mathf.CeilToInt(30 * coefH);
        UnityEngine.GameObject.Find("salida").guiText.fontSize = (int)this.fSize;
        UnityEngine.GameObject.Find("salida").guiText.text = d.texto02;
        UnityEngine.GameObject.Find("salida").guiText.enabled = true;
        // Stores the advanced counter under the key publicidad, and Save writes PlayerPrefs to
        // disk at once rather than waiting for a normal exit.
        UnityEngine.PlayerPrefs.SetInt("publicidad", d.publicidad);
        UnityEngine.PlayerPrefs.Save();
        // The coroutine starts last, so the 1.5-second delay counts from the end of setup.
        this.StartCoroutine(this.esperando());
    }
    
    /// <summary>
    /// Runs every frame. Once espera is true, it calls LoadLevel each frame until the new scene
    /// replaces this one. A d.compraFull of 1 wins over language and goes to menu. Otherwise
    /// Indonesian or Portuguese go to menuIndonesia, and every other value goes to menuPrevio.
    /// </summary>
    public virtual void Update() {
        bool va = true;
        if (this.espera == va) {
            if (d.compraFull == 1) {
                UnityEngine.Application.LoadLevel("menu");
            } else {
                if (d.idiomaTipo == "Indonesian" || d.idiomaTipo == "Portuguese") {
                    UnityEngine.Application.LoadLevel("menuIndonesia");
                } else {
                    UnityEngine.Application.LoadLevel("menuPrevio");
                }
            }
        }
    }
    
    /// <summary>
    /// WaitForSeconds counts scaled game time, so the 1.5-second pause follows Time.timeScale
    /// before it releases Update.
    /// </summary>
    public virtual System.Collections.IEnumerator esperando() {
        yield return new UnityEngine.WaitForSeconds(1.5f);
        this.espera = true;
    }
    
    public virtual void Main() {
    }
}
