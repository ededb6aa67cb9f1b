using System;
using UnityEngine;

/// <summary>
/// The race controls that every level scene shares. The Car classes size and show the HUD
/// buttons; this script reads them: the intro panel's touch, the pedals, the tilt steering, the
/// camera switch, the reset and the way back to the menu.
/// </summary>
[Serializable]
public class controlCarrera : MonoBehaviour
{
	public virtual void Update()
	{
		// The steering follows the device tilt, kept within -1 to 1.
		d.posVolante = Mathf.Clamp(Input.acceleration.x, -1, 1);
		// The pedals: a touch held on the accelerator gives 1, on the brake -1, and none 0.
		float pedal = 0;
		if (d.juego == 1)
		{
			int t = 0;
			for (int total = Input.touchCount; t < total; t += 1)
			{
				if (Input.GetTouch(t).phase != TouchPhase.Ended)
				{
					if (pulsado("GUIacelerador", t))
					{
						pedal = 1;
					}
					if (pulsado("GUIfreno", t))
					{
						pedal = -1;
					}
				}
			}
			d.posAcelerador = pedal;
		}
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// baseMensajes 1 is the intro panel waiting on texto03; the touch starts the race.
				if (d.baseMensajes == 1)
				{
					d.baseMensajes = 2;
				}
				if (pulsado("GUIcamara", 0))
				{
					if (d.camara == 1)
					{
						d.camara = 2;
					}
					else
					{
						d.camara = 1;
					}
				}
				// The reset reloads the level as the car's own fall reset does.
				if (pulsado("GUIreset", 0))
				{
					d.estoyJugando = true;
					Application.LoadLevel(Application.loadedLevelName);
				}
				if (pulsado("GUImenu", 0))
				{
					Application.LoadLevel("publicidad");
				}
			}
		}
	}

	/// <summary>
	/// True when touch t lies on the button and the button is shown.
	/// </summary>
	public bool pulsado(string boton, int t)
	{
		GUITexture textura = GameObject.Find(boton).guiTexture;
		return textura.enabled && textura.HitTest(((Vector3)Input.GetTouch(t).position));
	}
}
