/*
 * Sizes three GUI textures and three GUI texts to the screen and hides them. Start then runs as a
 * coroutine that requests a fixed web page and retries once on error. If either request succeeds
 * it loads the "compra" scene; otherwise it shows the hidden elements as a prompt. Update reloads
 * this scene when "wifisi" is tapped, which reruns the check, and goes to "inicio" when "wifino"
 * is tapped or Escape is held.
 */
using UnityEngine;
using System.Collections;

public class compraPre : MonoBehaviour {
	
	/// <summary>
	/// Set to false before each check and set true once a request returns without error; as a
	/// static field it keeps its value across scene loads.
	/// </summary>
	public static bool internet;
	private float coefH;
	private float coefV;
	private float fSize;
	
	// Use this for initialization
	public IEnumerator Start () {
		float anchura = (Screen.width*1.0f);
		float altura = (Screen.height*1.0f);
		// Scale factors are taken against a 1280x720 reference and rounded to two decimals:
		// 1024x768 gives coefH 0.8 and coefV 1.0667, which rounds to 1.07.
		coefH = 1+((anchura-1280)/1280f);
		coefV = 1+((altura-720)/720f);
		coefH=Mathf.Round(coefH*100f)/100f;
		coefV=Mathf.Round(coefV*100f)/100f;
		// Both factors take the smaller value so elements keep their proportions and fit on both
		// axes; in the 1024x768 case both become 0.8.
		if (coefH==coefV) {
		} else {
			if (coefH<coefV) {
				coefV=coefH;
			} else {
				coefH=coefV;
			}
		}
		
		Rect inset=GameObject.Find("wifi").guiTexture.pixelInset;
		inset.width=120*coefH;
		inset.height=80*coefV;
		// Shifting x left by half the width centres each texture horizontally on its anchor.
		inset.x=-60*coefH;
		GameObject.Find("wifi").guiTexture.pixelInset=inset;
		GameObject.Find("wifi").guiTexture.enabled=false;
		
		inset=GameObject.Find("wifisi").guiTexture.pixelInset;
		inset.width=200*coefH;
		inset.height=80*coefV;
		inset.x=-100*coefH;
		GameObject.Find("wifisi").guiTexture.pixelInset=inset;
		GameObject.Find("wifisi").guiTexture.enabled=false;
		
		inset=GameObject.Find("wifino").guiTexture.pixelInset;
		inset.width=200*coefH;
		inset.height=80*coefV;
		inset.x=-100*coefH;
		GameObject.Find("wifino").guiTexture.pixelInset=inset;
		GameObject.Find("wifino").guiTexture.enabled=false;
		
		// Font sizes round up, so a factor of 0.8 gives 40 here and 24 for the two button labels.
		fSize=Mathf.CeilToInt(50*coefH);
		GameObject.Find("salida").guiText.text=d.texto41;
		GameObject.Find("salida").guiText.fontSize=(int) fSize;
		GameObject.Find("salida").guiText.enabled=false;
		
		fSize=Mathf.CeilToInt(30*coefH);
		GameObject.Find("twifisi").guiText.text=d.texto42;
		GameObject.Find("twifisi").guiText.fontSize=(int) fSize;
		GameObject.Find("twifisi").guiText.enabled=false;
		GameObject.Find("twifino").guiText.text=d.texto43;
		GameObject.Find("twifino").guiText.fontSize=(int) fSize;
		GameObject.Find("twifino").guiText.enabled=false;
			
		
		internet=false;
		WWW web1 =new WWW("http://www.games-studio.example/carCrash/test.html");
		// The coroutine pauses here until the download finishes; error is null only when it
		// succeeded.
		yield return web1;
		if (web1.error==null) {
			internet=true;
		} else {
			WWW web2 =new WWW("http://www.games-studio.example/carCrash/test.html");
			yield return web2;
			if (web2.error==null) {
				internet=true;
			}
		}
		if (internet) {
			Application.LoadLevel("compra");
		} else {
			GameObject.Find("wifi").guiTexture.enabled=true;
			GameObject.Find("wifisi").guiTexture.enabled=true;
			GameObject.Find("wifino").guiTexture.enabled=true;
			GameObject.Find("salida").guiText.enabled=true;
			GameObject.Find("twifisi").guiText.enabled=true;
			GameObject.Find("twifino").guiText.enabled=true;
		}
	}
	
	// Update is called once per frame
	public void Update () {
		if (Input.touchCount>0) {
		if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				if (GameObject.Find("wifisi").guiTexture.HitTest(Input.GetTouch(0).position)) {
					Application.LoadLevel("compraPre");
				}
				if (GameObject.Find("wifino").guiTexture.HitTest(Input.GetTouch(0).position)) {
					Application.LoadLevel("inicio");
				}
			}
		}
		if (Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("inicio");
		}
	}
}
